/// <summary>
/// Fun Target's wheel: the Spin to Win spin, posed and shown by Fun_Manager.
/// </summary>
public class Fun_Spinner : Spintowin_Spinner
{
    protected override void SET_SPIN_AT_START(string no)
    {
        Fun_Manager.Inst.SET_SPIN_AT_START(no);
    }

    protected override void SHOW_SPINED_VALUE(string no)
    {
        Fun_Manager.Inst.SHOW_SPINED_VALUE(no);
    }
}
