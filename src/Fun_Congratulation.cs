/// <summary>
/// A Sorat_Congratulation under its own type name, adding no members.
/// </summary>
public class Fun_Congratulation : Sorat_Congratulation { }
