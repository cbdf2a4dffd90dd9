using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TripleBoxHendler : MonoBehaviour
{
    public static TripleBoxHendler Inst;

    public List<GameObject> _TripleBoxList;

    void Awake()
    {
        Inst = this;
    }

    public void Double()
    {
    }
}
