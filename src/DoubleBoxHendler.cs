using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DoubleBoxHendler : MonoBehaviour
{
    public static DoubleBoxHendler Inst;

    public List<GameObject> _DoubleBoxList;

    void Awake()
    {
        Inst = this;
    }

    public void Double()
    {
    }
}
