/*
 * Shows one ticket in a game-history table and handles its selection. SET_DATA fills the row from
 * a ticket JSON and keeps that JSON for the details page. A click stores the row's _id on
 * Sorat_GameInfo and raises the shared row-selected event with the ticket id. Every enabled row
 * listens, so the matching row turns green and fills the details page while the rest turn white.
 */
using UnityEngine;
using UnityEngine.UI;
public class Sorat_PFB_Hist : MonoBehaviour
{
    /// <summary>
    /// Each row assigns itself in Start, so Inst refers to whichever row ran Start last.
    /// </summary>
    public static Sorat_PFB_Hist Inst;
    [SerializeField] private Text TxtTick_ID;
    [SerializeField] private Text TxtGame_ID;
    [SerializeField] private Text Txt_Played;
    [SerializeField] private Text Txt_Won;
    [SerializeField] private Text Txt_End;
    [SerializeField] private Text Txt_Status;
    [SerializeField] private Text Txt_Drow_TIme;
    [SerializeField] private Text Txt_Ticket_Time;
    [SerializeField] private Text TxtResult;

    public string _id;

    JSONObject DATA;

    void Start()
    {
        Inst = this;
    }

    public void ON_ROW_Click()
    {
        Sorat_GameInfo.Inst.SelectedRow_DATA_ID = _id;
        Sorat_EventSystem.SELECTED_HISTORY_ROW(TxtTick_ID.text);
    }

    private void OnEnable()
    {

        // Subscribing in OnEnable and leaving in OnDisable keeps disabled rows out of selection.
        Sorat_EventSystem.Game_History_Row_Selected += IM_SELECTED;
    }


    public void OnDisable()
    {
        Sorat_EventSystem.Game_History_Row_Selected -= IM_SELECTED;
    }
   
    private void IM_SELECTED(string TickID)
    {
        // Matching is by ticket id text, so two rows with the same id would both highlight.
        if (TickID.Equals(TxtTick_ID.text))
        {
            GetComponent<Image>().color = Color.green;

            Sorat_GameInfo.Inst.SET_DetailsPAGE(TxtTick_ID.text, TxtGame_ID.text,
                   Txt_Played.text, TxtResult.text, Txt_Won.text, DATA);
        }
        else
        {
            GetComponent<Image>().color = Color.white;
        }
    }


    /// <summary>
    /// Resets the highlight whatever the argument.
    /// </summary>
    private void IM_NOT_SELECTED( string TxtName_data)
    {
        GetComponent<Image>().color = Color.white;
    }






    public void SET_DATA(JSONObject data)
    {
        DATA = data;
        //******Table row Value setting  
        TxtTick_ID.text = data.GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry); // Ticket id
        TxtGame_ID.text = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry); // Game id
        
        Txt_Played.text = data.GetField("total_bet_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry); // play amount
        Txt_Won.text = data.GetField("total_win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry); // won amount


        // The end value is played minus won; for example, played 100 and won 30 show 70. Both
        // texts must parse as doubles.
        Txt_End.text = (double.Parse(Txt_Played.text) - double.Parse(Txt_Won.text)).ToString(); //User total end balanace

        int Status = int.Parse(data.GetField("status").ToString().Trim(Casino_Config.Inst.trim_char_arry));  // ticket status
        
        TxtResult.text = data.GetField("result_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);    //result values

        Txt_Drow_TIme.text = data.GetField("draw_time").ToString().Trim(Casino_Config.Inst.trim_char_arry); // draw time

        Txt_Ticket_Time.text = data.GetField("createdAt").ToString().Trim(Casino_Config.Inst.trim_char_arry); // play Time


        _id = data.GetField("_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        // Status codes 0 to 4 map to labels; any other code leaves the previous label in place.
        switch (Status)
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
