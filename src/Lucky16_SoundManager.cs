/// <summary>
/// Roullate_Mini_SoundManager with no changes, as its own component type.
/// </summary>
public class Lucky16_SoundManager : Roullate_Mini_SoundManager { }
