/// <summary>
/// Sorat_Congratulation as a separate type; nothing is overridden or added.
/// </summary>
public class Luky16_Congratulation : Sorat_Congratulation { }
