// Scene 9: the Mini roulette. Scene 14 (the green twin) has the same layout; Roullate_Mini_Manager
// picks the plain or green events by the scene's name.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RouletteMini()
    {
        // The whole layout lives in MiniTable, so another scene can build the same table by
        // calling it.
        MiniTable();
    }

    /// <summary>
    /// The twelve numbers that get a spot and a light on this board; every Lights group below can
    /// only contain lights of these.
    /// </summary>
    static readonly int[] MiniNumbers = { 0, 1, 2, 3, 4, 7, 12, 17, 19, 26, 32, 36 };
    /// <summary>
    /// The eighteen red numbers of the roulette wheel; they choose the Red and Black light groups
    /// and the red or black result sprite.
    /// </summary>
    static readonly int[] MiniReds = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };

    static void MiniTable()
    {
        Roullate_Mini_Manager mgr = Add<Roullate_Mini_Manager>("Roullate_Mini_Manager");
        foreach (string name in new[] { "TxtGameID", "TxtTotalBalance", "TxtWinChips", "Txt_DROW_TIME", "Txt_UserName", "TxtAdminText",
            "TxtMin_IN", "TxtMin_OUT", "TxtMax_IN", "TxtMax_OUT" })
            Text(name);
        // Only TxtPlayChips gets a starting text, "0".
        Text("TxtPlayChips", null, "0");
        Toggle ac = Add<Toggle>("Toggle_AC");
        ac.isOn = true;
        ac.onValueChanged.AddListener(mgr.AC);

        // Chips: the 2 starts selected.
        foreach (int value in new[] { 2, 10, 50, 100, 500, 1000 })
            Set(Button("Chip_" + value, null).gameObject.AddComponent<Roullate_Mini_bet_Selection>(), "MyValue", value);

        // The board: number spots (each with its highlight light), a split and the outside spots.
        GameObject board = Obj("Board");
        List<Roullate_Mini_BetHightlight> spots = new List<Roullate_Mini_BetHightlight>();
        Dictionary<int, GameObject> lights = new Dictionary<int, GameObject>();
        foreach (int n in MiniNumbers)
        {
            spots.Add(MiniSpot(n.ToString(), board, n.ToString()));
            // The x position is the number itself, so spot 17 sits at x = 17.
            spots.Last().transform.position = new Vector3(n, 0, 0);
            // The light is added after MiniSpot has made Box_n, so the box stays child 0 and the
            // light becomes child 1.
            Image light = Add<Image>("Light_" + n, spots.Last().gameObject);
            light.sprite = Resources.Load<Sprite>("Board/HighLight");
            // Disabled, so Show leaves the light out until something enables it.
            light.enabled = false;
            // Keyed by number for the split and the Lights groups below.
            lights[n] = light.gameObject;
        }
        Roullate_Mini_BetHightlight split = MiniSpot("1_2", board, "small");
        // The 1_2 split lights spots 1 and 2 instead of a light of its own; its button name is
        // "small".
        Set(split, "HighLight_My_SmallList", new List<GameObject> { lights[1], lights[2] });
        spots.Add(split);
        // Each outside spot is the child of a disabled Frame image, so Frame_1st12 holds spot
        // _1st12, whose button name equals its own name.
        foreach (string name in new[] { "_1st12", "_2st12", "_3st12", "_2to1_1", "_2to1_2", "_2to1_3", "_1to18", "_19to36", "Even", "Odd", "Red_c", "Black_c" })
        {
            Image frame = Add<Image>("Frame" + name, board);
            frame.sprite = Resources.Load<Sprite>("Board/Frame");
            frame.enabled = false;
            spots.Add(MiniSpot(name, frame.gameObject, name));
        }
        // 25 spots in this order: the 12 number spots, the split, then the 12 outside spots.
        Set(mgr, "AllBox_LIST", spots);
        // Each group holds the lights of the board numbers its rule accepts: _1st12 is 1, 2, 3, 4,
        // 7, 12, _2st12 only 17 and 19, _3st12 26, 32, 36.
        mgr._1st12 = Lights(lights, n => n >= 1 && n <= 12);
        mgr._2st12 = Lights(lights, n => n >= 13 && n <= 24);
        mgr._3st12 = Lights(lights, n => n >= 25);
        // Columns go by remainder mod 3, with n > 0 keeping 0 out: _2to1_1 gets 1, 4, 7, 19,
        // _2to1_2 gets 2, 17, 26, 32, _2to1_3 gets 3, 12, 36.
        mgr._2to1_1 = Lights(lights, n => n > 0 && n % 3 == 1);
        mgr._2to1_2 = Lights(lights, n => n > 0 && n % 3 == 2);
        mgr._2to1_3 = Lights(lights, n => n > 0 && n % 3 == 0);
        mgr._1to18 = Lights(lights, n => n >= 1 && n <= 18);
        mgr._19to36 = Lights(lights, n => n >= 19);
        mgr._Even = Lights(lights, n => n > 0 && n % 2 == 0);
        // _ODD needs no n > 0 check because 0 % 2 is 0; it gives 1, 3, 7, 17, 19.
        mgr._ODD = Lights(lights, n => n % 2 == 1);
        // Red gives 1, 3, 7, 12, 19, 32, 36; Black needs n > 0 to keep 0 out and gives 2, 4, 17,
        // 26.
        mgr._RedChokadi = Lights(lights, n => MiniReds.Contains(n));
        mgr._BlackChokadi = Lights(lights, n => n > 0 && !MiniReds.Contains(n));
        Image win = Add<Image>("WinHendle");
        win.sprite = Resources.Load<Sprite>("Board/WinHendle");
        // Zero scale, so Show marks WinHendle "(closed)".
        win.transform.localScale = Vector3.zero;

        Button("BTN_CLEAR", mgr.CLICK_CLEAR);
        Button("BTN_REPET", mgr.CLICK_REPET);
        Button("BTN_DOUBLE", mgr.CLICK_DOUBLE);
        Button("BTN_BET", mgr.BET_SEND);
        Button("BTN_TAKE", mgr.TAKE);
        Button("BTN_Close", mgr.CLOSE_GAME);
        Button("BTN_TIER", mgr.Open_TierScreen);

        // The tier screen: child 1 holds the call bets and a few number boxes of the wheel.
        GameObject tierScreen = Panel("TierScreen_OBJ", true);
        TierHendler tier = tierScreen.AddComponent<TierHendler>();
        Obj("TierBG", tierScreen);
        GameObject tierBoard = Obj("TierBoard", tierScreen);
        string[] calls = { "BtnTier", "BtnOrpheline", "BtnVoisinsDU", "BtnZeroSpiel" };
        List<Tier_HighLights> onScreen = new List<Tier_HighLights>(), onBoard = new List<Tier_HighLights>();
        for (int i = 0; i < calls.Length; i++)
        {
            onScreen.Add(MiniTier(calls[i], tierBoard, i));
            // Substring(3) drops "Btn", so BtnTier gets a twin OnBoard_Tier on the main board with
            // the same index i, and the two lists line up entry for entry.
            onBoard.Add(MiniTier("OnBoard_" + calls[i].Substring(3), board, i));
        }
        List<Roullate_Mini_BetHightlight> tierNumbers = new List<Roullate_Mini_BetHightlight>();
        // 5, 8 and 15 are not in MiniNumbers, so these tier-screen spots have no lights.
        foreach (string n in new[] { "5", "8", "15" }) tierNumbers.Add(MiniSpot(n, tierBoard, n));
        Button("BtnCloseTier", tier.Close_TierScreen, tierScreen);
        Set(tier, "Tier_HighLight_Lists", onScreen);
        Set(tier, "Tier_HighLight_Lists_ONBoard", onBoard);
        Set(tier, "Tier_AllBox_LIST", tierNumbers);
        // mgr gets the same list objects given to TierHendler, not copies.
        Set(mgr, "TierHightLight_List", onScreen);
        mgr.TierHightLight_List_ONBOARD = onBoard;

        // The wheel, the ball, the result and the strip of the last ten numbers.
        GameObject wheel = Obj("Roullate_Mini_Spinner");
        Roullate_Mini_Spinner spinner = wheel.AddComponent<Roullate_Mini_Spinner>();
        spinner.Spin_Rect = Obj("Wheel", wheel).AddComponent<RectTransform>();
        // The spinner gets a single curve with no keys.
        spinner.animationCurves = new List<AnimationCurve> { new AnimationCurve() };
        Add<Roullate_Mini_Ball>("Roullate_Mini_Ball", wheel);
        GameObject result = Obj("ResultPanel");
        Roullate_Mini_ResultSpinner resultSpinner = result.AddComponent<Roullate_Mini_ResultSpinner>();
        Text("TxtSpin_Result", result);
        Add<Image>("ResultIMG", result);
        // Index n loads Result/green_0 for 0, otherwise red_n or black_n by MiniReds, so 7 gives
        // Result/red_7 and 8 gives Result/black_8; 37 entries cover 0 to 36.
        resultSpinner.ResultSpinList = Enumerable.Range(0, 37).Select(n => Resources.Load<Sprite>(
            "Result/" + (n == 0 ? "green" : MiniReds.Contains(n) ? "red" : "black") + "_" + n)).ToList();
        Roullate_Mini_10CardHiistory history = Add<Roullate_Mini_10CardHiistory>("Roullate_Mini_10CardHiistory");
        Set(history, "Txt_History", Enumerable.Range(0, 10).Select(i => Text("TxtHistory_" + i, history.gameObject)).ToList());
        RouletteColours(history);

        GameObject timer = Obj("Roullate_Mini_TimerHendler");
        timer.AddComponent<Roullate_Mini_TimerHendler>();
        Text("TXT_Timer_Counter", timer);
        Add<Image>("FillerIMG", timer);

        Roullate_Mini_SoundManager sound = Add<Roullate_Mini_SoundManager>("Roullate_Mini_SoundManager");
        // SFX gets six clips and SFX_NO 37, one for each number from 0 to 36.
        Set(sound, "SFX", Enumerable.Range(0, 6).Select(i => new AudioClip()).ToArray());
        Set(sound, "SFX_NO", Enumerable.Range(0, 37).Select(i => new AudioClip()).ToArray());
        Add<Roullate_Mini_EventSystem>("Roullate_Mini_EventSystem");

        GameObject congrats = Panel("Roullate_Mini_Congratulations", true);
        congrats.AddComponent<Roullate_Mini_Congratulations>();
        Text("TXT_WON_AMOUNT", congrats);

        // The info panel: the row templates stay inactive; the panel fills copies of them.
        GameObject infoPanel = Panel("GameInfoPanel", true);
        Roullate_Mini_GameInfo_Manager info = infoPanel.AddComponent<Roullate_Mini_GameInfo_Manager>();
        Obj("HistoryContent", infoPanel);
        Obj("ReportContent", infoPanel);
        GameObject historyRow = Obj("HistoryRow", infoPanel);
        Roullate_Mini_PFB_History row = historyRow.AddComponent<Roullate_Mini_PFB_History>();
        historyRow.AddComponent<Image>();
        // The template's Button calls ON_ROW_Click on the template's own row component.
        historyRow.AddComponent<Button>().onClick.AddListener(row.ON_ROW_Click);
        foreach (string name in new[] { "TxtTick_ID", "TxtGame_ID", "Txt_Played", "Txt_Won", "Txt_End", "Txt_Status", "Txt_Drow_TIme", "Txt_Ticket_Time", "Txt_Results" })
            Text(name, historyRow);
        // The templates are set inactive only after their texts are added, so Show skips them and
        // everything under them.
        historyRow.SetActive(false);
        GameObject reportRow = Obj("ReportRow", infoPanel);
        reportRow.AddComponent<Roullate_Mini_PFB_Report>();
        foreach (string name in new[] { "TxtName", "TxtPlay", "TxtWin", "TxtClaim", "TxtUnClaim", "TxtEnd", "TxtCOMM", "TxtNTP" })
            Text(name, reportRow);
        reportRow.SetActive(false);
        Text("TxtDetails", infoPanel);
        Button("BtnGameHistory", info.CLICK_GAME_HISTORY, infoPanel);
        Button("BtnReport", info.CLICK_REPORT, infoPanel);
        Button("BtnAllClaim", info.CLICK_ALL_CLAIM, infoPanel);
        Button("BtnCancelTicket", info.CLICK_CANCEL_TICKET, infoPanel);
        Button("BtnCloseInfo", info.CLOSE_GAME_INFO, infoPanel);
        // BTN_INFO sits on the root, outside the panel it opens.
        Button("BTN_INFO", info.OPEN_GAME_INFO);
    }

    /// <summary>A bet spot: its chip box is child 0, with the stake text on the box.</summary>
    static Roullate_Mini_BetHightlight MiniSpot(string name, GameObject parent, string buttonName)
    {
        // Box_name is the first child added to the spot, which makes it child 0; its zero scale
        // makes Show mark the box and its stake text "(closed)".
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        GameObject box = Obj("Box_" + name, go);
        box.AddComponent<Image>();
        box.transform.localScale = Vector3.zero;
        Text bet = Text("Bet_" + name, box);
        Roullate_Mini_BetHightlight spot = go.AddComponent<Roullate_Mini_BetHightlight>();
        // The button name can differ from the object name, as with the split 1_2 and its "small".
        Set(spot, "myButtonName", buttonName);
        Set(spot, "BetBox", box);
        Set(spot, "Txt_MyBet", bet);
        return spot;
    }

    static Tier_HighLights MiniTier(string name, GameObject parent, int index)
    {
        // Like MiniSpot, but the spot gets no Image and BetBox and Txt_MyBet are assigned
        // directly; MyTierIndex pairs the screen and board copies.
        GameObject go = Obj(name, parent);
        GameObject box = Obj("Box_" + name, go);
        box.transform.localScale = Vector3.zero;
        Tier_HighLights tier = go.AddComponent<Tier_HighLights>();
        tier.BetBox = box;
        tier.Txt_MyBet = Text("Bet_" + name, box);
        Set(tier, "MyTierIndex", index);
        return tier;
    }

    static List<GameObject> Lights(Dictionary<int, GameObject> lights, System.Func<int, bool> covers)
    {
        // Only the dictionary's keys are tested, so a number without a spot never appears in a
        // group.
        return lights.Where(l => covers(l.Key)).Select(l => l.Value).ToList();
    }
}
