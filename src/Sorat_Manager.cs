/*
 * Drives the client side of a ten-box number betting round. Mouse clicks on the boxes become
 * chips, and BET_SEND turns them into a place-bet message for the socket. Handlers that take
 * server JSON start the betting timer, run the spin, announce a win and refresh history. The flags
 * CLICK_ACTION and Take gate every betting input. The last bet is kept both in Last_BETBOX_LIST
 * and in PlayerPrefs so that Repeat and JOIN_OLD_GAME can rebuild it. Balance checks read the
 * displayed balance text, not a number field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sorat_Manager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so the most recently awakened manager becomes the shared instance that other
    /// scripts reach.
    /// </summary>
    public static Sorat_Manager Inst;

    /// <summary>
    /// Compared against the displayed balance by Double and Repeat; both refuse to act when the
    /// balance is lower.
    /// </summary>
    public int Selected_Bet_Amount;

    internal int GameMainTimer;
    internal int GameSpinTimer;
    internal int RoundStartTimer;
    /// <summary>
    /// Holds the winning digit as a string; it is saved to the PlayerPrefs key lastWiningSR_Number
    /// after bets, results and wins.
    /// </summary>
    internal string Win_Number;


    public string GameID = "";
    /// <summary>
    /// Reward multiplier from the spin message, kept as text; SHOW_SPINED_VALUE parses it as an int
    /// and also uses it as a sprite name under XValues.
    /// </summary>
    public string X_Value;
    /// <summary>
    /// Sent with the game-info request in Start; JOIN_OLD_GAME sets it to false.
    /// </summary>
    public bool GameType_isBET;
    /// <summary>
    /// Master switch for board clicks in Update; DISABLE_BUTTON_AFTER_10SEC sets it together with
    /// the bet buttons.
    /// </summary>
    public bool CLICK_ACTION;

    public Button BTN_INFO;
    public Button BTN_CLEAR;
    public Button BTN_REPET;
    public Button BTN_DOUBLE;
    public Button BTN_BET;
    public Button BTN_TAKE;

    [SerializeField] private Sorat_Spinner Spinner;
    [SerializeField] private Sorat_Timmerhendler TimerHendler;
    [SerializeField] private List<Sorat_0_To_9_NumberHendler> AllBox_LIST;

    [SerializeField] private GameObject SpinX_Value_OBJ;
    [SerializeField] private Text Txt_CenterSpin_Number;

    public Animator TakeAnimator;
    public Text TxtAdminText;

    [SerializeField] private Toggle Toggle_AC;

    //UPPER BOARD
    [SerializeField] public Text TxtGameID;
    [SerializeField] public Text TxtTotalBalance;
    [SerializeField] public Text TxtWinChips;
    [SerializeField] public Text TxtPlayChips;
    [SerializeField] public Text Txt_DROW_TIME;

    [SerializeField] private GameObject Spinner_Circle;
    /// <summary>
    /// Boxes that carried a bet in the last sent or restored bet, in AllBox_LIST order; Repeat
    /// replays only these.
    /// </summary>
    [SerializeField] private List<Sorat_0_To_9_NumberHendler> Last_BETBOX_LIST;



    public double TotalWin_Chips;
    public double TotalPlay_Chips;

    public JSONObject Last_BetSelected_List = new JSONObject();

    public bool Play_Plus;
    /// <summary>
    /// True while a win waits to be claimed with TAKE; while set, board clicks, Bet, Double, Clear
    /// and Repeat do nothing, and a new round keeps the boxes.
    /// </summary>
    public bool Take;
    public bool BetPlaced;

    /// <summary>
    /// Seconds the left button must stay down before chips start repeating every frame.
    /// </summary>
    public float holdTime = 0.4f;
    /// <summary>
    /// Press-and-hold state for Update: released gates the first click, startTime marks the press
    /// and timer accumulates frame time while the button is held.
    /// </summary>
    private float startTime;
    bool released = true;
    float timer;

    private string AdminMessage = "";

    [Header("---------MININUM MAXIMUM----------")]
    [SerializeField] private Text TxtMin_IN;
    [SerializeField] private Text TxtMax_IN;


    /// <summary>
    /// Sum of all box bets in the last BET_SEND; Repeat requires the displayed balance to cover it.
    /// </summary>
    public int Last_Repet_Total_bet;

    /// <summary>
    /// Scratch flag for right-click; it ends true only when no box shows a bet after the removal.
    /// </summary>
    private bool Box_Blank;



    private void Awake()
    {
        // Resets every round flag so the scene starts with an open board, no pending claim, no
        // game id and a reward of 0.
        Inst = this;
        Win_Number = "";
        GameType_isBET = true;
        CLICK_ACTION = true;
        Play_Plus = true;

        BetPlaced = false;

        RoundStartTimer = 0;
        GameMainTimer = 0;
        GameSpinTimer = 0;

        GameID = "";

        X_Value = "0";
        Take = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Asks the server for game info first, then reports the current auto-claim toggle state.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.LUCKY_SORAT_GAME_INFO(GameType_isBET));

        AC(Toggle_AC.isOn);
    }

    // Update is called once per frame
    void Update()
    {
        // Board input only counts when clicks are allowed, no win is waiting to be claimed and the
        // game-info panel is scaled to zero on x.
        if (CLICK_ACTION && !Take && Sorat_GameInfo.Inst.transform.localScale.x <= 0f)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // released is true only between presses, so the first click places one chip; a later
                // frame repeats it while the button stays down.
                if (released)
                {
                    startTime = Time.time;
                    timer = startTime;

                    released = false;

                    // A 2D raycast with zero direction acts as a point test: it hits whatever box
                    // collider lies under the cursor's world position.
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (hit.collider != null)
                    {
                        Lucky12_SoundManager.Inst.PlaySFX(0);
                        hit.collider.gameObject.GetComponent<Sorat_0_To_9_NumberHendler>().ON_CLICK_LEFT_MOUSE_BUTTON();

                        // Once a chip is placed by hand, Repeat is switched off until something
                        // turns it back on, such as Clear or emptying the board by right-click.
                        if (BTN_REPET.interactable)
                        {
                            BTN_REPET.interactable = false;
                        }
                    }
                }
            }


            if (Input.GetMouseButtonDown(1))
            {
                // Right-click removes chips from the hit box. Every box is then scanned, and
                // Repeat is enabled only when all of them show empty bet text.
                Box_Blank = true;
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null)
                {
                    Lucky12_SoundManager.Inst.PlaySFX(0);
                    hit.collider.gameObject.GetComponent<Sorat_0_To_9_NumberHendler>().On_Click_Right_Mouse();

                    for (int i = 0; i < AllBox_LIST.Count; i++)
                    {
                        if (AllBox_LIST[i].Txt_MyBet.text != "")
                        {
                            Box_Blank = false;
                        }
                    }


                    if (Box_Blank)
                    {
                        BTN_REPET.interactable = true;
                    }
                    else
                    {
                        BTN_REPET.interactable = false;
                    }
                }
            }



            // Hold-repeat: with holdTime 0.4 and a press at time 10.0, nothing repeats until timer
            // passes 10.4; after that, each frame with the button down places another chip.
            if (Input.GetKey(KeyCode.Mouse0) && !released)
            {
                timer += Time.deltaTime;
                if (timer > (startTime + holdTime))
                {
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (hit.collider != null)
                    {
                        Lucky12_SoundManager.Inst.PlaySFX(0);
                        hit.collider.gameObject.GetComponent<Sorat_0_To_9_NumberHendler>().ON_CLICK_LEFT_MOUSE_BUTTON();
                        if (BTN_REPET.interactable)
                        {
                            BTN_REPET.interactable = false;
                        }
                    }

                }

            }



        }
        // A release counts even while the board is locked, so the next press starts afresh.
        if (Input.GetMouseButtonUp(0))
        {
            released = true;
        }
    }

    public void AC(bool ac)
    {
        // Sends the toggle's current isOn value rather than the argument, so the server gets what
        // the toggle shows.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.LUCKY_SORAT_AUTO_ON_OFF(Toggle_AC.isOn));
    }

    /// <summary>
    /// Locks or unlocks board clicks and the Clear, Repeat, Double and Bet buttons together; Info
    /// and Take are left alone. Callers pass false when ten or fewer seconds remain, during a spin
    /// and after a bet is sent.
    /// </summary>
    internal void DISABLE_BUTTON_AFTER_10SEC(bool Enable_Disable)
    {
        CLICK_ACTION = Enable_Disable;
        BTN_CLEAR.interactable = Enable_Disable;
        BTN_REPET.interactable = Enable_Disable;
        BTN_DOUBLE.interactable = Enable_Disable;
        BTN_BET.interactable = Enable_Disable;
    }



    //*********** BET SEND
    public void BET_SEND()
    {
        // Does nothing while a win awaits claim. Otherwise each box with bet text is added to the
        // message, keyed by its GameObject name with an int value. Its index and text are also
        // stored in two parallel arrays for PlayerPrefs.
        Lucky12_SoundManager.Inst.PlaySFX(0);

        if (!Take)
        {
            JSONObject jsnData = new JSONObject();
            JSONObject jsnUnit = new JSONObject();
            JSONObject jsnRoot = new JSONObject();

            JSONObject jsonBets_chips = new JSONObject();
            JSONObject jsonBetValue = new JSONObject();


            // Last-bet state is rebuilt from scratch on each send, so Repeat never includes boxes
            // from an older bet.
            Last_BETBOX_LIST.Clear();
            jsonBets_chips.Clear();
            jsonBetValue.Clear();

            Last_Repet_Total_bet = 0;


            for (int i = 0; i < AllBox_LIST.Count; i++)
            {

                if (AllBox_LIST[i].Txt_MyBet.text != "")
                {
                    // int.Parse throws if the box text is not an integer, so box text must hold
                    // only the chip total.
                    jsnRoot.AddField(AllBox_LIST[i].name, int.Parse(AllBox_LIST[i].Txt_MyBet.text));
                    AllBox_LIST[i].My_Last_BetValue = AllBox_LIST[i].Txt_MyBet.text;
                    Last_BETBOX_LIST.Add(AllBox_LIST[i]);

                    // Stores the list index, not the name: JOIN_OLD_GAME looks boxes up by this
                    // index, so AllBox_LIST order must stay the same between sessions. Example:
                    // bets of 10 on index 2 and 5 on index 7 save [2,7] and ["10","5"] and give a
                    // repeat total of 15.
                    jsonBets_chips.Add(i);
                    jsonBetValue.Add(AllBox_LIST[i].Txt_MyBet.text);

                    Last_Repet_Total_bet += int.Parse(AllBox_LIST[i].Txt_MyBet.text);
                }
            }
            if (jsnRoot != null)
            {

                // Message layout: event name, user id, data.card_details holding the box map, and
                // the AC flag.
                jsnData.AddField("en", "LUCKY_SORAT_PLACE_BET");
                jsnData.AddField("_id", GS.Inst._userData.Id);
                jsnUnit.AddField("card_details", jsnRoot);
                jsnData.AddField("data", jsnUnit);
                // CHECK_AC also plays the click sound, so a send is heard twice.
                jsnData.AddField("AC", CHECK_AC());
                SocketHandler.Inst.SendData(jsnData);

                //********************* Saving last Bet

                PlayerPrefs.SetString("lastChipsSR_data", jsonBets_chips.ToString());
                // The index and value arrays are written together so that a later read can pair
                // them by position.
                PlayerPrefs.SetString("lastBetSR_data", jsonBetValue.ToString());
                PlayerPrefs.SetString("lastWiningSR_Number", Win_Number);

                Play_Plus = false;
                BetPlaced = true;
                BTN_REPET.interactable = true;
                DISABLE_BUTTON_AFTER_10SEC(false);
            }
        }

    }

    void Clear_Old_Bet_List()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }

    /// <summary>
    /// Returns the auto-claim toggle state and plays the click sound as a side effect.
    /// </summary>
    bool CHECK_AC()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);

        bool isAC;

        if (Toggle_AC.isOn)
        {
            isAC = true;
        }
        else
        {
            isAC = false;
        }
        return isAC;
    }






    // JOIN OLD GAME DISPLAY RECORDED DATA UPTO GAME CURRENT STATE
    public void JOIN_OLD_GAME(JSONObject data)
    {
        // Rebuilds the screen for a round already in progress from the server snapshot. It first
        // restores wallet, this round's bet and win, draw time, limits, history and board text. It
        // then restores the timer or spin state, and finally any saved bet.
        PreeLoader.Inst.Stop_Loader();
        Take = false;
        // Every field is stringified and trimmed with the shared trim characters before use;
        // double.Parse and int.Parse throw on anything left that is not numeric.
        string LIVE_GAME_STATE = data.GetField("game_state").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        // A winning digit saved by an earlier session takes priority over the server's win_card.
        if (!Take && !PlayerPrefs.HasKey("lastWiningSR_Number"))
        {
            Win_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        }
        else
        {
            Win_Number = PlayerPrefs.GetString("lastWiningSR_Number");
        }


        GS.Inst._userData.TotalChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        TotalPlay_Chips = double.Parse(data.GetField("user_total_bet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalWin_Chips = double.Parse(data.GetField("win").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        GameType_isBET = false;

        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        SET_MIN_MAX(data.GetField("bet_config").GetField("min").GetField("in").ToString().Trim(Casino_Config.Inst.trim_char_arry)
                    , data.GetField("bet_config").GetField("max").GetField("in").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        // Any positive total bet this round marks the bet as placed.
        if (TotalPlay_Chips > 0)
        {
            BetPlaced = true;
        }
        else
        {
            BetPlaced = false;
        }

        if (!Take)
        {
            Sorat_History.Inst.SET_HISTO(data);
        }
        else
        {
            Sorat_History.Inst.SET_HISTO(new JSONObject(PlayerPrefs.GetString("LastHistSR_Data")));
        }
        Board_TEXT_DATA_SET();

        switch (LIVE_GAME_STATE)
        {
            case "game_timer_start":
                GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                // The countdown is only restored for timers above 1. With more than 10 seconds
                // left the board opens; otherwise it stays locked. Example: timer 25 unlocks,
                // timer 8 locks.
                if (GameMainTimer > 1)
                {
                    TxtPlayChips.text = "0";
                    if (GameMainTimer <= 10)
                    {

                        DISABLE_BUTTON_AFTER_10SEC(false);
                    }
                    else
                    {
                        DISABLE_BUTTON_AFTER_10SEC(true);
                    }
                    TimerHendler.StartTimerAnim(GameMainTimer, 60f, true);
                    BTN_REPET.interactable = false;
                }
                break;

            case "start_spin":
                // During a spin the board stays locked and only the spin timer is recorded.
                DISABLE_BUTTON_AFTER_10SEC(false);
                GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));

                break;
        }



        if (Take)
        {
            TakeAnimator.enabled = true;
            BTN_TAKE.interactable = true;

            if (PlayerPrefs.HasKey("lastChipsSR_data"))
            {
                JSONObject jsonBets_chips = new JSONObject(PlayerPrefs.GetString("lastChipsSR_data"));
                JSONObject jsonBets_value = new JSONObject(PlayerPrefs.GetString("lastBetSR_data"));
                Last_BETBOX_LIST.Clear();
                for (int i = 0; i < jsonBets_chips.Count; i++)
                {
                    // Saved indices are parsed back and used directly into AllBox_LIST; an index
                    // past its end throws.
                    Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(jsonBets_chips[i].ToString())]);
                    Last_BETBOX_LIST[i].My_Last_BetValue = jsonBets_value[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }
                TxtPlayChips.text = "0";
                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                }
                BTN_REPET.interactable = false;
            }
        }
        else
        {
            TakeAnimator.enabled = false;

            // If the player already bet this round and a saved bet exists, the saved indices and
            // values rebuild Last_BETBOX_LIST. Each box then replays its value, and the board is
            // locked.
            if (TotalPlay_Chips > 0 && PlayerPrefs.HasKey("lastChipsSR_data"))
            {
                JSONObject jsonBets_chips = new JSONObject(PlayerPrefs.GetString("lastChipsSR_data"));
                JSONObject jsonBets_value = new JSONObject(PlayerPrefs.GetString("lastBetSR_data"));
                Last_BETBOX_LIST.Clear();
                for (int i = 0; i < jsonBets_chips.Count; i++)
                {
                    Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(jsonBets_chips[i].ToString())]);
                    Last_BETBOX_LIST[i].My_Last_BetValue = jsonBets_value[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }

                TxtPlayChips.text = "0";
                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                }
                DISABLE_BUTTON_AFTER_10SEC(false);
                BTN_REPET.interactable = false;
            }

        }


    }

    /// <summary>
    /// Shows the table limits as received text, without parsing.
    /// </summary>
    public void SET_MIN_MAX(string min_IN, string max_IN)
    {
        TxtMin_IN.text = min_IN;
        TxtMax_IN.text = max_IN;
    }


    public void Board_DATA_SET()
    {
        TxtGameID.text = "GAME ID : " + GameID;
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
    }
    /// <summary>
    /// Same as Board_DATA_SET, plus the win total.
    /// </summary>
    public void Board_TEXT_DATA_SET()
    {
        TxtGameID.text = "GAME ID : " + GameID;
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
        TxtWinChips.text = TotalWin_Chips.ToString();
    }



    /// <summary>
    /// Sets the wheel to a fixed angle for each digit string "0" to "9"; any other string leaves
    /// the rotation unchanged.
    /// </summary>
    public void SET_SPIN_AT_START(string no)
    {
        switch (no)
        {
            case "0":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, -144);
                break;
            case "1":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 108);
                break;
            case "2":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 180);
                break;
            case "3":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 252);
                break;
            case "4":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 326);
                break;
            case "5":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 431);
                break;
            case "6":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 144);
                break;
            case "7":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 35);
                break;
            case "8":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 288);
                break;
            case "9":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;
            default:
                break;
        }
    }

    //***************************** SOCKET CALLING FUNCTION ************************//

    //******* For Starting new round  //
    internal void START_MAIN_TIMER(JSONObject data)
    {
        // Opens a new betting round. It clears the exit lock, win animations, the pre-round
        // countdown and the congratulation panel, then reads the timer and game id, starts the
        // timer and unlocks betting.
        GS.Inst.Is_Exit = false;
        Lucky12_SoundManager.Inst.PlaySFX_SPIN(3);
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].Reset_WinAnim();
        }
        STOP_ROUND_TIMER();
        Sorat_Congratulation.Inst.CLOSE_CONGRATS();
        GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtGameID.text = "GAME ID : " + GameID;

        TimerHendler.StartTimerAnim(0, GameMainTimer, false);
        // Boxes are kept while a win is unclaimed and wiped otherwise.
        if (!Take)
        {
            CLEAR_FOR_NEW_ROUND();
            TxtPlayChips.text = "0";
        }

        DISABLE_BUTTON_AFTER_10SEC(true);
    }

    public void WinPoint_Clear()
    {
        TxtWinChips.text = "0";
    }

    internal void START_NEW_ROUND(JSONObject data)
    {
        // Stopping first cancels any running repeat, so two countdowns never tick at once.
        STOP_ROUND_TIMER();
        RoundStartTimer = int.Parse(data.GetField("time").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        AdminMessage = data.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtAdminText.text = AdminMessage + " in " + RoundStartTimer;
        // Ticks start_roundtimer once per second after a one-second delay. Example: time 3 shows
        // the message with 3, then 2, then 1; at 0 the text becomes the place-chips prompt and
        // ticking stops.
        InvokeRepeating("start_roundtimer", 1f, 1f);
    }

    void start_roundtimer()
    {
        RoundStartTimer--;
        TxtAdminText.text = AdminMessage + " in " + RoundStartTimer;
        if (RoundStartTimer <= 0)
        {
            TxtAdminText.text = "";
            RoundStartTimer = 0;
            AdminMessage = "";
            CancelInvoke("start_roundtimer");
            TxtAdminText.text = "Place your chips";
        }
    }
    /// <summary>
    /// Cancels the countdown and clears its text; it runs before a countdown starts and when the
    /// main timer starts.
    /// </summary>
    void STOP_ROUND_TIMER()
    {
        TxtAdminText.text = "";
        RoundStartTimer = 0;
        AdminMessage = "";
        CancelInvoke("start_roundtimer");
    }

    //******* START SPIN  //
    internal void START_SPIN(JSONObject data)
    {
        // Records the spin timer, winning digit and reward from the message, then starts the
        // spinner toward that digit; nothing here unlocks the board.
        Lucky12_SoundManager.Inst.PlaySFX_SPIN(1);
        
        GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        Win_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        X_Value = data.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);


        Sorat_Spinner.Inst.Start_Spin(Win_Number);

    }

    /// <summary>
    /// Shows the spun digit and grows the WinValueBox object, found by name, to full size. A
    /// non-zero reward loads the sprite XValues/&lt;reward&gt; from Resources and opens the
    /// multiplier panel; zero closes it.
    /// </summary>
    public void SHOW_SPINED_VALUE(string no)
    {

        Txt_CenterSpin_Number.text = no;
        iTween.ScaleTo(GameObject.Find("WinValueBox").gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
        // int.Parse throws if the reward is not an integer; Awake sets it to 0, so a call before
        // any spin takes the close path.
        if (int.Parse(X_Value) != 0)
        {
            SpinX_Value_OBJ.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("XValues/" + X_Value);
            GS.Inst.iTwin_Open(SpinX_Value_OBJ);
        }
        else
        {
            GS.Inst.iTwin_Close(SpinX_Value_OBJ, 0.1f);
        }

    }

    /// <summary>
    /// Shrinks the same WinValueBox back to zero over half a second.
    /// </summary>
    public void ClOSE_SPINED_VALUE()
    {

        iTween.ScaleTo(GameObject.Find("WinValueBox").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));

    }




    //************************ UI BUTTON EVENT ***********************//
    public void CLICK_DOUBLE()
    {
        // Balance is read back from its display text. Doubling runs only when the balance is
        // positive and at least Selected_Bet_Amount, and each box doubles its own bet.
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (!Take && float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount)
        {
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                AllBox_LIST[i].IM_DOUBLE();
            }
        }
    }

    //****** CLEAR
    public void CLICK_CLEAR()
    {
        // Empties every box, zeroes the shown play total and the win total, and turns Repeat back
        // on.
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            TxtPlayChips.text = "0";
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                AllBox_LIST[i].IM_CLEAR();
            }
            BTN_REPET.interactable = true;

              TotalWin_Chips = 0;
            Board_TEXT_DATA_SET();
        }
    }



    //********************* Clear Data For New Round Start
    void CLEAR_FOR_NEW_ROUND()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }

    //****** REPEAT
    public void CLICK_REPET()
    {
        // Repeat needs the displayed balance to cover both the selected chip and the last bet
        // total. Example: balance 100 with a last total of 15 replays; balance 10 does not. Repeat
        // then disables itself, so one click applies the bet once.
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (!Take && float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount 
            && float.Parse(TxtTotalBalance.text) >= Last_Repet_Total_bet)
        {
            TxtPlayChips.text = "0";

            for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
            {
                Last_BETBOX_LIST[i].REPET_LAST_BET();
            }

            BTN_REPET.interactable = false;
        }
    }




    //****** TAKE
    public void TAKE()
    {
        // Acts only on an unclaimed win. It sends the claim, wipes the boxes, stops the pulsing
        // animator, restores the button's color and scale and re-enables Repeat.
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (Take)
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.LUCKY_SORAT_CLAIM());
            CLEAR_FOR_NEW_ROUND();

            TakeAnimator.enabled = false;
            BTN_REPET.interactable = true;
            BTN_TAKE.gameObject.GetComponent<Image>().color = Color.white;
            BTN_TAKE.transform.localScale = Vector3.one;
        }
    }

    //************************ END OF UI BUTTON EVENT ***********************//



    internal void WINNING_SCREEN(JSONObject data)
    {
        // The next draw time is always shown. History, the saved winning digit and BetPlaced
        // update only when no win awaits claim.
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        if (!Take)
        {
            BetPlaced = false;
            PlayerPrefs.SetString("lastWiningSR_Number", Win_Number);
            Sorat_History.Inst.SET_HISTO(data);
        }
    }




    /// <summary>
    ///  When GAME_STATE=win_screen And User Not TAKE THE PRIZE
    /// </summary>
    /// <param name="data"></param>

    internal void CONGO_WINNING(JSONObject data)
    {
        if (!Take)
        {
            Lucky12_SoundManager.Inst.PlaySFX(2);
            // With auto-claim off the win waits to be taken.
            Take = !Toggle_AC.isOn;

            // The win amount is parsed as a double and shown both in the congratulation panel and
            // in the win field.
            TotalWin_Chips = double.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));

                Sorat_Congratulation.Inst.OPEN_CONGRATS(TotalWin_Chips.ToString());

                TxtWinChips.text = TotalWin_Chips.ToString();

            PlayerPrefs.SetString("lastWiningSR_Number", Win_Number);

            // The Take button and its animator start only when a manual claim is pending.
            if (Take)
            {
                BTN_TAKE.interactable = true;
                TakeAnimator.enabled = true;
            }
        }
    }



    //************ DEFAULT BUTTON EVENT ********************//


    public void CLOSE_GAME()
    {
        // Leaving is allowed only while Is_Exit is false, which START_MAIN_TIMER sets at each new
        // round; otherwise a message explains the wait.
        if (!GS.Inst.Is_Exit)
        {
            Lucky12_SoundManager.Inst.PlaySFX(0);
            Sorat_EventSystem.Inst.BET_SYSTEM_CLEAR();
            PreeLoader.Inst.Show();
            SocketHandler.Inst.SendData(SocketEventManager.Inst.LUCKY_SORAT_CLOSE_GAME());
        }
        else
        {
            CommenMSG.Inst.MSG("EXIT", "You can not exit when time less or equals 10 second or spin is running. Please wait for new round started");
        }

    }


    //************ END OF DEFAULT BUTTON EVENT ********************//
}
