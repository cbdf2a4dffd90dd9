using UnityEngine;
using UnityEngine.UI;

public class Sorat_History : MonoBehaviour
{
    public static Sorat_History Inst;

    void Awake()
    {
        Inst = this;
    }

    public void SET_HISTO(JSONObject data)
    {
    }
}
