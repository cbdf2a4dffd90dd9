using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The strip of a game's last results. last_win_cards holds the newest entry last; each entry
/// shows the text before its '|', and the newest lands in the strip's last text.
/// </summary>
public class HistoryHendler : MonoBehaviour
{
    [SerializeField]
    protected List<Text> Txt_History;

    public void SET_HISTO(JSONObject data)
    {
        JSONObject cards = data.GetField("last_win_cards");
        int skip = cards.Count - Txt_History.Count;
        for (int i = 0; i < Txt_History.Count; i++)
        {
            if (skip + i >= 0)
            {
                SET_ENTRY(i, cards[skip + i].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0]);
            }
        }
    }

    protected virtual void SET_ENTRY(int index, string result)
    {
        Txt_History[index].text = result;
    }
}
