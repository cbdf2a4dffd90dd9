/// <summary>
/// Roullate_Mini_SoundManager unchanged; the Sorat and UndeBahar scenes add it with four clips.
/// </summary>
public class Lucky12_SoundManager : Roullate_Mini_SoundManager { }
