/// <summary>
/// UndeBahar's congratulation panel component: Sorat_Congratulation with nothing added.
/// </summary>
public class UB_Congratulation : Sorat_Congratulation { }
