/// <summary>
/// The strip of the last results; its callers pass the last_win_cards list itself.
/// </summary>
public class Tripple_WinHistoryManager : HistoryHendler
{
    public static Tripple_WinHistoryManager Inst;

    void Awake()
    {
        Inst = this;
    }

    public void Playing_History_SET(JSONObject last_win_cards)
    {
        JSONObject data = new JSONObject();
        data.AddField("last_win_cards", last_win_cards);
        SET_HISTO(data);
    }
}
