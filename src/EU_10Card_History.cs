using UnityEngine;
using UnityEngine.UI;

public class EU_10Card_History : MonoBehaviour
{
    public static EU_10Card_History Inst;

    void Awake()
    {
        Inst = this;
    }

    public void SET_HISTO(JSONObject data)
    {
    }
}
