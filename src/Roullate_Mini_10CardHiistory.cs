using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_10CardHiistory : MonoBehaviour
{
    public static Roullate_Mini_10CardHiistory Inst;

    public List<string> RedNumberList;
    public List<string> BlackNumberList;

    void Awake()
    {
        Inst = this;
    }

    public void SET_HISTO(JSONObject data)
    {
    }
}
