using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// BoxType is "SNO", "SNOTOP" or "Arrow".
/// </summary>
public class NumberBox_Hendler : MonoBehaviour
{
    public string BoxType;
    public Text Txt_MyBet;
    public Text TxtMyBox_Number;

    public void ON_CLICK_LEFT_MOUSE_BUTTON()
    {
    }

    public void ON_CLICK_RIGHT_MOUSE_BUTTON()
    {
    }

    public void ONCLICK_BLUE_LINE()
    {
    }

    public void ON_Box_Click()
    {
    }

    public void REPET_LAST_BET()
    {
    }

    public void RESET_DATA()
    {
    }

    public void IM_WINNER_BOX(string winNumber)
    {
    }

    public void SET_TRIPPLE_AND_WINSET()
    {
    }
}
