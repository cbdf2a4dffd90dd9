/// <summary>
/// The betting countdown of this game; the last ten seconds lock its board.
/// </summary>
public class UB_TimerHendler : TimerHendler
{
    protected override void LOCK_BOARD()
    {
        UB_Manager.Inst.DISABLE_BUTTON_AFTER_10SEC(false);
    }
}
