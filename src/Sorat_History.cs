/// <summary>
/// The strip of the last winning numbers.
/// </summary>
public class Sorat_History : HistoryHendler
{
    public static Sorat_History Inst;

    void Awake()
    {
        Inst = this;
    }
}
