// The Lucky12 scene: not laid out yet.
public static partial class Scenes
{
    static void Lucky12()
    {
    }
}
