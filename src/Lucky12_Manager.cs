using UnityEngine;
using UnityEngine.UI;

public class Lucky12_Manager : MonoBehaviour
{
    public static Lucky12_Manager Inst;

    public Text TxtAdminText;

    void Awake()
    {
        Inst = this;
    }

    public void JOIN_OLD_GAME(JSONObject data)
    {
    }

    public void START_NEW_ROUND(JSONObject data)
    {
    }

    public void START_MAIN_TIMER(JSONObject data)
    {
    }

    public void START_SPIN(JSONObject data)
    {
    }

    public void WINNING_SCREEN(JSONObject data)
    {
    }

    public void CONGO_WINNING(JSONObject data)
    {
    }

    public void CLOSE_GAME()
    {
    }

    public void Board_DATA_SET()
    {
    }
}
