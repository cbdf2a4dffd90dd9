// Scene 8: Spin to Win. Ten number boxes named 0 to 9 (click one to lay the chip on it, rclick to
// take its stake off), the wheel, the result box, and the info panel with its row templates.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void SpinToWin()
    {
        Spintowin_Manager mgr = Add<Spintowin_Manager>("Spintowin_Manager");
        Set(mgr, "Selected_Bet_Amount", 10);
        Set(mgr, "AllBox_LIST", NumberBoxes<_0To9_NumberHendler>());
        Set(Add<Spintowin_History>("HistoryStrip"), "Txt_History", ResultStrip());
        Add<Spintowin_Spinner>("Spinner");
        Add<Spintowin_TimerHendler>("TimerHendler");
        Add<Spintowin_EventSystem>("EventSystem");
        SingleNumberScreen(mgr.AC).AddComponent<Spintowin_Congratulation>();

        Button("BTN_BET", mgr.BET_SEND);
        Button("BTN_CLEAR", mgr.CLICK_CLEAR);
        Button("BTN_DOUBLE", mgr.CLICK_DOUBLE);
        Button("BTN_REPET", mgr.CLICK_REPET);
        Button("BTN_TAKE", mgr.TAKE);
        Button("BTN_Close", mgr.CLOSE_GAME);

        GameObject info = Panel("GameInfo", true);
        Spintowin_GameInfo panel = info.AddComponent<Spintowin_GameInfo>();
        Button("BTN_INFO", panel.OPEN_GAME_INFO);
        InfoPanel(panel, info);

        Button row = Button("HistoryRow", null, info);
        row.onClick.AddListener(row.gameObject.AddComponent<Spintowin_PFB_Hist>().ON_ROW_Click);
        foreach (string name in new[] { "TxtTick_ID", "TxtGame_ID", "Txt_Played", "Txt_Won", "Txt_End", "Txt_Status", "Txt_Drow_TIme", "Txt_Ticket_Time", "TxtResult" })
            Text(name, row.gameObject);
        row.gameObject.SetActive(false);

        GameObject report = Obj("ReportRow", info);
        report.AddComponent<Spintowin_PFB_Report>();
        foreach (string name in new[] { "TxtName", "TxtPlay", "TxtWin", "TxtClaim", "TxtUnClaim", "TxtEnd", "TxtCOMM", "TxtNTP" })
            Text(name, report);
        report.SetActive(false);
    }

    /// <summary>The ten boxes "0" to "9", each with its stake text TxtBet0 to TxtBet9.</summary>
    static List<T> NumberBoxes<T>() where T : _0To9_NumberHendler
    {
        GameObject board = Obj("Board");
        List<T> boxes = new List<T>();
        for (int n = 0; n < 10; n++)
        {
            T box = Add<T>(n.ToString(), board);
            box.Txt_MyBet = Text("TxtBet" + n, box.gameObject);
            boxes.Add(box);
        }
        return boxes;
    }

    /// <summary>The last ten results, TxtHistory0 to TxtHistory9, the newest last.</summary>
    static List<Text> ResultStrip()
    {
        GameObject strip = Obj("LastResults");
        List<Text> texts = new List<Text>();
        for (int i = 0; i < 10; i++) texts.Add(Text("TxtHistory" + i, strip));
        return texts;
    }

    /// <summary>
    /// What the Spin to Win and Fun Target screens lay out alike, for the fields of their managers
    /// and timers; returns the closed congratulation panel.
    /// </summary>
    static GameObject SingleNumberScreen(UnityEngine.Events.UnityAction<bool> ac)
    {
        Text("TxtAdminText");
        Text("TxtGameID");
        Text("TxtTotalBalance", null, "0");
        Text("TxtWinChips");
        Text("TxtPlayChips", null, "0");
        Text("Txt_DROW_TIME");
        Text("TXT_Timer_Counter");
        Add<Image>("FillerIMG");
        Obj("Spinner_Circle");

        GameObject result = Obj("WinValueBox");
        Text("Txt_CenterSpin_Number", result);
        Add<Image>("Img_XValue", Panel("SpinX_Value_OBJ", true, result));

        // On, as the server's auto-claim starts; the manager sends it at Start.
        Toggle toggle = Add<Toggle>("Toggle_AC");
        toggle.isOn = true;
        toggle.onValueChanged.AddListener(ac);

        Set(Obj("SoundManager").AddComponent<Lucky12_SoundManager>(), "SFX", new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() });

        GameObject congrats = Panel("Congratulation", true);
        Text("TXT_WON_AMOUNT", congrats);
        return congrats;
    }

    /// <summary>The info panel's buttons and the places its rows go.</summary>
    static void InfoPanel(GameInfoHendler panel, GameObject info)
    {
        Button("BTN_HISTORY", panel.CLICK_GAME_HISTORY, info);
        Button("BTN_REPORT", panel.CLICK_REPORT, info);
        Button("BTN_ALL_CLAIM", panel.CLICK_ALL_CLAIM, info);
        Button("BTN_CANCEL_TICKET", panel.CLICK_CANCEL_TICKET, info);
        Button("BTN_CLOSE_INFO", panel.CLOSE_GAME_INFO, info);
        Obj("HistoryContent", info);
        Obj("ReportContent", info);
        Text("TxtDetails", info);
    }
}
