using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the betting countdown. Update fills the image smoothly, and Time_Count lowers the number
/// once a second.
/// </summary>
public class Roullate_Mini_TimerHendler : MonoBehaviour
{
    public float Current_Ammount;
    public static Roullate_Mini_TimerHendler Inst;
    public float speed = 1f;
    public bool Timer_flag;
    public float End_Ammount, TimerCountEndAmount;

    [SerializeField]
    private Text TXT_Timer_Counter;

    [SerializeField]
    private Image FillerIMG;

    internal bool check = false;

    // Start is called before the first frame update
    void Start()
    {
        Inst = this;

    }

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
                float timerctr = FillerIMG.fillAmount;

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
            // With no bet placed, the bet is sent once, on the tick that reaches exactly 10.
            if (TimerCountEndAmount == 10 && !Roullate_Mini_Manager.Inst.BetPlaced)
            {
                Roullate_Mini_Manager.Inst.BET_SEND();
            }
            if (TimerCountEndAmount <= 10)
            {
                // check makes the exit flag, result clear, win point clear and spin sound happen
                // only on the first tick at 10 or below. Disabling the buttons repeats every tick.
                if (!check)
                {
                    GS.Inst.Is_Exit = true;
                    check = true;
                    Roullate_Mini_ResultSpinner.Inst.TxtSpin_Result.text = "";
                    Roullate_Mini_Manager.Inst.WinPoint_Clear();
                    Roullate_Mini_SoundManager.Inst.PlaySFX_SPIN(5);
                }
                Roullate_Mini_Manager.Inst.DISABLE_BUTTON_AFTER_10SEC(false);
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
