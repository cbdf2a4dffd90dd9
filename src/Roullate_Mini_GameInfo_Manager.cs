using UnityEngine;

/// <summary>
/// The info panel of both Mini scenes: Roulate_Mini asks with the plain events, the green scene with
/// the green ones. Rows are Roullate_Mini_PFB_History and Roullate_Mini_PFB_Report.
/// </summary>
public class Roullate_Mini_GameInfo_Manager : GameInfoHendler
{
    public static Roullate_Mini_GameInfo_Manager Inst;

    void Awake()
    {
        Inst = this;
    }

    protected override string GAME_EVENT
    {
        get { return GS.Inst.GetCurrentScene.Equals("Roulate_Mini") ? "ROULETTE_ZERO_3D" : "ROULETTE_ZERO_3D_GREEN"; }
    }

    protected override void SET_HISTORY_ROW(GameObject row, JSONObject data)
    {
        row.GetComponent<Roullate_Mini_PFB_History>().SET_DATA(data);
    }

    protected override void SET_REPORT_ROW(GameObject row, JSONObject data)
    {
        row.GetComponent<Roullate_Mini_PFB_Report>().SET_DATA(data);
    }

    public void SET_DetailsPAGE(string ticketId, string gameId, string played, string won, string result, JSONObject data)
    {
        SHOW_DETAILS(ticketId, gameId, played, won, result);
    }
}
