/*
 * Calls DOUBLE_BET on the NumberBox_Hendler of each object in _TripleBoxList; Inst is the last
 * instance whose Awake ran.
 */
using System.Collections.Generic;
using UnityEngine;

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
        for (int i = 0; i < _TripleBoxList.Count; i++)
        {
            _TripleBoxList[i].GetComponent<NumberBox_Hendler>().DOUBLE_BET();
        }
    }
}
