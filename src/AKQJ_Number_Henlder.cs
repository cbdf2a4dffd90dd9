using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One bet box of the card board. BoxType is the card the box stands for (the card_details key),
/// or "Row" / "Column" for a box that places and takes chips on the cards of Line_Boxes and holds
/// no stake of its own. The stake lives in Txt_MyBet's text, where an empty string means none; the
/// balance and the play total are read from and written back to the manager's texts.
/// </summary>
public class AKQJ_Number_Henlder : MonoBehaviour
{
    public Text Txt_MyBet;
    public string My_Last_BetValue;
    public string BoxType;
    [SerializeField]
    List<AKQJ_Number_Henlder> Line_Boxes;

    bool IsLine { get { return BoxType == "Row" || BoxType == "Column"; } }

    /// <summary>
    /// Adds the selected chip when the balance is positive and covers it.
    /// </summary>
    public void ON_CLICK_LEFT_MOUSE_BUTTON()
    {
        if (IsLine)
        {
            for (int i = 0; i < Line_Boxes.Count; i++)
            {
                Line_Boxes[i].ON_CLICK_LEFT_MOUSE_BUTTON();
            }
            return;
        }
        Lucky16_Manager mgr = Lucky16_Manager.Inst;
        if (float.Parse(mgr.TxtTotalBalance.text) > 0 && float.Parse(mgr.TxtTotalBalance.text) >= mgr.Selected_Bet_Amount)
        {
            Txt_MyBet.text = (STAKE() + mgr.Selected_Bet_Amount).ToString();
            // After a bet is sent the play total restarts from 0 with the next chip.
            if (!mgr.Play_Plus)
            {
                mgr.TxtPlayChips.text = "0";
                mgr.Play_Plus = true;
            }
            mgr.TxtPlayChips.text = (int.Parse(mgr.TxtPlayChips.text) + mgr.Selected_Bet_Amount).ToString();
            mgr.TxtTotalBalance.text = (float.Parse(mgr.TxtTotalBalance.text) - mgr.Selected_Bet_Amount).ToString();
        }
    }

    /// <summary>
    /// Takes the whole stake off and returns it to the balance.
    /// </summary>
    public void On_Click_Right_Mouse()
    {
        if (IsLine)
        {
            for (int i = 0; i < Line_Boxes.Count; i++)
            {
                Line_Boxes[i].On_Click_Right_Mouse();
            }
            return;
        }
        Lucky16_Manager mgr = Lucky16_Manager.Inst;
        if (Txt_MyBet.text != "")
        {
            mgr.TxtPlayChips.text = (int.Parse(mgr.TxtPlayChips.text) - STAKE()).ToString();
            mgr.TxtTotalBalance.text = (float.Parse(mgr.TxtTotalBalance.text) + STAKE()).ToString();
            Txt_MyBet.text = "";
        }
        mgr.Play_Plus = true;
    }

    /// <summary>
    /// Doubles the stake when the balance covers it, e.g. 20 becomes 40 and the balance drops 20.
    /// </summary>
    public void IM_DOUBLE()
    {
        Lucky16_Manager mgr = Lucky16_Manager.Inst;
        if (Txt_MyBet.text != "" && float.Parse(mgr.TxtTotalBalance.text) >= STAKE())
        {
            int old = STAKE();
            Txt_MyBet.text = (old + old).ToString();
            mgr.TxtTotalBalance.text = (float.Parse(mgr.TxtTotalBalance.text) - old).ToString();
            mgr.TxtPlayChips.text = (int.Parse(mgr.TxtPlayChips.text) + old).ToString();
        }
    }

    /// <summary>
    /// Empties the box without refunding; the manager redraws the balance and the play total.
    /// </summary>
    public void IM_CLEAR()
    {
        Txt_MyBet.text = "";
        Lucky16_Manager.Inst.Play_Plus = true;
    }

    /// <summary>
    /// Shows the bet that was placed before a rejoin. The server's balance already paid for it, so
    /// only the play total grows.
    /// </summary>
    public void REPET_LAST_BET_Start()
    {
        if (My_Last_BetValue != "")
        {
            Txt_MyBet.text = My_Last_BetValue;
            Lucky16_Manager.Inst.TxtPlayChips.text = (int.Parse(Lucky16_Manager.Inst.TxtPlayChips.text) + STAKE()).ToString();
        }
    }

    /// <summary>
    /// Puts the last sent bet back on the box when the balance covers it.
    /// </summary>
    public void REPET_LAST_BET()
    {
        Lucky16_Manager mgr = Lucky16_Manager.Inst;
        if (My_Last_BetValue != "" && float.Parse(mgr.TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
        {
            Txt_MyBet.text = My_Last_BetValue;
            mgr.TxtPlayChips.text = (int.Parse(mgr.TxtPlayChips.text) + STAKE()).ToString();
            mgr.TxtTotalBalance.text = (float.Parse(mgr.TxtTotalBalance.text) - STAKE()).ToString();
        }
    }

    int STAKE()
    {
        return Txt_MyBet.text == "" ? 0 : int.Parse(Txt_MyBet.text);
    }
}
