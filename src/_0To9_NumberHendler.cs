using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A number box 0 to 9 of Spin to Win; Fun_0To9_NumberHendler is the same box on Fun Target's
/// board. Txt_MyBet holds the stake, empty for none. A chip moves from the shown balance onto the
/// shown play total; the server's wallet push sets the balance afresh.
/// </summary>
public class _0To9_NumberHendler : MonoBehaviour
{
    public Text Txt_MyBet;
    public string My_Last_BetValue;

    protected virtual int Selected_Bet_Amount { get { return Spintowin_Manager.Inst.Selected_Bet_Amount; } }
    protected virtual Text TxtTotalBalance { get { return Spintowin_Manager.Inst.TxtTotalBalance; } }
    protected virtual Text TxtPlayChips { get { return Spintowin_Manager.Inst.TxtPlayChips; } }
    protected virtual bool Play_Plus
    {
        get { return Spintowin_Manager.Inst.Play_Plus; }
        set { Spintowin_Manager.Inst.Play_Plus = value; }
    }

    protected virtual void WinPoint_Clear()
    {
        Spintowin_Manager.Inst.WinPoint_Clear();
    }

    int Stake
    {
        get { return Txt_MyBet.text == "" ? 0 : int.Parse(Txt_MyBet.text); }
    }

    public void ON_CLICK_LEFT_MOUSE_BUTTON()
    {
        if (float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount)
        {
            // The first chip on an empty box clears the win shown from the last round.
            if (Txt_MyBet.text == "")
            {
                WinPoint_Clear();
            }
            Txt_MyBet.text = (Stake + Selected_Bet_Amount).ToString();
            PLAY(Selected_Bet_Amount, true);
        }
    }

    /// <summary>
    /// Takes the whole stake off and gives it back to the shown balance.
    /// </summary>
    public void On_Click_Right_Mouse()
    {
        if (Txt_MyBet.text != "")
        {
            PLAY(-Stake, true);
            Txt_MyBet.text = "";
        }
    }

    /// <summary>
    /// Doubles the stake when the shown balance covers it once more: 20 becomes 40 for 20.
    /// </summary>
    public void IM_DOUBLE()
    {
        int stake = Stake;
        if (Txt_MyBet.text != "" && float.Parse(TxtTotalBalance.text) >= stake)
        {
            Txt_MyBet.text = (stake * 2).ToString();
            PLAY(stake, true);
        }
    }

    /// <summary>
    /// Empties the box without giving the stake back; the caller sets the totals.
    /// </summary>
    public void IM_CLEAR()
    {
        Txt_MyBet.text = "";
    }

    /// <summary>
    /// The last bet of this box again after a rejoin, already paid, so the balance stays.
    /// </summary>
    public void REPET_LAST_BET_Start()
    {
        if (My_Last_BetValue != "")
        {
            Txt_MyBet.text = My_Last_BetValue;
            PLAY(int.Parse(My_Last_BetValue), false);
        }
    }

    public void REPET_LAST_BET()
    {
        if (My_Last_BetValue != "" && float.Parse(TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
        {
            Txt_MyBet.text = My_Last_BetValue;
            PLAY(int.Parse(My_Last_BetValue), true);
        }
    }

    /// <summary>
    /// Adds the amount to the play total, and takes it off the balance when pay is set. After a
    /// sent bet (Play_Plus false) the play total starts again from this amount.
    /// </summary>
    void PLAY(int amount, bool pay)
    {
        if (!Play_Plus)
        {
            TxtPlayChips.text = "0";
            Play_Plus = true;
        }
        TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + amount).ToString();
        if (pay)
        {
            TxtTotalBalance.text = (float.Parse(TxtTotalBalance.text) - amount).ToString();
        }
    }
}
