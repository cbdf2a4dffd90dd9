/*
 * Shows one row of the game history. SET_DATA fills its texts from a ticket record. A click
 * broadcasts the row's ticket id through Spintowin_EventSystem, and every enabled row compares
 * that id with its own: the matching row turns green and opens the details page, and all others
 * turn white. Rows subscribe in OnEnable and unsubscribe in OnDisable, so disabled rows ignore
 * selections.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spintowin_PFB_Hist : MonoBehaviour
{
    /// <summary>
    /// Each row's Start overwrites Inst, so it refers to the last row that started.
    /// </summary>
    public static Spintowin_PFB_Hist Inst;
    [SerializeField] Text TxtTick_ID, TxtGame_ID, Txt_Played, Txt_Won, Txt_End, Txt_Status, Txt_Drow_TIme, Txt_Ticket_Time, TxtResult;
    public string _id;
    JSONObject DATA;
    private void Start()
    {
        Inst = this;
    }

    /// <summary>
    /// Stores the record id for the details page before broadcasting, so the id is set when
    /// IM_SELECTED runs.
    /// </summary>
    public void ON_ROW_Click()
    {
        Spintowin_GameInfo.Inst.SelectedRow_DATA_ID = _id;
        Spintowin_EventSystem.SELECTED_HISTORY_ROW(TxtTick_ID.text);
    }

    private void OnEnable()
    {
        Spintowin_EventSystem.Game_History_Row_Selected += IM_SELECTED;
    }

    public void OnDisable()
    {
        Spintowin_EventSystem.Game_History_Row_Selected -= IM_SELECTED;
    }


    private void IM_SELECTED(string TickID)
    {
        if (TickID.Equals(TxtTick_ID.text))
        {
            GetComponent<Image>().color = Color.green;
            Spintowin_GameInfo.Inst.SET_DetailsPAGE(TxtTick_ID.text, TxtGame_ID.text, Txt_Played.text, TxtResult.text, Txt_Won.text, DATA);
        }
        else
        {
            GetComponent<Image>().color = Color.white;
        }
    }

    private void IM_NOT_SELECTED(string TxtName_data)
    {
        GetComponent<Image>().color = Color.white;
    }


    public void SET_DATA(JSONObject data)
    {
        DATA = data;
        TxtTick_ID.text = data.GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtGame_ID.text = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Txt_Played.text = data.GetField("total_bet_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Txt_Won.text = data.GetField("total_win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        // Played minus won, for example 100 played and 30 won gives 70. Both texts must parse as
        // double.
        Txt_End.text = ((double.Parse(Txt_Played.text)) - (double.Parse(Txt_Won.text))).ToString();
        var status = int.Parse(data.GetField("status").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TxtResult.text = data.GetField("result_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Txt_Drow_TIme.text = data.GetField("draw_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Txt_Ticket_Time.text = data.GetField("createdAt").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        _id = data.GetField("_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        // Status codes outside 0 to 4 leave the status text as it was.
        switch (status)
        {
            case 0:
                Txt_Status.text = "";
                break;
            case 1:
                Txt_Status.text = "Canceled";
                break;
            case 2:
                Txt_Status.text = "Not claim";
                break;
            case 3:
                Txt_Status.text = "Claim";
                break;
            case 4:
                Txt_Status.text = "Loss";
                break;
        }
    }
}
