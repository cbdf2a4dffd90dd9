/// <summary>
/// The betting countdown of this game; the last ten seconds lock its board.
/// </summary>
public class Lucky16_TimerHendler : TimerHendler
{
    /// <summary>
    /// Lucky16_Manager has no exit rule, so the exit flag is left alone.
    /// </summary>
    protected override void LAST_TEN_SECONDS()
    {
    }

    protected override void LOCK_BOARD()
    {
        Lucky16_Manager.Inst.DISABLE_BUTTON_AFTER_10SEC(false);
    }
}
