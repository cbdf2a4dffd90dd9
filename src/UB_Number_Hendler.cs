using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Type is "U" (andar) or "B" (bahar).
/// </summary>
public class UB_Number_Hendler : MonoBehaviour
{
    public Text Txt_MyBet;
    public string My_Last_BetValue;
    public string Type;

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

    public void IM_Reset()
    {
    }
}
