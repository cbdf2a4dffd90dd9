/// <summary>
/// Sorat_Congratulation under another type name, with no members of its own.
/// </summary>
public class Tripple_Congratulation : Sorat_Congratulation { }
