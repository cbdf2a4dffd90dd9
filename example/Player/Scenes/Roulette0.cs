// Scene 7: Roulette 0, followed without a bet board.
public static partial class Scenes
{
    static void Roulette0()
    {
        Roullate_0_Manager manager = Add<Roullate_0_Manager>("Roullate_0_Manager");
        Text("TxtWinResult");
        // This scene has no result spinner; the manager, TxtWinResult and this history go straight
        // to the shared RoundScene.
        Roullate_0_10Card_History history = Add<Roullate_0_10Card_History>("Result_History");
        RouletteColours(history);
        RoundScene(manager, Add<Roullate_0_GameInfo_Manager>("GameInfo"), history);
    }
}
