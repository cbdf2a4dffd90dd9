using UnityEngine;
using UnityEngine.UI;

public class Lucky16_GameInfo_Manager : MonoBehaviour
{
    public static Lucky16_GameInfo_Manager Inst;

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
}
