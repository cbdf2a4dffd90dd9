using UnityEngine;

/// <summary>
/// One wheel of the three, on the wheel's own object. SPIN_PRESS turns it for SpinTime seconds, or
/// for what is left of the server's spin timer when that is shorter; the digit's angle is DoubleChanceHendler's, so each stopping wheel sets the wheels through
/// SET_SPIN_AT_START, and the last one to stop shows the result.
/// </summary>
public class SpinDoubleChanse : MonoBehaviour
{
    public float SpinTime = 2f;
    public float Speed = 720f;
    internal bool Spinning;
    private float StopTime;

    public void SPIN_PRESS(int number)
    {
        Spinning = true;
        StopTime = Time.time + System.Math.Min(SpinTime, DoubleChanceHendler.Inst.GameSpinTimer);
    }

    void Update()
    {
        if (Spinning)
        {
            transform.rotation = Quaternion.Euler(0, 0, transform.eulerAngles.z - Speed * Time.deltaTime);
            if (Time.time >= StopTime)
            {
                Spinning = false;
                DoubleChanceHendler.Inst.SET_SPIN_AT_START();
                if (DoubleChanceHendler.Inst.All_Spinner.TrueForAll(spinner => !spinner.Spinning))
                {
                    DoubleChanceHendler.Inst.SHOW_SPINED_VALUE();
                }
            }
        }
    }
}
