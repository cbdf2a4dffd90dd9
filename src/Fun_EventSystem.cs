/// <summary>
/// Sorat_EventSystem as a separate component type, with nothing added.
/// </summary>
public class Fun_EventSystem : Sorat_EventSystem { }
