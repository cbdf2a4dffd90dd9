/*
 * Works like the double-box list but over _SingleBoxList. Double calls DOUBLE_BET on each box's
 * NumberBox_Hendler, which every listed object must have.
 */
using System.Collections.Generic;
using UnityEngine;

public class SingleBoxHenlder : MonoBehaviour
{
    public static SingleBoxHenlder Inst;

    public List<GameObject> _SingleBoxList;

    void Awake()
    {
        Inst = this;
    }

    public void Double()
    {
        for (int i = 0; i < _SingleBoxList.Count; i++)
        {
            _SingleBoxList[i].GetComponent<NumberBox_Hendler>().DOUBLE_BET();
        }
    }
}
