/*
 * Runs the client side of a sixteen-card betting round: it takes server events, drives the two
 * spinner wheels and the result display, and turns mouse clicks on the board boxes into chip
 * placements. Server messages come in through JOIN_OLD_GAME (rejoin), START_MAIN_TIMER,
 * START_NEW_ROUND, START_SPIN, WINNING_SCREEN and CONGO_WINNING, and each one updates the shared
 * round state (GameID, WinCard, Take, the chip totals) and the UI. Outgoing bets are built in
 * BET_SEND from the text of every box and sent over SocketHandler. The last bet and the last
 * winning card are also written to PlayerPrefs so a rejoin can restore them. While Take is true,
 * the bet, double, clear and repeat actions and board clicks are all blocked until TAKE claims the
 * win.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Lucky16_Manager : MonoBehaviour
{
    /// <summary>
    /// Singleton handle, set in Awake; other scripts and this class reach the manager through it.
    /// </summary>
    public static Lucky16_Manager Inst;

    /// <summary>
    /// Stake compared against the displayed balance in CLICK_DOUBLE and CLICK_REPET; it is public,
    /// and nothing in this class writes it after its initial zero.
    /// </summary>
    public int Selected_Bet_Amount = 0;
    /// <summary>
    /// Seconds left in the betting period, parsed from the server's "timer" field.
    /// </summary>
    internal int GameMainTimer = 0;
    internal int GameSpinTimer = 0;
    internal int RoundStartTimer = 0;
    internal string WinCard;
    /// <summary>
    /// Reward multiplier as text; "0" means no multiplier, and SHOW_SPINED_VALUE parses it as an
    /// int and uses it as a sprite name under "XValues/".
    /// </summary>
    public string X_Value;
    internal string WinCardName;
    /// <summary>
    /// Single-letter suit code ("C", "F", "B" or "L") mapped from the server's lower-case letter;
    /// it is used both in sprite paths and in the SET_SPIN_AT_START switch.
    /// </summary>
    internal string WinCardType;
    [SerializeField]
    LuckySpin16Card Spinner_CardName;
    [SerializeField]
    LuckySpin16Card Spinner_CardType;
    [SerializeField]
    Lucky16_TimerHendler TimerHendler;

    [SerializeField]
    List<AKQJ_Number_Henlder> AllBox_LIST;
    [SerializeField]
    List<GameObject> Play_leble_List;
    [SerializeField]
    GameObject SpinX_Value_OBJ;

    public string GameID = "";
    private string AdminMessage = "";
    public Animator TakeAnimator;
    public Text TxtAdminText;
    [SerializeField]
    Toggle Toggle_AC;
    [SerializeField]
    Image CenterWinCardName;
    [SerializeField]
    Image CenterWinType;

    [SerializeField]
    public Text TxtGameID;
    [SerializeField]
    public Text TxtTotalBalance, TxtWinChips, TxtPlayChips, Txt_DROW_TIME;

    [SerializeField]
    InputField InputTicket_Text;

    public bool GameType_isBET, CLICK_ACTION;
    public Button BTN_INFO, BTN_CLEAR, BTN_REPET, BTN_DOUBLE, BTN_BET, BTN_TAKE;
    public List<Sprite> Selecetd_BET_Background_List;
    [SerializeField]
    List<AKQJ_Number_Henlder> Last_BETBOX_LIST;
    public JSONObject Last_BetSelected_List = new JSONObject();
    public double TotalWin_Chips = 0.0, TotalPlay_Chips = 0.0;
    /// <summary>
    /// Seconds the left button must stay down before chips start repeating every frame.
    /// </summary>
    public float holdTime = .4f;
    private float startTime, timer;

    [Header("---------MININUM MAXIMUM----------")]
    [SerializeField]
    Text TxtMin_IN, TxtMin_OUT, TxtMax_IN, TxtMax_OUT;
    [SerializeField]
    GameObject Spinner_Name_Circle, Spinner_Type_Circle;
    /// <summary>
    /// True while no left press is being handled; Update sets it false on a press and true on
    /// release.
    /// </summary>
    private bool released = true;
    /// <summary>
    /// Take is true while a win is waiting to be claimed. It is set only from server data
    /// (JOIN_OLD_GAME, CONGO_WINNING) and by Awake.
    /// </summary>
    public bool Play_Plus, Take;
    bool Box_Blank;
    public bool BetPlaced;

    private void Awake()
    {
        // Inst must be assigned here, before any Start or Update, because other scripts and this
        // class's own methods use it.
        Inst = this;
        GameType_isBET = true;
        CLICK_ACTION = false;
        Play_Plus = true;
        BetPlaced = false;
        RoundStartTimer = 0;
        GameMainTimer = 0;
        GameSpinTimer = 0;
        WinCard = "";
        GameID = "";
        X_Value = "0";
        Take = false;
    }
    void Start()
    {
        // Asks the server for the current game state; the reply is expected to arrive through
        // JOIN_OLD_GAME.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.LUCKY_CARD_GAME_INFO(GameType_isBET));
        // Sends the current auto toggle state to the server once at startup.
        AC(Toggle_AC.isOn);
    }
    private void Update()
    {
        // Board input is taken only while clicks are allowed, no win is pending, and the info
        // panel's x scale is zero or less, so clicks do not reach the board through an open panel.
        if (CLICK_ACTION && !Take && Lucky16_GameInfo_Manager.Inst.transform.localScale.x <= 0)
        {
            // released stays false from the press until the release handled below. One press therefore
            // places one chip and starts the hold timer only once.
            if (Input.GetMouseButtonDown(0) && released)
            {
                // Both timers start at the press time. The hold branch below adds frame time to
                // timer until it passes startTime + holdTime.
                startTime = Time.time;
                timer = startTime;
                released = false;
                // A zero-direction 2D raycast at the mouse's world point finds the collider under
                // the cursor. The hit object is assumed to carry an AKQJ_Number_Henlder.
                RaycastHit2D rch = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (rch.collider != null)
                {
                    Lucky16_SoundManager.Inst.PlaySFX(0);
                    rch.collider.gameObject.GetComponent<AKQJ_Number_Henlder>().ON_CLICK_LEFT_MOUSE_BUTTON();
                    if (BTN_REPET.interactable)
                    {
                        // Once a new chip is placed, the current board no longer matches an empty
                        // board, so Repeat is turned off.
                        BTN_REPET.interactable = false;
                    }
                }
            }
            if (Input.GetMouseButtonDown(1))
            {
                // Starts as true and turns false if any real bet box still shows a bet after the
                // removal below.
                Box_Blank = true;
                RaycastHit2D rch = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (rch.collider != null)
                {
                    Lucky16_SoundManager.Inst.PlaySFX(0);
                    rch.collider.gameObject.GetComponent<AKQJ_Number_Henlder>().On_Click_Right_Mouse();
                    for (int i = 0; i < AllBox_LIST.Count; i++)
                    {
                        // Row and Column boxes are left out, so only the boxes that BET_SEND would
                        // send decide whether the board counts as empty.
                        if (AllBox_LIST[i].BoxType != "Column" && AllBox_LIST[i].BoxType != "Row")
                        {
                            if (AllBox_LIST[i].Txt_MyBet.text != "")
                            {
                                Box_Blank = false;
                            }
                        }
                    }
                    if (Box_Blank)
                    {
                        // Repeat is offered only when every bet box is empty, so a replay never
                        // stacks on top of chips already on the board.
                        BTN_REPET.interactable = true;
                    }
                    else
                    {
                        BTN_REPET.interactable = false;
                    }
                }
            }

            if (Input.GetKey(KeyCode.Mouse0) && released == false)
            {

                timer += Time.deltaTime;
                // With holdTime 0.4 and a press at 10.0 s, nothing more happens until timer passes
                // 10.4. After that, each frame the button stays down places another chip on the
                // box under the cursor.
                if (timer > startTime + holdTime)
                {
                    RaycastHit2D rch = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (rch.collider != null)
                    {
                        Lucky16_SoundManager.Inst.PlaySFX(0);
                        rch.collider.gameObject.GetComponent<AKQJ_Number_Henlder>().ON_CLICK_LEFT_MOUSE_BUTTON();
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
        // Sends the toggle's own isOn value. The ac argument itself is not read.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.LUCKY_CARD_16_AUTO_ON_OFF(Toggle_AC.isOn));
    }


    /// <summary>
    /// Restores a running game after joining or rejoining: wallet, totals, last result, history,
    /// timer phase and any saved bets are all rebuilt from the server payload and PlayerPrefs.
    /// </summary>
    public void JOIN_OLD_GAME(JSONObject data)
    {
        PreeLoader.Inst.Stop_Loader();
        Take = bool.Parse(data.GetField("take").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        string GameStatus = data.GetField("game_state").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        // The server's win_card is used only when no win is pending and nothing is saved. In every
        // other case the saved "lastWining16card" value is used, and if that key was never written
        // it comes back as an empty string.
        if (!Take && !PlayerPrefs.HasKey("lastWining16card"))
        {
            WinCard = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        }
        else
        {
            WinCard = PlayerPrefs.GetString("lastWining16card");
        }

        GS.Inst._userData.TotalChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalPlay_Chips = double.Parse(data.GetField("user_total_bet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalWin_Chips = double.Parse(data.GetField("win").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        GameType_isBET = false;
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);


        // The round counts as bet on exactly when the server reports a positive total stake.
        if (TotalPlay_Chips > 0)
        {
            BetPlaced = true;
        }
        else
        {
            BetPlaced = false;
        }

        SET_MIN_MAX(data.GetField("bet_config").GetField("min").GetField("in").ToString().Trim(Casino_Config.Inst.trim_char_arry),
    data.GetField("bet_config").GetField("min").GetField("out").ToString().Trim(Casino_Config.Inst.trim_char_arry),
    data.GetField("bet_config").GetField("max").GetField("in").ToString().Trim(Casino_Config.Inst.trim_char_arry),
    data.GetField("bet_config").GetField("max").GetField("out").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        //History Getting//
        if (!Take)
        {
            Lucky16_CardHistoryManager.Inst.SET_HISTO(data);

            // Takes the tenth entry of last_win_cards, keeps the part before '|', and splits it at
            // '-'. For example "k-13|..." gives cardType "k" and cardNumber 13, which become
            // WinCardType "B" and WinCardName "K". A number outside 11 to 14 leaves WinCardName
            // unchanged.
            string[] cardParts = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0].Split('-');
            string cardType = cardParts[0];
            int cardNumber = int.Parse(cardParts[1]);
            if ((cardType.Equals("c")))
            {
                WinCardType = "C";
            }
            else if ((cardType.Equals("f")))
            {
                WinCardType = "F";
            }
            else if ((cardType.Equals("k")))
            {
                WinCardType = "B";
            }
            else if ((cardType.Equals("l")))
            {
                WinCardType = "L";
            }
            if ((cardNumber.Equals(11)))
            {
                WinCardName = "J";
            }
            else if ((cardNumber.Equals(12)))
            {
                WinCardName = "Q";
            }
            else if ((cardNumber.Equals(13)))
            {
                WinCardName = "K";
            }
            else if ((cardNumber.Equals(14)))
            {
                WinCardName = "A";
            }


            // Shows the result in the centre box and turns the wheels straight to it without
            // spinning.
            SHOW_SPINED_VALUE();
            SET_SPIN_AT_START(WinCardType, WinCardName);
        }
        else
        {

            // While a win is pending, the history saved on this device is preferred. The server's
            // history is used only when the saved JSON has no last_win_cards field.
            JSONObject SaveHist = new JSONObject(PlayerPrefs.GetString("LastHist16Card_Data"));
            if (SaveHist.HasField("last_win_cards"))
            {
                string[] cardParts = SaveHist.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0].Split('-');
                string cardType = cardParts[0];
                int cardNumber = int.Parse(cardParts[1]);
                if ((cardType.Equals("c")))
                {
                    WinCardType = "C";
                }
                else if ((cardType.Equals("f")))
                {
                    WinCardType = "F";
                }
                else if ((cardType.Equals("k")))
                {
                    WinCardType = "B";
                }
                else if ((cardType.Equals("l")))
                {
                    WinCardType = "L";
                }
                if ((cardNumber.Equals(11)))
                {
                    WinCardName = "J";
                }
                else if ((cardNumber.Equals(12)))
                {
                    WinCardName = "Q";
                }
                else if ((cardNumber.Equals(13)))
                {
                    WinCardName = "K";
                }
                else if ((cardNumber.Equals(14)))
                {
                    WinCardName = "A";
                }


                SHOW_SPINED_VALUE();
                SET_SPIN_AT_START(WinCardType, WinCardName);

                Lucky16_CardHistoryManager.Inst.SET_HISTO(SaveHist);

            }
            else
            {
                Lucky16_CardHistoryManager.Inst.SET_HISTO(data);

                string[] cardParts = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0].Split('-');
                string cardType = cardParts[0];
                int cardNumber = int.Parse(cardParts[1]);
                if ((cardType.Equals("c")))
                {

                    WinCardType = "C";
                }
                else if ((cardType.Equals("f")))
                {

                    WinCardType = "F";
                }
                else if ((cardType.Equals("k")))
                {

                    WinCardType = "B";
                }
                else if ((cardType.Equals("l")))
                {

                    WinCardType = "L";
                }
                if ((cardNumber.Equals(11)))
                {
                    WinCardName = "J";
                }
                else if ((cardNumber.Equals(12)))
                {
                    WinCardName = "Q";
                }
                else if ((cardNumber.Equals(13)))
                {
                    WinCardName = "K";
                }
                else if ((cardNumber.Equals(14)))
                {
                    WinCardName = "A";
                }
                SHOW_SPINED_VALUE();
                SET_SPIN_AT_START(WinCardType, WinCardName);
            }
        }
        Board_TEXT_DATA_SET();

        // Only two states change the board here. Any other state leaves the board and timer as
        // already set above.
        switch (GameStatus)
        {
            case "game_timer_start":
                GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                // Betting stays open only with more than 10 seconds left. For example, a timer of
                // 25 leaves the labels and controls on, while 8 hides the labels and locks the
                // board, the same lock used once a bet has been sent.
                if (GameMainTimer > 1)
                {
                    TxtPlayChips.text = "0";
                    TxtAdminText.text = "Place your chips";
                    if (GameMainTimer <= 10)
                    {
                        PLAY_LEBLE_HIDE(true);
                        DISABLE_BUTTON_AFTER_10SEC(false);
                    }
                    else
                    {
                        PLAY_LEBLE_HIDE(false);
                        DISABLE_BUTTON_AFTER_10SEC(true);
                    }

                    // Rejoin passes the remaining time first with 60 and true. START_MAIN_TIMER
                    // passes 0 first and the timer second with false.
                    TimerHendler.StartTimerAnim(GameMainTimer, 60, true);
                    BTN_REPET.interactable = false;
                }
                break;
            case "start_spin":
                DISABLE_BUTTON_AFTER_10SEC(false);

                GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                // The wheels turn for the spin time left, or stop at once when none is left.
                if (GameSpinTimer >= 0)
                {
                    Spinner_CardName.SPIN_PRESS(WinCardName, WinCardType, GameSpinTimer);
                    Spinner_CardType.SPIN_PRESS(WinCardName, WinCardType, GameSpinTimer);
                }
                break;
        }

        // With a pending win, the last saved bet is drawn back onto the board so the player sees
        // what won, and the Take button is lit.
        if (Take)
        {
            TakeAnimator.enabled = true;
            BTN_TAKE.interactable = true;
            if (PlayerPrefs.HasKey("lastChips16card_data"))
            {
                JSONObject SaveChips = new JSONObject(PlayerPrefs.GetString("lastChips16card_data"));
                JSONObject SaveBetValue = new JSONObject(PlayerPrefs.GetString("lastBet16card_data"));
                // SaveChips holds AllBox_LIST indexes and SaveBetValue the amounts in the same
                // order. Entries are paired by position, so this relies on Last_BETBOX_LIST being
                // empty when the method starts.
                for (int a = 0; a < SaveChips.Count; a++)
                {
                    Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(SaveChips[a].ToString())]);
                    Last_BETBOX_LIST[a].My_Last_BetValue = SaveBetValue[a].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }
                TxtPlayChips.text = "0";
                for (int a = 0; a < Last_BETBOX_LIST.Count; a++)
                {
                    Last_BETBOX_LIST[a].REPET_LAST_BET_Start();
                }
                BTN_REPET.interactable = false;
            }
        }
        else
        {
            TakeAnimator.enabled = false;
            // Without a pending win, saved bets are redrawn only if the server says this round
            // already has a stake. The board is then locked, and Repeat is left on.
            if (TotalPlay_Chips > 0)
            {
                if (PlayerPrefs.HasKey("lastChips16card_data"))
                {
                    JSONObject SaveChips = new JSONObject(PlayerPrefs.GetString("lastChips16card_data"));
                    JSONObject SaveBetValue = new JSONObject(PlayerPrefs.GetString("lastBet16card_data"));
                    for (int a = 0; a < SaveChips.Count; a++)
                    {
                        Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(SaveChips[a].ToString())]);
                        Last_BETBOX_LIST[a].My_Last_BetValue = SaveBetValue[a].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    }
                    TxtPlayChips.text = "0";
                    for (int a = 0; a < Last_BETBOX_LIST.Count; a++)
                    {
                        Last_BETBOX_LIST[a].REPET_LAST_BET_Start();
                    }
                    DISABLE_BUTTON_AFTER_10SEC(false);
                    BTN_REPET.interactable = true;
                }
            }
        }

    }

    public void Board_DATA_SET()
    {
        TxtGameID.text = "GAME ID : " + GameID;
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
    }

    /// <summary>
    /// Same as Board_DATA_SET, plus the win total with a rupee sign.
    /// </summary>
    public void Board_TEXT_DATA_SET()
    {
        TxtGameID.text = "GAME ID : " + GameID;
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
        TxtWinChips.text = "WIN : \u20B9" + TotalWin_Chips;
    }


    /// <summary>
    /// Opens a new betting period: it stops any round countdown, closes the congratulations panel,
    /// starts the timer animation and unlocks the board.
    /// </summary>
    internal void START_MAIN_TIMER(JSONObject data)
    {
        Inst.PLAY_LEBLE_HIDE(false);
        Lucky16_SoundManager.Inst.PlaySFX_SPIN(3);
        STOP_ROUND_TIMER();
        Luky16_Congratulation.Inst.CLOSE_CONGRATS();
        GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtGameID.text = "GAME ID : " + GameID;
        TimerHendler.StartTimerAnim(0, GameMainTimer, false);

        // A pending win keeps its chips on the board until TAKE clears them.
        if (!Take)
        {
            CLEAR_FOR_NEW_ROUND();
            TxtPlayChips.text = "0";
        }
        DISABLE_BUTTON_AFTER_10SEC(true);

    }
    /// <summary>
    /// Shows the server's message with a countdown that drops by one each second. The earlier
    /// countdown is cancelled first so two repeating calls never run at once.
    /// </summary>
    internal void START_NEW_ROUND(JSONObject data)
    {
        STOP_ROUND_TIMER();
        RoundStartTimer = int.Parse(data.GetField("time").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        AdminMessage = data.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtAdminText.text = AdminMessage + " in " + RoundStartTimer;
        // InvokeRepeating and CancelInvoke refer to the method by its string name, so renaming
        // start_roundtimer would silently stop the countdown.
        InvokeRepeating("start_roundtimer", 1, 1);
    }

    void start_roundtimer()
    {
        // With time 3 the text reads "... in 2", then "... in 1". At 0 the countdown cancels
        // itself and the text becomes "Place your chips".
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
    void STOP_ROUND_TIMER()
    {
        TxtAdminText.text = "";
        RoundStartTimer = 0;
        AdminMessage = "";
        CancelInvoke("start_roundtimer");
    }

    /// <summary>
    /// Starts the spin for a round. It hides the old result, stores the winning card and reward,
    /// and makes both wheels stop on the card after GameSpinTimer.
    /// </summary>
    internal void START_SPIN(JSONObject data)
    {
        ClOSE_SPINED_VALUE();
        Lucky16_SoundManager.Inst.PlaySFX_SPIN(1);
        GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        WinCard = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        X_Value = data.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        // Here win_card is split at '-' directly, with no '|' part to strip. For example "c-12"
        // gives type "C" and name "Q".
        string[] cardParts = WinCard.Split('-');
        string cardType = cardParts[0];
        int cardNumber = int.Parse(cardParts[1]);

        if ((cardType.Equals("c")))
        {
            WinCardType = "C";
        }
        else if ((cardType.Equals("f")))
        {
            WinCardType = "F";
        }
        else if ((cardType.Equals("k")))
        {
            WinCardType = "B";
        }
        else if ((cardType.Equals("l")))
        {
            WinCardType = "L";
        }
        if ((cardNumber.Equals(11)))
        {
            WinCardName = "J";
        }
        else if ((cardNumber.Equals(12)))
        {
            WinCardName = "Q";
        }
        else if ((cardNumber.Equals(13)))
        {
            WinCardName = "K";
        }
        else if ((cardNumber.Equals(14)))
        {
            WinCardName = "A";
        }
        // Both wheels receive the same name, type and time. Each LuckySpin16Card uses them to land
        // on its own part of the card.
        Spinner_CardName.SPIN_PRESS(WinCardName, WinCardType, GameSpinTimer);
        Spinner_CardType.SPIN_PRESS(WinCardName, WinCardType, GameSpinTimer);
    }

    public void SHOW_SPINED_VALUE()
    {
        // Sprites are loaded by path, such as "Cards/cardK" and "Cards/iconB", so the resource
        // names must match the letters set from the card code.
        CenterWinCardName.sprite = Resources.Load<Sprite>("Cards/card" + WinCardName);
        CenterWinType.sprite = Resources.Load<Sprite>("Cards/icon" + WinCardType);
        // The result box is found by its scene name "WinValueBox" on every call and scaled up from
        // zero; renaming that object breaks both this and ClOSE_SPINED_VALUE.
        iTween.ScaleTo(GameObject.Find("WinValueBox").gameObject, iTween.Hash("x", 1f, "y", 1f, "z", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
        // X_Value must hold an integer; "0" from Awake or the server hides the multiplier image.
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
    public void ClOSE_SPINED_VALUE()
    {

        iTween.ScaleTo(GameObject.Find("WinValueBox").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
    }


    /// <summary>
    /// Saves the winning card so a later rejoin can show it, and refreshes the history. Both steps
    /// are skipped while a win is pending.
    /// </summary>
    internal void WINNING_SCREEN(JSONObject data)
    {
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        if (!Take)
        {
            BetPlaced = false;
            PlayerPrefs.SetString("lastWining16card", WinCard);
            Lucky16_CardHistoryManager.Inst.SET_HISTO(data);
        }
    }

    internal void CONGO_WINNING(JSONObject data)
    {
        if (!Take)
        {
            Lucky16_SoundManager.Inst.PlaySFX(2);
            // Take is read from the payload before the rest. If it comes back true, the board
            // stays blocked through the !Take checks until TAKE is pressed.
            Take = bool.Parse(data.GetField("take").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            TotalWin_Chips = double.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            Luky16_Congratulation.Inst.OPEN_CONGRATS(TotalWin_Chips.ToString());
            TxtWinChips.text = "WIN : \u20B9" + TotalWin_Chips;
            PlayerPrefs.SetString("lastWining16card", WinCard);
            if (Take)
            {
                BTN_TAKE.interactable = true;
                TakeAnimator.enabled = true;
            }
        }
    }

    /// <summary>
    /// Doubles every box, including Row and Column boxes, but only when the displayed balance is
    /// positive and at least Selected_Bet_Amount. For example, a balance of 50 with a stake of 100
    /// does nothing.
    /// </summary>
    public void CLICK_DOUBLE()
    {
        Lucky16_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            // The balance is parsed from the label text, so it depends on TxtTotalBalance always
            // holding a plain number as written by the Board_* methods.
            if ((float.Parse(Inst.TxtTotalBalance.text) > 0) && ((float.Parse(Inst.TxtTotalBalance.text)) >= Inst.Selected_Bet_Amount))
            {
                for (int a = 0; a < AllBox_LIST.Count; a++)
                {
                    AllBox_LIST[a].IM_DOUBLE();
                }
            }
        }
    }
    public void CLICK_CLEAR()
    {
        Lucky16_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            TxtPlayChips.text = "0";
            for (int a = 0; a < AllBox_LIST.Count; a++)
            {
                AllBox_LIST[a].IM_CLEAR();
            }
            // After clearing, the board is empty, so Repeat may be offered again, in line with the
            // right-click rule in Update.
            BTN_REPET.interactable = true;
            Board_TEXT_DATA_SET();
        }
    }
    void CLEAR_FOR_NEW_ROUND()
    {
        for (int a = 0; a < AllBox_LIST.Count; a++)
        {
            AllBox_LIST[a].IM_CLEAR();
        }
    }

    /// <summary>
    /// Sends the claim and resets the board and Take button visuals. Take itself is not changed
    /// here, so board input stays blocked until a server message sets it again.
    /// </summary>
    public void TAKE()
    {
        Lucky16_SoundManager.Inst.PlaySFX(0);
        if (Take)
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.LUCKY_CARD_16_CLAIM());
            CLEAR_FOR_NEW_ROUND();
            TakeAnimator.enabled = false;
            BTN_REPET.interactable = true;
            BTN_TAKE.transform.gameObject.GetComponent<Image>().color = Color.white;
            BTN_TAKE.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Replays the boxes from the last BET_SEND or rejoin restore. The play total is reset to "0"
    /// first, and Repeat is turned off so one press replays once.
    /// </summary>
    public void CLICK_REPET()
    {
        Lucky16_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            if ((float.Parse(TxtTotalBalance.text) > 0) && ((float.Parse(TxtTotalBalance.text)) >= Selected_Bet_Amount))
            {
                TxtPlayChips.text = "0";
                for (int a = 0; a < Last_BETBOX_LIST.Count; a++)
                {
                    Last_BETBOX_LIST[a].REPET_LAST_BET();
                }
                BTN_REPET.interactable = false;
            }
        }
    }
    /// <summary>
    /// Sends the current board as a bet and saves it for Repeat and for rejoin. The board and
    /// buttons are then locked until the next START_MAIN_TIMER.
    /// </summary>
    public void BET_SEND()
    {
        Lucky16_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            JSONObject ParentData = new JSONObject();
            JSONObject _dataObj = new JSONObject();
            JSONObject _card_detail = new JSONObject();
            JSONObject TmpLast_BetSelected_List = new JSONObject();
            JSONObject TmpLast_BetSelected_Key = new JSONObject();
            // Last_BETBOX_LIST is rebuilt from scratch here, so it always describes exactly the
            // bet just sent.
            Last_BETBOX_LIST.Clear();
            TmpLast_BetSelected_Key.Clear();
            TmpLast_BetSelected_List.Clear();
            //-------------Chips-------------//
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                // Only bet boxes with text are sent, and each one's text is parsed as an int. If
                // box 5 shows "20", card_details maps that box's BoxType to 20, the saved keys get
                // 5 and the saved amounts get "20".
                if (AllBox_LIST[i].Txt_MyBet.text != "" && AllBox_LIST[i].BoxType != "Row" && AllBox_LIST[i].BoxType != "Column")
                {
                    _card_detail.AddField(AllBox_LIST[i].BoxType, int.Parse(AllBox_LIST[i].Txt_MyBet.text));
                    AllBox_LIST[i].My_Last_BetValue = AllBox_LIST[i].Txt_MyBet.text;
                    Last_BETBOX_LIST.Add(AllBox_LIST[i]);
                    TmpLast_BetSelected_Key.Add(i);
                    TmpLast_BetSelected_List.Add(AllBox_LIST[i].Txt_MyBet.text);
                }
            }
            ParentData.AddField("en", "LUCKY_CARD_PLACE_BET");
            ParentData.AddField("_id", GS.Inst._userData.Id);
            _dataObj.AddField("card_details", _card_detail);
            ParentData.AddField("data", _dataObj);
            // The auto flag goes beside "data" at the top level of the message, not inside it.
            ParentData.AddField("AC", CHECK_AC());
            SocketHandler.Inst.SendData(ParentData);
            // These two lists stay aligned by position; JOIN_OLD_GAME reads them back pair by
            // pair.
            PlayerPrefs.SetString("lastChips16card_data", TmpLast_BetSelected_Key.ToString());
            PlayerPrefs.SetString("lastBet16card_data", TmpLast_BetSelected_List.ToString());
            PlayerPrefs.SetString("lastWining16card", WinCard);
            BetPlaced = true;
            Play_Plus = false;
            BTN_REPET.interactable = true;
            DISABLE_BUTTON_AFTER_10SEC(false);
        }


    }

    void Clear_Old_Bet_List()
    {
        for (int a = 0; a < AllBox_LIST.Count; a++)
        {
            AllBox_LIST[a].IM_CLEAR();
        }
    }
    /// <summary>
    /// Returns the auto toggle's state and plays the click sound as a side effect.
    /// </summary>
    bool CHECK_AC()
    {
        Lucky16_SoundManager.Inst.PlaySFX(0);
        bool ac = false;
        if (Toggle_AC.isOn)
        {
            ac = true;
        }
        else
        {
            ac = false;
        }
        return ac;
    }
    /// <summary>
    /// One switch for the whole board: true allows board clicks and the Clear, Repeat, Double and
    /// Bet buttons, and false locks them all. The Take and Info buttons are not touched.
    /// </summary>
    internal void DISABLE_BUTTON_AFTER_10SEC(bool Enable_Disable)
    {
        CLICK_ACTION = Enable_Disable;
        BTN_CLEAR.interactable = Enable_Disable;
        BTN_REPET.interactable = Enable_Disable;
        BTN_DOUBLE.interactable = Enable_Disable;
        BTN_BET.interactable = Enable_Disable;
    }
    public void CLOSE_GAME()
    {
        Lucky16_SoundManager.Inst.PlaySFX(0);
        Lucky16_EventSetup.Inst.BET_SYSTEM_CLEAR();
        PreeLoader.Inst.Show();
        SocketHandler.Inst.SendData(SocketEventManager.Inst.LUCKY_CARD_CLOSE_GAME());
    }
    public void TICKET_CLAIM()
    {
        Lucky16_SoundManager.Inst.PlaySFX(0);
        // A ticket code is sent only when it is longer than three characters; the loader stays
        // shown until a reply arrives.
        if (InputTicket_Text.text != "" && InputTicket_Text.text.Length > 3)
        {
            PreeLoader.Inst.Show();
            SocketHandler.Inst.SendData(SocketEventManager.Inst.LUCKY_CARD_CLAIM_TICKET(InputTicket_Text.text));
        }

    }

    public void SET_MIN_MAX(string min_IN, string min_OUT, string max_IN, string max_OUT)
    {
        TxtMin_IN.text = "IN :" + min_IN;
        TxtMin_OUT.text = "OUT :" + min_OUT;
        TxtMax_IN.text = "IN :" + max_IN;
        TxtMax_OUT.text = "OUT :" + max_OUT;
    }

    /// <summary>
    /// Sets both wheels directly to rest angles with no animation. Names and types step by 22.5
    /// degrees, so for example "K" turns the name wheel to 67.5 and "B" turns the type wheel to 45.
    /// An unknown letter leaves that wheel where it is.
    /// </summary>
    public void SET_SPIN_AT_START(string cType, string cName)
    {
        switch (cName)
        {
            case "A":
                Spinner_Name_Circle.transform.rotation = Quaternion.Euler(0, 0, 45);
                break;
            case "K":
                Spinner_Name_Circle.transform.rotation = Quaternion.Euler(0, 0, 67.5f);
                break;
            case "Q":
                Spinner_Name_Circle.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;
            case "J":
                Spinner_Name_Circle.transform.rotation = Quaternion.Euler(0, 0, 22.5f);
                break;
        }

        switch (cType)
        {
            case "C":
                Spinner_Type_Circle.transform.rotation = Quaternion.Euler(0, 0, 67.5f);
                break;
            case "F":
                Spinner_Type_Circle.transform.rotation = Quaternion.Euler(0, 0, 0);
                break;
            case "B":
                Spinner_Type_Circle.transform.rotation = Quaternion.Euler(0, 0, 45);
                break;
            case "L":
                Spinner_Type_Circle.transform.rotation = Quaternion.Euler(0, 0, 22.5f);
                break;
        }
    }
    /// <summary>
    /// Hides or shows the labels by scale rather than by deactivating them, so their objects and
    /// scripts stay active.
    /// </summary>
    public void PLAY_LEBLE_HIDE(bool hide)
    {
        if (hide)
        {
            for (int a = 0; a < Play_leble_List.Count; a++)
            {
                Play_leble_List[a].transform.localScale = Vector3.zero;
            }
        }
        else
        {
            for (int a = 0; a < Play_leble_List.Count; a++)
            {
                Play_leble_List[a].transform.localScale = Vector3.one;
            }
        }
    }
}
