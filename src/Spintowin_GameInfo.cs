using UnityEngine;
using UnityEngine.UI;

public class Spintowin_GameInfo : MonoBehaviour
{
    public static Spintowin_GameInfo Inst;

    public string SelectedRow_DATA_ID;

    void Awake()
    {
        Inst = this;
    }

    public void CLICK_GAME_HISTORY()
    {
    }

    public void GAME_HISTORY_DATA_SET(JSONObject data)
    {
    }

    public void GAME_REPORT_DATA_SET(JSONObject data)
    {
    }

    public void SET_DetailsPAGE(string ticketId, string gameId, string played, string result, string won, JSONObject data)
    {
    }
}
