using UnityEngine.UI;

/// <summary>
/// A number box 0 to 9 of Fun Target: the Spin to Win box on Fun_Manager's board.
/// </summary>
public class Fun_0To9_NumberHendler : _0To9_NumberHendler
{
    protected override int Selected_Bet_Amount { get { return Fun_Manager.Inst.Selected_Bet_Amount; } }
    protected override Text TxtTotalBalance { get { return Fun_Manager.Inst.TxtTotalBalance; } }
    protected override Text TxtPlayChips { get { return Fun_Manager.Inst.TxtPlayChips; } }
    protected override bool Play_Plus
    {
        get { return Fun_Manager.Inst.Play_Plus; }
        set { Fun_Manager.Inst.Play_Plus = value; }
    }

    protected override void WinPoint_Clear()
    {
        Fun_Manager.Inst.WinPoint_Clear();
    }
}
