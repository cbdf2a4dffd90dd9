/*
 * Static string events for bet selection and history or report row selection. Each raiser fires
 * only when it has subscribers, and the clear methods drop every handler for their group so stale
 * listeners stop receiving calls.
 */
using System;
using UnityEngine;

public class Roullate_Mini_EventSystem : MonoBehaviour
{
    public static Roullate_Mini_EventSystem Inst;

    //BET 
    public static event Action<string> BetSelect_Roullate0;
    //GAME History Selected
    public static event Action<string> Game_History_Row_Selected;
    //Game Report SELECTED
    public static event Action<string> Game_Report_Row_Selected;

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
    public static void SelectedBET_Roullate0(string nameselected)
    {
        if (BetSelect_Roullate0 != null)
        {
            BetSelect_Roullate0(nameselected);
        }
    }
    /// <summary>
    /// The bet event is cleared separately by BET_SYSTEM_CLEAR.
    /// </summary>
    public void EVENT_SYSTEM_CLEAR()
    {
        Game_History_Row_Selected = null;
        Game_Report_Row_Selected = null;
    }
    public void BET_SYSTEM_CLEAR()
    {
        BetSelect_Roullate0 = null;
    }
}
