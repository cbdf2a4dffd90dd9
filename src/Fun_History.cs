using UnityEngine;
using UnityEngine.UI;

public class Fun_History : MonoBehaviour
{
    public static Fun_History Inst;

    void Awake()
    {
        Inst = this;
    }

    public void SET_HISTO(JSONObject data)
    {
    }
}
