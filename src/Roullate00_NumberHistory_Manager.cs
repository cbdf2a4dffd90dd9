using UnityEngine;
using UnityEngine.UI;

public class Roullate00_NumberHistory_Manager : MonoBehaviour
{
    public static Roullate00_NumberHistory_Manager Inst;

    void Awake()
    {
        Inst = this;
    }

    public void SET_HISTO(JSONObject data)
    {
    }
}
