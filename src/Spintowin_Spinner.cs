using UnityEngine;
using UnityEngine.UI;

public class Spintowin_Spinner : MonoBehaviour
{
    public void AutomaticStartSpinner(int time, int winNumber)
    {
    }
}
