/*
 * Adapts the shared countdown to this game. At ten seconds left it sends a bet if none was placed,
 * clears the last result and plays the spin cue. Locking the board disables the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Mini's betting countdown.
/// </summary>
public class Roullate_Mini_TimerHendler : TimerHendler
{
    public static Roullate_Mini_TimerHendler Inst;

    // Start is called before the first frame update
    void Start()
    {
        Inst = this;

    }

    protected override void LAST_TEN_SECONDS()
    {
        if (TimerCountEndAmount == 10 && !Roullate_Mini_Manager.Inst.BetPlaced)
        {
            // The missing bet is sent before the base handling runs.
            Roullate_Mini_Manager.Inst.BET_SEND();
        }
        base.LAST_TEN_SECONDS();
        Roullate_Mini_ResultSpinner.Inst.TxtSpin_Result.text = "";
        Roullate_Mini_Manager.Inst.WinPoint_Clear();
        Roullate_Mini_SoundManager.Inst.PlaySFX_SPIN(5);
    }

    protected override void LOCK_BOARD()
    {
        Roullate_Mini_Manager.Inst.DISABLE_BUTTON_AFTER_10SEC(false);
    }
}
