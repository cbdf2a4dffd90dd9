using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// BoxType is "SNO", "SNOTOP" or "Arrow". An SNO box bets on the number its TxtMyBox_Number shows:
/// one digit is a single, two a double, three a triple of the hundreds group shown. An SNOTOP box
/// is a group button ("000" to "900") of the top blue line. Nothing tells what an Arrow box bets
/// on, so a click on one does nothing.
/// </summary>
public class NumberBox_Hendler : MonoBehaviour
{
    public string BoxType;
    public Text Txt_MyBet;
    public Text TxtMyBox_Number;

    private Color NumberColor;

    void Awake()
    {
        NumberColor = TxtMyBox_Number.color;
    }

    private void OnEnable()
    {
        EventSetup.BetSelect_Card += IM_SELECTED;
    }
    private void OnDisable()
    {
        EventSetup.BetSelect_Card -= IM_SELECTED;
    }

    public void ON_CLICK_LEFT_MOUSE_BUTTON()
    {
        if (BoxType == "SNO")
        {
            int bet = MY_BET();
            SET_BET(bet + DoubleChanceHendler.Inst.Selected_Bet_Amount);
            ADD_PLAY_CHIPS(DoubleChanceHendler.Inst.Selected_Bet_Amount);
        }
        else
        {
            ONCLICK_BLUE_LINE();
        }
    }

    /// <summary>
    /// Takes one chip off the box; the last one clears it.
    /// </summary>
    public void ON_CLICK_RIGHT_MOUSE_BUTTON()
    {
        int bet = MY_BET();
        if (BoxType == "SNO" && bet > 0)
        {
            int left = System.Math.Max(bet - DoubleChanceHendler.Inst.Selected_Bet_Amount, 0);
            SET_BET(left);
            ADD_PLAY_CHIPS(left - bet);
        }
    }

    /// <summary>
    /// A group button shows its hundreds on the triple boxes with the stakes placed there.
    /// </summary>
    public void ONCLICK_BLUE_LINE()
    {
        if (BoxType == "SNOTOP")
        {
            ON_Box_Click();
            // The redraw adds the group's stakes to the play label, which counts them already.
            string play = DoubleChanceHendler.Inst.TxtPlayChips.text;
            DoubleChanceHendler.Inst.CHECK_AND_SET_ALREDY_CLICKET_BOX();
            DoubleChanceHendler.Inst.TxtPlayChips.text = play;
        }
    }

    /// <summary>
    /// Selects this group button: every box hears it through EventSetup, and the triple boxes take
    /// its hundreds, blank.
    /// </summary>
    public void ON_Box_Click()
    {
        DoubleChanceHendler.Inst.selected_Tripple_TopNo = NUMBER();
        EventSetup.SelectedBET_Card(NUMBER());
    }

    public void IM_SELECTED(string group)
    {
        if (BoxType == "SNOTOP")
        {
            RESET_DATA();
        }
        else if (BoxType == "SNO" && NUMBER().Length == 3)
        {
            TxtMyBox_Number.text = group.Substring(0, 1) + NUMBER().Substring(1);
            RESET_DATA();
        }
    }

    /// <summary>
    /// Places the stake this number had in the last bet sent, counted from the play label.
    /// </summary>
    public void REPET_LAST_BET()
    {
        if (BoxType != "SNO")
        {
            return;
        }
        int last = AMOUNT(LIST(DoubleChanceHendler.Inst.LAST_BET_Single0To9, DoubleChanceHendler.Inst.LAST_BET_Double00To99,
            DoubleChanceHendler.Inst.LAST_BET_Tripple000, DoubleChanceHendler.Inst.LAST_BET_Tripple100, DoubleChanceHendler.Inst.LAST_BET_Tripple200,
            DoubleChanceHendler.Inst.LAST_BET_Tripple300, DoubleChanceHendler.Inst.LAST_BET_Tripple400, DoubleChanceHendler.Inst.LAST_BET_Tripple500,
            DoubleChanceHendler.Inst.LAST_BET_Tripple600, DoubleChanceHendler.Inst.LAST_BET_Tripple700, DoubleChanceHendler.Inst.LAST_BET_Tripple800,
            DoubleChanceHendler.Inst.LAST_BET_Tripple900));
        if (last > 0)
        {
            SET_BET(last);
            ADD_PLAY_CHIPS(last);
        }
    }

    internal void DOUBLE_BET()
    {
        int bet = MY_BET();
        if (BoxType == "SNO" && bet > 0)
        {
            SET_BET(bet + bet);
            ADD_PLAY_CHIPS(bet);
        }
    }

    /// <summary>
    /// Blanks the box; the pending lists are left as they are. The selected group button stays
    /// marked.
    /// </summary>
    public void RESET_DATA()
    {
        TxtMyBox_Number.text = NUMBER();
        TxtMyBox_Number.color = NumberColor;
        Txt_MyBet.text = "";
        GetComponent<Image>().sprite = BoxType == "SNOTOP" && NUMBER() == DoubleChanceHendler.Inst.selected_Tripple_TopNo ? Resources.Load<Sprite>("DOUBLECHANCE/Selected") : null;
    }

    public void IM_WINNER_BOX(string winNumber)
    {
        if (NUMBER() == winNumber)
        {
            GetComponent<Image>().sprite = DoubleChanceHendler.Inst.WinnerBox_IMG;
        }
    }

    /// <summary>
    /// Called on the group button of the result: its hundreds go on the triple boxes and it shows
    /// as the winner.
    /// </summary>
    public void SET_TRIPPLE_AND_WINSET()
    {
        ON_Box_Click();
        GetComponent<Image>().sprite = DoubleChanceHendler.Inst.WinnerBox_IMG;
    }

    /// <summary>
    /// The box's stake, in its pending list as "number-amount" and on the box as
    /// DoubleChanceHendler draws one: a newline after the number, the amount, the selected sprite.
    /// </summary>
    private void SET_BET(int amount)
    {
        string number = NUMBER();
        List<string> pending = LIST(DoubleChanceHendler.Inst.Single0To9, DoubleChanceHendler.Inst.Double00To99,
            DoubleChanceHendler.Inst.Tripple000, DoubleChanceHendler.Inst.Tripple100, DoubleChanceHendler.Inst.Tripple200,
            DoubleChanceHendler.Inst.Tripple300, DoubleChanceHendler.Inst.Tripple400, DoubleChanceHendler.Inst.Tripple500,
            DoubleChanceHendler.Inst.Tripple600, DoubleChanceHendler.Inst.Tripple700, DoubleChanceHendler.Inst.Tripple800,
            DoubleChanceHendler.Inst.Tripple900);
        pending.RemoveAll(entry => entry.Split('-')[0] == number);
        RESET_DATA();
        if (amount > 0)
        {
            pending.Add(number + "-" + amount);
            TxtMyBox_Number.text = number + "\n";
            Txt_MyBet.text = amount.ToString();
            GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
            TxtMyBox_Number.color = Color.white;
        }
    }

    private void ADD_PLAY_CHIPS(int amount)
    {
        DoubleChanceHendler.Inst.TxtPlayChips.text = (int.Parse(DoubleChanceHendler.Inst.TxtPlayChips.text) + amount).ToString();
    }

    private string NUMBER()
    {
        return TxtMyBox_Number.text.Trim();
    }

    private int MY_BET()
    {
        return Txt_MyBet.text == "" ? 0 : int.Parse(Txt_MyBet.text);
    }

    /// <summary>
    /// The list of this box's number: the singles, the doubles, or the triples of its hundreds.
    /// </summary>
    private List<string> LIST(List<string> single, List<string> doubles, params List<string>[] tripple)
    {
        string number = NUMBER();
        return number.Length == 1 ? single : number.Length == 2 ? doubles : tripple[number[0] - '0'];
    }

    private int AMOUNT(List<string> list)
    {
        string entry = list.Find(e => e.Split('-')[0] == NUMBER());
        return entry == null ? 0 : int.Parse(entry.Split('-')[1]);
    }
}
