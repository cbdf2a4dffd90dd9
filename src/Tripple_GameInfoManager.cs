using UnityEngine;
using UnityEngine.UI;

public class Tripple_GameInfoManager : MonoBehaviour
{
    public static Tripple_GameInfoManager Inst;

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
