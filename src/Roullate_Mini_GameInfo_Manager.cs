using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_GameInfo_Manager : MonoBehaviour
{
    public static Roullate_Mini_GameInfo_Manager Inst;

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

    public void SET_DetailsPAGE(string ticketId, string gameId, string played, string won, string result, JSONObject data)
    {
    }
}
