using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lucky16_Manager has two of these, one for the card name and one for the card type; both get the
/// same arguments.
/// </summary>
public class LuckySpin16Card : MonoBehaviour
{
    public void SPIN_PRESS(string winCardName, string winCardType, int spinTimer)
    {
    }
}
