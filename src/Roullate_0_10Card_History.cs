using UnityEngine;
using UnityEngine.UI;

public class Roullate_0_10Card_History : MonoBehaviour
{
    public static Roullate_0_10Card_History Inst;

    void Awake()
    {
        Inst = this;
    }

    public void SET_HISTO(JSONObject data)
    {
    }
}
