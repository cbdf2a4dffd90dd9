using UnityEngine;
using UnityEngine.UI;

public class UB_History : MonoBehaviour
{
    public static UB_History Inst;

    void Awake()
    {
        Inst = this;
    }

    public void SET_HISTO(JSONObject data)
    {
    }
}
