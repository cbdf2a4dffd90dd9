// Scene 4: the sixteen-card board. Card boxes are named and typed as the cards they stand for, name
// then type ("KB": king of type B); a Row box covers one name, a Column box one type.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Lucky16()
    {
        Lucky16_Manager mgr = Add<Lucky16_Manager>("Lucky16_Manager");
        Set(mgr, "Selected_Bet_Amount", 10);
        Add<Lucky16_EventSetup>("Lucky16_EventSetup");
        Lucky16_SoundManager sound = Add<Lucky16_SoundManager>("Lucky16_SoundManager");
        Set(sound, "SFX", new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() });

        LuckySpin16Card nameWheel = Add<LuckySpin16Card>("Spinner_CardName");
        LuckySpin16Card typeWheel = Add<LuckySpin16Card>("Spinner_CardType");
        // Only the type wheel is flagged; the name wheel keeps the field's default.
        typeWheel.Is_Type_Wheel = true;
        Set(mgr, "Spinner_Name_Circle", nameWheel.gameObject);
        Set(mgr, "Spinner_Type_Circle", typeWheel.gameObject);

        GameObject timer = Obj("TimerHendler");
        timer.AddComponent<Lucky16_TimerHendler>();
        Text("TXT_Timer_Counter", timer);
        Add<Image>("FillerIMG", timer);

        foreach (string name in new[] { "TxtGameID", "TxtTotalBalance", "TxtWinChips", "TxtPlayChips", "Txt_DROW_TIME", "TxtAdminText",
            "TxtMin_IN", "TxtMin_OUT", "TxtMax_IN", "TxtMax_OUT" })
            Text(name);

        GameObject win = Panel("WinValueBox", true);
        // These images get no sprite here, and Show lists an Image only when it is enabled and
        // holds a sprite.
        Add<Image>("CenterWinCardName", win);
        Add<Image>("CenterWinType", win);
        Add<Image>("Img_XValue", Panel("SpinX_Value_OBJ", true));

        List<AKQJ_Number_Henlder> boxes = new List<AKQJ_Number_Henlder>();
        // Sixteen card boxes in name-major order, index = name index × 4 + type index, so "KB" (K
        // = 2, B = 2) lands at 10.
        foreach (char n in "JQKA")
            foreach (char t in "CFBL")
                boxes.Add(BetBox("" + n + t, "" + n + t));
        for (int i = 0; i < 4; i++)
        {
            List<AKQJ_Number_Henlder> row = new List<AKQJ_Number_Henlder>(), column = new List<AKQJ_Number_Henlder>();
            // Row i takes the four types of name i, column i takes type i from every name: for i =
            // 0, Row_J gets JC, JF, JB, JL and Column_C gets JC, QC, KC, AC.
            for (int j = 0; j < 4; j++)
            {
                row.Add(boxes[i * 4 + j]);
                column.Add(boxes[j * 4 + i]);
            }
            // Line boxes have types Row and Column and stake texts such as Bet_Row_J.
            AKQJ_Number_Henlder rowBox = BetBox("Row_" + "JQKA"[i], "Row"), columnBox = BetBox("Column_" + "CFBL"[i], "Column");
            Set(rowBox, "Line_Boxes", row);
            Set(columnBox, "Line_Boxes", column);
            // Added after the cards, a row then a column per i, so AllBox_LIST ends with 24 boxes:
            // cards 0 to 15, then Row_J, Column_C, Row_Q, Column_F and so on.
            boxes.Add(rowBox);
            boxes.Add(columnBox);
        }
        Set(mgr, "AllBox_LIST", boxes);

        Toggle ac = Add<Toggle>("Toggle_AC");
        ac.isOn = true;
        // As in Double Chance, the listener follows the isOn assignment.
        ac.onValueChanged.AddListener(mgr.AC);
        Add<InputField>("InputTicket_Text");
        Button("BTN_TICKET_CLAIM", mgr.TICKET_CLAIM);
        Button("BTN_CLEAR", mgr.CLICK_CLEAR);
        Button("BTN_REPET", mgr.CLICK_REPET);
        Button("BTN_DOUBLE", mgr.CLICK_DOUBLE);
        Button("BTN_BET", mgr.BET_SEND);
        Button take = Button("BTN_TAKE", mgr.TAKE);
        // TAKE starts disabled, so Show tags it "(not interactable)" and click replies "BTN_TAKE
        // is not interactable" until it is enabled.
        take.interactable = false;
        mgr.TakeAnimator = take.gameObject.AddComponent<Animator>();
        Button("BTN_Close", mgr.CLOSE_GAME);

        GameObject strip = Obj("Lucky16_CardHistoryManager");
        Lucky16_CardHistoryManager history = strip.AddComponent<Lucky16_CardHistoryManager>();
        List<Text> texts = new List<Text>();
        List<Image> cards = new List<Image>(), icons = new List<Image>();
        // Ten slots, each with a text, a card image and an icon image; the cards go to
        // Img_CardName and the icons to Img_CardType.
        for (int i = 0; i < 10; i++)
        {
            texts.Add(Text("Txt_History" + i, strip));
            cards.Add(Add<Image>("Img_Card" + i, strip));
            icons.Add(Add<Image>("Img_Icon" + i, strip));
        }
        Set(history, "Txt_History", texts);
        Set(history, "Img_CardName", cards);
        Set(history, "Img_CardType", icons);

        GameObject congrats = Panel("Luky16_Congratulation", true);
        congrats.AddComponent<Luky16_Congratulation>();
        Text("TXT_WON_AMOUNT", congrats);

        GameObject panel = Panel("GameInfo", true);
        Lucky16_GameInfo_Manager info = panel.AddComponent<Lucky16_GameInfo_Manager>();
        // BTN_INFO sits on the root; the panel's own buttons are its children.
        Button("BTN_INFO", info.OPEN_GAME_INFO);
        Button("BTN_HISTORY", info.CLICK_GAME_HISTORY, panel);
        Button("BTN_REPORT", info.CLICK_REPORT, panel);
        Button("BTN_ALL_CLAIM", info.CLICK_ALL_CLAIM, panel);
        Button("BTN_CANCEL_TICKET", info.CLICK_CANCEL_TICKET, panel);
        Button("BTN_CLOSE_INFO", info.CLOSE_GAME_INFO, panel);
        Obj("HistoryContent", panel);
        Obj("ReportContent", panel);
        PlainRows(panel);

        // Local helper: unlike the Double Chance boxes, these get no Image and no number text,
        // only the stake text Bet_ plus the box name.
        AKQJ_Number_Henlder BetBox(string name, string type)
        {
            AKQJ_Number_Henlder box = Add<AKQJ_Number_Henlder>(name);
            box.BoxType = type;
            box.Txt_MyBet = Text("Bet_" + name, box.gameObject);
            return box;
        }
    }
}
