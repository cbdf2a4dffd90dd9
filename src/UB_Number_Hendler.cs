using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One bet box; its object name is the bet key. Type is "U" (andar) or "B" (bahar). An empty
/// Txt_MyBet means no stake here. Chips move between the manager's balance and play texts.
/// </summary>
public class UB_Number_Hendler : MonoBehaviour
{
    public Text Txt_MyBet;
    public string My_Last_BetValue;
    public string Type;

    /// <summary>
    /// Adds one chip while the balance covers it. The first chip on the board clears the win text.
    /// </summary>
    public void ON_CLICK_LEFT_MOUSE_BUTTON()
    {
        int chip = UB_Manager.Inst.Selected_Bet_Amount;
        if (float.Parse(UB_Manager.Inst.TxtTotalBalance.text) > 0 && float.Parse(UB_Manager.Inst.TxtTotalBalance.text) >= chip)
        {
            if (Txt_MyBet.text == "")
            {
                UB_Manager.Inst.WinPoint_Clear();
            }
            STAKE(chip);
        }
    }

    public void On_Click_Right_Mouse()
    {
        IM_Reset();
    }

    /// <summary>
    /// Takes the whole stake off the box and gives it back to the balance.
    /// </summary>
    public void IM_Reset()
    {
        if (Txt_MyBet.text != "")
        {
            STAKE(-int.Parse(Txt_MyBet.text));
        }
    }

    /// <summary>
    /// Doubles the stake when the balance covers the added amount.
    /// </summary>
    public void IM_DOUBLE()
    {
        if (Txt_MyBet.text != "" && float.Parse(UB_Manager.Inst.TxtTotalBalance.text) >= int.Parse(Txt_MyBet.text))
        {
            STAKE(int.Parse(Txt_MyBet.text));
        }
    }

    /// <summary>
    /// Empties the box without refunding; the manager resets its texts itself.
    /// </summary>
    public void IM_CLEAR()
    {
        Txt_MyBet.text = "";
    }

    /// <summary>
    /// Shows a bet the server already holds (a rejoin): the play total grows, the balance stays.
    /// </summary>
    public void REPET_LAST_BET_Start()
    {
        if (My_Last_BetValue != "")
        {
            Txt_MyBet.text = My_Last_BetValue;
            UB_Manager.Inst.TxtPlayChips.text = (int.Parse(UB_Manager.Inst.TxtPlayChips.text) + int.Parse(My_Last_BetValue)).ToString();
        }
    }

    public void REPET_LAST_BET()
    {
        if (My_Last_BetValue != "" && float.Parse(UB_Manager.Inst.TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
        {
            Txt_MyBet.text = "";
            STAKE(int.Parse(My_Last_BetValue));
        }
    }

    /// <summary>
    /// Moves amount from the balance onto this box and the play total; a negative amount moves it
    /// back. A box left at 0 is emptied.
    /// </summary>
    void STAKE(int amount)
    {
        int stake = (Txt_MyBet.text == "" ? 0 : int.Parse(Txt_MyBet.text)) + amount;
        Txt_MyBet.text = stake == 0 ? "" : stake.ToString();
        UB_Manager.Inst.TxtPlayChips.text = (int.Parse(UB_Manager.Inst.TxtPlayChips.text) + amount).ToString();
        UB_Manager.Inst.TxtTotalBalance.text = (float.Parse(UB_Manager.Inst.TxtTotalBalance.text) - amount).ToString();
    }
}
