using UnityEngine;
using UnityEngine.UI;

public class UB_Girl_Start : MonoBehaviour
{
    public static UB_Girl_Start Inst;

    void Awake()
    {
        Inst = this;
    }

    public void AndarBaharCard_SET(string underCards, string baharCards)
    {
    }

    public void Card_Throw_Anim_Start()
    {
    }

    public void Destroyee_Old_ThrowCards()
    {
    }
}
