using UnityEngine;
using UnityEngine.UI;

public class Sorat_Spinner : MonoBehaviour
{
    public static Sorat_Spinner Inst;

    void Awake()
    {
        Inst = this;
    }

    public void Start_Spin(string winNumber)
    {
    }
}
