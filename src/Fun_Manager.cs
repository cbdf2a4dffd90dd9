/*
 * Runs the player's side of a number-wheel round that a server controls over a socket. It turns
 * mouse clicks, held clicks and digit keys into chips on the number boxes, sends the placed bet,
 * and answers server data that starts the betting timer, spins the wheel, reports a win or
 * restores the board after a rejoin. Three pieces of state tie the handlers together: CLICK_ACTION
 * gates all board input in Update, Take blocks betting while a win waits to be claimed, and
 * DISABLE_BUTTON_AFTER_10SEC switches CLICK_ACTION and the betting buttons together. Each sent bet
 * is saved to PlayerPrefs as box indices plus chip amounts so that JOIN_OLD_GAME can rebuild the
 * board.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class Fun_Manager : MonoBehaviour
{

	/// <summary>
	/// Set in Awake to the instance being woken, so other scripts reach the game through it and one
	/// instance per scene is assumed.
	/// </summary>
	public static Fun_Manager Inst;
	//ADMIN MSG
	private string AdminMessage = "";
	/// <summary>
	/// CLICK_DOUBLE and CLICK_REPET act only when the displayed balance is at least this amount.
	/// </summary>
	public int Selected_Bet_Amount;
	public string GameID = "";
	/// <summary>
	/// Seconds left in betting as sent by the server; read only when the timer animation starts.
	/// </summary>
	internal int GameMainTimer;
	internal int GameSpinTimer;
	/// <summary>
	/// Decremented once per second by start_roundtimer while the pre-round countdown runs.
	/// </summary>
	internal int RoundStartTimer;
	/// <summary>
	/// Winning digit kept as text; int.Parse turns it into a number for the spinner, so it must
	/// hold a plain integer.
	/// </summary>
	internal string Win_Number;
	/// <summary>
	/// Reward value from START_SPIN. "0" hides the multiplier badge, and any other value is used as
	/// a sprite name under Resources/XValues.
	/// </summary>
	public string X_Value;
	/// <summary>
	/// Sent with the game info request in Start; JOIN_OLD_GAME sets it false.
	/// </summary>
	public bool GameType_isBET;
	/// <summary>
	/// Master switch for board input in Update. Outside Awake it changes only through
	/// DISABLE_BUTTON_AFTER_10SEC, together with the betting buttons.
	/// </summary>
	public bool CLICK_ACTION;

	[Space(10)]
	[Header("Lucky 12  BUTTON : ")]
	public Button BTN_INFO;
	public Button BTN_CENCEL_BET;
	public Button BTN_CLEAR;
	public Button BTN_REPET;
	public Button BTN_DOUBLE;
	public Button BTN_BET;
	public Button BTN_TAKE;

	[Space(10)]
	[Header("Lucky 12   SCRIPTS : ")]

	[SerializeField] private Fun_Spinner Spinner;
	[SerializeField] private Fun_TimerHendler TimerHendler;
	/// <summary>
	/// Order matters. Digit keys address boxes by index (key 1 is index 0, key 0 is index 9), and
	/// BET_SEND saves indices into this list that JOIN_OLD_GAME reads back, so reordering it
	/// misplaces restored bets.
	/// </summary>
	[SerializeField] private List<Fun_0To9_NumberHendler> AllBox_LIST = new List<Fun_0To9_NumberHendler>();

	[Space(10)]
	[Header("Lucky 12   OBJECT : ")]

	[SerializeField] private GameObject SpinX_Value_OBJ;
	[SerializeField] private Text Txt_CenterSpin_Number;

	[Space(10)]
	[Header("Lucky 12   ANIMATION : ")]
	public Animator TakeAnimator;
	public Animator SpinDimondAnimator;


	[Space(10)]
	[Header("Lucky 12   TEXT : ")]

	[SerializeField] private Toggle Toggle_AC;

	public Text TxtAdminText;

	[SerializeField] public Text TxtGameID;
	[SerializeField] public Text TxtTotalBalance;
	[SerializeField] public Text TxtWinChips;
	[SerializeField] public Text TxtPlayChips;
	[SerializeField] public Text Txt_DROW_TIME;

	/// <summary>
	/// Rotated directly by SET_SPIN_AT_START to show a past result without spinning.
	/// </summary>
	[SerializeField] private GameObject Spinner_Circle;





	/// <summary>
	/// Boxes that held chips in the last sent or restored bet, in AllBox_LIST order; CLICK_REPET
	/// replays exactly these.
	/// </summary>
	[SerializeField] private List<Fun_0To9_NumberHendler> Last_BETBOX_LIST = new List<Fun_0To9_NumberHendler>();
	[Space(10)]
	[Header("Lucky 12  BUTTON SLIDER : ")]

	public double TotalWin_Chips;
	public double TotalPlay_Chips;
	public bool Play_Plus;
	/// <summary>
	/// True while a win waits for the Take button. While it is set, board input and the bet, clear,
	/// double, repeat and cancel handlers do nothing.
	/// </summary>
	public bool Take;
	public bool BetPlaced;

	public JSONObject Last_BetSelected_List = new JSONObject();
	private float startTime;
	private float timer;
	/// <summary>
	/// Seconds the left button must stay down before held clicks start adding chips every frame.
	/// </summary>
	public float holdTime = 0.40f;
	private bool released = true;
	/// <summary>
	/// Sum of the chips in the last bet. Only BET_SEND computes it, and CLICK_REPET requires the
	/// balance to cover it.
	/// </summary>
	public int Last_Repet_Total_bet;
	/// <summary>
	/// Scratch flag for the right-click check in Update.
	/// </summary>
	private bool Box_Blank;


    /// <summary>
    /// Resets all round state before any Start runs, so the first request and later server handlers
    /// see known defaults.
    /// </summary>
    private void Awake()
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

    private void Start()
    {
        // Asks the server for the current game, then reports the auto-claim toggle so the server
        // knows the setting from the start.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.FUN_GAME_INFO(GameType_isBET));

        AC(Toggle_AC.isOn);

    }


    private void Update()
    {
        if (CLICK_ACTION)
        {
            if (!Take)
            {
                // Board input is ignored while the info panel is open; only an x scale of zero or
                // less counts as closed.
                if (Fun_GameInfo.Inst.transform.localScale.x <= 0)
                {
                    //Hold Down
                    if (Input.GetMouseButtonDown(0))
                    {
                        // Here released == true means the button is up and ready. Clearing it starts
                        // the hold timer, and only the mouse-up below sets it back.
                        if (released)
                        {

                            startTime = Time.time;
                            timer = startTime;
                            released = false;

                            // A 2D raycast with zero direction returns the collider under the
                            // cursor. Its box script is called directly, so every clickable 2D
                            // collider here must carry a Fun_0To9_NumberHendler.
                            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                            if (hit.collider != null)
                            {
                                Lucky12_SoundManager.Inst.PlaySFX(0);
                                hit.collider.gameObject.GetComponent<Fun_0To9_NumberHendler>().ON_CLICK_LEFT_MOUSE_BUTTON();

                                if (BTN_REPET.interactable)
                                {
                                    // Adding chips makes the board differ from the last bet, so
                                    // Repeat is turned off.
                                    BTN_REPET.interactable = false;
                                }
                            }
                        }
                    }

                    if (Input.GetMouseButtonDown(1))
                    {
                        // Starts true and is cleared by any box still showing a bet, so Repeat
                        // returns only when the right click leaves the whole board empty. Example:
                        // two boxes hold 10 each; removing one leaves the other's text, so Repeat
                        // stays off.
                        Box_Blank = true;
                        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                        if (hit.collider != null)
                        {
                            Lucky12_SoundManager.Inst.PlaySFX(0);
                            hit.collider.gameObject.GetComponent<Fun_0To9_NumberHendler>().On_Click_Right_Mouse();

                            for (var i = 0; i < AllBox_LIST.Count; i++)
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

                    // Once holdTime has passed, every frame the button stays down adds chips again
                    // to the box under the cursor. Example: a one-second hold at 60 fps gives one
                    // click at the press and about 36 more.
                    if (Input.GetKey(KeyCode.Mouse0))
                    {
                        if (!released)
                        {
                            timer += Time.deltaTime;
                            if (timer > startTime + holdTime)
                            {
                                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                                if (hit.collider != null)
                                {
                                    Lucky12_SoundManager.Inst.PlaySFX(0);
                                    hit.collider.gameObject.GetComponent<Fun_0To9_NumberHendler>().ON_CLICK_LEFT_MOUSE_BUTTON();

                                    if (BTN_REPET.interactable)
                                    {
                                        BTN_REPET.interactable = false;
                                    }
                                }


                            }
                        }
                    }


                    // Key 0 maps to index 9 and keys 1 to 9 map to indices 0 to 8. The else-if
                    // chain handles at most one digit per frame.
                    if (Input.GetKeyDown(KeyCode.Alpha0) || Input.GetKeyDown(KeyCode.Keypad0))
                    {
                        ButtonPress_Action(9);

                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1))
                    {
                        ButtonPress_Action(0);
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2))
                    {
                        ButtonPress_Action(1);
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3))
                    {

                        ButtonPress_Action(2);

                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4))
                    {

                        ButtonPress_Action(3);
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha5) || Input.GetKeyDown(KeyCode.Keypad5))
                    {

                        ButtonPress_Action(4);
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha6) || Input.GetKeyDown(KeyCode.Keypad6))
                    {

                        ButtonPress_Action(5);
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha7) || Input.GetKeyDown(KeyCode.Keypad7))
                    {

                        ButtonPress_Action(6);
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha8) || Input.GetKeyDown(KeyCode.Keypad8))
                    {

                        ButtonPress_Action(7);
                    }
                    else if (Input.GetKeyDown(KeyCode.Alpha9) || Input.GetKeyDown(KeyCode.Keypad9))
                    {

                        ButtonPress_Action(8);
                    }
                }
            }
        }
        //Hold Up
        if (Input.GetMouseButtonUp(0))
        {
            // Checked outside every gate, so a release during a locked phase or an open panel
            // still re-arms the next click.
            released = true;
        }
    }

    /// <summary>
    /// Keyboard path for a left click on one box, with the same sound and Repeat lock as a mouse
    /// click.
    /// </summary>
    private void ButtonPress_Action(int index)
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        AllBox_LIST[index].ON_CLICK_LEFT_MOUSE_BUTTON();

        BTN_REPET.interactable = false;
    }

    /// <summary>
    /// Sends the toggle's current state as the auto-claim setting; the value passed in is not what
    /// gets sent.
    /// </summary>
    public void AC(bool ac)
    {

        SocketHandler.Inst.SendData(SocketEventManager.Inst.FUN_AUTO_ON_OFF(Toggle_AC.isOn));
    }



    /// <summary>
    /// Passing true unlocks board input and the clear, repeat, double, cancel and bet buttons, and
    /// false locks them all. The Take button is left alone, and callers that want Cancel or Repeat
    /// set differently change them right after this call.
    /// </summary>
    internal void DISABLE_BUTTON_AFTER_10SEC(bool Enable_Disable)
    {
        CLICK_ACTION = Enable_Disable;

        BTN_CLEAR.interactable = Enable_Disable;

        BTN_REPET.interactable = Enable_Disable;
        BTN_DOUBLE.interactable = Enable_Disable;

        BTN_CENCEL_BET.interactable = Enable_Disable;
        BTN_BET.interactable = Enable_Disable;


    }


    /// <summary>
    /// Builds the bet from every box whose text is not empty. Example: index 2 shows "10" and index
    /// 5 shows "20", giving card_details {name2: 10, name5: 20}, saved indices [2,5], saved amounts
    /// ["10","20"] and a Last_Repet_Total_bet of 30. An empty board still sends a bet with no
    /// cards.
    /// </summary>
    public void BET_SEND()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            JSONObject mainObj = new JSONObject();

            JSONObject sender_data = new JSONObject();
            JSONObject data = new JSONObject();

            JSONObject ChipsObj = new JSONObject();
            JSONObject BetObj = new JSONObject();
            Last_BETBOX_LIST.Clear();

            BetObj.Clear();
            ChipsObj.Clear();
            Last_Repet_Total_bet = 0;
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                if (AllBox_LIST[i].Txt_MyBet.text != "")
                {
                    // Keyed by the box object's name; int.Parse throws if the box text is not a
                    // plain integer.
                    data.AddField(AllBox_LIST[i].name, int.Parse(AllBox_LIST[i].Txt_MyBet.text));
                    AllBox_LIST[i].My_Last_BetValue = AllBox_LIST[i].Txt_MyBet.text;
                    Last_BETBOX_LIST.Add(AllBox_LIST[i]);
                    BetObj.Add(i);
                    ChipsObj.Add(AllBox_LIST[i].Txt_MyBet.text);
                    Last_Repet_Total_bet = Last_Repet_Total_bet + int.Parse(AllBox_LIST[i].Txt_MyBet.text);
                }
            }
            if (data != null)
            {
                mainObj.AddField("en", "SINGLE_CHANCE_3D_PLACE_BET");
                mainObj.AddField("_id", GS.Inst._userData.Id);

                sender_data.AddField("card_details", data);
                mainObj.AddField("data", sender_data);

                mainObj.AddField("AC", CHECK_AC());


                SocketHandler.Inst.SendData(mainObj);

                // lastChipsfun_data holds box indices and lastBetfun_data holds chip amounts in
                // the same order, and JOIN_OLD_GAME pairs them by position.
                PlayerPrefs.SetString("lastChipsfun_data", BetObj.ToString());

                PlayerPrefs.SetString("lastBetfun_data", ChipsObj.ToString());

                PlayerPrefs.SetString("lastWiningfun_Number", Win_Number);

                Play_Plus = false;
                BetPlaced = true;

                BTN_REPET.interactable = true;
                // After sending, betting controls are locked until START_MAIN_TIMER unlocks them.
                // Repeat was set just above, but this call turns it off again. Cancel stays open
                // to take the bet back.
                DISABLE_BUTTON_AFTER_10SEC(false);
                BTN_CENCEL_BET.interactable = true;
            }
        }
    }


    /// <summary>
    /// Empties every box, the same work CLEAR_FOR_NEW_ROUND does.
    /// </summary>
    private void Clear_Old_Bet_List()
    {
        for (var i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();

        }
    }






    /// <summary>
    /// Returns the auto-claim toggle state and also plays the click sound, so BET_SEND plays it
    /// twice.
    /// </summary>
    private bool CHECK_AC()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        bool isAC = false;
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



    /// <summary>
    /// Restores a rejoined game from the server snapshot: balance, stakes and win, the history and
    /// the wheel's last result, then the phase (betting timer or spin), then the chips of a bet
    /// already placed.
    /// </summary>
    public void JOIN_OLD_GAME(JSONObject data)
    {
        PreeLoader.Inst.Stop_Loader();

        Take = false;
        string GameState = data.GetField("game_state").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        if (!Take)
        {
            Win_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        }
        else
        {
            Win_Number = PlayerPrefs.GetString("lastWiningfun_Number");
        }


        // The server's wallet replaces the locally held balance before the board text is
        // refreshed.
        GS.Inst._userData.TotalChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        TotalPlay_Chips = double.Parse(data.GetField("user_total_bet").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        TotalWin_Chips = double.Parse(data.GetField("win").ToString().Trim(Casino_Config.Inst.trim_char_arry));

        GameType_isBET = false;
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        // A positive server total means this player already bet in the running round.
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
            Fun_History.Inst.SET_HISTO(data);


            // Takes history entry 9, so last_win_cards must hold at least ten entries. Only the
            // text before the first '|' is kept as the digit.
            string lastWinNumber = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];

            SHOW_SPINED_VALUE(lastWinNumber);

            SET_SPIN_AT_START(lastWinNumber);

        }
        else
        {

            if (PlayerPrefs.HasKey("LastHistfun_Data"))
            {
                JSONObject histData = new JSONObject(PlayerPrefs.GetString("LastHistfun_Data"));
                if (histData != null)
                {
                    string lastWinNumber = histData.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];

                    SHOW_SPINED_VALUE(lastWinNumber);

                    SET_SPIN_AT_START(lastWinNumber);


                    Fun_History.Inst.SET_HISTO(histData);

                }
                else
                {
                    Fun_History.Inst.SET_HISTO(data);

                    string lastWinNumber = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];

                    SHOW_SPINED_VALUE(lastWinNumber);

                    SET_SPIN_AT_START(lastWinNumber);

                }
            }
            else
            {
                Fun_History.Inst.SET_HISTO(data);


                string lastWinNumber = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];

                SHOW_SPINED_VALUE(lastWinNumber);

                SET_SPIN_AT_START(lastWinNumber);
            }

        }


        Board_TEXT_DATA_SET();

        switch (GameState)
        {

            case "game_timer_start":

                GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                // A timer of 1 or less leaves the board and buttons as they were.
                if (GameMainTimer > 1)
                {
                    TxtPlayChips.text = "0";
                    // With 10 seconds or less left, the window counts as closed, so a late rejoin
                    // can neither bet nor cancel. Example: timer 8 locks everything; timer 25
                    // unlocks it.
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
                    TimerHendler.StartTimerAnim(GameMainTimer, 60, true);

                    BTN_REPET.interactable = false;
                }
                break;
            case "start_spin":
                DISABLE_BUTTON_AFTER_10SEC(false);

                GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                // On rejoin the spinner turns for the spin time left, or stops at once when none
                // is left.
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

            if (PlayerPrefs.HasKey("lastChipsfun_data"))
            {
                JSONObject BetList = new JSONObject(PlayerPrefs.GetString("lastChipsfun_data"));
                JSONObject ChipsList = new JSONObject(PlayerPrefs.GetString("lastBetfun_data"));

                Last_BETBOX_LIST.Clear();
                for (int i = 0; i < BetList.Count; i++)
                {
                    Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(BetList[i].ToString())]);
                    Last_BETBOX_LIST[i].My_Last_BetValue = ChipsList[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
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

            if (TotalPlay_Chips > 0)
            {
                if (PlayerPrefs.HasKey("lastChipsfun_data"))
                {
                    JSONObject BetList = new JSONObject(PlayerPrefs.GetString("lastChipsfun_data"));
                    JSONObject ChipsList = new JSONObject(PlayerPrefs.GetString("lastBetfun_data"));

                    Last_BETBOX_LIST.Clear();
                    for (int i = 0; i < BetList.Count; i++)
                    {
                        // Each stored index picks a box, and the amount at the same position
                        // becomes its last bet. An index outside AllBox_LIST, or fewer amounts
                        // than indices, throws.
                        Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(BetList[i].ToString())]);
                        Last_BETBOX_LIST[i].My_Last_BetValue = ChipsList[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    }

                    TxtPlayChips.text = "0";
                    for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                    {
                        Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                    }

                    // A bet already placed this round restores its chips and keeps the controls
                    // locked, Repeat included.
                    DISABLE_BUTTON_AFTER_10SEC(false);
                    BTN_REPET.interactable = false;
                }
            }
        }
    }


    /// <summary>
    /// Refreshes the game ID and balance only; Board_TEXT_DATA_SET also writes the win amount.
    /// </summary>
    public void Board_DATA_SET()
    {

        TxtGameID.text = "GAME ID : " + GameID;

        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();

    }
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
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 322f);
                break;

            case "1":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 0f);
                break;

            case "2":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 35f);
                break;

            case "3":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 71f);
                break;

            case "4":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 109f);
                break;

            case "5":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 143f);
                break;

            case "6":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 180f);
                break;

            case "7":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 215f);
                break;

            case "8":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 251f);

                break;

            case "9":
                Spinner_Circle.transform.rotation = Quaternion.Euler(0, 0, 287f);

                break;

        }
    }
    /// <summary>
    /// Server signal that betting opens: it stops any pre-round countdown, closes the win popup,
    /// starts the timer animation and unlocks the controls.
    /// </summary>
    internal void START_MAIN_TIMER(JSONObject data)
    {

        // Clearing Is_Exit lets CLOSE_GAME leave again during the new betting phase.
        GS.Inst.Is_Exit = false;
        Lucky12_SoundManager.Inst.PlaySFX_SPIN(3);

        STOP_ROUND_TIMER();

        Fun_Congratulation.Inst.CLOSE_CONGRATS();


        GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtGameID.text = "GAME ID : " + GameID;


        TimerHendler.StartTimerAnim(0, GameMainTimer, false);



        // A win still waiting to be taken keeps its chips on the board; otherwise the board is
        // wiped for the new round.
        if (!Take)
        {
            CLEAR_FOR_NEW_ROUND();
            TxtPlayChips.text = "0";
        }

        // Controls unlock even when Take is set, but Update and the button handlers check Take
        // themselves, so betting stays blocked until the win is claimed.
        DISABLE_BUTTON_AFTER_10SEC(true);
        BTN_CENCEL_BET.interactable = true;

    }


    public void WinPoint_Clear()
    {
        TxtWinChips.text = "0";
    }




    /// <summary>
    /// Stopping first keeps two repeating invokes from stacking and counting down twice per second.
    /// </summary>
    internal void START_NEW_ROUND(JSONObject data)
    {
        STOP_ROUND_TIMER();

        RoundStartTimer = int.Parse(data.GetField("time").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        AdminMessage = data.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        TxtAdminText.text = AdminMessage + " in " + RoundStartTimer;

        InvokeRepeating(nameof(start_roundtimer), 1f, 1f);

    }

    /// <summary>
    /// Example with time 3: the start shows "in 3", then each second shows "in 2", then "in 1",
    /// then "in 0". That last text is replaced at once by "Place your chips", and the repeat is
    /// cancelled.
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
            CancelInvoke(nameof(start_roundtimer));
            TxtAdminText.text = "Place your chips";
        }
    }
    /// <summary>
    /// Unlike the natural end of the countdown, this leaves the admin text empty.
    /// </summary>
    private void STOP_ROUND_TIMER()
    {
        TxtAdminText.text = "";
        RoundStartTimer = 0;
        AdminMessage = "";
        CancelInvoke(nameof(start_roundtimer));
    }

    /// <summary>
    /// Hides the previous result box, stores the winning digit and reward, and hands the spin time
    /// and digit to the spinner.
    /// </summary>
    internal void START_SPIN(JSONObject data)
    {
        ClOSE_SPINED_VALUE();
        //START SPIN SOUND
        Lucky12_SoundManager.Inst.PlaySFX_SPIN(1);

        GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));


        Win_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        X_Value = data.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        Spinner.AutomaticStartSpinner(GameSpinTimer, int.Parse(Win_Number));


    }
    /// <summary>
    /// Shows the digit in the result box and shows or hides the multiplier badge depending on
    /// X_Value. On a rejoin before any spin, X_Value is still "0" from Awake, so the badge closes.
    /// </summary>
    public void SHOW_SPINED_VALUE(string no)
    {
        Txt_CenterSpin_Number.text = no;
        // GameObject.Find searches active objects only, so the WinValueBox object must stay
        // active; scaling it to zero hides it instead.
        iTween.ScaleTo(GameObject.Find("WinValueBox").gameObject, iTween.Hash("x", 1f, "y", 1f, "z", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
        if (int.Parse(X_Value) != 0)
        {
            // Example: X_Value "2" loads the sprite at Resources/XValues/2.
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
        iTween.ScaleTo(GameObject.Find("WinValueBox").gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
    }

    /// <summary>
    /// The balance checked is the on-screen text parsed as a float; each box then doubles its own
    /// stake.
    /// </summary>
    public void CLICK_DOUBLE()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            if (float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount)
            {

                for (int i = 0; i < AllBox_LIST.Count; i++)
                {
                    AllBox_LIST[i].IM_DOUBLE();

                }

            }

        }
    }
    /// <summary>
    /// Besides emptying the boxes, it re-enables Repeat and zeroes the win shown on the board.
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


    private void CLEAR_FOR_NEW_ROUND()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }
    /// <summary>
    /// Only the server request removes the stake. Local boxes keep their chips, and no click sound
    /// plays.
    /// </summary>
    public void CLICK_CENCEL_BET()
    {
        if (!Take)
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.FUN_CANCEL_BET_BUTTON());
            Play_Plus = true;
            BetPlaced = false;
            DISABLE_BUTTON_AFTER_10SEC(true);
        }
    }
    /// <summary>
    /// Replays the last bet only if the displayed balance covers it. Example: last bet 30 with a
    /// balance of 25 does nothing, while a balance of 40 puts the chips back on the saved boxes.
    /// </summary>
    public void CLICK_REPET()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            if (float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount && float.Parse(TxtTotalBalance.text) >= Last_Repet_Total_bet)
            {
                TxtPlayChips.text = "0";
                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET();
                }
                BTN_REPET.interactable = false;

            }
        }
    }

    /// <summary>
    /// Claims a waiting win, clears the board and resets the Take button's look. Take itself is not
    /// cleared here; JOIN_OLD_GAME resets it.
    /// </summary>
    public void TAKE()
    {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        if (Take)
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.FUN_CLAIM());
            CLEAR_FOR_NEW_ROUND();

            TakeAnimator.enabled = false;

            BTN_REPET.interactable = true;

            BTN_TAKE.transform.gameObject.GetComponent<Image>().color = Color.white;
            BTN_TAKE.transform.localScale = Vector3.one;

        }
    }


    /// <summary>
    /// Shows the next draw time; unless a win is waiting, it ends the bet, stores the result digit
    /// and adds the round to history.
    /// </summary>
    internal void WINNING_SCREEN(JSONObject data)
    {


        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        if (!Take)
        {
            BetPlaced = false;


            // JOIN_OLD_GAME reads this key only for a win waiting to be taken.
            PlayerPrefs.SetString("lastWiningfun_Number", Win_Number);

            Fun_History.Inst.SET_HISTO(data);

        }
    }
    /// <summary>
    /// Shows the win amount and popup. With auto-claim on, Take stays false and no Take button
    /// appears; with it off, the Take button and its animation are enabled.
    /// </summary>
    internal void CONGO_WINNING(JSONObject data)
    {
        if (!Take)
        {

            Lucky12_SoundManager.Inst.PlaySFX(2);

            // With auto-claim off the win waits to be taken.
            Take = !Toggle_AC.isOn;


            TotalWin_Chips = double.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));

            Fun_Congratulation.Inst.OPEN_CONGRATS(TotalWin_Chips.ToString());

            TxtWinChips.text = TotalWin_Chips.ToString();

            PlayerPrefs.SetString("lastWiningfun_Number", Win_Number);

            if (Take)
            {
                BTN_TAKE.interactable = true;
                TakeAnimator.enabled = true;
            }

        }
    }




    /// <summary>
    /// While Is_Exit is set, leaving is refused with a message; otherwise it clears the bet system,
    /// shows the loader and asks the server to close the game.
    /// </summary>
    public void CLOSE_GAME()
    {
        if(!GS.Inst.Is_Exit)
        {
        Lucky12_SoundManager.Inst.PlaySFX(0);
        Fun_EventSystem.Inst.BET_SYSTEM_CLEAR();
        PreeLoader.Inst.Show();
        SocketHandler.Inst.SendData(SocketEventManager.Inst.FUN_CLOSE_GAME());
        }
        else
        {
            CommenMSG.Inst.MSG("EXIT","You can not exit when time less or equals 10 second or spin is running. Please wait for new round started");
        }

    }



}
