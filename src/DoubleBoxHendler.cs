/*
 * Doubles the bet on every box in _DoubleBoxList. Each listed object must carry a
 * NumberBox_Hendler, or the call throws. Inst holds the last instance to wake.
 */
using System.Collections.Generic;
using UnityEngine;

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
        for (int i = 0; i < _DoubleBoxList.Count; i++)
        {
            _DoubleBoxList[i].GetComponent<NumberBox_Hendler>().DOUBLE_BET();
        }
    }
}
