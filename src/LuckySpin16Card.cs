using System.Collections;
using UnityEngine;

/// <summary>
/// One of the two wheels, the card name wheel or the card type wheel (Is_Type_Wheel); both get the
/// same arguments. The wheel turns its own transform a few whole turns onto the resting angle of
/// its card, the angles Lucky16_Manager.SET_SPIN_AT_START sets, and when it stops the centre box
/// shows the card.
/// </summary>
public class LuckySpin16Card : MonoBehaviour
{
    public bool Is_Type_Wheel;

    public void SPIN_PRESS(string winCardName, string winCardType, int spinTimer)
    {
        StopAllCoroutines();
        StartCoroutine(SpinTheWheel(CARD_ANGLE(Is_Type_Wheel ? winCardType : winCardName), spinTimer));
    }

    /// <summary>
    /// Names: Q 0, J 22.5, A 45, K 67.5. Types: F 0, L 22.5, B 45, C 67.5.
    /// </summary>
    float CARD_ANGLE(string card)
    {
        int slot = (Is_Type_Wheel ? "FLBC" : "QJAK").IndexOf(card);
        return slot < 0 ? transform.rotation.eulerAngles.z : slot * 22.5f;
    }

    IEnumerator SpinTheWheel(float endAngle, float time)
    {
        float startAngle = transform.rotation.eulerAngles.z;
        float turn = 360f * 5 + endAngle - startAngle;
        float timer = 0;
        while (timer < time)
        {
            float t = timer / time;
            // Eases out: fast at first, slowing onto the card.
            transform.rotation = Quaternion.Euler(0, 0, startAngle + turn * (1 - (1 - t) * (1 - t)));
            timer += Time.deltaTime;
            yield return null;
        }
        transform.rotation = Quaternion.Euler(0, 0, endAngle);
        Lucky16_Manager.Inst.SHOW_SPINED_VALUE();
    }
}
