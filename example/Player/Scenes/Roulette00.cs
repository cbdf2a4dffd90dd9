// The Roulette00 scene: not laid out yet.
public static partial class Scenes
{
    static void Roulette00()
    {
    }
}
