/// <summary>
/// The UndeBahar scene's event system: Sorat_EventSystem with nothing added.
/// </summary>
public class UB_EvenetSystem : Sorat_EventSystem { }
