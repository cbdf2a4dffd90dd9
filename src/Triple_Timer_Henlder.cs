/// <summary>
/// The betting countdown of this game; the last ten seconds lock its board.
/// </summary>
public class Triple_Timer_Henlder : TimerHendler
{
    protected override void LOCK_BOARD()
    {
        DoubleChanceHendler.Inst.DISABLE_BUTTON_AFTER_10SEC(false);
    }
}
