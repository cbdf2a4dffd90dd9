using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns the wheel along SpinCurve over the spin time, whole turns and then on to the angle at which
/// the manager rests the winning number; then the number shows and its box plays its win animation.
/// </summary>
public class Sorat_Spinner : MonoBehaviour
{
    public static Sorat_Spinner Inst;

    public AnimationCurve SpinCurve;
    public int Turns = 5;
    [SerializeField] private GameObject Spinner_Circle;
    [SerializeField] private List<Sorat_0_To_9_NumberHendler> AllBox_LIST;

    void Awake()
    {
        Inst = this;
    }

    public void Start_Spin(string winNumber)
    {
        Sorat_Manager.Inst.ClOSE_SPINED_VALUE();
        StopAllCoroutines();
        StartCoroutine(SpinTheWheel(winNumber, Sorat_Manager.Inst.GameSpinTimer));
    }

    IEnumerator SpinTheWheel(string winNumber, float time)
    {
        float startAngle = Spinner_Circle.transform.eulerAngles.z;
        // The manager's table gives the resting angle of the number; the wheel is put back until
        // the turn reaches it.
        Sorat_Manager.Inst.SET_SPIN_AT_START(winNumber);
        float endAngle = Spinner_Circle.transform.eulerAngles.z + 360 * Turns;
        Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, startAngle);

        float timer = 0;
        while (timer < time)
        {
            Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, startAngle + (endAngle - startAngle) * SpinCurve.Evaluate(timer / time));
            timer += Time.deltaTime;
            yield return null;
        }
        Sorat_Manager.Inst.SET_SPIN_AT_START(winNumber);
        Sorat_Manager.Inst.SHOW_SPINED_VALUE(winNumber);

        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            if (AllBox_LIST[i].name == winNumber)
            {
                AllBox_LIST[i].IM_WIN();
            }
        }
    }
}
