/*
 * Fills one report row's eight texts from the matching server fields, each trimmed with
 * Casino_Config.Inst.trim_char_arry, with no calculation.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spintowin_PFB_Report : MonoBehaviour
{
    /// <summary>
    /// Each row's Start overwrites Inst, so it refers to the last row that started.
    /// </summary>
    public static Spintowin_PFB_Report Inst;

    [SerializeField] Text TxtName, TxtPlay, TxtWin, TxtClaim, TxtUnClaim, TxtEnd, TxtCOMM, TxtNTP;

    private void Start()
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
