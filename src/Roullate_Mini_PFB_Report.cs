/*
 * Fills one report row from a JSON object that holds per-user totals. Each field is converted with
 * ToString, trimmed of the configured characters and shown as it is, so no amount is parsed or
 * recalculated here.
 */
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_PFB_Report : MonoBehaviour
{
    public static Roullate_Mini_PFB_Report Inst;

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
        // Each row sets this in Start, so it refers to the last row that started.
        Inst = this;
    }
    /// <summary>
    /// Every field is written on each call, so reusing a row for another user replaces all eight
    /// values.
    /// </summary>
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
