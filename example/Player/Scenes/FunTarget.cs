// Scene 10: Fun Target, laid out as Spin to Win: ten number boxes named 0 to 9, the wheel, the
// result box and the info panel, whose rows show each field in a text named after it.
using UnityEngine;

public static partial class Scenes
{
    static void FunTarget()
    {
        Fun_Manager mgr = Add<Fun_Manager>("Fun_Manager");
        Set(mgr, "Selected_Bet_Amount", 10);
        Set(mgr, "AllBox_LIST", NumberBoxes<Fun_0To9_NumberHendler>());
        Set(Add<Fun_History>("HistoryStrip"), "Txt_History", ResultStrip());
        Add<Fun_Spinner>("Spinner");
        Add<Fun_TimerHendler>("TimerHendler");
        Add<Fun_EventSystem>("EventSystem");
        SingleNumberScreen(mgr.AC).AddComponent<Fun_Congratulation>();

        Button("BTN_BET", mgr.BET_SEND);
        Button("BTN_CENCEL_BET", mgr.CLICK_CENCEL_BET);
        Button("BTN_CLEAR", mgr.CLICK_CLEAR);
        Button("BTN_DOUBLE", mgr.CLICK_DOUBLE);
        Button("BTN_REPET", mgr.CLICK_REPET);
        Button("BTN_TAKE", mgr.TAKE);
        Button("BTN_Close", mgr.CLOSE_GAME);

        GameObject info = Panel("GameInfo", true);
        Fun_GameInfo panel = info.AddComponent<Fun_GameInfo>();
        Button("BTN_INFO", panel.OPEN_GAME_INFO);
        InfoPanel(panel, info);

        PlainRows(info);
    }
}
