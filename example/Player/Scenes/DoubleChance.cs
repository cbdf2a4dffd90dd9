// Scene 3: Double Chance. A few single, double and triple boxes (the triple ones show the hundreds
// of the selected group), the ten group buttons of the top blue line, three wheels, and the buttons
// DoubleChanceHendler finds by name.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void DoubleChance()
    {
        DoubleChanceHendler dc = Add<DoubleChanceHendler>("DoubleChanceHendler");
        Set(dc, "Selected_Bet_Amount", 10);
        Add<EventSetup>("EventSetup");

        Tripple_Soundmanagere sound = Add<Tripple_Soundmanagere>("Tripple_Soundmanagere");
        Set(sound, "SFX", new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() });

        GameObject timer = Obj("Triple_Timer_Henlder");
        timer.AddComponent<Triple_Timer_Henlder>();
        Text("TXT_Timer_Counter", timer);
        Obj("FillerIMG", timer).AddComponent<Image>();

        Text("TxtGameID");
        Text("TxtTotalBalance");
        Text("TxtWinChips");
        // The third argument is the starting text, as Box uses for the box numbers; here the play
        // chips read "0".
        Text("TxtPlayChips", null, "0");
        Text("Txt_DROW_TIME");
        Text("TxtAdminText");
        dc.TxtSpined_Value = Text("TxtSpinValue");

        Toggle ac = Add<Toggle>("Toggle_AC");
        ac.isOn = true;
        // The listener is added after isOn is set, so that assignment can't reach AC while the
        // scene is built.
        ac.onValueChanged.AddListener(dc.AC);
        Add<InputField>("InputTicket_Text");

        dc.BTN_DOUBLE_BTN = Button("BTN_Double", null);
        dc.BTN_BET_BTN = Button("BTN_Bet", null);
        dc.BTN_REPET_BTN = Button("BTN_REBet", null);
        dc.BTN_CLEAR_BTN = Button("BTN_CLEAR", null);
        // Buttons built with null get no listener from this scene.
        Button("BTN_Close", null);
        Button("BTN_CLOSE_DIRECT", dc.BTN_CLOSE_DIRECT);
        dc.BTN_TAKE = Button("BTN_TAKE", dc.TAKE);
        Button("BTN_TicketClaim", dc.TICKET_CLAIM);

        dc.All_Spinner = new List<SpinDoubleChanse>();
        // Spinner_Circle1 to Spinner_Circle3, kept in that order in All_Spinner.
        for (int i = 1; i <= 3; i++)
            dc.All_Spinner.Add(Add<SpinDoubleChanse>("Spinner_Circle" + i));

        List<NumberBox_Hendler> all = new List<NumberBox_Hendler>(), top = new List<NumberBox_Hendler>();
        GameObject topLine = Obj("TopBlueLine");
        // Ten boxes of type SNOTOP: i = 3 gives Top_300 with the number text "300", so the line
        // runs from Top_000 to Top_900.
        for (int i = 0; i < 10; i++)
            top.Add(Box("Top_" + i + "00", "SNOTOP", i + "00", topLine));
        SingleBoxHenlder singles = Add<SingleBoxHenlder>("SingleBoxHenlder");
        // all collects the singles, then the doubles, then the triples, six boxes in that order.
        singles._SingleBoxList = BoxList(all, singles.gameObject, "Single_", "2", "5");
        DoubleBoxHendler doubles = Add<DoubleBoxHendler>("DoubleBoxHendler");
        doubles._DoubleBoxList = BoxList(all, doubles.gameObject, "Double_", "72", "15");
        TripleBoxHendler triples = Add<TripleBoxHendler>("TripleBoxHendler");
        triples._TripleBoxList = BoxList(all, triples.gameObject, "Triple_", "072", "015");
        // A new list is passed, so the AddRange below changes only all: Last_BETBOX_LIST keeps the
        // six lower boxes, while AllBox_LIST gets those six followed by the ten top boxes, sixteen
        // in all.
        Set(dc, "Last_BETBOX_LIST", new List<NumberBox_Hendler>(all));
        all.AddRange(top);
        Set(dc, "AllBox_LIST", all);
        Set(dc, "TOP_BLUE_BUTTON_LIST", top);

        Tripple_WinHistoryManager history = Add<Tripple_WinHistoryManager>("Tripple_WinHistoryManager");
        List<Text> strip = new List<Text>();
        // Five texts, Hist0 to Hist4, under the history object.
        for (int i = 0; i < 5; i++)
            strip.Add(Text("Hist" + i, history.gameObject));
        Set(history, "Txt_History", strip);

        GameObject congrats = Panel("Tripple_Congratulation", true);
        congrats.AddComponent<Tripple_Congratulation>();
        Text("TXT_WON_AMOUNT", congrats);

        GameObject info = Panel("Tripple_GameInfoManager", true);
        Tripple_GameInfoManager panel = info.AddComponent<Tripple_GameInfoManager>();
        // BTN_INFO sits outside the panel it opens; the other info buttons are the panel's
        // children.
        dc.BTN_INFO_BTN = Button("BTN_INFO", panel.OPEN_GAME_INFO);
        Button("BTN_History", panel.CLICK_GAME_HISTORY, info);
        Button("BTN_Report", panel.CLICK_REPORT, info);
        Button("BTN_AllClaim", panel.CLICK_ALL_CLAIM, info);
        Button("BTN_CancelTicket", panel.CLICK_CANCEL_TICKET, info);
        Button("BTN_CloseInfo", panel.CLOSE_GAME_INFO, info);
        PlainRows(info);
        Obj("HistoryContent", info);
        Obj("ReportContent", info);
    }

    /// <summary>A bet box: its number and stake texts are named after the box.</summary>
    static NumberBox_Hendler Box(string name, string type, string number, GameObject parent)
    {
        // Each box gets an Image and two child texts: name_No holding the number and name_Bet,
        // empty, for the stake.
        NumberBox_Hendler box = Add<NumberBox_Hendler>(name, parent);
        box.gameObject.AddComponent<Image>();
        box.BoxType = type;
        box.TxtMyBox_Number = Text(name + "_No", box.gameObject, number);
        box.Txt_MyBet = Text(name + "_Bet", box.gameObject);
        return box;
    }

    static List<GameObject> BoxList(List<NumberBox_Hendler> all, GameObject parent, string prefix, params string[] numbers)
    {
        List<GameObject> boxes = new List<GameObject>();
        foreach (string number in numbers)
        {
            // A three-digit number is named with an x for its first digit: "072" under Triple_
            // gives Triple_x72 while its text still reads "072"; "72" under Double_ gives
            // Double_72.
            NumberBox_Hendler box = Box(prefix + (number.Length == 3 ? "x" + number.Substring(1) : number), "SNO", number, parent);
            // Each box goes both to the shared all list and to the object list returned for its
            // handler.
            all.Add(box);
            boxes.Add(box.gameObject);
        }
        return boxes;
    }
}
