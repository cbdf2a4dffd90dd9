using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_Ball : MonoBehaviour
{
    public static Roullate_Mini_Ball Inst;

    public int MyMoingLocation;

    void Awake()
    {
        Inst = this;
    }

    public void BALL_START()
    {
    }

    public void SET_BALL_ON_START(string winNumber)
    {
    }
}
