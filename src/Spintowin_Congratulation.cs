/// <summary>
/// Sorat_Congratulation with a different type name and no members.
/// </summary>
public class Spintowin_Congratulation : Sorat_Congratulation { }
