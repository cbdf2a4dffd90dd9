/*
 * Runs one number spot on the Sorat board and keeps the player's stake on it in step with the
 * shared totals on Sorat_Manager.Inst. The stake exists only as text in Txt_MyBet. Each change
 * moves the same amount out of TxtTotalBalance and into TxtPlayChips, or back. BetBox's scale
 * marks the state: zero means no stake, one means a stake is shown. Start must run before any
 * click handler, because it looks up BetBox, Txt_MyBet and the win objects by child name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sorat_0_To_9_NumberHendler : MonoBehaviour
{
    /// <summary>
    /// Every spot's Start overwrites this static field, so it refers to whichever instance started
    /// last.
    /// </summary>
    public static Sorat_0_To_9_NumberHendler Inst;
    public GameObject BetBox;
    public Text Txt_MyBet;
    /// <summary>
    /// Start sets this to empty, so both repeat methods do nothing until it holds an integer
    /// string.
    /// </summary>
    public string My_Last_BetValue;
    public Animator WinAnimator;
    public GameObject WinBox;
    // Start is called before the first frame update
    void Start()
    {
        Inst = this;
        My_Last_BetValue = string.Empty;
        // Children are found by name: "BetBox", and "<this object's name>WinAnim" for both the win
        // Animator and the win box. The bet label is BetBox's first child.
        BetBox = transform.Find("BetBox").gameObject;
        WinAnimator = transform.Find($"{transform.name}WinAnim").GetComponent<Animator>();
        WinBox = transform.Find($"{transform.name}WinAnim").gameObject;
        Txt_MyBet = BetBox.transform.GetChild(0).GetComponent<Text>();
        Txt_MyBet.text = "";
    }
    public void ON_CLICK_LEFT_MOUSE_BUTTON()
    {
        // A first stake is placed only when the box is hidden, the balance is positive and the
        // balance covers Selected_Bet_Amount. Example: balance 200 and amount 50 give a stake of
        // 50, a balance of 150 and play chips up by 50.
        if (BetBox.transform.localScale.x == 0 && float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text) > 0 && float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text) >= Sorat_Manager.Inst.Selected_Bet_Amount)

        {
            Sorat_Manager.Inst.WinPoint_Clear();
            BetBox.transform.localScale = Vector3.one;
            Txt_MyBet.text = Sorat_Manager.Inst.Selected_Bet_Amount.ToString();

            // When Play_Plus is false, TxtPlayChips is set to 0 before the addition and the flag
            // is raised, so later stakes add onto the running figure.
            if (!Sorat_Manager.Inst.Play_Plus)
            {
                Sorat_Manager.Inst.TxtPlayChips.text = ("0");
                Sorat_Manager.Inst.Play_Plus = true;
            }
            Sorat_Manager.Inst.TxtPlayChips.text = (int.Parse(Sorat_Manager.Inst.TxtPlayChips.text) + Sorat_Manager.Inst.Selected_Bet_Amount).ToString();
            Sorat_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text)) - Sorat_Manager.Inst.Selected_Bet_Amount).ToString();
           
        }
        else if (float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text) > 0 && float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text) >= Sorat_Manager.Inst.Selected_Bet_Amount &&  int.Parse(Txt_MyBet.text)+Sorat_Manager.Inst.Selected_Bet_Amount <= 10000)
        {
            // This raises an existing stake. The else branch can only pass its balance test when
            // the box is already showing, and it caps the stake on one number at 10000. Example:
            // 9980 plus 50 would be 10030, so nothing changes.
            Txt_MyBet.text = (int.Parse(Txt_MyBet.text) + Sorat_Manager.Inst.Selected_Bet_Amount).ToString();
            if (!Sorat_Manager.Inst.Play_Plus)
            {
                Sorat_Manager.Inst.TxtPlayChips.text = ("0");
                Sorat_Manager.Inst.Play_Plus = true;
            }
            Sorat_Manager.Inst.TxtPlayChips.text = (int.Parse(Sorat_Manager.Inst.TxtPlayChips.text) + Sorat_Manager.Inst.Selected_Bet_Amount).ToString();
            Sorat_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text)) - Sorat_Manager.Inst.Selected_Bet_Amount).ToString();
        }
    }
    public void On_Click_Right_Mouse()
    {
        // This removes the whole stake, refunding it to the balance and taking it off play chips.
        // With no stake, the spot is only hidden.
        if (Txt_MyBet.text != "")
        {
            BetBox.transform.localScale = Vector3.zero;
            Sorat_Manager.Inst.TxtPlayChips.text = (int.Parse(Sorat_Manager.Inst.TxtPlayChips.text) - int.Parse(Txt_MyBet.text)).ToString();
            Sorat_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text)) + int.Parse(Txt_MyBet.text)).ToString();
            Txt_MyBet.text = "";
            Sorat_Manager.Inst.Play_Plus = true;
        }
        else
        {
            BetBox.transform.localScale = Vector3.zero;
            Txt_MyBet.text = "";
            Sorat_Manager.Inst.Play_Plus = true;
        }
    }
    public void ON_CLICK_RIGHT_MOUSE_BUTTON()
    {
        // The stake drops by one Selected_Bet_Amount while it stays above that amount; otherwise
        // the whole stake is removed. Example: with amount 50, a stake of 100 drops to 50, and a
        // second click refunds those 50 and hides the box.
        if (Txt_MyBet.text != "" && int.Parse(Txt_MyBet.text) > Sorat_Manager.Inst.Selected_Bet_Amount )
        {
            Txt_MyBet.text = (int.Parse(Txt_MyBet.text) - Sorat_Manager.Inst.Selected_Bet_Amount).ToString();
            if (!Sorat_Manager.Inst.Play_Plus)
            {
                Sorat_Manager.Inst.TxtPlayChips.text = ("0");
                Sorat_Manager.Inst.Play_Plus = true;
            }
            Sorat_Manager.Inst.TxtPlayChips.text = (int.Parse(Sorat_Manager.Inst.TxtPlayChips.text) - Sorat_Manager.Inst.Selected_Bet_Amount).ToString();
            Sorat_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text)) + Sorat_Manager.Inst.Selected_Bet_Amount).ToString();
        }
        else
        {
            BetBox.transform.localScale = Vector3.zero;
            if (Txt_MyBet.text != "")
            {
                Sorat_Manager.Inst.TxtPlayChips.text = (int.Parse(Sorat_Manager.Inst.TxtPlayChips.text) - int.Parse(Txt_MyBet.text)).ToString();
                Sorat_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text)) + int.Parse(Txt_MyBet.text)).ToString();

            }

            Txt_MyBet.text = "";
            Sorat_Manager.Inst.Play_Plus = true;
        }

    }
    public void IM_DOUBLE()
    {
        // stake equals the current bet, so the sum below is twice the bet, and the extra charge is
        // the same stake. Example: 300 becomes 600, the balance falls by 300 and play chips rise
        // by 300, provided the doubled value is at most 10000.
        int stake = 0;
        if(Txt_MyBet.text!="")
        {
            stake = int.Parse(Txt_MyBet.text);
        }
        if (Txt_MyBet.text != "" && float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text) >= Sorat_Manager.Inst.Selected_Bet_Amount && float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text) >= stake && int.Parse(Txt_MyBet.text)+int.Parse(Txt_MyBet.text) <= 10000)
        {
            int Num1 = int.Parse(Txt_MyBet.text);
            Debug.Log($"C1 :{Num1}");
            int Num2 = stake;
            Debug.Log($"C2 :{Num2}");
            int sum = Num1 + Num2;
            Debug.Log($"SUM :{sum}");
            Txt_MyBet.text = $"{sum}";
            Sorat_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text)) - stake).ToString();
            Sorat_Manager.Inst.TxtPlayChips.text = (int.Parse(Sorat_Manager.Inst.TxtPlayChips.text) + stake).ToString();
        }
    }
    public void IM_CLEAR()
    {
        // This hides and empties the stake without refunding it or changing play chips.
        BetBox.transform.localScale = Vector3.zero;
        Txt_MyBet.text = string.Empty;
        Sorat_Manager.Inst.Play_Plus = true;
    }
    public void REPET_LAST_BET_Start()
    {
        // This puts the last bet in place of any shown stake and adds it to play chips, but leaves
        // the balance unchanged; REPET_LAST_BET also deducts it.
        if (My_Last_BetValue != string.Empty && float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text)>=int.Parse(My_Last_BetValue))
        {
            BetBox.transform.localScale = Vector3.one;
            Txt_MyBet.text = string.Empty;
            Txt_MyBet.text = My_Last_BetValue;
            Sorat_Manager.Inst.TxtPlayChips.text = (int.Parse(Sorat_Manager.Inst.TxtPlayChips.text) + int.Parse(Txt_MyBet.text)).ToString();
        }
    }
    public void REPET_LAST_BET()
    {
        if (My_Last_BetValue != string.Empty && float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
        {
            BetBox.transform.localScale = Vector3.one;
            Txt_MyBet.text = string.Empty;
            Txt_MyBet.text = My_Last_BetValue;

            Sorat_Manager.Inst.TxtPlayChips.text = (int.Parse(Sorat_Manager.Inst.TxtPlayChips.text) + int.Parse(Txt_MyBet.text)).ToString();
            Sorat_Manager.Inst.TxtTotalBalance.text = ((float.Parse(Sorat_Manager.Inst.TxtTotalBalance.text)) - int.Parse(My_Last_BetValue)).ToString();
        }
    }
    public void IM_WIN()
    {
        // The win animation plays only while the Animator is enabled; Reset_WinAnim disables it
        // again and hides WinBox.
        WinAnimator.enabled = true;
    }
    public void Reset_WinAnim()
    {
        WinBox.transform.localScale = Vector3.zero;
        WinAnimator.enabled = false;
    }
}
