/*
 * Fills one row of a user report with a name and seven amounts taken from a JSON record. Each
 * value is stringified, trimmed with the shared trim characters and shown as text without parsing,
 * so no number format is checked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sorat_PFB_Report : MonoBehaviour
{
    /// <summary>
    /// Each row assigns itself in Start, so Inst refers to whichever row ran Start last.
    /// </summary>
    public static Sorat_PFB_Report Inst;

    [SerializeField] private Text TxtName;
    [SerializeField] private Text TxtPlay;
    [SerializeField] private Text TxtWin;
    [SerializeField] private Text TxtClaim;
    [SerializeField] private Text TxtUnClaim;
    [SerializeField] private Text TxtEnd;
    [SerializeField] private Text TxtCOMM;
    [SerializeField] private Text TxtNTP;


    void Start()
    {
        Inst = this;
    }

    public void SET_DATA(JSONObject data)
    {

        TxtName.text = data.GetField("user_name").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtPlay.text = data.GetField("play_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtWin.text = data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtClaim.text = data.GetField("claim_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtUnClaim.text = data.GetField("unclaim_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtEnd.text = data.GetField("end_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtCOMM.text = data.GetField("commission_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtNTP.text = data.GetField("ntp_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    }
}
