using UnityEngine;
using UnityEngine.UI;

public class EventSetup : MonoBehaviour
{
    public static EventSetup Inst;

    void Awake()
    {
        Inst = this;
    }

    public void EVENT_SYSTEM_NUMBER_CLEAR()
    {
    }
}
