/// <summary>
/// HistoryHendler plus a static Inst set to the last instance to wake.
/// </summary>
public class Spintowin_History : HistoryHendler
{
    public static Spintowin_History Inst;

    void Awake()
    {
        Inst = this;
    }
}
