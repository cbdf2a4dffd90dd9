/*
 * Runs the board of a three-digit number game: mouse clicks found by 2D raycasts go to
 * NumberBox_Hendler boxes, pending bets sit in per-group lists as "number-amount" strings, and
 * BET_SEND packs them into one socket message and saves them to PlayerPrefs. Server events arrive
 * through START_NEW_ROUND, START_MAIN_TIMER, START_SPIN, WINNING_SCREEN, CONGO_WINNING and
 * JOIN_OLD_GAME. These drive the countdowns, the three spinners and the winner marks from a
 * "d-d-d" win card. CLICK_ACTION gates board input, and Take switches most actions off. Awake must
 * run before other scripts use Inst.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One instance per scene. Other scripts reach it through Inst, and the buttons found by name in
/// Start call back into its private handlers.
/// </summary>
public class DoubleChanceHendler : MonoBehaviour {
  #region Public_Variable
  /// <summary>
  /// Set in Awake. If a second instance wakes, it replaces the first here.
  /// </summary>
  public static DoubleChanceHendler Inst;
  [HideInInspector]
  public int Selected_Bet_Amount;
  /// <summary>
  /// Seconds from the server. GameMainTimer is the betting phase, GameSpinTimer the spin, and
  /// RoundStartTimer is counted down once a second by start_roundtimer.
  /// </summary>
  [HideInInspector]
  internal int GameMainTimer, GameSpinTimer, RoundStartTimer;
  #endregion

  #region Private_Variable
  /// <summary>
  /// Receives the betting countdown through StartTimerAnim in START_MAIN_TIMER and JOIN_OLD_GAME.
  /// </summary>
  [SerializeField] private Triple_Timer_Henlder TimerHendler;
  /// <summary>
  /// AllBox_LIST is scanned for drawing restored bets, for resetting, and for the right-click empty
  /// check. Last_BETBOX_LIST is replayed by CLICK_REPET. TOP_BLUE_BUTTON_LIST is indexed 0 to 9 by
  /// the hundreds digit of the win number, so it needs ten entries.
  /// </summary>
  [SerializeField] private List<NumberBox_Hendler> AllBox_LIST, Last_BETBOX_LIST, TOP_BLUE_BUTTON_LIST;
  /// <summary>
  /// GameType_isBET is sent with the game-info request in Start and set false on rejoin.
  /// CLICK_ACTION must be true for Update to read any board click; DISABLE_BUTTON_AFTER_10SEC sets
  /// it together with the four bet buttons.
  /// </summary>
  [HideInInspector]
  public bool GameType_isBET, CLICK_ACTION;

  /// <summary>
  /// Its isOn value is what AC and CHECK_AC send to the server.
  /// </summary>
  [SerializeField] private Toggle Toggle_AC;
  /// <summary>
  /// TxtTotalBalance is also the balance source for the repeat, double and rebet checks, which
  /// parse its text as a float, so it must hold a plain number. TxtPlayChips is parsed as an int
  /// whenever amounts are added to it.
  /// </summary>
  [SerializeField] public Text TxtGameID, TxtTotalBalance, TxtWinChips, TxtPlayChips, Txt_DROW_TIME;

  /// <summary>
  /// Ticket text sent by TICKET_CLAIM once it is longer than three characters.
  /// </summary>
  [SerializeField] private InputField InputTicket_Text;

  [HideInInspector]
  public double MyTotal_Balance, TotalWin_Chips, TotalPlay_Chips;
  /// <summary>
  /// Winning number as three digits joined by dashes, for example "4-7-2". SET_SPIN_AT_START,
  /// START_SPIN and SET_WIN_BOX_STAR all split it on '-' and expect three integer parts.
  /// </summary>
  [HideInInspector]
  internal string WinCard;
  /// <summary>
  /// Looked up again by name in Start, replacing whatever the Inspector held.
  /// </summary>
  public Text TxtSpined_Value;
  /// <summary>
  /// Turned on in JOIN_OLD_GAME while a take is pending, and off again in TAKE.
  /// </summary>
  public Animator TakeAnimator;

  /// <summary>
  /// Rotated straight to the winning digits on rejoin by SET_SPIN_AT_START, one wheel per digit,
  /// without any spin.
  /// </summary>
  [SerializeField] private GameObject Spinner_Circle1, Spinner_Circle2, Spinner_Circle3;
  /// <summary>
  /// Entries 0, 1 and 2 get the first, second and third digit in START_SPIN, so the list needs at
  /// least three spinners.
  /// </summary>
  public List<SpinDoubleChanse> All_Spinner;

  /// <summary>
  /// BTN_REPET_BTN's interactable state is switched by many methods below. It decides whether the
  /// last bet may be repeated.
  /// </summary>
  public Button BTN_INFO_BTN, BTN_CLEAR_BTN, BTN_REPET_BTN, BTN_DOUBLE_BTN, BTN_BET_BTN, BTN_TAKE;

  public string GameID = "";
  private string AdminMessage = "";
  public Text TxtAdminText;
  /// <summary>
  /// Triple group currently shown on the board, "000" to "900". CHECK_AND_SET_ALREDY_CLICKET_BOX
  /// saves it under LastTopBlueClick, BTN_DOUBLE skips that group, and the rebet drawing turns it
  /// into a list index.
  /// </summary>
  public string selected_Tripple_TopNo;
  public Sprite WinnerBox_IMG;

  private int spinTime;
  /// <summary>
  /// Advanced by deltaTime while a mouse button is held. It is shared by both buttons, as is
  /// startTime.
  /// </summary>
  private float timer;
  private Coroutine _coroutine;
  public bool Play_Plus;
  public bool Take;
  public bool BetPlaced;
  /// <summary>
  /// Time.time of the last press. A held button starts repeating once timer passes startTime +
  /// holdTime.
  /// </summary>
  private float startTime;
  private float timerHold;
  /// <summary>
  /// After a right click, stays true only if no bet box (Arrow and SNOTOP boxes aside) still shows
  /// an amount.
  /// </summary>
  private bool Box_Blank;
  /// <summary>
  /// Seconds a button must stay down before the held click repeats on every frame.
  /// </summary>
  public float holdTime = 0.4f;
  /// <summary>
  /// False from a left press until its release. It blocks a fresh press from counting again and
  /// arms the hold repeat; released1 does the same for the right button.
  /// </summary>
  private bool released = true;
  private bool released1 = true;

  #endregion


  #region List

  /// <summary>
  /// Pending bets of the current round, each entry "number-amount" such as "7-10", "72-10" or
  /// "472-10". Single0To9 holds one-digit numbers, Double00To99 two-digit ones, and each TrippleN00
  /// the three-digit numbers of that hundred.
  /// </summary>
  public List<string> Single0To9, Double00To99, Tripple000, Tripple100, Tripple200, Tripple300, Tripple400, Tripple500, Tripple600, Tripple700, Tripple800, Tripple900;

  /// <summary>
  /// Copies of the pending lists made by BET_SEND after clearing them. BTN_REBET puts them back
  /// into the pending lists.
  /// </summary>
  public List<string> LAST_BET_Single0To9, LAST_BET_Double00To99, LAST_BET_Tripple000, LAST_BET_Tripple100, LAST_BET_Tripple200, LAST_BET_Tripple300, LAST_BET_Tripple400, LAST_BET_Tripple500, LAST_BET_Tripple600, LAST_BET_Tripple700, LAST_BET_Tripple800, LAST_BET_Tripple900;

  #endregion

  /// <summary>
  /// Sets Inst in Awake so that other scripts' Start methods can already use it. The board starts
  /// with no triple group selected.
  /// </summary>
  private void Awake() {
    Inst = this;
    selected_Tripple_TopNo = "";
  }

  // Start is called before the first frame update
  private void Start() {
    // Round flags start cleared: no bet placed, no take pending, no win card, no game id and all
    // timers at zero.
    MyTotal_Balance = 200;
    GameType_isBET = true;
    CLICK_ACTION = false;
    Play_Plus = true;
    BetPlaced = false;
    RoundStartTimer = GameMainTimer = GameSpinTimer = 0;
    WinCard = "";
    GameID = "";
    Take = false;

    // GameObject.Find returns null when no active object has this exact name, and then
    // GetComponent throws. The same holds for each button name below.
    TxtSpined_Value = GameObject.Find("TxtSpinValue").GetComponent<Text>();

    GameObject.Find("BTN_Double").GetComponent<Button>().onClick.AddListener(BTN_DOUBLE);
    GameObject.Find("BTN_Bet").GetComponent<Button>().onClick.AddListener(BTN_BET);
    GameObject.Find("BTN_REBet").GetComponent<Button>().onClick.AddListener(BTN_REBET);
    GameObject.Find("BTN_CLEAR").GetComponent<Button>().onClick.AddListener(BTN_CLEAR);
    GameObject.Find("BTN_Close").GetComponent<Button>().onClick.AddListener(BTN_CLOSE);

    // Board input is switched on only after every button listener is wired.
    CLICK_ACTION = true;

    // Requests game info with GameType_isBET still true, then reports the current auto toggle
    // state through AC.
    SocketHandler.Inst.SendData(SocketEventManager.Inst.TRIPLE_GAME_INFO(GameType_isBET));
    AC(Toggle_AC.isOn);
  }

  // Update is called once per frame
  void Update() {
    // Board input is read only while CLICK_ACTION is on and Tripple_GameInfoManager's object is
    // scaled to zero or less on x.
    if (CLICK_ACTION) {
      // Without a pending take, left clicks and right clicks go to the box under the cursor, and
      // either can repeat while held.
      if (!Take && Tripple_GameInfoManager.Inst.transform.localScale.x <= 0) {
        if (Input.GetMouseButtonDown(0)) {
          // released stays false from a press until the left button goes up, so one press
          // places one chip here. Holding is handled further down.
          if (released) {
            startTime = Time.time;
            timer = startTime;
            released = false;

            // A raycast with a zero direction only tests the point under the cursor, so it returns
            // the 2D collider there. Every such collider must carry a NumberBox_Hendler, or
            // GetComponent yields null and the call throws.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null) {
              // Click sound index 0, the same one the button handlers play.
              Tripple_Soundmanagere.Inst.PlaySFX(0);
              hit.collider.gameObject.GetComponent<NumberBox_Hendler>().ON_CLICK_LEFT_MOUSE_BUTTON();
              // Any new chip makes repeating the last bet unavailable.
              if (BTN_REPET_BTN.interactable) {
                BTN_REPET_BTN.interactable = false;
              }
            }
          }
        }
        // A right press passes the click to ON_CLICK_RIGHT_MOUSE_BUTTON on the hit box, then
        // checks the whole board for remaining amounts.
        if (Input.GetMouseButtonDown(1)) {
          if (released1) {
            startTime = Time.time;
            timer = startTime;
            released1 = false;
            Box_Blank = true;

            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit.collider != null) {
              Tripple_Soundmanagere.Inst.PlaySFX(0);
              hit.collider.gameObject.GetComponent<NumberBox_Hendler>().ON_CLICK_RIGHT_MOUSE_BUTTON();
              // Any bet box other than Arrow and SNOTOP with a non-empty Txt_MyBet clears
              // Box_Blank. For example, after removing the only chip every Txt_MyBet is empty,
              // Box_Blank stays true, and the repeat button is enabled again.
              for (int i = 0; i < AllBox_LIST.Count; i++) {
                if (AllBox_LIST[i].BoxType != "Arrow" && AllBox_LIST[i].BoxType != "SNOTOP" && AllBox_LIST[i].Txt_MyBet.text != "") {
                  Box_Blank = false;
                }
              }
              if (Box_Blank) {
                BTN_REPET_BTN.interactable = true;
              } else {
                BTN_REPET_BTN.interactable = false;
              }
            }
          }
        }

        // GetKey is true on every frame the left button is down, including the press frame.
        // Example: a press at Time.time 10.0 with holdTime 0.4 starts timer at 10.0. It grows by
        // each frame's deltaTime, and once past 10.4 the box under the cursor gets a click on
        // every frame until release, so the repeat rate follows the frame rate.
        if (Input.GetKey(KeyCode.Mouse0)) {
          if (!released) {
            timer += Time.deltaTime;
            if (timer > startTime + holdTime) {
              RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
              if (hit.collider != null) {
                Tripple_Soundmanagere.Inst.PlaySFX(0);
                hit.collider.gameObject.GetComponent<NumberBox_Hendler>().ON_CLICK_LEFT_MOUSE_BUTTON();
                if (BTN_REPET_BTN.interactable) {
                  BTN_REPET_BTN.interactable = false;
                }
              }
            }
          }
        }

        // Same hold repeat for the right button. Because timer and startTime are shared, holding
        // both buttons adds deltaTime twice per frame and the later press resets the start for
        // both.
        if (Input.GetKey(KeyCode.Mouse1)) {
          if (!released1) {
            timer += Time.deltaTime;
            if (timer > startTime + holdTime) {
              Box_Blank = true;

              RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
              if (hit.collider != null) {
                Tripple_Soundmanagere.Inst.PlaySFX(0);
                hit.collider.gameObject.GetComponent<NumberBox_Hendler>().ON_CLICK_RIGHT_MOUSE_BUTTON();

                for (int i = 0; i < AllBox_LIST.Count; i++) {
                  if (AllBox_LIST[i].BoxType != "Arrow" && AllBox_LIST[i].BoxType != "SNOTOP" && AllBox_LIST[i].Txt_MyBet.text != "") {
                    Box_Blank = false;
                  }
                }
                if (Box_Blank) {
                  BTN_REPET_BTN.interactable = true;
                } else {
                  BTN_REPET_BTN.interactable = false;
                }
              }

            }
          }
        }
      }
      else if (Tripple_GameInfoManager.Inst.transform.localScale.x <= 0) {
        // With a take pending, only left presses are read, without hold repeat, and they go to
        // ONCLICK_BLUE_LINE on the hit box.
        if (Input.GetMouseButtonDown(0)) {
          RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
          if (hit.collider != null) {
            Tripple_Soundmanagere.Inst.PlaySFX(0);
            hit.collider.gameObject.GetComponent<NumberBox_Hendler>().ONCLICK_BLUE_LINE();
          }
        }
      }
    }
    // A release counts even while the board is locked, so the next press starts afresh.
    if (Input.GetMouseButtonUp(0)) {
      released = true;
    }
    if (Input.GetMouseButtonUp(1)) {
      released1 = true;
    }
  }

  /// <summary>
  /// Rebuilds the board from a server snapshot when rejoining: wallet, bet and win totals, win
  /// card, wheels, history, and the countdown or spin of the current phase. Each field is read as
  /// text, trimmed with Casino_Config's trim characters and parsed, so a non-numeric value makes
  /// double.Parse or int.Parse throw.
  /// </summary>
  public void JOIN_OLD_GAME(JSONObject data) {
    PreeLoader.Inst.Stop_Loader();
    Take = false;
    string game_state = data.GetField("game_state").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    // The wallet goes into GS.Inst's user data, which Board_TEXT_DATA_SET then writes to the
    // balance label.
    GS.Inst._userData.TotalChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));

    TotalPlay_Chips = double.Parse(data.GetField("user_total_bet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
    TotalWin_Chips = double.Parse(data.GetField("win").ToString().Trim(Casino_Config.Inst.trim_char_arry));
    GameType_isBET = false;

    // next_deal_time is shown as the server sends it, without parsing.
    Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);

    // A positive user_total_bet means chips are already in for this round. BetPlaced is set and
    // the board is locked further down.
    if (TotalPlay_Chips > 0) {
      BetPlaced = true;
      TxtPlayChips.text = TotalPlay_Chips.ToString();
    } else {
      BetPlaced = false;
    }
    Board_TEXT_DATA_SET();

    if (!Take) {
      // The server's win card positions the wheels, shows the number and marks the winning boxes
      // before the history strip is filled.
      WinCard = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
      SET_SPIN_AT_START();
      SHOW_SPINED_VALUE();
      SET_WIN_BOX_STAR();
      // last_win_cards is handed on as a JSON value and not parsed here.
      Tripple_WinHistoryManager.Inst.Playing_History_SET(data.GetField("last_win_cards"));
    }
    else {
      if (PlayerPrefs.HasKey("LastHistTRP_Data")) {
        if (PlayerPrefs.HasKey("lastWiningTRP")) {
          WinCard = PlayerPrefs.GetString("lastWiningTRP");
        }
        JSONObject json_objData = new JSONObject(PlayerPrefs.GetString("LastHistTRP_Data"));
        if (json_objData != null) {
          SET_SPIN_AT_START();
          SHOW_SPINED_VALUE();
          SET_WIN_BOX_STAR();
          Tripple_WinHistoryManager.Inst.Playing_History_SET(json_objData);
        } else {
          WinCard = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
          SET_SPIN_AT_START();
          SHOW_SPINED_VALUE();
          SET_WIN_BOX_STAR();
          Tripple_WinHistoryManager.Inst.Playing_History_SET(data.GetField("last_win_cards"));
        }
      } else {
        WinCard = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        SET_SPIN_AT_START();
        SHOW_SPINED_VALUE();
        SET_WIN_BOX_STAR();
        Tripple_WinHistoryManager.Inst.Playing_History_SET(data.GetField("last_win_cards"));
      }
    }


    // Only two states change the board. During betting the countdown resumes, during a spin the
    // wheels spin toward the server's win card, and any other state leaves the board as set above.
    switch (game_state) {
      case "game_timer_start":
        GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        // A timer of 0 or 1 leaves the countdown and buttons as they are. With 10 seconds or fewer
        // left the board is locked: for example, timer 8 disables input and timer 45 enables it.
        if (GameMainTimer > 1) {
          if (!BetPlaced) {
            TxtPlayChips.text = "0";
            TxtAdminText.text = "Place your chips";
          }

          if (GameMainTimer <= 10) {
            DISABLE_BUTTON_AFTER_10SEC(false);
          } else {
            DISABLE_BUTTON_AFTER_10SEC(true);
          }
          TimerHendler.StartTimerAnim(GameMainTimer, 120f, true);
          BTN_REPET_BTN.interactable = false;
        }

        break;
      case "start_spin":
        // The board stays locked for the whole spin.
        DISABLE_BUTTON_AFTER_10SEC(false);
        GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        // On rejoin the spin runs for the time left, or stops at once when none is left.
        if (GameSpinTimer >= 0) {
          START_SPIN(data);
        }
        break;
      default:
        break;
    }
    if (Take) {
      TakeAnimator.enabled = true;
      BTN_TAKE.interactable = true;
      SET_OLD_BET();
      BTN_REPET_BTN.interactable = false;
    } else {
      TakeAnimator.enabled = false;
      // With chips already placed, the saved bet is redrawn from PlayerPrefs and the board is
      // locked for the rest of the round.
      if (TotalPlay_Chips > 0) {
        SET_OLD_BET();
        DISABLE_BUTTON_AFTER_10SEC(false);
        BTN_REPET_BTN.interactable = false;
      }
    }

    // Runs last, so a placed bet keeps the board locked even when the game_timer_start case
    // enabled it above.
    if (BetPlaced) {
      DISABLE_BUTTON_AFTER_10SEC(false);
    }
  }
  /// <summary>
  /// Writes only the id and wallet labels. Board_TEXT_DATA_SET also rewrites the win label.
  /// </summary>
  public void Board_DATA_SET() {
    TxtGameID.text = GameID;
    TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
  }
  public void Board_TEXT_DATA_SET() {
    TxtGameID.text = GameID;
    TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
    // A TotalWin_Chips of 250 shows as "WIN : ₹250".
    TxtWinChips.text = "WIN : ₹" + TotalWin_Chips;
  }
  /// <summary>
  /// Sends the same close request as BTN_CLOSE but without its Is_Exit check.
  /// </summary>
  public void BTN_CLOSE_DIRECT() {
    PreeLoader.Inst.Show();
    SocketHandler.Inst.SendData(SocketEventManager.Inst.TRIPLE_CLOSE_GAME());
    EventSetup.Inst.EVENT_SYSTEM_NUMBER_CLEAR();
  }
  /// <summary>
  /// Restores the bet placed earlier this round from PlayerPrefs: first the shown triple group
  /// (default "000"), then the twelve arrays BET_SEND saved, then the drawn boxes. Entries are
  /// appended to the pending lists rather than replacing them.
  /// </summary>
  public void SET_OLD_BET() {
    if (PlayerPrefs.HasKey("LastTopBlueClick"))
      selected_Tripple_TopNo = PlayerPrefs.GetString("LastTopBlueClick");
    else
      selected_Tripple_TopNo = "000";

    // Each key holds the JSON array of "number-amount" strings written by BET_SEND.
    JSONObject single0to9_Bet = new JSONObject(PlayerPrefs.GetString("single0to9_Bet"));
    JSONObject double00to99_Bet = new JSONObject(PlayerPrefs.GetString("double00to99_Bet"));
    JSONObject tripple000_Bet = new JSONObject(PlayerPrefs.GetString("tripple000_Bet"));
    JSONObject tripple100_Bet = new JSONObject(PlayerPrefs.GetString("tripple100_Bet"));
    JSONObject tripple200_Bet = new JSONObject(PlayerPrefs.GetString("tripple200_Bet"));
    JSONObject tripple300_Bet = new JSONObject(PlayerPrefs.GetString("tripple300_Bet"));
    JSONObject tripple400_Bet = new JSONObject(PlayerPrefs.GetString("tripple400_Bet"));
    JSONObject tripple500_Bet = new JSONObject(PlayerPrefs.GetString("tripple500_Bet"));
    JSONObject tripple600_Bet = new JSONObject(PlayerPrefs.GetString("tripple600_Bet"));
    JSONObject tripple700_Bet = new JSONObject(PlayerPrefs.GetString("tripple700_Bet"));
    JSONObject tripple800_Bet = new JSONObject(PlayerPrefs.GetString("tripple800_Bet"));
    JSONObject tripple900_Bet = new JSONObject(PlayerPrefs.GetString("tripple900_Bet"));

    // Each item is trimmed with the configured trim characters before it is stored, the same
    // treatment every server field gets.
    for (int i = 0; i < single0to9_Bet.Count; i++) {
      Single0To9.Add(single0to9_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < double00to99_Bet.Count; i++) {
      Double00To99.Add(double00to99_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < tripple000_Bet.Count; i++) {
      Tripple000.Add(tripple000_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < tripple100_Bet.Count; i++) {
      Tripple100.Add(tripple100_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < tripple200_Bet.Count; i++) {
      Tripple200.Add(tripple200_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < tripple300_Bet.Count; i++) {
      Tripple300.Add(tripple300_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < tripple400_Bet.Count; i++) {
      Tripple400.Add(tripple400_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < tripple500_Bet.Count; i++) {
      Tripple500.Add(tripple500_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < tripple600_Bet.Count; i++) {
      Tripple600.Add(tripple600_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < tripple700_Bet.Count; i++) {
      Tripple700.Add(tripple700_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < tripple800_Bet.Count; i++) {
      Tripple800.Add(tripple800_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    for (int i = 0; i < tripple900_Bet.Count; i++) {
      Tripple900.Add(tripple900_Bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }

    // Draws the triple boxes of the restored group and adds their amounts to the play-chips label.
    // Single and double boxes are drawn below without touching that label.
    CHECK_AND_SET_ALREDY_CLICKET_BOX();

    // Marks each single box whose label equals a saved number. A line break goes after the number,
    // the amount goes into Txt_MyBet, the Selected sprite is loaded from Resources, and the number
    // turns white. For example, entry "7-10" turns the box labelled "7" into "7\n" showing 10, and
    // that label no longer matches "7" afterwards.
    for (int i = 0; i < SingleBoxHenlder.Inst._SingleBoxList.Count; i++) {
      if (SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().BoxType.Equals("SNO")) {
        for (int j = 0; j < Single0To9.Count; j++) {
          string[] number_Bet = Single0To9[j].Split('-');
          string number = number_Bet[0];
          string bet_Ammount = number_Bet[1];
          if (SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text.Equals(number)) {
            SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text = SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text + "\n";
            SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().Txt_MyBet.text = bet_Ammount;
            SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
            SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.color = Color.white;
          }
        }
      }
    }

    // Same drawing for double boxes, whose labels hold two digits. For example, "72-10" matches
    // the box labelled "72".
    for (int i = 0; i < DoubleBoxHendler.Inst._DoubleBoxList.Count; i++) {
      if (DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().BoxType.Equals("SNO")) {
        for (int j = 0; j < Double00To99.Count; j++) {
          string[] number_Bet = Double00To99[j].Split('-');
          string number = number_Bet[0];
          string bet_Ammount = number_Bet[1];
          if (DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text.Equals(number)) {
            DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text = DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text + "\n";
            DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().Txt_MyBet.text = bet_Ammount;
            DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
            DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.color = Color.white;
          }
        }
      }
    }
  }

  /// <summary>
  /// Sets the three wheels straight to the angles of the win card's digits, with no spin. Each
  /// wheel has its own fixed angle per digit, all multiples of 36 degrees, and a digit outside 0 to
  /// 9 leaves that wheel untouched. WinCard must have three dash-separated integer parts, or the
  /// Split indexing or int.Parse throws.
  /// </summary>
  public void SET_SPIN_AT_START() {
    string[] digits = WinCard.Split('-');
    int one = int.Parse(digits[0]);
    int two = int.Parse(digits[1]);
    int three = int.Parse(digits[2]);
    switch (one) {
      case 0:
        Spinner_Circle1.transform.rotation = Quaternion.Euler(0, 0, 36);
        break;
      case 1:
        Spinner_Circle1.transform.rotation = Quaternion.Euler(0, 0, -36);
        break;
      case 2:
        Spinner_Circle1.transform.rotation = Quaternion.Euler(0, 0, -108);
        break;
      case 3:
        Spinner_Circle1.transform.rotation = Quaternion.Euler(0, 0, -180);
        break;
      case 4:
        Spinner_Circle1.transform.rotation = Quaternion.Euler(0, 0, 108);
        break;
      case 5:
        Spinner_Circle1.transform.rotation = Quaternion.Euler(0, 0, 0);
        break;
      case 6:
        Spinner_Circle1.transform.rotation = Quaternion.Euler(0, 0, 72);
        break;
      case 7:
        Spinner_Circle1.transform.rotation = Quaternion.Euler(0, 0, 144);
        break;
      case 8:
        Spinner_Circle1.transform.rotation = Quaternion.Euler(0, 0, 216);
        break;
      case 9:
        Spinner_Circle1.transform.rotation = Quaternion.Euler(0, 0, 288);
        break;
      default:
        break;
    }
    // The second wheel uses its own angle for each digit, different from the first wheel's table.
    switch (two) {
      case 0:
        Spinner_Circle2.transform.rotation = Quaternion.Euler(0, 0, 108);
        break;
      case 1:
        Spinner_Circle2.transform.rotation = Quaternion.Euler(0, 0, 36);
        break;
      case 2:
        Spinner_Circle2.transform.rotation = Quaternion.Euler(0, 0, -36);
        break;
      case 3:
        Spinner_Circle2.transform.rotation = Quaternion.Euler(0, 0, -108);
        break;
      case 4:
        Spinner_Circle2.transform.rotation = Quaternion.Euler(0, 0, -180);
        break;
      case 5:
        Spinner_Circle2.transform.rotation = Quaternion.Euler(0, 0, 72);
        break;
      case 6:
        Spinner_Circle2.transform.rotation = Quaternion.Euler(0, 0, 144);
        break;
      case 7:
        Spinner_Circle2.transform.rotation = Quaternion.Euler(0, 0, 216);
        break;
      case 8:
        Spinner_Circle2.transform.rotation = Quaternion.Euler(0, 0, 288);
        break;
      case 9:
        Spinner_Circle2.transform.rotation = Quaternion.Euler(0, 0, 0);
        break;
      default:
        break;
    }

    // The third wheel again has its own table; for example, digit 4 is 0 degrees here but 108 on
    // the first wheel.
    switch (three) {
      case 0:
        Spinner_Circle3.transform.rotation = Quaternion.Euler(0, 0, -72);
        break;
      case 1:
        Spinner_Circle3.transform.rotation = Quaternion.Euler(0, 0, 216);
        break;
      case 2:
        Spinner_Circle3.transform.rotation = Quaternion.Euler(0, 0, 144);
        break;
      case 3:
        Spinner_Circle3.transform.rotation = Quaternion.Euler(0, 0, 72);
        break;
      case 4:
        Spinner_Circle3.transform.rotation = Quaternion.Euler(0, 0, 0);
        break;
      case 5:
        Spinner_Circle3.transform.rotation = Quaternion.Euler(0, 0, 252);
        break;
      case 6:
        Spinner_Circle3.transform.rotation = Quaternion.Euler(0, 0, -36);
        break;
      case 7:
        Spinner_Circle3.transform.rotation = Quaternion.Euler(0, 0, 36);
        break;
      case 8:
        Spinner_Circle3.transform.rotation = Quaternion.Euler(0, 0, 108);
        break;
      case 9:
        Spinner_Circle3.transform.rotation = Quaternion.Euler(0, 0, 180);
        break;
      default:
        break;
    }
  }

  /// <summary>
  /// True opens board input and the clear, repeat, double and bet buttons; false locks them all.
  /// The take button is not touched.
  /// </summary>
  internal void DISABLE_BUTTON_AFTER_10SEC(bool Enable_Disable) {
    CLICK_ACTION = Enable_Disable;
    BTN_CLEAR_BTN.interactable = Enable_Disable;
    BTN_REPET_BTN.interactable = Enable_Disable;
    BTN_DOUBLE_BTN.interactable = Enable_Disable;
    BTN_BET_BTN.interactable = Enable_Disable;
  }

  /// <summary>
  /// Starts a betting phase. Exit is allowed again, any start countdown is stopped, the win popup
  /// is closed, the new game id is shown and the countdown animation starts.
  /// </summary>
  internal void START_MAIN_TIMER(JSONObject data) {

    GS.Inst.Is_Exit = false;
    Tripple_Soundmanagere.Inst.PlaySFX_SPIN(3);
    STOP_ROUND_TIMER();
    Tripple_Congratulation.Inst.CLOSE_CONGRATS();
    GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
    GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    // Here the label gets a "GAME ID : " prefix, while Board_DATA_SET and Board_TEXT_DATA_SET
    // write the bare id.
    TxtGameID.text = "GAME ID : " + GameID;
    TimerHendler.StartTimerAnim(0, GameMainTimer, false);

    // Without a pending take, the boxes and play-chips label are wiped for the new round. With
    // one, they stay until TAKE resets them.
    if (!Take) {
      CLEAR_FOR_NEW_ROUND();
      TxtPlayChips.text = "0";
    }

    // Clicks the first top button so the board opens on that group, then empties every pending
    // list and unlocks input and buttons, so the round starts with no pending bets.
    TOP_BLUE_BUTTON_LIST[0].ON_Box_Click();
    CLEAR_SELECTED_BET_FROM_ALL_LIST();
    DISABLE_BUTTON_AFTER_10SEC(true);
  }

  /// <summary>
  /// Resets only the label; TotalWin_Chips keeps its value.
  /// </summary>
  public void WinPoint_Clear() {
    TxtWinChips.text = "WIN : ₹0";
  }
  /// <summary>
  /// Ignored, apart from the click sound, while a take is pending. Otherwise it resets every box,
  /// the play-chips label, the win total and label, and the pending lists, and lets the last bet be
  /// repeated again.
  /// </summary>
  public void CLICK_CLEAR() {
    Tripple_Soundmanagere.Inst.PlaySFX(0);
    if (!Take) {
      TxtPlayChips.text = "0";
      for (int i = 0; i < AllBox_LIST.Count; i++) {
        AllBox_LIST[i].RESET_DATA();
      }
      BTN_REPET_BTN.interactable = true;
      TotalWin_Chips = 0;
      Board_TEXT_DATA_SET();
      CLEAR_SELECTED_BET_FROM_ALL_LIST();
    }
  }

  /// <summary>
  /// Resets every box but leaves the pending lists and labels alone.
  /// </summary>
  public void CLEAR_FOR_NEW_ROUND() {
    for (int i = 0; i < AllBox_LIST.Count; i++) {
      AllBox_LIST[i].RESET_DATA();
    }
  }

  /// <summary>
  /// Acts only while Take is set. It sends the claim, resets the boxes, then turns the take button
  /// back to white at normal scale with its animation off.
  /// </summary>
  public void TAKE() {
    Tripple_Soundmanagere.Inst.PlaySFX(0);
    if (Take) {
      SocketHandler.Inst.SendData(SocketEventManager.Inst.TRIPLE_CLAIM());
      CLEAR_FOR_NEW_ROUND();
      CLICK_CLEAR();


      TakeAnimator.enabled = false;
      BTN_REPET_BTN.interactable = true;
      BTN_TAKE.transform.gameObject.GetComponent<Image>().color = Color.white;
      BTN_TAKE.transform.localScale = Vector3.one;
    }
  }

  /// <summary>
  /// Shows the server's message with a countdown. For example, msg "Next round" and time 5 give
  /// "Next round in 5", then 4, 3, 2, 1 once a second. Earlier countdowns are cancelled first, so
  /// only one repeat of start_roundtimer runs.
  /// </summary>
  internal void START_NEW_ROUND(JSONObject data) {
    STOP_ROUND_TIMER();
    RoundStartTimer = int.Parse(data.GetField("time").ToString().Trim(Casino_Config.Inst.trim_char_arry));
    AdminMessage = data.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    TxtAdminText.text = AdminMessage + " in " + RoundStartTimer;
    // First call after one second, then once a second until start_roundtimer cancels itself.
    InvokeRepeating("start_roundtimer", 1, 1);
  }

  /// <summary>
  /// At zero, the countdown text is replaced in the same call by "Place your chips", so "in 0" is
  /// never displayed.
  /// </summary>
  private void start_roundtimer() {
    RoundStartTimer--;
    TxtAdminText.text = AdminMessage + " in " + RoundStartTimer;
    if (RoundStartTimer <= 0) {
      TxtAdminText.text = "";
      RoundStartTimer = 0;
      AdminMessage = "";
      CancelInvoke("start_roundtimer");
      TxtAdminText.text = "Place your chips";
    }
  }
  /// <summary>
  /// Cancels the countdown and clears its text; runs before a new countdown and when betting
  /// starts.
  /// </summary>
  private void STOP_ROUND_TIMER() {
    TxtAdminText.text = "";
    RoundStartTimer = 0;
    AdminMessage = "";
    CancelInvoke("start_roundtimer");
  }

  /// <summary>
  /// Hides the result number, reads the spin time and win card, and gives one digit to each of the
  /// three spinners. For example, "4-7-2" sends 4, 7 and 2.
  /// </summary>
  internal void START_SPIN(JSONObject data) {
    ClOSE_SPINED_VALUE();
    Tripple_Soundmanagere.Inst.PlaySFX_SPIN(1);
    GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
    WinCard = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);

    string[] digits = WinCard.Split('-');
    int one = int.Parse(digits[0]);
    int two = int.Parse(digits[1]);
    int three = int.Parse(digits[2]);

    TxtSpined_Value.text = "";
    All_Spinner[0].SPIN_PRESS(one);
    All_Spinner[1].SPIN_PRESS(two);
    All_Spinner[2].SPIN_PRESS(three);
  }
  /// <summary>
  /// Shows the win card without dashes ("4-7-2" as "472") and grows the label to full size over 0.5
  /// s with an ease-out. It then marks the winners, which first resets every box.
  /// </summary>
  public void SHOW_SPINED_VALUE() {
    TxtSpined_Value.text = (WinCard.Replace("-", ""));
    // The label is found by name again, so it must keep the name TxtSpinValue.
    iTween.ScaleTo(GameObject.Find("TxtSpinValue").gameObject, iTween.Hash("x", 1f, "y", 1f, "z", 1, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
    SET_WIN_BOX_STAR();
  }
  /// <summary>
  /// Shrinks the result label to zero over 0.5 s; SHOW_SPINED_VALUE grows it back.
  /// </summary>
  public void ClOSE_SPINED_VALUE() {
    iTween.ScaleTo(GameObject.Find("TxtSpinValue").gameObject, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeOutExpo));
  }
  /// <summary>
  /// Resets every box, then lets each box compare itself with its part of the win card. For
  /// "4-7-2", single boxes get "2" (last digit), double boxes get "72" (last two), the top button
  /// for hundreds 4 gets SET_TRIPPLE_AND_WINSET, and triple boxes get "472".
  /// </summary>
  private void SET_WIN_BOX_STAR() {
    CLEAR_FOR_NEW_ROUND();
    for (int i = 0; i < SingleBoxHenlder.Inst._SingleBoxList.Count; i++) {
      SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().IM_WINNER_BOX(WinCard.Replace("-", "").Substring(2, 1));
    }
    for (int i = 0; i < DoubleBoxHendler.Inst._DoubleBoxList.Count; i++) {
      DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().IM_WINNER_BOX(WinCard.Replace("-", "").Substring(1, 2));
    }
    // The ranges map the number to its hundreds digit: 472 gives index 4, and "0-5-3", parsed as
    // 53, gives index 0. A value above 999 matches no branch.
    int tripple_No = int.Parse(WinCard.Replace("-", ""));
    if (tripple_No >= 0 && tripple_No <= 99) {
      TOP_BLUE_BUTTON_LIST[0].SET_TRIPPLE_AND_WINSET();
    } else if (tripple_No >= 100 && tripple_No <= 199) {
      TOP_BLUE_BUTTON_LIST[1].SET_TRIPPLE_AND_WINSET();
    } else if (tripple_No >= 200 && tripple_No <= 299) {
      TOP_BLUE_BUTTON_LIST[2].SET_TRIPPLE_AND_WINSET();
    } else if (tripple_No >= 300 && tripple_No <= 399) {
      TOP_BLUE_BUTTON_LIST[3].SET_TRIPPLE_AND_WINSET();
    } else if (tripple_No >= 400 && tripple_No <= 499) {
      TOP_BLUE_BUTTON_LIST[4].SET_TRIPPLE_AND_WINSET();
    } else if (tripple_No >= 500 && tripple_No <= 599) {
      TOP_BLUE_BUTTON_LIST[5].SET_TRIPPLE_AND_WINSET();
    } else if (tripple_No >= 600 && tripple_No <= 699) {
      TOP_BLUE_BUTTON_LIST[6].SET_TRIPPLE_AND_WINSET();
    } else if (tripple_No >= 700 && tripple_No <= 799) {
      TOP_BLUE_BUTTON_LIST[7].SET_TRIPPLE_AND_WINSET();
    } else if (tripple_No >= 800 && tripple_No <= 899) {
      TOP_BLUE_BUTTON_LIST[8].SET_TRIPPLE_AND_WINSET();
    } else if (tripple_No >= 900 && tripple_No <= 999) {
      TOP_BLUE_BUTTON_LIST[9].SET_TRIPPLE_AND_WINSET();
    }

    for (int i = 0; i < TripleBoxHendler.Inst._TripleBoxList.Count; i++) {
      TripleBoxHendler.Inst._TripleBoxList[i].GetComponent<NumberBox_Hendler>().IM_WINNER_BOX(WinCard.Replace("-", ""));
    }
  }

  /// <summary>
  /// Sends Toggle_AC.isOn to the server.
  /// </summary>
  public void AC(bool ac) {
    SocketHandler.Inst.SendData(SocketEventManager.Inst.TRIPLE_AUTO_ON_OFF(Toggle_AC.isOn));
  }
  /// <summary>
  /// A ticket of four or more characters is sent and the loader shown. Shorter input does nothing
  /// beyond the click sound.
  /// </summary>
  public void TICKET_CLAIM() {
    Tripple_Soundmanagere.Inst.PlaySFX(0);
    if (InputTicket_Text.text != "" && InputTicket_Text.text.Length > 3) {
      PreeLoader.Inst.Show();
      SocketHandler.Inst.SendData(SocketEventManager.Inst.TRIPLE_CLAIM_TICKET(InputTicket_Text.text));
    }
  }

  /// <summary>
  /// Ignored while a take is pending. Otherwise it snapshots the pending lists into the LAST_BET
  /// lists, builds one TRIPLE_PLACE_BET message whose card_details maps each number to its amount,
  /// and sends it. It then saves each group to PlayerPrefs for SET_OLD_BET and locks the board.
  /// </summary>
  public void BET_SEND() {
    Tripple_Soundmanagere.Inst.PlaySFX(0);
    if (!Take) {
      JSONObject obj = new JSONObject();
      JSONObject First_obj = new JSONObject();
      JSONObject Sec_obj = new JSONObject();

      JSONObject SINGLE_OBJ = new JSONObject();
      JSONObject DOUBLE_OBJ = new JSONObject();
      JSONObject TRIPPLE_OBJ0 = new JSONObject();
      JSONObject TRIPPLE_OBJ1 = new JSONObject();
      JSONObject TRIPPLE_OBJ2 = new JSONObject();
      JSONObject TRIPPLE_OBJ3 = new JSONObject();
      JSONObject TRIPPLE_OBJ4 = new JSONObject();
      JSONObject TRIPPLE_OBJ5 = new JSONObject();
      JSONObject TRIPPLE_OBJ6 = new JSONObject();
      JSONObject TRIPPLE_OBJ7 = new JSONObject();
      JSONObject TRIPPLE_OBJ8 = new JSONObject();
      JSONObject TRIPPLE_OBJ9 = new JSONObject();

      // The last-bet snapshot is replaced on every send, not merged.
      CLEAR_LAST_BET();

      SINGLE_OBJ.Clear();
      DOUBLE_OBJ.Clear();
      TRIPPLE_OBJ0.Clear();
      TRIPPLE_OBJ1.Clear();
      TRIPPLE_OBJ2.Clear();
      TRIPPLE_OBJ3.Clear();
      TRIPPLE_OBJ4.Clear();
      TRIPPLE_OBJ5.Clear();
      TRIPPLE_OBJ6.Clear();
      TRIPPLE_OBJ7.Clear();
      TRIPPLE_OBJ8.Clear();
      TRIPPLE_OBJ9.Clear();

      if (Single0To9.Count > 0) {
        for (int i = 0; i < Single0To9.Count; i++) {
          SINGLE_OBJ.Add(Single0To9[i]);
          LAST_BET_Single0To9.Add(Single0To9[i]);
          string[] number_Bet = Single0To9[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          // Single keys are the digit itself: "7-10" adds "7": 10.
          Sec_obj.AddField(number, int.Parse(bet_amount));
        }
      }
      if (Double00To99.Count > 0) {
        for (int i = 0; i < Double00To99.Count; i++) {
          DOUBLE_OBJ.Add(Double00To99[i]);
          LAST_BET_Double00To99.Add(Double00To99[i]);
          string[] number_Bet = Double00To99[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          // Double numbers are split into dashed digits: "72-10" adds "7-2": 10.
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1), int.Parse(bet_amount));
        }
      }
      if (Tripple000.Count > 0) {
        for (int i = 0; i < Tripple000.Count; i++) {
          TRIPPLE_OBJ0.Add(Tripple000[i]);
          LAST_BET_Tripple000.Add(Tripple000[i]);
          string[] number_Bet = Tripple000[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          // Triple numbers become three dashed digits: "472-10" adds "4-7-2": 10, the same form as
          // the win card.
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1) + "-" + number.Substring(2, 1), int.Parse(bet_amount));
        }
      }
      if (Tripple100.Count > 0) {
        for (int i = 0; i < Tripple100.Count; i++) {
          TRIPPLE_OBJ1.Add(Tripple100[i]);
          LAST_BET_Tripple100.Add(Tripple100[i]);
          string[] number_Bet = Tripple100[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1) + "-" + number.Substring(2, 1), int.Parse(bet_amount));
        }
      }
      if (Tripple200.Count > 0) {
        for (int i = 0; i < Tripple200.Count; i++) {
          TRIPPLE_OBJ2.Add(Tripple200[i]);
          LAST_BET_Tripple200.Add(Tripple200[i]);
          string[] number_Bet = Tripple200[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1) + "-" + number.Substring(2, 1), int.Parse(bet_amount));
        }
      }
      if (Tripple300.Count > 0) {
        for (int i = 0; i < Tripple300.Count; i++) {
          TRIPPLE_OBJ3.Add(Tripple300[i]);
          LAST_BET_Tripple300.Add(Tripple300[i]);
          string[] number_Bet = Tripple300[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1) + "-" + number.Substring(2, 1), int.Parse(bet_amount));
        }
      }
      if (Tripple400.Count > 0) {
        for (int i = 0; i < Tripple400.Count; i++) {
          TRIPPLE_OBJ4.Add(Tripple400[i]);
          LAST_BET_Tripple400.Add(Tripple400[i]);
          string[] number_Bet = Tripple400[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1) + "-" + number.Substring(2, 1), int.Parse(bet_amount));
        }
      }
      if (Tripple500.Count > 0) {
        for (int i = 0; i < Tripple500.Count; i++) {
          TRIPPLE_OBJ5.Add(Tripple500[i]);
          LAST_BET_Tripple500.Add(Tripple500[i]);
          string[] number_Bet = Tripple500[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1) + "-" + number.Substring(2, 1), int.Parse(bet_amount));
        }
      }
      if (Tripple600.Count > 0) {
        for (int i = 0; i < Tripple600.Count; i++) {
          TRIPPLE_OBJ6.Add(Tripple600[i]);
          LAST_BET_Tripple600.Add(Tripple600[i]);
          string[] number_Bet = Tripple600[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1) + "-" + number.Substring(2, 1), int.Parse(bet_amount));
        }
      }
      if (Tripple700.Count > 0) {
        for (int i = 0; i < Tripple700.Count; i++) {
          TRIPPLE_OBJ7.Add(Tripple700[i]);
          LAST_BET_Tripple700.Add(Tripple700[i]);
          string[] number_Bet = Tripple700[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1) + "-" + number.Substring(2, 1), int.Parse(bet_amount));
        }
      }
      if (Tripple800.Count > 0) {
        for (int i = 0; i < Tripple800.Count; i++) {
          TRIPPLE_OBJ8.Add(Tripple800[i]);
          LAST_BET_Tripple800.Add(Tripple800[i]);
          string[] number_Bet = Tripple800[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1) + "-" + number.Substring(2, 1), int.Parse(bet_amount));
        }
      }
      if (Tripple900.Count > 0) {
        for (int i = 0; i < Tripple900.Count; i++) {
          TRIPPLE_OBJ9.Add(Tripple900[i]);
          LAST_BET_Tripple900.Add(Tripple900[i]);
          string[] number_Bet = Tripple900[i].Split('-');
          string number = number_Bet[0];
          string bet_amount = number_Bet[1];
          Sec_obj.AddField(number.Substring(0, 1) + "-" + number.Substring(1, 1) + "-" + number.Substring(2, 1), int.Parse(bet_amount));
        }
      }
      // Message shape: {"en":"TRIPLE_PLACE_BET","_id":user
      // id,"data":{"card_details":{...}},"AC":toggle state}.
      First_obj.AddField("en", "TRIPLE_PLACE_BET");
      First_obj.AddField("_id", GS.Inst._userData.Id);
      obj.AddField("card_details", Sec_obj);
      First_obj.AddField("data", obj);
      // CHECK_AC also plays the click sound.
      First_obj.AddField("AC", CHECK_AC());

      SocketHandler.Inst.SendData(First_obj);

      // Each group's raw "number-amount" array is saved under its own key, so SET_OLD_BET can
      // rebuild the board after a rejoin.
      PlayerPrefs.SetString("single0to9_Bet", SINGLE_OBJ.ToString());
      PlayerPrefs.SetString("double00to99_Bet", DOUBLE_OBJ.ToString());
      PlayerPrefs.SetString("tripple000_Bet", TRIPPLE_OBJ0.ToString());
      PlayerPrefs.SetString("tripple100_Bet", TRIPPLE_OBJ1.ToString());
      PlayerPrefs.SetString("tripple200_Bet", TRIPPLE_OBJ2.ToString());
      PlayerPrefs.SetString("tripple300_Bet", TRIPPLE_OBJ3.ToString());
      PlayerPrefs.SetString("tripple400_Bet", TRIPPLE_OBJ4.ToString());
      PlayerPrefs.SetString("tripple500_Bet", TRIPPLE_OBJ5.ToString());
      PlayerPrefs.SetString("tripple600_Bet", TRIPPLE_OBJ6.ToString());
      PlayerPrefs.SetString("tripple700_Bet", TRIPPLE_OBJ7.ToString());
      PlayerPrefs.SetString("tripple800_Bet", TRIPPLE_OBJ8.ToString());
      PlayerPrefs.SetString("tripple900_Bet", TRIPPLE_OBJ9.ToString());

      // Stores the current win card under lastWiningTRP, the key JOIN_OLD_GAME reads for a pending
      // take.
      PlayerPrefs.SetString("lastWiningTRP", WinCard);

      // BetPlaced and Play_Plus record that chips are in for this round.
      BetPlaced = true;
      Play_Plus = false;
      BTN_REPET_BTN.interactable = true;
      DISABLE_BUTTON_AFTER_10SEC(false);

    }
  }

  /// <summary>
  /// Empties only the twelve LAST_BET lists.
  /// </summary>
  private void CLEAR_LAST_BET() {
    LAST_BET_Single0To9.Clear();
    LAST_BET_Double00To99.Clear();
    LAST_BET_Tripple000.Clear();
    LAST_BET_Tripple100.Clear();
    LAST_BET_Tripple200.Clear();
    LAST_BET_Tripple300.Clear();
    LAST_BET_Tripple400.Clear();
    LAST_BET_Tripple500.Clear();
    LAST_BET_Tripple600.Clear();
    LAST_BET_Tripple700.Clear();
    LAST_BET_Tripple800.Clear();
    LAST_BET_Tripple900.Clear();
  }

  /// <summary>
  /// With no take pending and enough balance, resets the play-chips label to "0" and asks each box
  /// in Last_BETBOX_LIST to repeat its last bet, then disables repeat.
  /// </summary>
  public void CLICK_REPET() {
    Tripple_Soundmanagere.Inst.PlaySFX(0);
    // The balance is read from the label text, so it must parse as a float. For example, a balance
    // of 50 with Selected_Bet_Amount 100 blocks the repeat.
    if (!Take && float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount) {
      TxtPlayChips.text = "0";
      for (int i = 0; i < Last_BETBOX_LIST.Count; i++) {
        Last_BETBOX_LIST[i].REPET_LAST_BET();
      }
      BTN_REPET_BTN.interactable = false;
    }
  }
  /// <summary>
  /// Adds every amount in all ten triple groups to the play-chips label, then draws only the boxes
  /// of the shown group. For example, "472-10" and "515-20" with the label at "0" give "30".
  /// </summary>
  public void CHECK_AND_SET_ALREDY_CLICKET_BOX_REBET() {
    for (int i = 0; i < Tripple000.Count; i++) {
      string[] number_Bet = Tripple000[i].Split('-');
      string bet_amount = number_Bet[1];
      // Empty amounts are skipped before parsing, and zero ones add nothing.
      if (bet_amount != "") {
        if (int.Parse(bet_amount) != 0) {
          TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_amount)).ToString();
        }
      }
    }

    for (int i = 0; i < Tripple100.Count; i++) {
      string[] number_Bet = Tripple100[i].Split('-');
      string bet_amount = number_Bet[1];
      if (bet_amount != "") {
        if (int.Parse(bet_amount) != 0) {
          TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_amount)).ToString();
        }
      }
    }

    for (int i = 0; i < Tripple200.Count; i++) {
      string[] number_Bet = Tripple200[i].Split('-');
      string bet_amount = number_Bet[1];
      if (bet_amount != "") {
        if (int.Parse(bet_amount) != 0) {
          TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_amount)).ToString();
        }
      }
    }

    for (int i = 0; i < Tripple300.Count; i++) {
      string[] number_Bet = Tripple300[i].Split('-');
      string bet_amount = number_Bet[1];
      if (bet_amount != "") {
        if (int.Parse(bet_amount) != 0) {
          TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_amount)).ToString();
        }
      }
    }

    for (int i = 0; i < Tripple400.Count; i++) {
      string[] number_Bet = Tripple400[i].Split('-');
      string bet_amount = number_Bet[1];
      if (bet_amount != "") {
        if (int.Parse(bet_amount) != 0) {
          TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_amount)).ToString();
        }
      }
    }

    for (int i = 0; i < Tripple500.Count; i++) {
      string[] number_Bet = Tripple500[i].Split('-');
      string bet_amount = number_Bet[1];
      if (bet_amount != "") {
        if (int.Parse(bet_amount) != 0) {
          TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_amount)).ToString();
        }
      }
    }

    for (int i = 0; i < Tripple600.Count; i++) {
      string[] number_Bet = Tripple600[i].Split('-');
      string bet_amount = number_Bet[1];
      if (bet_amount != "") {
        if (int.Parse(bet_amount) != 0) {
          TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_amount)).ToString();
        }
      }
    }

    for (int i = 0; i < Tripple700.Count; i++) {
      string[] number_Bet = Tripple700[i].Split('-');
      string bet_amount = number_Bet[1];
      if (bet_amount != "") {
        if (int.Parse(bet_amount) != 0) {
          TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_amount)).ToString();
        }
      }
    }

    for (int i = 0; i < Tripple800.Count; i++) {
      string[] number_Bet = Tripple800[i].Split('-');
      string bet_amount = number_Bet[1];
      if (bet_amount != "") {
        if (int.Parse(bet_amount) != 0) {
          TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_amount)).ToString();
        }
      }
    }

    for (int i = 0; i < Tripple900.Count; i++) {
      string[] number_Bet = Tripple900[i].Split('-');
      string bet_amount = number_Bet[1];
      if (bet_amount != "") {
        if (int.Parse(bet_amount) != 0) {
          TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_amount)).ToString();
        }
      }
    }

    // Picks the group list from the hundreds of selected_Tripple_TopNo: "300" / 100 is 3, so
    // Tripple300. The string must be one of "000" to "900", or int.Parse or the index fails.
    List<string> selected = new List<string>[] { Tripple000, Tripple100, Tripple200, Tripple300, Tripple400, Tripple500, Tripple600, Tripple700, Tripple800, Tripple900 }[int.Parse(selected_Tripple_TopNo) / 100];
    for (int i = 0; i < AllBox_LIST.Count; i++) {
      if (AllBox_LIST[i].BoxType.Equals("SNO")) {
        for (int j = 0; j < selected.Count; j++) {
          string[] number_Bet = selected[j].Split('-');
          string number = number_Bet[0];
          string bet_Ammount = number_Bet[1];
          if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
            AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
            AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
            AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
            AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
          }
        }
      }
    }
  }

  /// <summary>
  /// Saves the shown group under LastTopBlueClick, then draws that group's bets on the matching SNO
  /// boxes and adds each drawn amount to the play-chips label.
  /// </summary>
  public void CHECK_AND_SET_ALREDY_CLICKET_BOX() {
    Debug.Log("SELECTED BOX :" + selected_Tripple_TopNo);
    // Saved on every call, so SET_OLD_BET reopens the last shown group after a rejoin.
    PlayerPrefs.SetString("LastTopBlueClick", selected_Tripple_TopNo);
    switch (selected_Tripple_TopNo) {
      case "000":
        for (int i = 0; i < AllBox_LIST.Count; i++) {
          if (AllBox_LIST[i].BoxType.Equals("SNO")) {
            for (int j = 0; j < Tripple000.Count; j++) {
              string[] number_Bet = Tripple000[j].Split('-');
              string number = number_Bet[0];
              string bet_Ammount = number_Bet[1];
              if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
                AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
                AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
                AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
                AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
                // A label of "0" is replaced rather than summed: "0" plus "10" becomes "10", then
                // "25" after a 15.
                if (TxtPlayChips.text == "0")
                  TxtPlayChips.text = bet_Ammount;
                else
                  TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
              }
            }
          }
        }
        break;
      // Same drawing and summing for the 100 group, reading Tripple100.
      case "100":
        for (int i = 0; i < AllBox_LIST.Count; i++) {
          if (AllBox_LIST[i].BoxType.Equals("SNO")) {
            for (int j = 0; j < Tripple100.Count; j++) {
              string[] number_Bet = Tripple100[j].Split('-');
              string number = number_Bet[0];
              string bet_Ammount = number_Bet[1];
              if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
                AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
                AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
                AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
                AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
                if (TxtPlayChips.text == "0")
                  TxtPlayChips.text = bet_Ammount;
                else
                  TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
              }
            }
          }
        }
        break;
      case "200":
        for (int i = 0; i < AllBox_LIST.Count; i++) {
          if (AllBox_LIST[i].BoxType.Equals("SNO")) {
            for (int j = 0; j < Tripple200.Count; j++) {
              string[] number_Bet = Tripple200[j].Split('-');
              string number = number_Bet[0];
              string bet_Ammount = number_Bet[1];
              if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
                AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
                AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
                AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
                AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
                if (TxtPlayChips.text == "0")
                  TxtPlayChips.text = bet_Ammount;
                else
                  TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
              }
            }
          }
        }
        break;
      case "300":
        for (int i = 0; i < AllBox_LIST.Count; i++) {
          if (AllBox_LIST[i].BoxType.Equals("SNO")) {
            for (int j = 0; j < Tripple300.Count; j++) {
              string[] number_Bet = Tripple300[j].Split('-');
              string number = number_Bet[0];
              string bet_Ammount = number_Bet[1];
              if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
                AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
                AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
                AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
                AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
                if (TxtPlayChips.text == "0")
                  TxtPlayChips.text = bet_Ammount;
                else
                  TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
              }
            }
          }
        }
        break;
      case "400":
        for (int i = 0; i < AllBox_LIST.Count; i++) {
          if (AllBox_LIST[i].BoxType.Equals("SNO")) {
            for (int j = 0; j < Tripple400.Count; j++) {
              string[] number_Bet = Tripple400[j].Split('-');
              string number = number_Bet[0];
              string bet_Ammount = number_Bet[1];
              if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
                AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
                AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
                AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
                AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
                if (TxtPlayChips.text == "0")
                  TxtPlayChips.text = bet_Ammount;
                else
                  TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
              }
            }
          }
        }
        break;
      case "500":
        for (int i = 0; i < AllBox_LIST.Count; i++) {
          if (AllBox_LIST[i].BoxType.Equals("SNO")) {
            for (int j = 0; j < Tripple500.Count; j++) {
              string[] number_Bet = Tripple500[j].Split('-');
              string number = number_Bet[0];
              string bet_Ammount = number_Bet[1];
              if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
                AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
                AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
                AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
                AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
                if (TxtPlayChips.text == "0")
                  TxtPlayChips.text = bet_Ammount;
                else
                  TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
              }
            }
          }
        }
        break;
      case "600":
        for (int i = 0; i < AllBox_LIST.Count; i++) {
          if (AllBox_LIST[i].BoxType.Equals("SNO")) {
            for (int j = 0; j < Tripple600.Count; j++) {
              string[] number_Bet = Tripple600[j].Split('-');
              string number = number_Bet[0];
              string bet_Ammount = number_Bet[1];
              if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
                AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
                AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
                AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
                AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
                if (TxtPlayChips.text == "0")
                  TxtPlayChips.text = bet_Ammount;
                else
                  TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
              }
            }
          }
        }
        break;
      case "700":
        for (int i = 0; i < AllBox_LIST.Count; i++) {
          if (AllBox_LIST[i].BoxType.Equals("SNO")) {
            for (int j = 0; j < Tripple700.Count; j++) {
              string[] number_Bet = Tripple700[j].Split('-');
              string number = number_Bet[0];
              string bet_Ammount = number_Bet[1];
              if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
                AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
                AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
                AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
                AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
                if (TxtPlayChips.text == "0")
                  TxtPlayChips.text = bet_Ammount;
                else
                  TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
              }
            }
          }
        }
        break;
      case "800":
        for (int i = 0; i < AllBox_LIST.Count; i++) {
          if (AllBox_LIST[i].BoxType.Equals("SNO")) {
            for (int j = 0; j < Tripple800.Count; j++) {
              string[] number_Bet = Tripple800[j].Split('-');
              string number = number_Bet[0];
              string bet_Ammount = number_Bet[1];
              if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
                AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
                AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
                AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
                AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
                if (TxtPlayChips.text == "0")
                  TxtPlayChips.text = bet_Ammount;
                else
                  TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
              }
            }
          }
        }
        break;
      // Last group. Any value outside "000" to "900" falls through the switch with nothing drawn.
      case "900":
        for (int i = 0; i < AllBox_LIST.Count; i++) {
          if (AllBox_LIST[i].BoxType.Equals("SNO")) {
            for (int j = 0; j < Tripple900.Count; j++) {
              string[] number_Bet = Tripple900[j].Split('-');
              string number = number_Bet[0];
              string bet_Ammount = number_Bet[1];
              if (AllBox_LIST[i].TxtMyBox_Number.text.Equals(number)) {
                AllBox_LIST[i].TxtMyBox_Number.text = AllBox_LIST[i].TxtMyBox_Number.text + "\n";
                AllBox_LIST[i].Txt_MyBet.text = bet_Ammount;
                AllBox_LIST[i].GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
                AllBox_LIST[i].TxtMyBox_Number.color = Color.white;
                if (TxtPlayChips.text == "0")

                  TxtPlayChips.text = bet_Ammount;
                else
                  TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
              }
            }
          }
        }
        break;
    }
  }

  /// <summary>
  /// Always updates the next draw time. Without a pending take, it also clears BetPlaced, saves the
  /// win card under lastWiningTRP and refreshes the history from last_win_cards.
  /// </summary>
  internal void WINNING_SCREEN(JSONObject data) {
    Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    if (!Take) {
      BetPlaced = false;
      PlayerPrefs.SetString("lastWiningTRP", WinCard);
      Tripple_WinHistoryManager.Inst.Playing_History_SET(data.GetField("last_win_cards"));
    }
  }

  /// <summary>
  /// Without a pending take, plays win sound 2 and reads win_amount into TotalWin_Chips. It then
  /// opens the congratulation popup and the win label with that amount and saves the win card.
  /// </summary>
  internal void CONGO_WINNING(JSONObject data) {

    if (!Take) {
      Tripple_Soundmanagere.Inst.PlaySFX(2);
      Take = false;
      // win_amount must parse as a double, or double.Parse throws before the popup opens.
      TotalWin_Chips = double.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
      Tripple_Congratulation.Inst.OPEN_CONGRATS(TotalWin_Chips.ToString());
      TxtWinChips.text = "WIN : ₹" + TotalWin_Chips;

      PlayerPrefs.SetString("lastWiningTRP", WinCard);
      if (Take) {
        BTN_TAKE.interactable = true;
        TakeAnimator.enabled = true;
      }
    }
  }

  /// <summary>
  /// Returns Toggle_AC.isOn and plays the click sound as a side effect.
  /// </summary>
  private bool CHECK_AC() {
    Tripple_Soundmanagere.Inst.PlaySFX(0); bool ACC = false;
    if (Toggle_AC.isOn == true) {
      ACC = true;
    } else { ACC = false; }
    return ACC;
  }

  #region BTN CLICK
  /// <summary>
  /// With no take pending and enough balance, calls Double on the three box handlers, then doubles
  /// the stored triple amounts of every group except the one shown. For example, with "300" shown,
  /// "472-10" in Tripple400 becomes "472-20", while Tripple300 is not changed by these loops.
  /// </summary>
  private void BTN_DOUBLE() {
    if (!Take && float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount) {
      SingleBoxHenlder.Inst.Double();
      DoubleBoxHendler.Inst.Double();
      TripleBoxHendler.Inst.Double();
      if (Tripple000.Count > 0 && selected_Tripple_TopNo != "000") {
        for (int i = 0; i < Tripple000.Count; i++) {
          string[] number_Bet = Tripple000[i].Split('-');
          string number = number_Bet[0];
          int bet_Ammount = int.Parse(number_Bet[1]);
          int double_bet_Ammount = bet_Ammount + bet_Ammount;
          Tripple000[i] = number + "-" + double_bet_Ammount;
        }
      }
      if (Tripple100.Count > 0 && selected_Tripple_TopNo != "100") {
        for (int i = 0; i < Tripple100.Count; i++) {
          string[] number_Bet = Tripple100[i].Split('-');
          string number = number_Bet[0];
          int bet_Ammount = int.Parse(number_Bet[1]);
          int double_bet_Ammount = bet_Ammount + bet_Ammount;
          Tripple100[i] = number + "-" + double_bet_Ammount;
        }
      }
      if (Tripple200.Count > 0 && selected_Tripple_TopNo != "200") {
        for (int i = 0; i < Tripple200.Count; i++) {
          string[] number_Bet = Tripple200[i].Split('-');
          string number = number_Bet[0];
          int bet_Ammount = int.Parse(number_Bet[1]);
          int double_bet_Ammount = bet_Ammount + bet_Ammount;
          Tripple200[i] = number + "-" + double_bet_Ammount;
        }
      }
      if (Tripple300.Count > 0 && selected_Tripple_TopNo != "300") {
        for (int i = 0; i < Tripple300.Count; i++) {
          string[] number_Bet = Tripple300[i].Split('-');
          string number = number_Bet[0];
          int bet_Ammount = int.Parse(number_Bet[1]);
          int double_bet_Ammount = bet_Ammount + bet_Ammount;
          Tripple300[i] = number + "-" + double_bet_Ammount;
        }
      }
      if (Tripple400.Count > 0 && selected_Tripple_TopNo != "400") {
        for (int i = 0; i < Tripple400.Count; i++) {
          string[] number_Bet = Tripple400[i].Split('-');
          string number = number_Bet[0];
          int bet_Ammount = int.Parse(number_Bet[1]);
          int double_bet_Ammount = bet_Ammount + bet_Ammount;
          Tripple400[i] = number + "-" + double_bet_Ammount;
        }
      }
      if (Tripple500.Count > 0 && selected_Tripple_TopNo != "500") {
        for (int i = 0; i < Tripple500.Count; i++) {
          string[] number_Bet = Tripple500[i].Split('-');
          string number = number_Bet[0];
          int bet_Ammount = int.Parse(number_Bet[1]);
          int double_bet_Ammount = bet_Ammount + bet_Ammount;
          Tripple500[i] = number + "-" + double_bet_Ammount;
        }
      }
      if (Tripple600.Count > 0 && selected_Tripple_TopNo != "600") {
        for (int i = 0; i < Tripple600.Count; i++) {
          string[] number_Bet = Tripple600[i].Split('-');
          string number = number_Bet[0];
          int bet_Ammount = int.Parse(number_Bet[1]);
          int double_bet_Ammount = bet_Ammount + bet_Ammount;
          Tripple600[i] = number + "-" + double_bet_Ammount;
        }
      }
      if (Tripple700.Count > 0 && selected_Tripple_TopNo != "700") {
        for (int i = 0; i < Tripple700.Count; i++) {
          string[] number_Bet = Tripple700[i].Split('-');
          string number = number_Bet[0];
          int bet_Ammount = int.Parse(number_Bet[1]);
          int double_bet_Ammount = bet_Ammount + bet_Ammount;
          Tripple700[i] = number + "-" + double_bet_Ammount;
        }
      }
      if (Tripple800.Count > 0 && selected_Tripple_TopNo != "800") {
        for (int i = 0; i < Tripple800.Count; i++) {
          string[] number_Bet = Tripple800[i].Split('-');
          string number = number_Bet[0];
          int bet_Ammount = int.Parse(number_Bet[1]);
          int double_bet_Ammount = bet_Ammount + bet_Ammount;
          Tripple800[i] = number + "-" + double_bet_Ammount;
        }
      }
      if (Tripple900.Count > 0 && selected_Tripple_TopNo != "900") {
        for (int i = 0; i < Tripple900.Count; i++) {
          string[] number_Bet = Tripple900[i].Split('-');
          string number = number_Bet[0];
          int bet_Ammount = int.Parse(number_Bet[1]);
          int double_bet_Ammount = bet_Ammount + bet_Ammount;
          Tripple900[i] = number + "-" + double_bet_Ammount;
        }
      }
    }
  }

  private void BTN_BET() {
    BET_SEND();
  }
  /// <summary>
  /// With no take pending and enough balance, replaces the pending lists with the last sent bet and
  /// redraws it. Triple groups go through the rebet method, then single and double boxes are drawn,
  /// each drawn amount also being added to the play-chips label.
  /// </summary>
  private void BTN_REBET() {
    if (!Take && float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount) {
      // The pending lists are emptied first, so the copy replaces them instead of adding to them.
      CLEAR_SELECTED_BET_FROM_ALL_LIST();
      for (int i = 0; i < LAST_BET_Single0To9.Count; i++) {
        Single0To9.Add(LAST_BET_Single0To9[i]);
      }
      for (int i = 0; i < LAST_BET_Double00To99.Count; i++) {
        Double00To99.Add(LAST_BET_Double00To99[i]);
      }
      for (int i = 0; i < LAST_BET_Tripple000.Count; i++) {
        Tripple000.Add(LAST_BET_Tripple000[i]);
      }
      for (int i = 0; i < LAST_BET_Tripple100.Count; i++) {
        Tripple100.Add(LAST_BET_Tripple100[i]);
      }
      for (int i = 0; i < LAST_BET_Tripple200.Count; i++) {
        Tripple200.Add(LAST_BET_Tripple200[i]);
      }
      for (int i = 0; i < LAST_BET_Tripple300.Count; i++) {
        Tripple300.Add(LAST_BET_Tripple300[i]);
      }
      for (int i = 0; i < LAST_BET_Tripple400.Count; i++) {
        Tripple400.Add(LAST_BET_Tripple400[i]);
      }
      for (int i = 0; i < LAST_BET_Tripple500.Count; i++) {
        Tripple500.Add(LAST_BET_Tripple500[i]);
      }
      for (int i = 0; i < LAST_BET_Tripple600.Count; i++) {
        Tripple600.Add(LAST_BET_Tripple600[i]);
      }
      for (int i = 0; i < LAST_BET_Tripple700.Count; i++) {
        Tripple700.Add(LAST_BET_Tripple700[i]);
      }
      for (int i = 0; i < LAST_BET_Tripple800.Count; i++) {
        Tripple800.Add(LAST_BET_Tripple800[i]);
      }
      for (int i = 0; i < LAST_BET_Tripple900.Count; i++) {
        Tripple900.Add(LAST_BET_Tripple900[i]);
      }
      // Adds every triple group's amounts to the play-chips label and draws the boxes of the
      // selected group. Single and double boxes are drawn by the loops below.
      CHECK_AND_SET_ALREDY_CLICKET_BOX_REBET();
      // Reads LAST_BET_Single0To9 directly, which holds the same entries just copied into
      // Single0To9.
      for (int i = 0; i < SingleBoxHenlder.Inst._SingleBoxList.Count; i++) {
        if (SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().BoxType.Equals("SNO")) {
          for (int j = 0; j < LAST_BET_Single0To9.Count; j++) {
            string[] number_Bet = LAST_BET_Single0To9[j].Split('-');
            string number = number_Bet[0];
            string bet_Ammount = number_Bet[1];
            if (SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text.Equals(number)) {
              SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text = SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text + "\n";
              SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().Txt_MyBet.text = bet_Ammount;
              SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
              SingleBoxHenlder.Inst._SingleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.color = Color.white;
              TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
            }
          }
        }
      }

      // Same drawing and summing for double boxes, from LAST_BET_Double00To99.
      for (int i = 0; i < DoubleBoxHendler.Inst._DoubleBoxList.Count; i++) {
        if (DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().BoxType.Equals("SNO")) {
          for (int j = 0; j < LAST_BET_Double00To99.Count; j++) {
            string[] number_Bet = LAST_BET_Double00To99[j].Split('-');
            string number = number_Bet[0];
            string bet_Ammount = number_Bet[1];
            if (DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text.Equals(number)) {
              DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text = DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.text + "\n";
              DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().Txt_MyBet.text = bet_Ammount;
              DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().GetComponent<Image>().sprite = Resources.Load<Sprite>("DOUBLECHANCE/Selected");
              DoubleBoxHendler.Inst._DoubleBoxList[i].GetComponent<NumberBox_Hendler>().TxtMyBox_Number.color = Color.white;
              TxtPlayChips.text = (int.Parse(TxtPlayChips.text) + int.Parse(bet_Ammount)).ToString();
            }
          }
        }
      }
    }
  }

  private void BTN_CLEAR() {
    CLICK_CLEAR();
  }
  /// <summary>
  /// GS.Inst.Is_Exit blocks leaving and shows a message instead; START_MAIN_TIMER clears it at each
  /// betting phase.
  /// </summary>
  private void BTN_CLOSE() {
    if (!GS.Inst.Is_Exit) {
      PreeLoader.Inst.Show();
      // EVENT_SYSTEM_NUMBER_CLEAR follows the close request in both close paths.
      SocketHandler.Inst.SendData(SocketEventManager.Inst.TRIPLE_CLOSE_GAME());
      EventSetup.Inst.EVENT_SYSTEM_NUMBER_CLEAR();
    }
    else
      CommenMSG.Inst.MSG("EXIT", "You can not exit when time less or equals 10 second or spin is running. Please wait for new round started");
  }
  #endregion

  /// <summary>
  /// Empties the twelve pending lists only; drawn boxes and labels are left as they are.
  /// </summary>
  public void CLEAR_SELECTED_BET_FROM_ALL_LIST() {
    Single0To9.Clear();
    Double00To99.Clear();
    Tripple000.Clear();
    Tripple100.Clear();
    Tripple200.Clear();
    Tripple300.Clear();
    Tripple400.Clear();
    Tripple500.Clear();
    Tripple600.Clear();
    Tripple700.Clear();
    Tripple800.Clear();
    Tripple900.Clear();
  }
}
