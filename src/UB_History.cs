/// <summary>
/// The strip of the last centre cards, on the shared HistoryHendler.
/// </summary>
public class UB_History : HistoryHendler
{
    public static UB_History Inst;

    void Awake()
    {
        Inst = this;
    }
}
