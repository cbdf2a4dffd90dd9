using UnityEngine;
using UnityEngine.UI;

public class Roullate00_Result_Spinner : MonoBehaviour
{
    public static Roullate00_Result_Spinner Inst;

    void Awake()
    {
        Inst = this;
    }

    public void ResultBallSwap(string results)
    {
    }
}
