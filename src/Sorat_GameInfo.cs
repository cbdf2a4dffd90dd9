using UnityEngine;

/// <summary>
/// The info panel of this game; its rows are Sorat_PFB_Hist and Sorat_PFB_Report copies.
/// </summary>
public class Sorat_GameInfo : GameInfoHendler
{
    public static Sorat_GameInfo Inst;

    protected override string GAME_EVENT { get { return "LUCKY_SORAT"; } }

    void Awake()
    {
        Inst = this;
    }

    protected override void SET_HISTORY_ROW(GameObject row, JSONObject data)
    {
        row.GetComponent<Sorat_PFB_Hist>().SET_DATA(data);
    }

    protected override void SET_REPORT_ROW(GameObject row, JSONObject data)
    {
        row.GetComponent<Sorat_PFB_Report>().SET_DATA(data);
    }

    /// <summary>
    /// Sorat_PFB_Hist passes the result before the amount won.
    /// </summary>
    public void SET_DetailsPAGE(string ticketId, string gameId, string played, string result, string won, JSONObject data)
    {
        SHOW_DETAILS(ticketId, gameId, played, won, result);
    }
}
