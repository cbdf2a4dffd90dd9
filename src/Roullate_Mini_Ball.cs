using System.Collections;
using UnityEngine;

/// <summary>
/// The ball on the Mini wheel. It runs round the wheel while it spins and comes to rest on the
/// pocket of the winning number; MyMoingLocation is that pocket's place in the wheel order.
/// </summary>
public class Roullate_Mini_Ball : MonoBehaviour
{
    public static Roullate_Mini_Ball Inst;

    public int MyMoingLocation;
    // The pockets clockwise from the top of the wheel.
    int[] WheelNumbers = new int[37] { 0, 32, 15, 19, 4, 21, 2, 25, 17, 34, 6, 27, 13, 36, 11, 30, 8, 23, 10, 5, 24, 16, 33, 1, 20, 14, 31, 9, 22, 18, 29, 7, 28, 12, 35, 3, 26 };

    void Awake()
    {
        Inst = this;
    }

    /// <summary>
    /// Starts the run towards the pocket of the manager's winning number.
    /// </summary>
    public void BALL_START()
    {
        StopAllCoroutines();
        MyMoingLocation = System.Array.IndexOf(WheelNumbers, int.Parse(Roullate_Mini_Manager.Inst.Win_wheel_Number));
        StartCoroutine(RUN_BALL());
    }

    /// <summary>
    /// Puts the ball straight on the pocket of winNumber, with no run.
    /// </summary>
    public void SET_BALL_ON_START(string winNumber)
    {
        StopAllCoroutines();
        MyMoingLocation = System.Array.IndexOf(WheelNumbers, int.Parse(winNumber));
        transform.eulerAngles = new Vector3(0f, 0f, -MyMoingLocation * 360f / 37f);
    }

    IEnumerator RUN_BALL()
    {
        // Five turns against the wheel, slowing down, ending on the pocket after about as long
        // as the wheel turns.
        float endAngle = -MyMoingLocation * 360f / 37f;
        float runTime = 9f;
        float timer = 0f;
        while (timer < runTime)
        {
            float left = 1f - timer / runTime;
            transform.eulerAngles = new Vector3(0f, 0f, endAngle + 360f * 5 * left * left);
            timer += Time.deltaTime;
            yield return null;
        }
        transform.eulerAngles = new Vector3(0f, 0f, endAngle);
    }
}
