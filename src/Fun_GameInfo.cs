using UnityEngine;
using UnityEngine.UI;

public class Fun_GameInfo : MonoBehaviour
{
    public static Fun_GameInfo Inst;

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
