/*
 * Runs the home screen. Start shows the user name and balance, sets the withdraw-enable button
 * from GS.Inst.WTD_ACCESS, hides the welcome frame and wires every game button by object name. A
 * game button checks GS.Inst.IsBlock_Game, records a scene build index in Clicked_Game and sends
 * GAME_STOP over SocketHandler. LoadGames later loads that recorded index, so a button has to run
 * first. Password reset, history and withdraw enabling all go out as socket messages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using System;

public class HomeHendler : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start rather than Awake, so a script reading it during its own Awake sees null
    /// or an instance from an earlier scene; there is no duplicate check, so the last one to start
    /// wins.
    /// </summary>
    public static HomeHendler Inst;
    public bool _Is_RouletteCasino;


    [SerializeField] private VideoPlayer WelCome_Roulette_Video;
    [SerializeField] private VideoPlayer WelCome_Diamond_Video;
    [SerializeField] private AudioSource WelCome_Roulette_Audio;
    [SerializeField] private AudioSource WelCome_Diamond_Audio;


    [SerializeField] private Text TxtUserName;
    [SerializeField] private Text TxtTotalChips;

    public InputField Input_OldPass;
    public InputField Input_NewPass;
    public InputField Input_ConfPass;
    [SerializeField]
    private GameObject PassScreen;

    [SerializeField]
    private Text Txt_TotalPlay;
    [SerializeField]
    private Text Txt_Total_Win;
    [SerializeField]
    private Text Txt_Total_End;

    public Button BTN_WTD_Active;

    /// <summary>
    /// Build index passed to SceneManager.LoadScene in LoadGames; the game buttons set it to values
    /// from 3 to 14, and the default 0 stays until one of them passes its block check.
    /// </summary>
    public int Clicked_Game = 0;

    void Start()
    {
        HomeHendler.Inst = this;

        PreeLoader.Inst.Stop_Loader();


        // Only the exact string "0" enables the button; any other value, including the "1" written
        // by BTN_WDT_ACTIVE_NOW, leaves it disabled.
        if (GS.Inst.WTD_ACCESS.Equals("0"))
        {
            BTN_WTD_Active.interactable = true;
        }
        else
        {
            BTN_WTD_Active.interactable = false;
        }

        stop_welcomAnim();

        TxtUserName.text = "Name : " + GS.Inst._userData.Name;
        TxtTotalChips.text = "Balance : " + "₹" + GS.Inst._userData.TotalChips.ToString();
        // Withdraw_Hendler.Inst must already be assigned when this Start runs, or this line throws
        // and none of the button wiring below happens.
        Withdraw_Hendler.Inst.Txt_Withdraw_Balanch.text = "Balance : " + "₹" + GS.Inst._userData.TotalChips.ToString();


        // GameObject.Find returns only active objects, so every named button must exist and be
        // active at this point; one missing button throws and skips all the AddListener calls
        // after it.
        GameObject.Find("BtnLuckyCard_16").GetComponent<Button>().onClick.AddListener(BTN_LuckyCard_16);
        GameObject.Find("BtnLuckyCard_12").GetComponent<Button>().onClick.AddListener(BTN_LuckyCard_12);
        GameObject.Find("BtnTripleChanse").GetComponent<Button>().onClick.AddListener(BTN_TripleChanse);
        GameObject.Find("BtnRoullate00").GetComponent<Button>().onClick.AddListener(BTN_Roullate);
        GameObject.Find("BtnRoullate0").GetComponent<Button>().onClick.AddListener(BTN_Roullate0);

        GameObject.Find("BtnSpintoWin").GetComponent<Button>().onClick.AddListener(BTN_SpinToWin);

        GameObject.Find("BtnRoullate_Mini").GetComponent<Button>().onClick.AddListener(BTN_Roullate_mini);

        GameObject.Find("BtnRoullate_Mini_Green").GetComponent<Button>().onClick.AddListener(BTN_Roullate_mini_Green);

        GameObject.Find("BtnFunTarget").GetComponent<Button>().onClick.AddListener(BTN_Fun_target);

        GameObject.Find("BtnUnderBahar").GetComponent<Button>().onClick.AddListener(BTN_Under_Bahar);
        GameObject.Find("BtnEuropianRoullate").GetComponent<Button>().onClick.AddListener(BTN_EU_Roullate);
        GameObject.Find("BtnSorat").GetComponent<Button>().onClick.AddListener(BTN_SORAT);
        GameObject.Find("BTN_Close").GetComponent<Button>().onClick.AddListener(BTN_Close);

    }

    /// <summary>
    /// Re-reads TotalChips and writes it in the same form Start uses to both this screen and the
    /// withdraw screen, e.g. 250 shows as "Balance : ₹250".
    /// </summary>
    public void UPDATE_DASHBOARD_BALANCH()
    {
        TxtTotalChips.text = "Balance : " + "₹" + GS.Inst._userData.TotalChips.ToString();
        Withdraw_Hendler.Inst.Txt_Withdraw_Balanch.text = "Balance : " + "₹" + GS.Inst._userData.TotalChips.ToString();
    }

    private void stop_welcomAnim()
    {
        // The frame is looked up by name, so it has to be active when Start runs.
        GameObject.Find("PlayWelcomVideoFrame").gameObject.SetActive(false);
    }

    //*************************************START GAME BUTTONS**************************************

    private void BTN_LuckyCard_16()
    {
        // The block check comes before Clicked_Game changes, so a blocked game leaves the previous
        // selection in place. For example, with lucky_cards_16 open, Clicked_Game becomes 4 and
        // GAME_STOP is sent, but the scene changes only when LoadGames(false) runs.
        if (!GS.Inst.IsBlock_Game("lucky_cards_16"))
        {
            Clicked_Game = 4;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }

    private void BTN_LuckyCard_12()
    {
        if (!GS.Inst.IsBlock_Game("lucky_cards_12"))
        {
            Clicked_Game = 5;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }  
    
    private void BTN_TripleChanse()
    {
        if (!GS.Inst.IsBlock_Game("triple_chance"))
        {
            Clicked_Game = 3;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }

    private void BTN_Roullate()
    {
        if (!GS.Inst.IsBlock_Game("roulette"))
        {
            Clicked_Game = 6;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }

    private void BTN_Roullate0()
    {
        if (!GS.Inst.IsBlock_Game("roulette_zero"))
        {
            Clicked_Game = 7;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }

    private void BTN_SpinToWin()
    {
        if (!GS.Inst.IsBlock_Game("single_chance"))
        {
            Clicked_Game = 8;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }


    private void BTN_Roullate_mini()
    {
        if (!GS.Inst.IsBlock_Game("roulette_zero_3d"))
        {
            Clicked_Game = 9;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }

    private void BTN_Roullate_mini_Green()
    {
        // This variant maps to build index 14 rather than the number after 9, so the green scene's
        // place in the build list has to be 14.
        if (!GS.Inst.IsBlock_Game("roulette_zero_3d_green"))
        {
            Clicked_Game = 14;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }




    private void BTN_Fun_target()
    {
        if (!GS.Inst.IsBlock_Game("single_chance_3d"))
        {
            Clicked_Game = 10;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }





    private void BTN_Under_Bahar()
    {
        if (!GS.Inst.IsBlock_Game("andar_bahar"))
        {
            Clicked_Game = 11;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }
    
    private void BTN_EU_Roullate()
    {
        if (!GS.Inst.IsBlock_Game("roulette_european"))
        {
            Clicked_Game = 12;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }

    private void BTN_SORAT()
    {
        if (!GS.Inst.IsBlock_Game("lucky_sorat"))
        {
            Clicked_Game = 13;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_STOP());
        }
        else
        {
            CommenMSG.Inst.MSG("GAME BLOCK", "This game is blocked.!");
        }
    }

    /// <summary>
    /// When flag is false, the recorded scene replaces the home scene. When it is true, the home
    /// scene stays and only an unavailable message is shown.
    /// </summary>
    public void LoadGames(bool flag)
    {
        if (!flag)
        {
            SceneManager.LoadScene(Clicked_Game);
        }
        else
        {
            CommenMSG.Inst.MSG("GAME", "ALLETEC is currently unavailable please try again later.!");
        }
    }


    public void BTN_Close()
    {
        Application.Quit();
    }

    //************************************END GAME BUTTONS****************************************

    public void Open_ChangePass_SC()
    {
        // Fields are cleared on both open and close, so passwords from a previous attempt never
        // reappear.
        Input_OldPass.text = "";
        Input_NewPass.text = "";
        Input_ConfPass.text = "";
        // Scale one shows the panel and scale zero hides it; the object stays active the whole
        // time.
        PassScreen.transform.localScale = Vector3.one;
    }

    public void Close_Changepass_SC()
    {
        Input_OldPass.text = "";
        Input_NewPass.text = "";
        Input_ConfPass.text = "";
        PassScreen.transform.localScale = Vector3.zero;
    }

    public void Btn_ChangePassword()
    {

        // The checks run in order and stop at the first failure: the current password needs at
        // least four characters, then both new fields must be filled, then they must match. For
        // example, a current password of "abc" fails here with the current-password message before
        // the new fields are checked.
        if (Input_OldPass.text != "" && Input_OldPass.text.Length > 3)
        {
            if (Input_NewPass.text != "" && Input_ConfPass.text != "")
            {
                if (Input_NewPass.text == Input_ConfPass.text)
                {
                    // The loader is shown before the request is sent, and this method never hides
                    // it again.
                    PreeLoader.Inst.Show();
                    
                        SocketHandler.Inst.SendData(SocketEventManager.Inst.ResetPassword(Input_NewPass.text));
                }
                else
                {
                    CommenMSG.Inst.MSG("RESET PASSWORD ERROR", "New password and confirm password not match.!");
                }
            }
            else
            {
                CommenMSG.Inst.MSG("RESET PASSWORD ERROR", "Please enter new or confirm password.!");
            }
        }
        else
        {
            CommenMSG.Inst.MSG("RESET PASSWORD ERROR", "Please enter your current password.!");
        }
    }

    public void SET_HOME_HISTORY_DATA(JSONObject data)
    {
        // ToString gives the field's text form. Trim then strips any characters found in
        // Casino_Config.Inst.trim_char_arry, but only from the two ends, leaving any inside the
        // value.
        this.Txt_TotalPlay.text = data.GetField("game_lists").GetField("play_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        this.Txt_Total_Win.text = data.GetField("game_lists").GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        this.Txt_Total_End.text = data.GetField("game_lists").GetField("end_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    }

    public void Open_History()
    {
        // Only sends the request; nothing here opens a panel or fills the totals.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_HISTORY());
    }
    public void Btn_Close_History()
    {
        // GameObject.Find locates only an active object, so this works only while the History
        // panel is showing.
        GS.Inst.iTwin_Close(GameObject.Find("History").gameObject, 0.3f);
    }




    public void BTN_WDT_ACTIVE_NOW()
    {
        // The button is disabled and the flag set to "1" before the server answers. A later Start
        // of this scene keeps the button disabled for as long as the flag stays "1".
        BTN_WTD_Active.interactable = false;
        GS.Inst.WTD_ACCESS = "1";
        SocketHandler.Inst.SendData(SocketEventManager.Inst.SET_WITHDRAW_ENABLE());

    }


}
