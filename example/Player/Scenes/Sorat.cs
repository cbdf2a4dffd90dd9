// Scene 13: the number wheel. The board's boxes are named after the numbers they bet on, each with a
// hidden BetBox (its text shows the stake) and a "<n>WinAnim" child; the chip named "1" starts
// selected. The info panel, the congratulation, WinValueBox and the reward badge start closed.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public static partial class Scenes
{
    /// <summary>
    /// The manager is created first because the AC toggle and the game buttons below bind to its
    /// methods.
    /// </summary>
    static void Sorat()
    {
        Sorat_Manager mgr = Add<Sorat_Manager>("Sorat_Manager");
        Add<Sorat_EventSystem>("Sorat_EventSystem");
        // This scene uses the Lucky12_SoundManager type, given four empty AudioClips as its SFX.
        Set(Add<Lucky12_SoundManager>("Lucky12_SoundManager"), "SFX", new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() });

        Text("TxtGameID");
        Text("TxtTotalBalance");
        Text("TxtWinChips");
        Text("TxtPlayChips");
        Text("Txt_DROW_TIME");
        Text("TxtMin_IN");
        Text("TxtMax_IN");
        Text("TxtAdminText");
        Toggle ac = Add<Toggle>("Toggle_AC");
        // Toggle_AC is switched on before its listener is added, so setting it here doesn't call
        // mgr.AC.
        ac.isOn = true;
        ac.onValueChanged.AddListener(mgr.AC);

        GameObject timer = Obj("Sorat_Timmerhendler");
        // The timer's counter text and fill image are created as children of this object.
        timer.AddComponent<Sorat_Timmerhendler>();
        Text("TXT_Timer_Counter", timer);
        Add<Image>("FillerIMG", timer);

        Sorat_Spinner spinner = Add<Sorat_Spinner>("Sorat_Spinner");
        Obj("Spinner_Circle");
        Text("Txt_CenterSpin_Number", Panel("WinValueBox", true));
        Add<Image>("SpinX_Value", Panel("SpinX_Value_OBJ", true));

        List<Sorat_0_To_9_NumberHendler> boxes = new List<Sorat_0_To_9_NumberHendler>();
        for (int n = 0; n < 10; n++)
        {
            // For n = 3 this gives the box "3", its BetBox holding the text TxtBet3, and the child
            // "3WinAnim".
            Sorat_0_To_9_NumberHendler box = Add<Sorat_0_To_9_NumberHendler>(n.ToString());
            GameObject bet = Panel("BetBox", true, box.gameObject);
            box.BetBox = bet;
            box.Txt_MyBet = Text("TxtBet" + n, bet);
            box.WinBox = Obj(n + "WinAnim", box.gameObject);
            // Scaled to zero with its Animator disabled, the win animation stays invisible and
            // still until something scales it up and enables the Animator.
            box.WinBox.transform.localScale = Vector3.zero;
            box.WinAnimator = box.WinBox.AddComponent<Animator>();
            box.WinAnimator.enabled = false;
            boxes.Add(box);
        }
        Set(mgr, "AllBox_LIST", boxes);
        // The spinner gets its own list holding the same ten boxes. Reordering or clearing one
        // list leaves the other intact, while a change to a box shows in both.
        Set(spinner, "AllBox_LIST", new List<Sorat_0_To_9_NumberHendler>(boxes));

        // Each chip button is created with a null handler. Its value (1, 10, 50, 100 or 500) goes
        // into the MyValue of its Sorat_Betselection.
        foreach (var chip in new[] { ("1", 1), ("Chip10", 10), ("Chip50", 50), ("Chip100", 100), ("Chip500", 500) })
            Set(Button(chip.Item1, null).gameObject.AddComponent<Sorat_Betselection>(), "MyValue", chip.Item2);

        Button("BTN_CLEAR", mgr.CLICK_CLEAR);
        Button("BTN_REPET", mgr.CLICK_REPET);
        Button("BTN_DOUBLE", mgr.CLICK_DOUBLE);
        Button("BTN_BET", mgr.BET_SEND);
        Button("BTN_TAKE", mgr.TAKE);
        Add<Animator>("TakeAnimator");
        Button("BTN_Close", mgr.CLOSE_GAME);

        Sorat_History history = Add<Sorat_History>("Sorat_History");
        List<Text> strip = new List<Text>();
        // Ten slots, TxtHisto0 to TxtHisto9, are listed in that order under the history object.
        for (int i = 0; i < 10; i++) strip.Add(Text("TxtHisto" + i, history.gameObject));
        Set(history, "Txt_History", strip);

        GameObject congrats = Panel("Sorat_Congratulation", true);
        congrats.AddComponent<Sorat_Congratulation>();
        Text("TXT_WON_AMOUNT", congrats);

        GameObject info = Panel("GameInfo", true);
        Sorat_GameInfo gameInfo = info.AddComponent<Sorat_GameInfo>();
        Button("BTN_INFO", gameInfo.OPEN_GAME_INFO);
        Button("BTN_HISTORY", gameInfo.CLICK_GAME_HISTORY, info);
        Button("BTN_REPORT", gameInfo.CLICK_REPORT, info);
        Button("BTN_ALL_CLAIM", gameInfo.CLICK_ALL_CLAIM, info);
        Button("BTN_CANCEL_TICKET", gameInfo.CLICK_CANCEL_TICKET, info);
        Button("BTN_CLOSE_INFO", gameInfo.CLOSE_GAME_INFO, info);
        Text("TxtDetails", info);
        Obj("HistoryContent", info);
        Obj("ReportContent", info);

        Button row = Button("HistoryRow", null, info);
        // The row gets its own Sorat_PFB_Hist, and its click goes to that component's
        // ON_ROW_Click.
        row.onClick.AddListener(row.gameObject.AddComponent<Sorat_PFB_Hist>().ON_ROW_Click);
        foreach (string name in new[] { "TxtTick_ID", "TxtGame_ID", "Txt_Played", "Txt_Won", "Txt_End", "Txt_Status", "Txt_Drow_TIme", "Txt_Ticket_Time", "TxtResult" })
            Text(name, row.gameObject);
        // The history row, and the report row below it, are left inactive after their texts are
        // added.
        row.gameObject.SetActive(false);

        GameObject report = Obj("ReportRow", info);
        report.AddComponent<Sorat_PFB_Report>();
        foreach (string name in new[] { "TxtName", "TxtPlay", "TxtWin", "TxtClaim", "TxtUnClaim", "TxtEnd", "TxtCOMM", "TxtNTP" })
            Text(name, report);
        report.SetActive(false);
    }
}
