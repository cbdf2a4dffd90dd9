using UnityEngine;
using UnityEngine.UI;

public class Lucky16_CardHistoryManager : MonoBehaviour
{
    public static Lucky16_CardHistoryManager Inst;

    void Awake()
    {
        Inst = this;
    }

    public void SET_HISTO(JSONObject data)
    {
    }
}
