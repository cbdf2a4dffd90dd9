// Scene 14: the green Mini roulette, laid out as scene 9 (RouletteMini.cs).
public static partial class Scenes
{
    static void RouletteMiniGreen()
    {
        MiniTable();
    }
}
