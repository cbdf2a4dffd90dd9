using UnityEngine;
using UnityEngine.UI;

public class Fun_0To9_NumberHendler : MonoBehaviour
{
    public Text Txt_MyBet;
    public string My_Last_BetValue;

    public void ON_CLICK_LEFT_MOUSE_BUTTON()
    {
    }

    public void On_Click_Right_Mouse()
    {
    }

    public void IM_DOUBLE()
    {
    }

    public void IM_CLEAR()
    {
    }

    public void REPET_LAST_BET_Start()
    {
    }

    public void REPET_LAST_BET()
    {
    }
}
