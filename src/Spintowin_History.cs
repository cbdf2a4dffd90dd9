using UnityEngine;
using UnityEngine.UI;

public class Spintowin_History : MonoBehaviour
{
    public static Spintowin_History Inst;

    void Awake()
    {
        Inst = this;
    }

    public void SET_HISTO(JSONObject data)
    {
    }
}
