/// <summary>
/// The betting countdown of this game; the last ten seconds lock its board.
/// </summary>
public class Sorat_Timmerhendler : TimerHendler
{
    protected override void LOCK_BOARD()
    {
        Sorat_Manager.Inst.DISABLE_BUTTON_AFTER_10SEC(false);
    }
}
