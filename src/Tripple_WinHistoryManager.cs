using UnityEngine;
using UnityEngine.UI;

public class Tripple_WinHistoryManager : MonoBehaviour
{
    public static Tripple_WinHistoryManager Inst;

    void Awake()
    {
        Inst = this;
    }

    public void Playing_History_SET(JSONObject data)
    {
    }
}
