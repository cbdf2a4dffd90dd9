// What the scenes of Lucky12 and the three roulettes share (Round_Manager's screen): the texts, the
// round timer, the result strip, the win popup, the close button and the info panel.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds the shared parts around a manager, an info panel and a history that each scene
    /// creates itself before calling this.
    /// </summary>
    static void RoundScene(Round_Manager manager, GameInfoHendler info, HistoryHendler history)
    {
        foreach (string name in new[] { "TxtAdminText", "TxtGameID", "TxtTotalBalance", "TxtWinChips", "TxtPlayChips", "Txt_DROW_TIME" })
            Text(name);

        GameObject timer = Obj("RoundTimer");
        timer.AddComponent<Round_TimerHendler>();
        Text("TXT_Timer_Counter", timer);
        Add<Image>("FillerIMG", timer);

        List<Text> strip = new List<Text>();
        // Ten texts, TxtHistory0 to TxtHistory9, under the history object.
        for (int i = 0; i < 10; i++) strip.Add(Text("TxtHistory" + i, history.gameObject));
        Set(history, "Txt_History", strip);

        GameObject congrats = Panel("Congratulation", true);
        // Every caller gets Sorat_Congratulation on its Congratulation panel.
        congrats.AddComponent<Sorat_Congratulation>();
        Text("TXT_WON_AMOUNT", congrats);

        // Both buttons sit on the root, outside the info panel.
        Button("BTN_INFO", info.OPEN_GAME_INFO);
        Button("BTN_Close", manager.CLOSE_GAME);

        GameObject panel = info.gameObject;
        panel.AddComponent<Image>();
        // The info object is scaled to zero, so Show marks it and every button and text under it
        // "(closed)" until its scale changes.
        panel.transform.localScale = Vector3.zero;
        Button("BtnHistory", info.CLICK_GAME_HISTORY, panel);
        Button("BtnReport", info.CLICK_REPORT, panel);
        Button("BtnAllClaim", info.CLICK_ALL_CLAIM, panel);
        Button("BtnCancelTicket", info.CLICK_CANCEL_TICKET, panel);
        Button("BtnCloseInfo", info.CLOSE_GAME_INFO, panel);
        Obj("HistoryContent", panel);
        Obj("ReportContent", panel);
        Text("TxtDetails", panel);
        PlainRows(panel);
    }
}
