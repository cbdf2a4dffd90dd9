// Scene 5: Lucky 12 cards, followed without a bet board; the card shows as two images.
using UnityEngine.UI;

public static partial class Scenes
{
    static void Lucky12()
    {
        Lucky12_Manager manager = Add<Lucky12_Manager>("Lucky12_Manager");
        Text("TxtWinResult");
        Add<Image>("CenterWinCardName");
        Add<Image>("CenterWinType");
        RoundScene(manager, Add<Lucky12_GameInfo_Manager>("GameInfo"), Add<HistoryHendler>("Result_History"));
    }
}
