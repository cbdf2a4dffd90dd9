/// <summary>
/// Sorat_EventSystem under another type name; it declares nothing itself.
/// </summary>
public class Lucky16_EventSetup : Sorat_EventSystem { }
