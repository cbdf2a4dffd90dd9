/*
 * Relays selections as static string events. Each raise method checks for subscribers first, so
 * raising an event with none does nothing. The clear methods drop all subscribers at once, and
 * EVENT_SYSTEM_CLEAR leaves BetSelect_Card untouched.
 */
using UnityEngine;
using System;

public class Sorat_EventSystem : MonoBehaviour
{
    public static Sorat_EventSystem Inst;
    public static event Action<string> Game_History_Row_Selected;
    public static event Action<string> Game_Report_Row_Selected;
    public static event Action<string> BetSelect_Card;
    // Start is called before the first frame update
    void Start()
    {
        Inst = this;
    }
    public static void SELECTED_HISTORY_ROW(string nameselected)
    {
        if (Game_History_Row_Selected != null)
        {
            Game_History_Row_Selected(nameselected);
        }
    }
    public static void SELECTED_REPORT_ROW(string nameselected)
    {
        if (Game_Report_Row_Selected != null)
        {
            Game_Report_Row_Selected(nameselected);
        }
    }
    public static void SelectedBET_Card(string nameselected)
    {
        if (BetSelect_Card != null)
        {
            BetSelect_Card(nameselected);
        }
    }
    public void EVENT_SYSTEM_CLEAR()
    {
        Game_History_Row_Selected = null;
        Game_Report_Row_Selected = null;
    }
    public void BET_SYSTEM_CLEAR()
    {
        // Chips cleared here stay unsubscribed until they are disabled and enabled again, since
        // they subscribe only in OnEnable.
        BetSelect_Card = null;
    }
}
