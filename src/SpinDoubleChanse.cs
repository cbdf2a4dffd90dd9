using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One wheel of the three; SPIN_PRESS gets the digit it stops on.
/// </summary>
public class SpinDoubleChanse : MonoBehaviour
{
    public void SPIN_PRESS(int number)
    {
    }
}
