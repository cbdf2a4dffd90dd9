/*
 * Runs one tier bet spot for the mini roulette and holds its stake as text in Txt_MyBet. Most
 * changes are mirrored into Roullate_Mini_Manager.Inst.Tier[MyTierIndex] and into the board copy
 * TierHightLight_List_ONBOARD[MyTierIndex] through SET_OLD_DATA and RESET_Tier. Here an empty
 * stake is "0", set in Awake, and Awake also assigns Inst. Each stake change moves the same amount
 * between the manager's TxtTotalBalance and TxtPlayChips.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Tier_HighLights : MonoBehaviour
{
    public static Tier_HighLights Inst;

    [SerializeField]
    List<Roullate_Mini_BetHightlight> TierList;
    public GameObject BetBox;
    public Text Txt_MyBet;
    [SerializeField]
    int MyTierIndex;

    public string My_Last_BetValue;

    private void Awake()
    {
        Inst = this;
        // Txt_MyBet must already be assigned in the Inspector, because Awake writes to it.
        Txt_MyBet.text = "0";
        My_Last_BetValue = "0";
    }
    public void ON_CLICK_LEFT_MOUSE_BUTTON()
    {
        // The balance must be positive and cover Selected_Bet_Amount, and the amount must be at
        // least 10; either failure closes the tier screen and shows an alert. A stake that would
        // pass 10000 is ignored silently. Example: stake 40, amount 20 and balance 500 give 60 on
        // both copies, a Tier entry of 60, a balance of 480 and play chips up by 20.
        if (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) > 0 && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= Roullate_Mini_Manager.Inst.Selected_Bet_Amount)
        {
            if (Roullate_Mini_Manager.Inst.Selected_Bet_Amount >= 10)
            {
                if (int.Parse(Txt_MyBet.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount <= 10000)
                {
                    Txt_MyBet.text = (int.Parse(Txt_MyBet.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
                    BetBox.transform.localScale = Vector3.one;
                    Roullate_Mini_Manager.Inst.TierHightLight_List_ONBOARD[MyTierIndex].SET_OLD_DATA(Txt_MyBet.text);
                    Roullate_Mini_Manager.Inst.Tier[MyTierIndex] = int.Parse(Txt_MyBet.text);
                   
                    Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
                    Roullate_Mini_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text)) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
                    
                }
            }
            else
            {
                TierHendler.Inst.Close_TierScreen();
                CommenMSG.Inst.MSG("ALERT", "Please select maximum amount 10.!");
            }
        }
        else
        {
            TierHendler.Inst.Close_TierScreen();
            CommenMSG.Inst.MSG("ALERT", "Your balance is low.!!!");
        }
    }
    public void On_Click_Right_Mouse()
    {
        BetBox.transform.localScale = Vector3.zero;
        if (Txt_MyBet.text != "0")
        {
            // TryParse leaves oldBet at 0 for text that cannot be parsed, so the refund below is
            // then zero.
            int.TryParse(Txt_MyBet.text, out int oldBet);
            Txt_MyBet.text = "0";
            Roullate_Mini_Manager.Inst.Tier[MyTierIndex] = int.Parse(Txt_MyBet.text);
            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) - oldBet).ToString();
            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text)) + oldBet).ToString();
            Roullate_Mini_Manager.Inst.Tier[MyTierIndex] = 0;
            Roullate_Mini_Manager.Inst.TierHightLight_List_ONBOARD[MyTierIndex].RESET_Tier();
        }
    }
    public void ON_CLICK_RIGHT_MOUSE_BUTTON()
    {

        // The stake drops by one Selected_Bet_Amount while it stays above that amount; otherwise
        // the whole stake is refunded and both this spot and the board copy reset to 0. With a
        // stake of "0", the else branch refunds nothing.
        if (Txt_MyBet.text != "" && int.Parse(Txt_MyBet.text) > Roullate_Mini_Manager.Inst.Selected_Bet_Amount)
        {
            Txt_MyBet.text = (int.Parse(Txt_MyBet.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
            Roullate_Mini_Manager.Inst.TierHightLight_List_ONBOARD[MyTierIndex].SET_OLD_DATA(Txt_MyBet.text);
            Roullate_Mini_Manager.Inst.Tier[MyTierIndex] = int.Parse(Txt_MyBet.text);
            // A false Play_Plus sets TxtPlayChips to 0 before the subtraction, and the flag is
            // then raised.
            if (!Roullate_Mini_Manager.Inst.Play_Plus)
            {
                Roullate_Mini_Manager.Inst.TxtPlayChips.text = ("0");
                Roullate_Mini_Manager.Inst.Play_Plus = true;
            }
            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text)) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
        }
        else
        {
            BetBox.transform.localScale = Vector3.zero;
            if(Txt_MyBet.text!="")
            {
                Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) - int.Parse(Txt_MyBet.text)).ToString();
                Roullate_Mini_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text)) + int.Parse(Txt_MyBet.text)).ToString();
            }
            Txt_MyBet.text = "0";
            Roullate_Mini_Manager.Inst.Tier[MyTierIndex] = int.Parse(Txt_MyBet.text);
            Roullate_Mini_Manager.Inst.TierHightLight_List_ONBOARD[MyTierIndex].RESET_Tier();
            Roullate_Mini_Manager.Inst.Tier[MyTierIndex] = 0;
            Roullate_Mini_Manager.Inst.Play_Plus = true;
        }
    }
    public void IM_DOUBLE()
    {
        int oldBet = 0;
        if (Txt_MyBet.text != "")
        {
            oldBet = int.Parse(Txt_MyBet.text);
        }
        // This needs a non-zero stake that the balance can match, and a doubled stake of at most
        // 10000; the inner test also keeps stake plus Selected_Bet_Amount within 10000. Example: a
        // stake of 200 becomes 400, and the balance falls by 200.
        if (Txt_MyBet.text != "" && Txt_MyBet.text != "0" && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= Roullate_Mini_Manager.Inst.Selected_Bet_Amount && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= oldBet && int.Parse(Txt_MyBet.text) + int.Parse(Txt_MyBet.text) <= 10000)
        {
            if (int.Parse(Txt_MyBet.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount <= 10000)
            {
                Txt_MyBet.text = (int.Parse(Txt_MyBet.text) + oldBet).ToString();
                Roullate_Mini_Manager.Inst.TierHightLight_List_ONBOARD[MyTierIndex].SET_OLD_DATA(Txt_MyBet.text);
                Roullate_Mini_Manager.Inst.Tier[MyTierIndex] = int.Parse(Txt_MyBet.text);
                Roullate_Mini_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text)) - oldBet).ToString();
                Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + oldBet).ToString();
            }
        }
    }
    /// <summary>
    /// Replaces the stake with My_Last_BetValue and charges that amount, showing it on the board too.
    /// The value must parse as an int whenever it is not empty.
    /// </summary>
    public void REPET_LAST_BET()
    {
        // Awake sets My_Last_BetValue to "0", so until it changes, this shows the box with a zero
        // stake and moves no chips. The Tier entry is not written here.
        if (My_Last_BetValue != string.Empty)
        {
            if (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
            {
                BetBox.transform.localScale = Vector3.one;
                Txt_MyBet.text = string.Empty;
                Txt_MyBet.text = My_Last_BetValue;
                Roullate_Mini_Manager.Inst.TierHightLight_List_ONBOARD[MyTierIndex].SET_OLD_DATA(Txt_MyBet.text);
                Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + int.Parse(Txt_MyBet.text)).ToString();
                Roullate_Mini_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text)) - int.Parse(My_Last_BetValue)).ToString();
            }

        }
    }
    public void RESET_Tier()
    {
        // This resets only this spot's display and Tier entry, leaving balance and play chips to
        // the caller.
        BetBox.transform.localScale = Vector3.zero;
        Roullate_Mini_Manager.Inst.Tier[MyTierIndex] = 0;
        Txt_MyBet.text = "0";
    }
    public void SET_OLD_DATA(string txt)
    {
        // This shows the given stake text without touching the Tier entry, balance or play chips.
        Txt_MyBet.text = txt;
        BetBox.transform.localScale = Vector3.one;
    }
}
