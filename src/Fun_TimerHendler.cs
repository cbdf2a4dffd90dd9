/// <summary>
/// The betting countdown of this game; the last ten seconds lock its board.
/// </summary>
public class Fun_TimerHendler : TimerHendler
{
    protected override void LOCK_BOARD()
    {
        Fun_Manager.Inst.DISABLE_BUTTON_AFTER_10SEC(false);
    }
}
