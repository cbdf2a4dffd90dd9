using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The info panel every game shares: the player's tickets of this game (history), the report, claim
/// all and the cancel of a selected ticket. Rows are copies of the row objects the scene holds, each
/// named after its ticket so that it can be picked; DE_ROWS removes them.
/// </summary>
public abstract class GameInfoHendler : MonoBehaviour
{
    [SerializeField]
    protected GameObject HistoryRow, ReportRow;
    [SerializeField]
    protected GameObject HistoryContent, ReportContent;
    [SerializeField]
    protected Text TxtDetails;
    public string SelectedRow_DATA_ID = "";

    /// <summary>
    /// The event prefix of the panel's requests.
    /// </summary>
    protected abstract string GAME_EVENT { get; }

    /// <summary>
    /// The history is asked for once the panel has opened: the receiver fills it only while it is
    /// scaled open.
    /// </summary>
    public void OPEN_GAME_INFO()
    {
        GS.Inst.iTwin_Open(gameObject);
        Invoke("CLICK_GAME_HISTORY", 0.3f);
    }

    public void CLOSE_GAME_INFO()
    {
        GS.Inst.iTwin_Close(gameObject, 0.3f);
    }

    public void CLICK_GAME_HISTORY()
    {
        SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_HISTORY(GAME_EVENT));
    }

    public void CLICK_REPORT()
    {
        SocketHandler.Inst.SendData(SocketEventManager.Inst.REPORT(GAME_EVENT));
    }

    public void CLICK_ALL_CLAIM()
    {
        PreeLoader.Inst.Show();
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ALL_CLAIM(GAME_EVENT));
    }

    /// <summary>
    /// Cancels the ticket of the selected row; with none selected nothing is sent.
    /// </summary>
    public void CLICK_CANCEL_TICKET()
    {
        if (SelectedRow_DATA_ID != "")
        {
            PreeLoader.Inst.Show();
            SocketHandler.Inst.SendData(SocketEventManager.Inst.CANCEL_TICKET(GAME_EVENT, SelectedRow_DATA_ID));
            SelectedRow_DATA_ID = "";
        }
    }

    public void GAME_HISTORY_DATA_SET(JSONObject data)
    {
        PreeLoader.Inst.Stop_Loader();
        JSONObject list = data.GetField("game_lists");
        DE_ROWS(HistoryContent);
        for (int i = 0; i < list.Count; i++)
        {
            GameObject row = NEW_ROW(HistoryRow, HistoryContent, list[i].GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            SET_HISTORY_ROW(row, list[i]);
        }
    }

    public void GAME_REPORT_DATA_SET(JSONObject data)
    {
        PreeLoader.Inst.Stop_Loader();
        JSONObject list = data.GetField("game_lists");
        DE_ROWS(ReportContent);
        for (int i = 0; i < list.Count; i++)
        {
            SET_REPORT_ROW(NEW_ROW(ReportRow, ReportContent, ReportRow.name + i), list[i]);
        }
    }

    GameObject NEW_ROW(GameObject template, GameObject content, string name)
    {
        GameObject row = Instantiate(template, content.transform);
        row.name = name;
        row.SetActive(true);
        return row;
    }

    protected void DE_ROWS(GameObject content)
    {
        for (int i = content.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(content.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// A game without a row script of its own: each child Text named as a field of the row shows
    /// that field, and a click on the row selects its ticket.
    /// </summary>
    protected virtual void SET_HISTORY_ROW(GameObject row, JSONObject data)
    {
        SET_TEXTS(row, data);
        string ticket = data.GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        row.GetComponent<Button>().onClick.AddListener(() => SelectedRow_DATA_ID = ticket);
    }

    protected virtual void SET_REPORT_ROW(GameObject row, JSONObject data)
    {
        SET_TEXTS(row, data);
    }

    void SET_TEXTS(GameObject row, JSONObject data)
    {
        for (int i = 0; i < row.transform.childCount; i++)
        {
            Transform child = row.transform.GetChild(i);
            if (data.HasField(child.name) && child.GetComponent<Text>() != null)
            {
                child.GetComponent<Text>().text = data.GetField(child.name).ToString().Trim(Casino_Config.Inst.trim_char_arry);
            }
        }
    }

    /// <summary>
    /// The details of a picked ticket, for the games whose rows call SET_DetailsPAGE.
    /// </summary>
    protected void SHOW_DETAILS(string ticket, string game, string played, string won, string result)
    {
        TxtDetails.text = "TICKET ID : " + ticket + "\nGAME ID : " + game + "\nPLAYED : " + played + "\nWON : " + won + "\nRESULT : " + result;
    }
}
