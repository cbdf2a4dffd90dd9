/// <summary>
/// Roullate_Mini_SoundManager unchanged, as a separately named component type.
/// </summary>
public class Tripple_Soundmanagere : Roullate_Mini_SoundManager { }
