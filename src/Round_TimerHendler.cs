/// <summary>
/// The betting countdown of the games without a bet board (Lucky12 and the three roulettes).
/// </summary>
public class Round_TimerHendler : TimerHendler
{
    /// <summary>
    /// Round_Manager has no exit rule, so the exit flag is left alone.
    /// </summary>
    protected override void LAST_TEN_SECONDS()
    {
    }

    /// <summary>
    /// There is no board to lock.
    /// </summary>
    protected override void LOCK_BOARD()
    {
    }
}
