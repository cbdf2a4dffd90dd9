// The SpinToWin scene: not laid out yet.
public static partial class Scenes
{
    static void SpinToWin()
    {
    }
}
