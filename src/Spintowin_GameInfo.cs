using UnityEngine;

/// <summary>
/// Spin to Win's info panel; its history rows are Spintowin_PFB_Hist and its report rows
/// Spintowin_PFB_Report.
/// </summary>
public class Spintowin_GameInfo : GameInfoHendler
{
    public static Spintowin_GameInfo Inst;

    protected override string GAME_EVENT { get { return "SINGLE_CHANCE"; } }

    void Awake()
    {
        Inst = this;
    }

    protected override void SET_HISTORY_ROW(GameObject row, JSONObject data)
    {
        row.GetComponent<Spintowin_PFB_Hist>().SET_DATA(data);
    }

    protected override void SET_REPORT_ROW(GameObject row, JSONObject data)
    {
        row.GetComponent<Spintowin_PFB_Report>().SET_DATA(data);
    }

    /// <summary>
    /// The picked row's details; the row passes the result before the win.
    /// </summary>
    public void SET_DetailsPAGE(string ticketId, string gameId, string played, string result, string won, JSONObject data)
    {
        SHOW_DETAILS(ticketId, gameId, played, won, result);
    }
}
