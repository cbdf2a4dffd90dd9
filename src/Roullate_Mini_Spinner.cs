/*
 * Rotates the wheel graphic to a random stopping offset. AutomaticStartSpinner picks one of four
 * offsets, starts the ball and runs SpinTheWheel. SpinTheWheel starts the sound and the result
 * display, eases the z angle along the first animation curve, and snaps to the exact target at the
 * end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Roullate_Mini_Spinner : MonoBehaviour
{
    public List<AnimationCurve> animationCurves;
    public RectTransform Spin_Rect;
    int[] RandItem = new int[4] { 0, 10, 20, 35 };

    private bool spinning;
    private float anglePerItem;
    private int randomTime;
    public int itemNumber;
    public static Roullate_Mini_Spinner Inst;
    void Start()
    {
        Inst = this;
        spinning = false;
        // There are 37 pockets, so each one spans about 9.73 degrees.
        anglePerItem = 360.0f / 37.0f;
    }

    public void REJOIN_SPIN(int time)
    {
        randomTime = 5;

        itemNumber = RandItem[Random.Range(0, RandItem.Length)];
    }

    public void AutomaticStartSpinner(int time)
    {
        randomTime = 5;

        // Random.Range with int bounds excludes the upper one, so any of the four offsets.
        itemNumber = RandItem[Random.Range(0, RandItem.Length)];
        // Five full turns plus the offset: offset 10 gives 1800 + 97.3, about 1897 degrees.
        float maxAngle = 360 * randomTime + (itemNumber * anglePerItem);

        Roullate_Mini_Ball.Inst.BALL_START();
        Debug.Log("Location NUMBER :" + Roullate_Mini_Ball.Inst.MyMoingLocation);
        StartCoroutine(SpinTheWheel(75.0f, maxAngle));





    }

    IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(1);
        Roullate_Mini_ResultSpinner.Inst.Result_Anim_Start(Roullate_Mini_Manager.Inst.Win_wheel_Number);

        spinning = true;

        float timer = 0.0f;
        float startAngle = Spin_Rect.eulerAngles.z;
        // Subtracting the start angle makes the wheel end at the absolute target rather than at
        // the target plus its starting position.
        maxAngle -= startAngle;

        int animationCurveNumber = 0;


        while (timer < time)
        {
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
            Spin_Rect.eulerAngles = new Vector3(58f, 0f, angle + startAngle);

            // The timer advances per frame, not per second: about 433 frames reach 65, then 100
            // more reach 75.
            if (timer >= 65)
            {
                timer += 0.1f;
            }
            else
            {
                timer += 0.15f;
            }

            yield return 0;
        }
        Spin_Rect.eulerAngles = new Vector3(58f, 0f, maxAngle + startAngle);
        spinning = false;
        Roullate_Mini_SoundManager.Inst.StopSFX();
    }
}
