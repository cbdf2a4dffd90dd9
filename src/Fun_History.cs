/// <summary>
/// A HistoryHendler whose last awakened instance is reachable through the static Inst.
/// </summary>
public class Fun_History : HistoryHendler
{
    public static Fun_History Inst;

    void Awake()
    {
        Inst = this;
    }
}
