using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The withdraw panel of Home: the balance, the details of what can be withdrawn, a request for an
/// amount and the list of the player's requests. Each row is a copy of the row object the scene
/// holds, named after its request; its button cancels that request.
/// </summary>
public class Withdraw_Hendler : MonoBehaviour
{
    public static Withdraw_Hendler Inst;

    public Text Txt_Withdraw_Balanch;
    [SerializeField]
    private Text Txt_Withdrawable;
    [SerializeField]
    private Text Txt_Pending;
    [SerializeField]
    private Text Txt_Winning;
    [SerializeField]
    private InputField Input_Amount;
    [SerializeField]
    private GameObject TransectionRow;
    [SerializeField]
    private GameObject TransectionContent;

    void Awake()
    {
        Inst = this;
    }

    public void OPEN_WITHDRAW()
    {
        Input_Amount.text = "";
        GS.Inst.iTwin_Open(gameObject);
        REFRESH();
    }

    public void CLOSE_WITHDRAW()
    {
        GS.Inst.iTwin_Close(gameObject, 0.3f);
    }

    /// <summary>
    /// The reply only confirms, so the details and the list are asked for again after it.
    /// </summary>
    public void BTN_PLACE_REQUEST()
    {
        SocketHandler.Inst.SendData(SocketEventManager.Inst.PLACE_WITHDRAW_REQUEST(Input_Amount.text));
        REFRESH();
    }

    /// <summary>
    /// The reply refreshes the list itself; the pending amount of the details is asked for here.
    /// </summary>
    public void CANCEL_REQUEST(string request_id)
    {
        SocketHandler.Inst.SendData(SocketEventManager.Inst.CANCEL_WITHDRAW_REQUEST(request_id));
        SocketHandler.Inst.SendData(SocketEventManager.Inst.WITHDRAW_DETAILS());
    }

    void REFRESH()
    {
        SocketHandler.Inst.SendData(SocketEventManager.Inst.WITHDRAW_DETAILS());
        SocketHandler.Inst.SendData(SocketEventManager.Inst.TRANSACTIONS());
    }

    public void SET_DATA(JSONObject data)
    {
        Txt_Withdrawable.text = "Withdrawable : " + "₹" + data.GetField("withdrawable").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Txt_Pending.text = "Pending : " + "₹" + data.GetField("pending").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Txt_Winning.text = "Winning : " + "₹" + data.GetField("game_winning").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    }

    public void SET_TRANSECTION_LIST(JSONObject data)
    {
        DE_cells();
        JSONObject list = data.GetField("transactions");
        for (int i = 0; i < list.Count; i++)
        {
            string id = list[i].GetField("_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
            GameObject row = Instantiate(TransectionRow, TransectionContent.transform);
            row.name = id;
            row.transform.Find("Txt_Amount").GetComponent<Text>().text = "₹" + list[i].GetField("amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
            row.transform.Find("Txt_Status").GetComponent<Text>().text = list[i].GetField("status").ToString().Trim(Casino_Config.Inst.trim_char_arry);
            row.transform.Find("Txt_Time").GetComponent<Text>().text = list[i].GetField("createdAt").ToString().Trim(Casino_Config.Inst.trim_char_arry);
            row.GetComponent<Button>().onClick.AddListener(() => CANCEL_REQUEST(id));
            row.SetActive(true);
        }
    }

    public void DE_cells()
    {
        for (int i = TransectionContent.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(TransectionContent.transform.GetChild(i).gameObject);
        }
    }
}
