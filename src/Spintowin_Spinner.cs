using System.Collections;
using UnityEngine;

/// <summary>
/// Turns the wheel to the drawn number; Fun_Spinner turns Fun Target's wheel the same way. The
/// wheel makes whole turns over the spin's time, slowing down, and stops at the pose the manager's
/// SET_SPIN_AT_START gives the number; then the manager shows the number. A time of 0 or less
/// puts the wheel there at once.
/// </summary>
public class Spintowin_Spinner : MonoBehaviour
{
    [SerializeField] GameObject Spinner_Circle;
    const int Turns = 5;

    public void AutomaticStartSpinner(int time, int winNumber)
    {
        StopAllCoroutines();
        StartCoroutine(SpinTheWheel(time, winNumber.ToString()));
    }

    IEnumerator SpinTheWheel(float time, string no)
    {
        float startAngle = Spinner_Circle.transform.eulerAngles.z;
        SET_SPIN_AT_START(no);
        float endAngle = Spinner_Circle.transform.eulerAngles.z;
        // Forward from the start to the end pose: from 100 to 35 is 295 degrees, plus the turns.
        float maxAngle = 360 * Turns + ((endAngle - startAngle) % 360 + 360) % 360;

        for (float timer = 0; timer < time; timer += Time.deltaTime)
        {
            float left = 1 - timer / time;
            Spinner_Circle.transform.eulerAngles = new Vector3(0, 0, startAngle + maxAngle * (1 - left * left));
            yield return null;
        }
        SET_SPIN_AT_START(no);
        SHOW_SPINED_VALUE(no);
    }

    protected virtual void SET_SPIN_AT_START(string no)
    {
        Spintowin_Manager.Inst.SET_SPIN_AT_START(no);
    }

    protected virtual void SHOW_SPINED_VALUE(string no)
    {
        Spintowin_Manager.Inst.SHOW_SPINED_VALUE(no);
    }
}
