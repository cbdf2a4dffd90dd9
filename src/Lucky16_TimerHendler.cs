/// <summary>
/// The betting countdown of this game; the last ten seconds lock its board.
/// </summary>
public class Lucky16_TimerHendler : TimerHendler
{
    protected override void LOCK_BOARD()
    {
        Lucky16_Manager.Inst.DISABLE_BUTTON_AFTER_10SEC(false);
    }
}
