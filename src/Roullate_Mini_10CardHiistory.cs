using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The strip of the last roulette numbers, each coloured as on the wheel: 0 green, and the numbers
/// of RedNumberList red and of BlackNumberList yellow, as the result spinner shows them.
/// </summary>
public class Roullate_Mini_10CardHiistory : HistoryHendler
{
    public static Roullate_Mini_10CardHiistory Inst;

    public List<string> RedNumberList;
    public List<string> BlackNumberList;

    void Awake()
    {
        Inst = this;
    }

    protected override void SET_ENTRY(int index, string result)
    {
        base.SET_ENTRY(index, result);
        if (RedNumberList.Contains(result))
        {
            Txt_History[index].color = Color.red;
        }
        else if (BlackNumberList.Contains(result))
        {
            Txt_History[index].color = Color.yellow;
        }
        else
        {
            Txt_History[index].color = Color.green;
        }
    }
}
