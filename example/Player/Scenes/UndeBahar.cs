// Scene 11: Andar Bahar. The boxes are named by their bet keys: Andar (U), Bahar (B) and a "7" box
// on each side, summed into one "7" when sent; the chip is 10.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds scene 11. The manager comes first because its fields and button handlers are used
    /// throughout.
    /// </summary>
    static void UndeBahar()
    {
        UB_Manager ub = Add<UB_Manager>("UB_Manager");
        Set(ub, "Selected_Bet_Amount", 10);
        Add<UB_TimerHendler>("TimerHendler");
        Text("TXT_Timer_Counter");
        Add<Image>("FillerIMG");
        Add<UB_EvenetSystem>("UB_EvenetSystem");
        // The scene reuses the Lucky12_SoundManager type, with four empty AudioClips as SFX.
        Lucky12_SoundManager sound = Add<Lucky12_SoundManager>("Lucky12_SoundManager");
        Set(sound, "SFX", new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() });

        Text("TxtAdminText");
        Text("TxtGameID");
        // TxtTotalBalance, TxtTotalWin and TxtPlayChips are created showing "0".
        Text("TxtTotalBalance", null, "0");
        Text("Txt_DROW_TIME");
        Text("TxtTotalWin", null, "0");
        Text("TxtPlayChips", null, "0");

        List<UB_Number_Hendler> boxes = new List<UB_Number_Hendler>();
        // Order matters: boxes[0] (Andar) and boxes[2] (Bahar) become the manager's two side boxes
        // below.
        foreach (string[] box in new[] { new[] { "Andar", "U" }, new[] { "7", "U" }, new[] { "Bahar", "B" }, new[] { "7", "B" } })
        {
            UB_Number_Hendler b = Add<UB_Number_Hendler>(box[0]);
            b.Type = box[1];
            // The text names come out as Txt_MyBet_Andar, Txt_MyBet_7U, Txt_MyBet_Bahar and
            // Txt_MyBet_7B. Both 7 boxes are objects named "7", told apart only by Type and this
            // text.
            b.Txt_MyBet = Text("Txt_MyBet_" + (box[0] == "7" ? "7" + box[1] : box[0]), b.gameObject);
            boxes.Add(b);
        }
        Set(ub, "AllBox_LIST", boxes);
        ub.Andar_NumberHendler = boxes[0];
        ub.Bahar_NumberHendler = boxes[2];

        Add<Image>("Center_WinCardImage");
        // The center card animation, Girl_Active and ThrowCard all start inactive.
        Obj("CenterCardAnim").SetActive(false);
        Obj("Girl_Active").SetActive(false);
        Add<UB_Girl_Start>("UB_Girl_Start");
        Obj("Andar_Cards");
        Obj("Bahar_Cards");
        Add<Image>("ThrowCard").gameObject.SetActive(false);

        Button("BTN_BET", ub.BET_SEND);
        Button("BTN_CENCEL_BET", ub.CLICK_CENCEL_BET);
        Button("BTN_DOUBLE", ub.CLICK_DOUBLE);
        Button("BTN_CLEAR", ub.CLICK_CLEAR);
        Button("BTN_REPET", ub.CLICK_REPET);
        Button("BTN_TAKE", ub.TAKE);
        Button("BTN_Close", ub.CLOSE_GAME);

        GameObject history = Obj("UB_History");
        List<Text> strip = new List<Text>();
        // Five slots, TxtHistory1 to TxtHistory5, are counted from 1, unlike Sorat's strip, which
        // starts at 0.
        for (int i = 1; i <= 5; i++) strip.Add(Text("TxtHistory" + i, history));
        Set(history.AddComponent<UB_History>(), "Txt_History", strip);

        GameObject congrats = Panel("UB_Congratulation", true);
        congrats.AddComponent<UB_Congratulation>();
        Text("TXT_WON_AMOUNT", congrats);
        Panel("WinValueBox", true);

        GameObject info = Panel("UB_GameInfo", true);
        UB_GameInfo gameInfo = info.AddComponent<UB_GameInfo>();
        // BTN_INFO is created outside the info panel; the other info buttons are created inside
        // it.
        Button("BTN_INFO", gameInfo.OPEN_GAME_INFO);
        Button("BtnGameHistory", gameInfo.CLICK_GAME_HISTORY, info);
        Button("BtnReport", gameInfo.CLICK_REPORT, info);
        Button("BtnAllClaim", gameInfo.CLICK_ALL_CLAIM, info);
        Button("BtnCancelTicket", gameInfo.CLICK_CANCEL_TICKET, info);
        Button("BtnCloseInfo", gameInfo.CLOSE_GAME_INFO, info);
        Text("TxtDetails", info);
        PlainRows(info);
        Obj("HistoryContent", info);
        Obj("ReportContent", info);
    }
}
