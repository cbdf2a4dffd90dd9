/*
 * Runs the client side of a card betting board. Mouse input in Update places, stacks and removes
 * chips on the number boxes. BET_SEND turns the board into one place-bet message for the socket
 * and saves the layout in PlayerPrefs. Methods that take server JSON (JOIN_OLD_GAME,
 * START_NEW_ROUND, START_MAIN_TIMER, START_SPIN, WINNING_SCREEN, CONGO_WINNING) drive timers,
 * button locks, text and card animations. State shared across these paths includes Take,
 * BetPlaced, CLICK_ACTION, Win_Number and Last_BETBOX_LIST, and the saved PlayerPrefs keys let a
 * rejoin redraw the last bet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UB_Manager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so any script that reads it during Start or later gets this board. If two
    /// boards exist, the one whose Awake ran last wins.
    /// </summary>
    public static UB_Manager Inst;

    #region Global Values
    public string GameID = "";

    /// <summary>
    /// Lower bound checked against the displayed balance in CLICK_DOUBLE and CLICK_REPET.
    /// </summary>
    public int Selected_Bet_Amount;
    /// <summary>
    /// Round and countdown timers, in whole seconds as parsed from the server "timer" and "time"
    /// fields.
    /// </summary>
    int GameMainTimer;
    int GameSpinTimer;
    int RoundStartTimer;
    /// <summary>
    /// Winning card id. It comes from the server or from PlayerPrefs and names a sprite under
    /// UnderBahar/CenterCardAnimation.
    /// </summary>
    string Win_Number;
    /// <summary>
    /// Server "reward" value kept as text. SHOW_SPINED_VALUE parses it as an int.
    /// </summary>
    public string X_Value;
    string AdminMessage = "";

    /// <summary>
    /// True only until JOIN_OLD_GAME runs. Start sends it with the first game-info request.
    /// </summary>
    public bool GameType_isBET;
    /// <summary>
    /// Gate for all board clicks in Update. DISABLE_BUTTON_AFTER_10SEC writes it together with the
    /// buttons.
    /// </summary>
    public bool CLICK_ACTION;

    public Button BTN_INFO;
    public Button BTN_CENCEL_BET;
    public Button BTN_REPET;
    public Button BTN_BET;
    public Button BTN_TAKE;
    public Button BTN_DOUBLE;

    [SerializeField] UB_TimerHendler TimerHendler;

    /// <summary>
    /// The order matters: BET_SEND saves list indices, and JOIN_OLD_GAME maps them back with
    /// AllBox_LIST[index], so reordering the list would put restored chips on other boxes.
    /// </summary>
    [SerializeField] List<UB_Number_Hendler> AllBox_LIST;

    public GameObject BetSelection_Ring;
    public GameObject Girl_Active;
    public GameObject CenterCardAnim;
    public Image Center_WinCardImage;
    public Animator TakeAnimator;

    public Text TxtAdminText;
    [SerializeField] public Text TxtGameID;
    [SerializeField] public Text TxtTotalBalance;
    [SerializeField] public Text Txt_DROW_TIME;
    [SerializeField] public Text TxtTotalWin;
    [SerializeField] public Text TxtPlayChips;

    public double TotalWin_Chips, TotalPlay_Chips;


    public JSONObject Last_BetSelected_List = new JSONObject();

    /// <summary>
    /// Boxes that held a chip at the last send, or that were restored from PlayerPrefs. CLICK_REPET
    /// replays exactly these.
    /// </summary>
    [SerializeField] List<UB_Number_Hendler> Last_BETBOX_LIST;

    public JSONObject ThrowCardJsonList = new JSONObject();


    /// <summary>
    /// Cleared by BET_SEND and set again by Awake and CLICK_CENCEL_BET.
    /// </summary>
    public bool Play_Plus;
    public bool Take;
    /// <summary>
    /// True while this player has a stake in the current round, as sent locally or reported by the
    /// server's user_total_bet.
    /// </summary>
    public bool BetPlaced;
    /// <summary>
    /// Hold-to-stack state. startTime marks the press, timer adds frame time, and released blocks a
    /// second single placement until the button is let go.
    /// </summary>
    float startTime;
    float timer;
    public float holdTime = 0.4f;
    bool released = true;
    #endregion

    /// <summary>
    /// Sum of stakes at the last send; stakes 20 and 30 give 50. CLICK_REPET needs at least this
    /// much balance.
    /// </summary>
    public int Last_Repet_Total_bet;

    public UB_Number_Hendler Andar_NumberHendler;
    public UB_Number_Hendler Bahar_NumberHendler;
    /// <summary>
    /// Scratch flag for the right-click check; true only if no box still shows a stake.
    /// </summary>
    bool Box_Blank;
    /// <summary>
    /// Sets the starting state before any Start runs, so the first info request goes out with
    /// GameType_isBET true and the board open.
    /// </summary>
    private void Awake()
    {
        Inst = this;

        Win_Number = "";

        GameType_isBET = true;  // for 1st joining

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
    /// <summary>
    /// Asks for the game state. The reply feeds the join path that sets the timers and restores
    /// chips.
    /// </summary>
    void Start()
    {
        // for 1st Join
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ANDAR_BAHAR_GAME_INFO(GameType_isBET));
    }

    /// <summary>
    /// Board input is read only while clicks are allowed, no claim is pending, and the info panel
    /// is hidden (its x scale is zero or less).
    /// </summary>
    void Update()
    {
        #region  FOR  LEFT MOUSE BUTTON
        if (CLICK_ACTION && Take == false)
        {
            if(UB_GameInfo.Inst.transform.localScale.x <= 0)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    // released is false while the left button is down. The first press places a single
                    // bet and starts the hold clock.
                    if (released)
                    {
                        //Start timer
                        startTime = Time.time;
                        timer = startTime;
                        released = false;

                        // A raycast with a zero direction is a point test: it returns the collider
                        // under the cursor's world position. Every collider reachable this way
                        // must carry a UB_Number_Hendler, or GetComponent yields null.
                        RaycastHit2D _hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                        if (_hit.collider != null)
                        {
                            Lucky12_SoundManager.Inst.PlaySFX(0);

                            // A "U" box resets Bahar_NumberHendler and a "B" box resets
                            // Andar_NumberHendler before the chip goes on.
                            if (_hit.collider.gameObject.GetComponent<UB_Number_Hendler>().Type.Equals("U"))
                            {
                                Bahar_NumberHendler.IM_Reset();
                            }
                            else if (_hit.collider.gameObject.GetComponent<UB_Number_Hendler>().Type.Equals("B"))
                            {
                                Andar_NumberHendler.IM_Reset();
                            }

                            _hit.collider.gameObject.GetComponent<UB_Number_Hendler>().ON_CLICK_LEFT_MOUSE_BUTTON();

                            // Once a chip is on the board, Repeat would add to it, so it is turned
                            // off.
                            if (BTN_REPET.interactable)
                            {
                                BTN_REPET.interactable = false;
                            }
                        }
                    }
                }

                // Right-click lets the box handle its own removal, then scans every box. Repeat
                // comes back only when the whole board is empty.
                if (Input.GetMouseButtonDown(1))
                {
                    Box_Blank = true;
                    RaycastHit2D _hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (_hit.collider != null)
                    {
                        Lucky12_SoundManager.Inst.PlaySFX(0);
                        _hit.collider.gameObject.GetComponent<UB_Number_Hendler>().
                            On_Click_Right_Mouse();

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


                // GetKey stays true on every frame of the hold. The released check ties the hold
                // to a press that started inside this gate.
                if (Input.GetKey(KeyCode.Mouse0) && released == false)
                {
                    timer += Time.deltaTime;
                    // With holdTime 0.4 and a press at 10.0, stacking starts once timer passes
                    // 10.4 and then adds one chip per frame until release.
                    if (timer > startTime + holdTime)
                    {
                        RaycastHit2D _hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                        if (_hit.collider != null)
                        {
                            Lucky12_SoundManager.Inst.PlaySFX(0);
                            if (_hit.collider.gameObject.GetComponent<UB_Number_Hendler>().Type.Equals("U"))
                            {
                                Bahar_NumberHendler.IM_Reset();
                            }
                            else if (_hit.collider.gameObject.GetComponent<UB_Number_Hendler>().Type.Equals("B"))
                            {
                                Andar_NumberHendler.IM_Reset();
                            }

                            _hit.collider.gameObject.GetComponent<UB_Number_Hendler>().ON_CLICK_LEFT_MOUSE_BUTTON();

                            if (BTN_REPET.interactable)
                            {
                                BTN_REPET.interactable = false;
                            }
                        }
                    }

                }
            }
        }
        #endregion
        // Checked outside the click gate so a release is always seen. If a lock came mid-hold,
        // released would otherwise stay false and block the next single press.
        if (Input.GetMouseButtonUp(0))
        {
            released = true;
        }
    }

    /// <summary>
    /// Writes the same value to the click gate and four buttons. Callers that need Cancel or Repeat
    /// to differ must set them after this call.
    /// </summary>
    internal void DISABLE_BUTTON_AFTER_10SEC(bool Enable_Disable)
    {
        CLICK_ACTION = Enable_Disable;

        BTN_CENCEL_BET.interactable = Enable_Disable;
        BTN_DOUBLE.interactable = Enable_Disable;
        BTN_REPET.interactable = Enable_Disable;
        BTN_BET.interactable = Enable_Disable;
    }

    /// <summary>
    /// Builds {"en":"ANDAR_BAHAR_PLACE_BET","_id":user,"data":{"card_details":{boxName:stake}}}
    /// from every box that shows a stake, sends it, and saves the layout.
    /// </summary>
    public void BET_SEND()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (Take == false)
        {
            JSONObject _SendObject = new JSONObject();

            JSONObject _Data = new JSONObject();
            JSONObject _betObject = new JSONObject();


            JSONObject _chips_List = new JSONObject();
            JSONObject _place_List = new JSONObject();

            Last_BETBOX_LIST.Clear();
            _chips_List.Clear();
            _place_List.Clear();

            Last_Repet_Total_bet = 0;

            int total_Seven = 0;

            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                // An empty Txt_MyBet means no chip. Any other text must parse as an int, or
                // int.Parse throws.
                if (AllBox_LIST[i].Txt_MyBet.text != "")
                {
                    // Boxes named "7" are merged into one field: two such boxes holding 10 and 20
                    // send "7":30.
                    if (AllBox_LIST[i].name != "7")
                    {
                        _betObject.AddField(AllBox_LIST[i].name, int.Parse(AllBox_LIST[i].Txt_MyBet.text));

                    }
                    else
                    {
                        total_Seven += int.Parse(AllBox_LIST[i].Txt_MyBet.text);
                    }

                    AllBox_LIST[i].My_Last_BetValue = AllBox_LIST[i].Txt_MyBet.text;
                    Last_BETBOX_LIST.Add(AllBox_LIST[i]);


                    // The index and the stake are stored at the same position in two parallel
                    // lists, so entry k of each describes one box.
                    _chips_List.Add(i);
                    _place_List.Add(AllBox_LIST[i].Txt_MyBet.text);

                    Last_Repet_Total_bet += int.Parse(AllBox_LIST[i].Txt_MyBet.text);
                }
            }
            if (total_Seven != 0)
            {
                _betObject.AddField("7", total_Seven);
            }


            if (_betObject != null)
            {
                _SendObject.AddField("en", "ANDAR_BAHAR_PLACE_BET");
                _SendObject.AddField("_id", GS.Inst._userData.Id);

                _Data.AddField("card_details", _betObject);
                _SendObject.AddField("data", _Data);

                SocketHandler.Inst.SendData(_SendObject);


                // Kept in PlayerPrefs so JOIN_OLD_GAME can redraw these chips after a reconnect.
                PlayerPrefs.SetString("lastChipsUB_data", _chips_List.ToString());
                PlayerPrefs.SetString("lastBetUB_data", _place_List.ToString());

                PlayerPrefs.SetString("lastWiningUB_Number", Win_Number);

                Play_Plus = false;
                BetPlaced = true;
                
                BTN_REPET.interactable = true;
                // After sending, the board and buttons lock until the next round start (or a cancel)
                // unlocks them; Cancel stays open until the last ten seconds. Repeat is re-enabled
                // after that so the sent layout can be reused.
                DISABLE_BUTTON_AFTER_10SEC(false);
                BTN_CENCEL_BET.interactable = true;
            }

        }
    }




    private void Clear_Old_Bet_List()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }




    /// <summary>
    /// Restores a joined or rejoined round from the server payload: wallet, stake, win, history,
    /// timer state, dealt cards, chips and the center card. Each value is trimmed with
    /// trim_char_arry because ToString leaves surrounding characters on field values.
    /// </summary>
    public void JOIN_OLD_GAME(JSONObject data)  //  for Take/Join
    {
        PreeLoader.Inst.Stop_Loader();

        Take = false;


        string GameState = data.GetField("game_state").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        // A saved winning card in PlayerPrefs is preferred over the payload's win_card.
        if (Take == false && !PlayerPrefs.HasKey("lastWiningUB_Number"))
        {
            Win_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        }
        else
        {
            Win_Number = PlayerPrefs.GetString("lastWiningUB_Number");
        }

        GS.Inst._userData.TotalChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalPlay_Chips = double.Parse(data.GetField("user_total_bet").ToString().Trim(Casino_Config.Inst.trim_char_arry)); // current Amount In board
        TotalWin_Chips = double.Parse(data.GetField("win").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        GameType_isBET = false;

        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);


        // The server's stake total decides whether this player counts as having bet.
        if(TotalPlay_Chips > 0)
        {
            BetPlaced = true;
        }
        else
        {
            BetPlaced = false;
        }

        if (Take == false)
        {
            UB_History.Inst.SET_HISTO(data);
        }
        else
        {
            // from last history
            var _history = new JSONObject(PlayerPrefs.GetString("LastHistUB_Data"));
            UB_History.Inst.SET_HISTO(_history);
        }


        Board_TEXT_DATA_SET();

        switch (GameState)
        {
            // Only a timer above 1 is acted on. At 10 or less the board and Cancel lock (timer 8
            // locks; timer 25 leaves them open), and Repeat stays off either way.
            case "game_timer_start":
                GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                if (GameMainTimer > 1)
                {
                    if (GameMainTimer <= 10)
                    {
                        DISABLE_BUTTON_AFTER_10SEC(false);
                        BTN_CENCEL_BET.interactable = false;
                    }
                    else
                    {
                        DISABLE_BUTTON_AFTER_10SEC(true);
                        BTN_CENCEL_BET.interactable = true;
                    }

                    TimerHendler.StartTimerAnim(GameMainTimer, 45f, true);
                    BTN_REPET.interactable = false;
                }
                break;


            // During the spin the board is locked. If win_info has under_cards, the dealt cards
            // are redrawn, and both branches do the same thing.
            case "start_spin":
                DISABLE_BUTTON_AFTER_10SEC(false);
                GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));

                if (Take == true)
                {
                    if (data.GetField("win_info").HasField("under_cards"))
                    {
                        UnityEngine.Debug.Log("AB Card FOUNDS ::::::::");

                        Girl_Active.SetActive(true);
                        string _underCards = data.GetField("win_info").GetField("under_cards").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                        string _baharCards = data.GetField("win_info").GetField("bahar_cards").ToString().Trim(Casino_Config.Inst.trim_char_arry);

                        UB_Girl_Start.Inst.AndarBaharCard_SET(_underCards, _baharCards);
                    }
                }
                else
                {
                    if (data.GetField("win_info").HasField("under_cards"))
                    {
                        UnityEngine.Debug.Log("AB Card FOUNDS ::::::::");

                        Girl_Active.SetActive(true);
                        string _underCards = data.GetField("win_info").GetField("under_cards").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                        string _baharCards = data.GetField("win_info").GetField("bahar_cards").ToString().Trim(Casino_Config.Inst.trim_char_arry);

                        UB_Girl_Start.Inst.AndarBaharCard_SET(_underCards, _baharCards);
                    }
                }
                break;

        }


        // In the claim state, the saved layout is replayed through REPET_LAST_BET_Start, and the
        // center card comes from the first last_win_cards entry of the saved history.
        if (Take)
        {
            TakeAnimator.enabled = true;
            BTN_TAKE.interactable = true;

            if (PlayerPrefs.HasKey("lastChipsUB_data"))     // For To Join the Old Game
            {
                var _chipsList = new JSONObject(PlayerPrefs.GetString("lastChipsUB_data"));
                var _betList = new JSONObject(PlayerPrefs.GetString("lastBetUB_data"));

                Last_BETBOX_LIST.Clear();
                for (int i = 0; i < _chipsList.Count; i++)
                {
                    // Every saved index must still be inside AllBox_LIST, and both saved lists
                    // must have matching lengths.
                    Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(_chipsList[i].ToString())]);
                    Last_BETBOX_LIST[i].My_Last_BetValue = _betList[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }

                TxtPlayChips.text = "0";

                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                }

                BTN_REPET.interactable = false;
            }

            JSONObject _history = new JSONObject(PlayerPrefs.GetString("LastHistUB_Data"));
            string _cardValue = _history.GetField("last_win_cards")[0].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
            Center_WinCardImage.sprite = Resources.Load("UnderBahar/CenterCardAnimation/" + _cardValue, typeof(Sprite)) as Sprite;

        }
        else
        {
            TakeAnimator.enabled = false;
            // Chips are redrawn only when the server reports a stake and a layout was saved. The
            // board then locks because that bet was already sent.
            if (TotalPlay_Chips > 0 && PlayerPrefs.HasKey("lastChipsUB_data"))
            {
                var _chipsList = new JSONObject(PlayerPrefs.GetString("lastChipsUB_data"));
                var _betList = new JSONObject(PlayerPrefs.GetString("lastBetUB_data"));

                Last_BETBOX_LIST.Clear();
                for (int i = 0; i < _chipsList.Count; i++)
                {
                    Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(_chipsList[i].ToString())]);
                    Last_BETBOX_LIST[i].My_Last_BetValue = _betList[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }

                TxtPlayChips.text = "0";

                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                }

                DISABLE_BUTTON_AFTER_10SEC(false);
                BTN_REPET.interactable = false;
            }
            // The newest last_win_cards entry (index 4, as the claim reads it) is cut at '|'. Only
            // the part before it names the sprite, so "A|B" loads "A".
            string _cardValue = data.GetField("last_win_cards")[4].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
            UnityEngine.Debug.Log("CARD :" + _cardValue);
            Center_WinCardImage.sprite = Resources.Load("UnderBahar/CenterCardAnimation/" + _cardValue, typeof(Sprite)) as Sprite;
        }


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
        TxtTotalWin.text = TotalWin_Chips.ToString();
    }

    /// <summary>
    /// Runs at each round start. It clears the exit block, stops the pre-round countdown, closes
    /// the win popup, shows the new id and timer, clears chips unless a claim is pending, and
    /// unlocks the board.
    /// </summary>
    internal void START_MAIN_TIMER(JSONObject data)    // for Every Round Start
    {
        GS.Inst.Is_Exit = false;
        Lucky12_SoundManager.Inst.PlaySFX_SPIN(3);
        STOP_ROUND_TIMER();
        UB_Congratulation.Inst.CLOSE_CONGRATS();

        GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        TxtGameID.text = "GAME ID : " + GameID;

        TimerHendler.StartTimerAnim(0, GameMainTimer, false);

        if (Take == false)
        {
            CLEAR_FOR_NEW_ROUND();
            TxtPlayChips.text = "0";
        }

        DISABLE_BUTTON_AFTER_10SEC(true);
        BTN_CENCEL_BET.interactable = true;


        Girl_Active.SetActive(false);
        // Removes the previous round's dealt cards so the new spin starts from an empty table.
        UB_Girl_Start.Inst.Destroyee_Old_ThrowCards();
    }

    public void WinPoint_Clear()
    {
        TxtTotalWin.text = "0";
    }

    /// <summary>
    /// Stopping any running countdown first prevents two repeating invokes from stacking, which
    /// would count down twice per second.
    /// </summary>
    internal void START_NEW_ROUND(JSONObject data)
    {
        STOP_ROUND_TIMER();

        RoundStartTimer = int.Parse(data.GetField("time").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        AdminMessage = data.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtAdminText.text = AdminMessage + " in " + RoundStartTimer;
        InvokeRepeating("start_roundtimer", 1, 1);
    }


    /// <summary>
    /// Called once per second. With time 3 the text reads "msg in 3", then 2, 1 and 0, and at 0 the
    /// repeat is cancelled and "Place your chips" is shown.
    /// </summary>
    private void start_roundtimer()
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

    private void STOP_ROUND_TIMER()
    {
        TxtAdminText.text = "";
        RoundStartTimer = 0;
        AdminMessage = "";
        CancelInvoke("start_roundtimer");
    }



    /// <summary>
    /// Stores the winning card and dealt cards before the center animation starts.
    /// Stop_And_Set_CenterCard reads Win_Number two seconds later.
    /// </summary>
    internal void START_SPIN(JSONObject data)
    {
        Win_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        ThrowCardJsonList.Clear();
        ThrowCardJsonList = data.GetField("deal_card");
        Start_Center_Anim();

        X_Value = data.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    }

    /// <summary>
    /// The center animation plays for two seconds before the winning card sprite replaces it and
    /// the card dealing starts.
    /// </summary>
    public void Start_Center_Anim()
    {
        CenterCardAnim.SetActive(true);
        Invoke("Stop_And_Set_CenterCard", 2f);
    }

    void Stop_And_Set_CenterCard()
    {
        // Resources.Load returns null if no sprite has this name, which leaves the image empty.
        Center_WinCardImage.sprite = Resources.Load<Sprite>("UnderBahar/CenterCardAnimation/" + Win_Number); 
        CenterCardAnim.SetActive(false);
        Girl_Active.SetActive(true);
        UB_Girl_Start.Inst.Card_Throw_Anim_Start();
    }

    /// <summary>
    /// GameObject.Find needs an active object named WinValueBox. X_Value must be integer text, or
    /// int.Parse throws.
    /// </summary>
    public void SHOW_SPINED_VALUE(string no)
    {
        iTween.ScaleTo(GameObject.Find("WinValueBox").gameObject, iTween.Hash("x", 1f, "y", 1f, "z", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));

        var _value = int.Parse(X_Value);
    }
    public void ClOSE_SPINED_VALUE()
    {

        iTween.ScaleTo(GameObject.Find("WinValueBox").gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
    }

    /// <summary>
    /// The balance is read back from the balance text, so that text must parse as a number.
    /// Doubling needs a positive balance of at least Selected_Bet_Amount.
    /// </summary>
    public void CLICK_DOUBLE()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (Take == false && float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount)
        {
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                AllBox_LIST[i].IM_DOUBLE();
            }

        }
    }


    /// <summary>
    /// Clears the board only on this client; nothing is sent. Repeat comes back and the win display
    /// returns to 0.
    /// </summary>
    public void CLICK_CLEAR()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (Take == false)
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

    private void CLEAR_FOR_NEW_ROUND()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }

    /// <summary>
    /// Needs balance of at least both the chip amount and the last total. With balance 40 and a
    /// last total of 50, nothing happens.
    /// </summary>
    public void CLICK_REPET()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (Take == false && float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount && float.Parse(TxtTotalBalance.text) >= Last_Repet_Total_bet)
        {
            TxtPlayChips.text = "0";
            for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
            {
                Last_BETBOX_LIST[i].REPET_LAST_BET();
            }
            BTN_REPET.interactable = false;
        }
    }

    /// <summary>
    /// Sends the cancel and unlocks the board. The chips shown on the boxes are not cleared here.
    /// </summary>
    public void CLICK_CENCEL_BET()
    {
        if (Take == false)
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.ANDAR_BAHAR_CANCEL_BET_BUTTON());
            Play_Plus = true;
            BetPlaced = false;
            DISABLE_BUTTON_AFTER_10SEC(true);
        }
    }

    /// <summary>
    /// Only works while a claim is pending. It sends the claim, empties the board, stops the button
    /// animation and restores the button's default look.
    /// </summary>
    public void TAKE()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);

        if (Take == true)
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.ANDAR_BAHAR_CLAIM());
            CLEAR_FOR_NEW_ROUND();

            TakeAnimator.enabled = false;
            BTN_REPET.interactable = true;

            BTN_TAKE.gameObject.GetComponent<Image>().color = Color.white;
            BTN_TAKE.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// History and the saved winning card are updated only when no claim is pending.
    /// </summary>
    internal void WINNING_SCREEN(JSONObject data)
    {
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        if (Take == false)
        {
            BetPlaced = false;

            PlayerPrefs.SetString("lastWiningUB_Number", Win_Number);
            UB_History.Inst.SET_HISTO(data);
        }
    }

    /// <summary>
    /// Shows the win amount in the popup and on the board, and saves the winning card for a later
    /// rejoin.
    /// </summary>
    internal void CONGO_WINNING(JSONObject data)
    {
        if (Take == false)
        {
            Lucky12_SoundManager.Inst.PlaySFX(2);
            Take = false;

            TotalWin_Chips = double.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            UB_Congratulation.Inst.OPEN_CONGRATS(TotalWin_Chips.ToString());
            TxtTotalWin.text = TotalWin_Chips.ToString();

            PlayerPrefs.SetString("lastWiningUB_Number", Win_Number);


            if (Take == true)
            {
                BTN_TAKE.interactable = true;
                TakeAnimator.enabled = true;
            }
        }

    }

    /// <summary>
    /// Is_Exit is cleared at each round start. While it is set, leaving is refused with a message
    /// instead of closing.
    /// </summary>
    public void CLOSE_GAME()
    {
        if (GS.Inst.Is_Exit == false)
        {
            Lucky12_SoundManager.Inst.PlaySFX(0);
            UB_EvenetSystem.Inst.BET_SYSTEM_CLEAR();

            PreeLoader.Inst.Show();
            SocketHandler.Inst.SendData(SocketEventManager.Inst.ANDAR_BAHAR_CLOSE_GAME());
        }
        else
        {
            CommenMSG.Inst.MSG("EXIT", "You can not exit when time less or equals 10 second or spin is running. Please wait for new round started");
        }
        
    }
}
