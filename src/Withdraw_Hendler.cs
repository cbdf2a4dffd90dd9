using UnityEngine;
using UnityEngine.UI;

public class Withdraw_Hendler : MonoBehaviour
{
    public static Withdraw_Hendler Inst;

    public Text Txt_Withdraw_Balanch;

    void Awake()
    {
        Inst = this;
    }

    public void SET_DATA(JSONObject data)
    {
    }

    public void DE_cells()
    {
    }

    public void SET_TRANSECTION_LIST(JSONObject data)
    {
    }
}
