using UnityEngine;
using UnityEngine.UI;

public class Fun_Spinner : MonoBehaviour
{
    public void AutomaticStartSpinner(int time, int winNumber)
    {
    }
}
