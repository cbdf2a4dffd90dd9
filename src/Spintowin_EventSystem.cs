/// <summary>
/// A Sorat_EventSystem kept as its own type, adding nothing.
/// </summary>
public class Spintowin_EventSystem : Sorat_EventSystem { }
