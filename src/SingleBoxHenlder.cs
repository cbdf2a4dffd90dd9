using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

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
    }
}
