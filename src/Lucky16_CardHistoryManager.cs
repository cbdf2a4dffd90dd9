using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The strip of the last ten cards. Each entry "t-n" shows as the card sprite of its number and the
/// icon of its type, as the manager loads them: "k-13" gives "Cards/cardK" and "Cards/iconB".
/// </summary>
public class Lucky16_CardHistoryManager : HistoryHendler
{
    public static Lucky16_CardHistoryManager Inst;

    [SerializeField]
    List<Image> Img_CardName, Img_CardType;

    void Awake()
    {
        Inst = this;
    }

    protected override void SET_ENTRY(int index, string result)
    {
        base.SET_ENTRY(index, result);
        string[] card = result.Split('-');
        Img_CardName[index].sprite = Resources.Load<Sprite>("Cards/card" + "JQKA"[int.Parse(card[1]) - 11]);
        Img_CardType[index].sprite = Resources.Load<Sprite>("Cards/icon" + "CFBL"["cfkl".IndexOf(card[0])]);
    }
}
