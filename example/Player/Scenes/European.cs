// Scene 12: European roulette, followed without a bet board.
public static partial class Scenes
{
    static void European()
    {
        EU_Manager manager = Add<EU_Manager>("EU_Manager");
        Text("TxtWinResult");
        EU_10Card_History history = Add<EU_10Card_History>("Result_History");
        RouletteColours(history);
        RoundScene(manager, Add<EU_GameInfo>("GameInfo"), history);
    }
}
