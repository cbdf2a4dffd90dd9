// The Lucky16 scene: not laid out yet.
public static partial class Scenes
{
    static void Lucky16()
    {
    }
}
