/*
 * Displays one row of past bet tickets and turns a click on it into a selection broadcast.
 * SET_DATA fills the texts and keeps the JSON. ON_ROW_Click raises an event carrying the row's
 * ticket id. Each enabled row's IM_SELECTED compares that id with its own: rows that match turn
 * green and push their values to the details page, and the rest turn white. A row must be filled
 * before it is clicked, because the details call passes the stored DATA.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Roullate_Mini_PFB_History : MonoBehaviour
{
    /// <summary>
    /// Every row assigns itself in Start, so this points at whichever row started last.
    /// </summary>
    public static Roullate_Mini_PFB_History Inst;

    [SerializeField] private Text TxtTick_ID;
    [SerializeField] private Text TxtGame_ID;
    [SerializeField] private Text Txt_Played;
    [SerializeField] private Text Txt_Won;
    [SerializeField] private Text Txt_End;
    [SerializeField] private Text Txt_Status;
    [SerializeField] private Text Txt_Drow_TIme;
    [SerializeField] private Text Txt_Ticket_Time;
    [SerializeField] private Text Txt_Results;

    public string _id;

    private JSONObject DATA;
    void Start()
    {
        Inst = this;
    }

    public void ON_ROW_Click()
    {
        // The record id goes to the manager before the event fires, so the details page can read
        // it while it handles the selection.
        Roullate_Mini_GameInfo_Manager.Inst.SelectedRow_DATA_ID = _id;
        // Previous Bet History Row Click for get more info about
        Roullate_Mini_EventSystem.SELECTED_HISTORY_ROW(TxtTick_ID.text);
    }

    void OnEnable()
    {
        // Previous Bet History Row button is selected 
        Roullate_Mini_EventSystem.Game_History_Row_Selected += IM_SELECTED;
    }

    public void OnDisable()
    {
        // Previous Bet History Row button is not selected 
        Roullate_Mini_EventSystem.Game_History_Row_Selected -= IM_SELECTED;
    }

    private void IM_SELECTED(string TickID)
    {
        // Active Active Botton visual status
        if (TickID.Equals(TxtTick_ID.text))
        {
            GetComponent<Image>().color = Color.green;

            Roullate_Mini_GameInfo_Manager.Inst.SET_DetailsPAGE(TxtTick_ID.text, TxtGame_ID.text, Txt_Played.text, Txt_Won.text, Txt_Results.text,DATA);
        }
        else
        {  // Active Active Botton visual status
            GetComponent<Image>().color = Color.white;

        }

    }

    private void IM_NOT_SELECTED(string TxtName_data)
    {
        // Inactive Active Botton visual status

        GetComponent<Image>().color = Color.white;
            
            

    }

    // set data after instantiate those previous game result 
    public void SET_DATA(JSONObject data)
    {
        DATA = data;

        TxtTick_ID.text = data.GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        TxtGame_ID.text = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Txt_Played.text = data.GetField("total_bet_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Txt_Won.text = data.GetField("total_win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        // Computed from the two texts that were just trimmed, as played minus won: 50 played and
        // 20 won shows 30. A non-numeric amount makes double.Parse throw.
        Txt_End.text = (double.Parse(Txt_Played.text) - double.Parse(Txt_Won.text)).ToString();
        int status = int.Parse(data.GetField("status").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        Txt_Results.text = data.GetField("result_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Txt_Drow_TIme.text = data.GetField("draw_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Txt_Ticket_Time.text = data.GetField("createdAt").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        _id = data.GetField("_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        // Codes 0 to 4 map to labels; any other code leaves the previous status text unchanged.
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
            default:
                break;
        } 
    }

}
