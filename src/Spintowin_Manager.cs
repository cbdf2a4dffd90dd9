/*
 * Runs one round of a ten-box number-betting board. It reads player clicks on the boxes, sends
 * bets and claims through SocketHandler, and handles the server events that start the betting
 * timer, the spin, the win and a rejoin. The server handlers write shared fields such as GameID,
 * Win_Number, X_Value and Take, and the click handlers and Update read those fields to decide what
 * is allowed. Take marks a win waiting to be claimed; while it is set, the board and the bet,
 * clear, double and repeat handlers do nothing until TAKE sends the claim. The last bet placed is
 * kept in Last_BETBOX_LIST and in PlayerPrefs, so the repeat button and a rejoin can lay it out
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Other scripts reach this component through the static Inst, which Awake assigns, so Inst is not
/// usable before this object has woken.
/// </summary>
public class Spintowin_Manager : MonoBehaviour
{
    public static Spintowin_Manager Inst;
    /// <summary>
    /// Read here only as the least balance that CLICK_DOUBLE and CLICK_REPET require.
    /// </summary>
    public int Selected_Bet_Amount;

    /// <summary>
    /// Seconds left in the betting phase, as given in the server's "timer" field.
    /// </summary>
    internal int GameMainTimer;
    internal int GameSpinTimer;
    internal int RoundStartTimer;
    /// <summary>
    /// Winning digit as text from the server; it is parsed with int.Parse whenever the spinner is
    /// started, so it must hold an integer string then.
    /// </summary>
    internal string Win_Number;
    public string GameID = "";
    /// <summary>
    /// Reward value from START_SPIN, kept as text. SHOW_SPINED_VALUE parses it and uses it as a
    /// sprite name under XValues, so it must be an integer string; Awake starts it at "0".
    /// </summary>
    public string X_Value;
    private string AdminMessage = "";
    /// <summary>
    /// Sent with the info request in Start; JOIN_OLD_GAME sets it to false.
    /// </summary>
    public bool GameType_isBET;

    /// <summary>
    /// Gates all board clicks in Update; DISABLE_BUTTON_AFTER_10SEC switches it together with the
    /// buttons.
    /// </summary>
    public bool CLICK_ACTION;
    public Button BTN_INFO;
    public Button BTN_CLEAR;
    public Button BTN_REPET;
    public Button BTN_DOUBLE;
    public Button BTN_BET;
    public Button BTN_TAKE;

    [SerializeField] Spintowin_Spinner Spinner;
    [SerializeField] Spintowin_TimerHendler TimerHendler;
    /// <summary>
    /// BET_SEND saves positions in this list to PlayerPrefs and JOIN_OLD_GAME maps those saved
    /// positions back into it, so its order must stay the same between sessions.
    /// </summary>
    [SerializeField] List<_0To9_NumberHendler> AllBox_LIST;
    [SerializeField] GameObject SpinX_Value_OBJ;
    [SerializeField] Text Txt_CenterSpin_Number;
    public Animator TakeAnimator;
    public Text TxtAdminText;

    [SerializeField] Toggle Toggle_AC;
    [SerializeField] public Text TxtGameID;
    [SerializeField] public Text TxtTotalBalance;
    [SerializeField] public Text TxtWinChips;
    [SerializeField] public Text TxtPlayChips;
    [SerializeField] public Text Txt_DROW_TIME;

    [SerializeField] GameObject Spinner_Circle;
    /// <summary>
    /// Boxes that held chips in the last bet sent, or the bet restored on rejoin; CLICK_REPET
    /// replays exactly these boxes.
    /// </summary>
    [SerializeField] List<_0To9_NumberHendler> Last_BETBOX_LIST;


    public double TotalWin_Chips;
    public double TotalPlay_Chips;

    public bool Play_Plus;
    /// <summary>
    /// True while a win is waiting to be claimed; CONGO_WINNING sets it when auto-claim is off.
    /// </summary>
    public bool Take;
    public bool BetPlaced;

    //FOR CONTROL CLICK
    public float holdTime = 0.4f;
    /// <summary>
    /// Time of the current left press; the hold check measures from here.
    /// </summary>
    float startTime;
    /// <summary>
    /// Counts up by frame time from startTime. With holdTime 0.4 and a press at t = 10, every frame
    /// after timer passes 10.4 while the button is still down adds one more chip.
    /// </summary>
    float timer;
    /// <summary>
    /// Stops a new press from being counted until the left button has been released.
    /// </summary>
    bool released = true;
    /// <summary>
    /// Sum of the chips in the last bet; CLICK_REPET needs the balance to cover it.
    /// </summary>
    public int Last_Repet_Total_bet;
    public JSONObject Last_BetSelected_List = new JSONObject();
    bool Box_Blank;

    /// <summary>
    /// Assigns Inst and resets round state before any Start runs.
    /// </summary>
    void Awake() //First called
    {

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

    void Start()
    {
        // Asks the server for the current game; the reply is handled by JOIN_OLD_GAME.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.SINGLE_CHANCE_GAME_INFO(GameType_isBET));
        AC(Toggle_AC.isOn);
    }

    void Update()
    {
        // Board input is taken only while clicks are allowed and no win is waiting.
        if (CLICK_ACTION && !Take)
        {
            // Clicks reach the board only while the Spintowin_GameInfo panel has an x scale of
            // zero or less.
            if (Spintowin_GameInfo.Inst.transform.localScale.x <= 0)
            {
                if (Input.GetMouseButtonDown(0) && released)
                {
                    startTime = Time.time;
                    timer = startTime;
                    released = false;

                    // A raycast with a zero direction returns the 2D collider under the pointer.
                    // Every collider hit is expected to carry _0To9_NumberHendler.
                    Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector2.zero);
                    if (hit.collider != null)
                    {
                        Lucky12_SoundManager.Inst.PlaySFX(0);
                        hit.collider.gameObject.GetComponent<_0To9_NumberHendler>().ON_CLICK_LEFT_MOUSE_BUTTON();
                        // Once a chip is added by hand, the repeat button is turned off.
                        if (BTN_REPET.interactable)
                        {
                            BTN_REPET.interactable = false;
                        }
                    }
                }

                // A right click removes chips from a box. Repeat comes back on only when every box
                // is empty afterwards.
                if (Input.GetMouseButtonDown(1))
                {
                    Box_Blank = true;
                    Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector2.zero);
                    if (hit.collider != null)
                    {
                        Lucky12_SoundManager.Inst.PlaySFX(0);
                        hit.collider.gameObject.GetComponent<_0To9_NumberHendler>().On_Click_Right_Mouse();
                        // Box_Blank stays true only if no box shows any bet text.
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

                // While the left button is held, chips keep being added once the hold passes
                // holdTime.
                if (Input.GetKey(KeyCode.Mouse0) && !released)
                {
                    timer += Time.deltaTime;
                    if (timer > startTime + holdTime)
                    {
                        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector2.zero);
                        if (hit.collider != null)
                        {
                            Lucky12_SoundManager.Inst.PlaySFX(0);
                            hit.collider.gameObject.GetComponent<_0To9_NumberHendler>().ON_CLICK_LEFT_MOUSE_BUTTON();
                            if (BTN_REPET.interactable)
                            {
                                BTN_REPET.interactable = false;
                            }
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

    /// <summary>
    /// Sends the toggle's current isOn state rather than the ac argument.
    /// </summary>
    public void AC(bool ac)
    {
        SocketHandler.Inst.SendData(SocketEventManager.Inst.SINGLE_CHANCE_AUTO_ON_OFF(Toggle_AC.isOn));
    }

    /// <summary>
    /// One switch for board clicks and the clear, repeat, double and bet buttons. It leaves the
    /// take button and exit alone.
    /// </summary>
    internal void DISABLE_BUTTON_AFTER_10SEC(bool Enable_Disable)
    {
        CLICK_ACTION = Enable_Disable;
        BTN_CLEAR.interactable = Enable_Disable;
        BTN_REPET.interactable = Enable_Disable;
        BTN_DOUBLE.interactable = Enable_Disable;
        BTN_BET.interactable = Enable_Disable;
    }


    /// <summary>
    /// Sends the chips on the board as one bet and records that bet for repeat and for rejoin.
    /// </summary>
    public void BET_SEND()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            JSONObject currBet = new JSONObject();
            JSONObject dataBet = new JSONObject();
            JSONObject card_details = new JSONObject();
            JSONObject Last_Chips_List = new JSONObject();
            JSONObject Last_Bet_List = new JSONObject();

            // The previous record is wiped first, so the record and the total describe only this
            // bet.
            Last_BETBOX_LIST.Clear();
            Last_Chips_List.Clear();
            Last_Bet_List.Clear();
            Last_Repet_Total_bet = 0;

            // Each box with bet text becomes a card_details field named after its GameObject, with
            // the int value of its text. Text that is not a number makes int.Parse throw.
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                if (AllBox_LIST[i].Txt_MyBet.text != "")
                {
                    card_details.AddField(AllBox_LIST[i].name, int.Parse(AllBox_LIST[i].Txt_MyBet.text));
                    AllBox_LIST[i].My_Last_BetValue = AllBox_LIST[i].Txt_MyBet.text;
                    Last_BETBOX_LIST.Add(AllBox_LIST[i]);

                    // The position is stored instead of the name, so JOIN_OLD_GAME can index
                    // AllBox_LIST with it.
                    Last_Chips_List.Add(i);
                    Last_Bet_List.Add(AllBox_LIST[i].Txt_MyBet.text);

                    // For example, chips of "10" at position 3 and "50" at position 7 give
                    // Last_Chips_List [3,7], Last_Bet_List ["10","50"] and a total of 60.
                    Last_Repet_Total_bet = Last_Repet_Total_bet + int.Parse(AllBox_LIST[i].Txt_MyBet.text);
                }
            }

            // A card_details that no box filled compares equal to null, so nothing is sent.
            if (card_details != null)
            {
                // The message carries the event name, the user id, data.card_details and the
                // auto-claim flag.
                currBet.AddField("en", "SINGLE_CHANCE_PLACE_BET");
                currBet.AddField("_id", GS.Inst._userData.Id);
                dataBet.AddField("card_details", card_details);
                currBet.AddField("data", dataBet);
                currBet.AddField("AC", CHECK_AC());

                SocketHandler.Inst.SendData(currBet);

                // The lists are saved as JSON text, which JOIN_OLD_GAME parses back.
                PlayerPrefs.SetString("lastChipsSTW_data", Last_Chips_List.ToString());
                PlayerPrefs.SetString("lastBetSTW_data", Last_Bet_List.ToString());
                // JOIN_OLD_GAME reads this key only for a win waiting to be taken.
                PlayerPrefs.SetString("lastWiningSTW_Number", Win_Number);

                Play_Plus = false;

                BetPlaced = true;

                BTN_REPET.interactable = true;

                // The board stays locked after a bet until DISABLE_BUTTON_AFTER_10SEC(true) runs
                // again, as START_MAIN_TIMER does at the next round.
                DISABLE_BUTTON_AFTER_10SEC(false);
            }
        }
    }

    /// <summary>
    /// Calls IM_CLEAR on every box.
    /// </summary>
    void Clear_Old_Bet_List()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }

    /// <summary>
    /// Returns the auto-claim toggle state and plays the click sound, so BET_SEND plays it a second
    /// time.
    /// </summary>
    bool CHECK_AC()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        bool IS_AC = false;
        if (Toggle_AC.isOn)
        {
            IS_AC = true;
        }
        else
        {
            IS_AC = false;
        }
        return IS_AC;
    }


    /// <summary>
    /// Rebuilds the screen from the server's game state when the player enters a round already in
    /// progress: wallet, totals, history and wheel position first, then either the betting timer or
    /// the spin according to game_state, then the chips already bet.
    /// </summary>
    public void JOIN_OLD_GAME(JSONObject data)
    {
        PreeLoader.Inst.Stop_Loader();
        // A rejoin starts with no win waiting to be taken.
        Take = false;
        // Each field is turned to text with ToString and trimmed with
        // Casino_Config.Inst.trim_char_arry before it is used or parsed.
        string state = data.GetField("game_state").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        if (!Take)
        {
            Win_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        }
        else
        {
            Win_Number = PlayerPrefs.GetString("lastWiningSTW_Number");
        }

        // The server's wallet figure replaces the locally held chip total.
        GS.Inst._userData.TotalChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalPlay_Chips = double.Parse(data.GetField("user_total_bet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalWin_Chips = double.Parse(data.GetField("win").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        GameType_isBET = false;

        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        // A bet counts as placed when the server reports a total above zero for this user.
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
            Spintowin_History.Inst.SET_HISTO(data);
            // Takes the text before the first '|' of the tenth history entry; for example, an
            // entry of "4|2" gives "4". The history needs at least ten entries.
            string lastWinNumber = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
            SHOW_SPINED_VALUE(lastWinNumber);
            // Sets the wheel straight to the last result, with no animation.
            SET_SPIN_AT_START(lastWinNumber);
        }
        else
        {
            var histData = new JSONObject(PlayerPrefs.GetString("LastHistSTW_Data"));
            string lastWinNumber = histData.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
            SHOW_SPINED_VALUE(lastWinNumber);
            SET_SPIN_AT_START(lastWinNumber);
            Spintowin_History.Inst.SET_HISTO(histData);

        }

        Board_TEXT_DATA_SET();

        // A game_state other than these two starts no timer and no spin.
        switch (state)
        {
            case "game_timer_start":

                GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));

                // A timer of 1 or less starts nothing. For example, a timer of 25 enables the
                // controls and runs the animation, while a timer of 8 locks them.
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
                DISABLE_BUTTON_AFTER_10SEC(false);
                GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));

                // The spinner turns for the spin time left, or stops at once when none is left.
                // Win_Number must parse as int.
                if (GameSpinTimer >= 0)
                {
                    Spinner.AutomaticStartSpinner(GameSpinTimer, int.Parse(Win_Number));
                }
                break;
        }

        if (Take)
        {
            TakeAnimator.enabled = true;
            BTN_TAKE.interactable = true;

            if (PlayerPrefs.HasKey("lastChipsSTW_data"))
            {
                var chipsData = new JSONObject(PlayerPrefs.GetString("lastChipsSTW_data"));
                var betData = new JSONObject(PlayerPrefs.GetString("lastBetSTW_data"));

                Last_BETBOX_LIST.Clear();
                for (int i = 0; i < chipsData.Count; i++)
                {
                    Last_BETBOX_LIST.Add(AllBox_LIST[(int.Parse(chipsData[i].ToString()))]);
                    Last_BETBOX_LIST[i].My_Last_BetValue = betData[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }

                TxtPlayChips.text = "0";
                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET_Start();                }

                BTN_REPET.interactable = false;


            }
        }
        else
        {
            TakeAnimator.enabled = false;
            if (TotalPlay_Chips > 0)
            {

                // When the server reports a bet, the saved positions pick the boxes and the saved
                // texts give their values, so saved [3,7] and ["10","50"] put 10 on box 3 and 50
                // on box 7. The board is then locked, because this round's bet is already in.
                if (PlayerPrefs.HasKey("lastChipsSTW_data"))
                {
                    var chipsData = new JSONObject(PlayerPrefs.GetString("lastChipsSTW_data"));
                    var betData = new JSONObject(PlayerPrefs.GetString("lastBetSTW_data"));

                    Last_BETBOX_LIST.Clear();
                    for (int i = 0; i < chipsData.Count; i++)
                    {
                        Last_BETBOX_LIST.Add(AllBox_LIST[(int.Parse(chipsData[i].ToString()))]);
                        Last_BETBOX_LIST[i].My_Last_BetValue = betData[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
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

    }

    /// <summary>
    /// Same as Board_TEXT_DATA_SET, without the win text.
    /// </summary>
    public void Board_DATA_SET()
    {
        TxtGameID.text = ("GAME ID : " + GameID);
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
    }

    public void Board_TEXT_DATA_SET()
    {
        TxtGameID.text = ("GAME ID : " + GameID);
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
        TxtWinChips.text = "WIN : \u20B9" + TotalWin_Chips;
    }


    /// <summary>
    /// Maps each digit string to a fixed Z rotation of the wheel. Any other string leaves the
    /// rotation unchanged.
    /// </summary>
    public void SET_SPIN_AT_START(string no)
    {
        switch (no)
        {
            case "0":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0f, 0f, -144f);
                break;
            case "1":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0f, 0f, 108f);
                break;
            case "2":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
                break;
            case "3":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0f, 0f, 252f);
                break;
            case "4":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0f, 0f, 326f);
                break;
            case "5":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0f, 0f, 431f);
                break;
            case "6":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0f, 0f, 144f);
                break;
            case "7":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0f, 0f, 35f);
                break;
            case "8":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0f, 0f, 288f);
                break;
            case "9":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                break;
        }
    }

    /// <summary>
    /// Opens a new betting phase: it allows exit again, ends any round countdown and closes the
    /// congratulation panel before reading the new timer and game id.
    /// </summary>
    internal void START_MAIN_TIMER(JSONObject data)
    {
        GS.Inst.Is_Exit = false;
        Lucky12_SoundManager.Inst.PlaySFX_SPIN(3);
        STOP_ROUND_TIMER();
        Spintowin_Congratulation.Inst.CLOSE_CONGRATS();
        GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtGameID.text = ("GAME ID : " + GameID);
        TimerHendler.StartTimerAnim(0f, GameMainTimer, false);
        // The board is cleared only when no win is waiting, so unclaimed chips stay visible until
        // TAKE.
        if (!Take)
        {
            CLEAR_FOR_NEW_ROUND();
            TxtPlayChips.text = "0";
        }
        // Controls come back on even with a win waiting; the Take checks in Update and in the
        // click handlers still keep the board shut.
        DISABLE_BUTTON_AFTER_10SEC(true);
    }

    public void WinPoint_Clear()
    {
        TxtWinChips.text = "WIN : \u20B9 0";
    }

    /// <summary>
    /// Shows the server message with a countdown. Stopping first ensures that no two repeating
    /// invokes of start_roundtimer run at once.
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
    /// Runs once a second. With a time of 5 the text counts "in 4" down to "in 0", then the invoke
    /// is cancelled and "Place your chips" is shown.
    /// </summary>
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

    void STOP_ROUND_TIMER()
    {
        TxtAdminText.text = "";
        RoundStartTimer = 0;
        AdminMessage = "";
        CancelInvoke("start_roundtimer");
    }


    /// <summary>
    /// Hides the last result, then starts the spinner for the given time so that it lands on
    /// win_card. The reward is kept for SHOW_SPINED_VALUE.
    /// </summary>
    internal void START_SPIN(JSONObject data)
    {

        ClOSE_SPINED_VALUE();
        Lucky12_SoundManager.Inst.PlaySFX_SPIN(1);
        GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        Win_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        X_Value = data.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Spinner.AutomaticStartSpinner(GameSpinTimer, int.Parse(Win_Number));
    }

    /// <summary>
    /// Scales the object named "WinValueBox" up over 0.5 seconds; GameObject.Find only finds it
    /// while it is active. A nonzero X_Value also shows the sprite loaded from Resources at
    /// XValues/ plus that value.
    /// </summary>
    public void SHOW_SPINED_VALUE(string no)
    {
        Txt_CenterSpin_Number.text = no;

        iTween.ScaleTo(GameObject.Find("WinValueBox").gameObject, iTween.Hash("x", 1f, "y", 1f, "z", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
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
    /// Scales the same WinValueBox back to zero; GameObject.Find needs it to be active.
    /// </summary>
    public void ClOSE_SPINED_VALUE()
    {
        iTween.ScaleTo(GameObject.Find("WinValueBox").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
    }


    //Game Board

    #region  ////========= CLICK ACTION  ============////

    public void CLICK_DOUBLE()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        // Every box doubles its chips after a single check that the balance covers one chip of
        // Selected_Bet_Amount; the balance is parsed from the displayed text.
        if (!Take)
        {
            if ((float.Parse(TxtTotalBalance.text) > 0) && (float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount))
            {
                for (int i = 0; i < AllBox_LIST.Count; i++)
                {
                    AllBox_LIST[i].IM_DOUBLE();
                }
            }
        }
    }

    /// <summary>
    /// Empties every box, turns repeat back on and zeroes the shown win total.
    /// </summary>
    public void CLICK_CLEAR()
    {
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

    /// <summary>
    /// Calls IM_CLEAR on every box.
    /// </summary>
    void CLEAR_FOR_NEW_ROUND()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }


    public void CLICK_REPET()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            // For example, with a balance of 100 and a last total of 60 the bet is laid again,
            // while a balance of 50 does nothing.
            if (float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount && float.Parse(TxtTotalBalance.text) >= Last_Repet_Total_bet)
            {
                TxtPlayChips.text = "0";
                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET();
                }
                // Repeat is switched off after one use.
                BTN_REPET.interactable = false;

            }
        }
    }

    public void TAKE()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        // Acts only while a win is waiting: it sends the claim, empties the board and returns the
        // take button to its plain look.
        if (Take)
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SINGLE_CHANCE_CLAIM());
            CLEAR_FOR_NEW_ROUND();
            TakeAnimator.enabled = false;
            BTN_REPET.interactable = true;
            BTN_TAKE.gameObject.GetComponent<Image>().color = Color.white;
            BTN_TAKE.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    #endregion

    internal void WINNING_SCREEN(JSONObject data)
    {
        // The next draw time is shown for every round result, even while a win is waiting.
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        if (!Take)
        {
            BetPlaced = false;
            // JOIN_OLD_GAME reads this key only for a win waiting to be taken.
            PlayerPrefs.SetString("lastWiningSTW_Number", Win_Number);
            Spintowin_History.Inst.SET_HISTO(data);
        }
    }


    internal void CONGO_WINNING(JSONObject data)
    {
        if (!Take)
        {
            Lucky12_SoundManager.Inst.PlaySFX(2);
            // With auto-claim off the win waits to be taken.
            Take = !Toggle_AC.isOn;
            // The amount is shown at once, whether or not the win must still be taken.
            TotalWin_Chips = double.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            Spintowin_Congratulation.Inst.OPEN_CONGRATS(TotalWin_Chips.ToString());
            TxtWinChips.text = "WIN : \u20B9" + TotalWin_Chips;
            PlayerPrefs.SetString("lastWiningSTW_Number", Win_Number);
            // The take button and its animation are turned on only when the win is not claimed
            // automatically.
            if (Take)
            {
                BTN_TAKE.interactable = true;
                TakeAnimator.enabled = true;
            }
        }
    }

    public void CLOSE_GAME()
    {
        // Exit is refused while Is_Exit is set; START_MAIN_TIMER clears it at each new round.
        if (!GS.Inst.Is_Exit)
        {
            Lucky12_SoundManager.Inst.PlaySFX(0);
            Spintowin_EventSystem.Inst.BET_SYSTEM_CLEAR();
            PreeLoader.Inst.Show();
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SINGLE_CHANCE_CLOSE_GAME());
        }
        else
        {
            CommenMSG.Inst.MSG("EXIT", "You can not exit when time less or equals 10 second or spin is running. Please wait for new round started");
        }
    }

}
