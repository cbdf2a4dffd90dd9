using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the betting countdown of every game. Update fills the image smoothly, and Time_Count
/// lowers the number once a second. In the last ten seconds the game locks its board and, unless
/// it has no exit rule, the exit flag is set.
/// </summary>
public abstract class TimerHendler : MonoBehaviour
{
    public float Current_Ammount;
    public float speed = 1f;
    public bool Timer_flag;
    public float End_Ammount, TimerCountEndAmount;

    [SerializeField]
    private Text TXT_Timer_Counter;

    [SerializeField]
    private Image FillerIMG;

    internal bool check = false;

    internal void StartTimerAnim(float startTimer, float endTimer, bool rejoin)
    {
        // Resetting first cancels any running Time_Count, so a restart never stacks two
        // countdowns.
        reset_turn_timer();

        if (rejoin)
        {
            // On rejoin startTimer is the seconds left. With 20 of 30 left, the fill goes on from
            // 10 and the counter shows 20.
            Current_Ammount = endTimer - startTimer;
            TimerCountEndAmount = startTimer;
            FillerIMG.fillAmount = (startTimer / endTimer);
        }
        else
        {
            TimerCountEndAmount = endTimer;
            Current_Ammount = startTimer;
        }
        End_Ammount = endTimer;
        Timer_flag = true;
        check = false;
        TXT_Timer_Counter.text = TimerCountEndAmount.ToString();
        // The first tick comes after one second, then one every second. It is called by method
        // name.
        InvokeRepeating("Time_Count", 1, 1f);
    }
    private void Update()
    {
        if (Timer_flag)
        {
            if (Current_Ammount <= End_Ammount)
            {
                // The fill grows by speed per second. Once it passes End_Ammount the whole timer
                // resets, counter text included.
                Current_Ammount = Current_Ammount + speed * Time.deltaTime;
                FillerIMG.fillAmount = Current_Ammount / End_Ammount;
            }
            else
            {
                reset_turn_timer();
            }
        }
    }

    private void Time_Count()
    {
        if (TimerCountEndAmount > 0)
        {
            // CountDesk Area
            TimerCountEndAmount--;
            TXT_Timer_Counter.text = TimerCountEndAmount.ToString();
            if (TimerCountEndAmount <= 10)
            {
                // check makes the game's own last-ten work (the exit flag) happen only on the
                // first tick at 10 or below. Locking the board repeats every tick.
                if (!check)
                {
                    check = true;
                    LAST_TEN_SECONDS();
                }
                LOCK_BOARD();
            }
        }
        else
        {
            // SET DEFAULT VALUES
            TXT_Timer_Counter.text = "0";
            // At zero the repeating call cancels itself.
            CancelInvoke("Time_Count");
        }
    }

    /// <summary>
    /// The game's own work on the first tick at 10 seconds or below: by default the exit flag,
    /// which the game's CLOSE_GAME tests and its START_MAIN_TIMER clears.
    /// </summary>
    protected virtual void LAST_TEN_SECONDS()
    {
        GS.Inst.Is_Exit = true;
    }

    /// <summary>
    /// Locks the game's board; called on every tick at 10 seconds or below.
    /// </summary>
    protected abstract void LOCK_BOARD();

    // repetative code for timer module
    public void reset_turn_timer()
    {
        CancelInvoke("Time_Count");
        TXT_Timer_Counter.text = "0";
        Timer_flag = false;
        check = false;
        FillerIMG.fillAmount = 0;
        Current_Ammount = 0;
        TimerCountEndAmount = 0;
        End_Ammount = 0;
    }
}
