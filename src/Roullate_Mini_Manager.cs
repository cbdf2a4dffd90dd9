/*
 * Runs the board of a single roulette table scene. It turns mouse clicks into chips on bet boxes,
 * mirrors the server's game state onto the board, and sends bets, the auto-chip setting, claims
 * and exits over the socket. JOIN_OLD_GAME applies a full snapshot on joining; START_NEW_ROUND,
 * START_MAIN_TIMER, START_SPIN, CONGO_WINNING and WINNING_SCREEN then move the board through each
 * round, setting timers, the winning number and which buttons are live. CLICK_ACTION, switched by
 * DISABLE_BUTTON_AFTER_10SEC, decides whether the board takes input at all. BET_SEND records the
 * placed boxes in the Last_BETBOX lists and in PlayerPrefs, which CLICK_REPET and JOIN_OLD_GAME
 * later replay; every message sent here picks a plain or green variant from the current scene
 * name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene component that the other board scripts reach through Inst; most of its references are
/// wired in the Inspector.
/// </summary>
public class Roullate_Mini_Manager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that woke last, so it is ready before Start sends the first
    /// request.
    /// </summary>
    public static Roullate_Mini_Manager Inst;
    /// <summary>
    /// Holds the server's round-start message; start_roundtimer appends the countdown to it, and it
    /// is emptied when the countdown ends or is stopped.
    /// </summary>
    private string AdminMessage = "";
    /// <summary>
    /// Chip value that CLICK_DOUBLE and CLICK_REPET compare against the balance shown on screen.
    /// </summary>
    public int Selected_Bet_Amount;
    [SerializeField] public Text TxtGameID;
    /// <summary>
    /// CLICK_DOUBLE and CLICK_REPET read the balance back from this text with float.Parse, so it
    /// must hold a bare number; Board_DATA_SET and Board_TEXT_DATA_SET write TotalChips.ToString()
    /// into it.
    /// </summary>
    [SerializeField] public Text TxtTotalBalance;
    /// <summary>
    /// Board_TEXT_DATA_SET and CONGO_WINNING write the bare amount here; WinPoint_Clear writes a
    /// labelled zero instead.
    /// </summary>
    [SerializeField] public Text TxtWinChips;
    /// <summary>
    /// Reset to "0" before chips are replayed and at the start of each betting phase.
    /// </summary>
    [SerializeField] public Text TxtPlayChips;
    [SerializeField] public Text Txt_DROW_TIME;
    [SerializeField] public Text Txt_UserName;
    /// <summary>
    /// Starts true so that the first left press after loading is accepted.
    /// </summary>
    private bool released = true;
    /// <summary>
    /// Seconds a left press must be held before Update starts placing repeated chips. With 0.4, a
    /// press at t=10.0 starts repeating once the clock passes 10.4, and then places one chip per
    /// frame.
    /// </summary>
    public float holdTime = 0.4f;
    [SerializeField] InputField InputTicket_Text;
    /// <summary>
    /// Every main bet box. A box's index in this list is what BET_SEND saves to PlayerPrefs and
    /// what JOIN_OLD_GAME uses to find the box again, so reordering the list changes which boxes a
    /// saved bet is redrawn on.
    /// </summary>
    [SerializeField] List<Roullate_Mini_BetHightlight> AllBox_LIST;
    /// <summary>
    /// Tier highlights indexed like Tier. The clear routines reset them together with
    /// TierHightLight_List_ONBOARD, pairing the two lists by index, so the on-board list needs at
    /// least as many entries.
    /// </summary>
    [SerializeField] List<Tier_HighLights> TierHightLight_List;
    public List<Tier_HighLights> TierHightLight_List_ONBOARD;
    public Text TxtAdminText;

    /// <summary>
    /// AC and CHECK_AC both read isOn from this toggle when they report the auto-chip state.
    /// </summary>
    [SerializeField] Toggle Toggle_AC;
    /// <summary>
    /// Labels that SET_MIN_MAX fills from the bet_config section of the join snapshot.
    /// </summary>
    [Header("---------MININUM MAXIMUM----------")]
    [SerializeField] Text TxtMin_IN;
    [SerializeField] Text TxtMin_OUT;
    [SerializeField] Text TxtMax_IN;
    [SerializeField] Text TxtMax_OUT;

    /// <summary>
    /// Cell highlight objects grouped per outside bet; POINTER_ENTER_HIGHTLIGHT and
    /// POINTER_EXIT_HIGHTLIGHT switch on their Image components by group name.
    /// </summary>
    [Header("---------Raw calumn hightlight----------")]
    public List<GameObject> _1st12;
    public List<GameObject> _2st12;
    public List<GameObject> _3st12;
    public List<GameObject> _1to18;
    public List<GameObject> _19to36;
    public List<GameObject> _2to1_1;
    public List<GameObject> _2to1_2;
    public List<GameObject> _2to1_3;
    public List<GameObject> _Even;
    public List<GameObject> _ODD;
    public List<GameObject> _BlackChokadi;
    public List<GameObject> _RedChokadi;

    /// <summary>
    /// Call-bet amounts: BET_SEND sends indices 0 to 3 as the Tiers, Orphelins, VoisinsDU and
    /// ZeroSpiel fields. Zero means no bet at that index.
    /// </summary>
    public int[] Tier = new int[4];
    public List<Sprite> Selecetd_BET_Background_List;

    /// <summary>
    /// Boxes that held chips at the last send. BET_SEND rebuilds this list, JOIN_OLD_GAME appends
    /// the saved boxes to it, and CLICK_REPET replays each entry.
    /// </summary>
    [SerializeField] List<Roullate_Mini_BetHightlight> Last_BETBOX_LIST;
    /// <summary>
    /// Tier number boxes whose bet text was neither empty nor "0" at the last send; CLICK_REPET
    /// replays them.
    /// </summary>
    [SerializeField] List<Roullate_Mini_BetHightlight> Last_BETBOX_Tier_Number_LIST;
    /// <summary>
    /// Tier highlights whose tier amount was sent last time; CLICK_REPET replays them after
    /// restoring Tier.
    /// </summary>
    [SerializeField] List<Tier_HighLights> Last_BETBOX_Tier_LIST;


    /// <summary>
    /// Winning number as text. Set_WinHendle compares it with box GameObject names and
    /// WINNING_SCREEN switches on it, so it must match the box names exactly, for example "17".
    /// </summary>
    public string Win_wheel_Number;
    public string GameID = "";
    /// <summary>
    /// Passed in the game-info request; Awake and JOIN_OLD_GAME set it to true.
    /// </summary>
    public bool GameType_isBET;
    /// <summary>
    /// Master input gate: while it is false, Update ignores clicks on the board and Open_TierScreen
    /// does nothing.
    /// </summary>
    public bool CLICK_ACTION;

    public Button BTN_INFO;
    public Button BTN_CLEAR;
    public Button BTN_REPET;
    public Button BTN_DOUBLE;
    public Button BTN_BET;
    public Button BTN_TAKE;
    public Animator TakeAnimator;
    /// <summary>
    /// True from Awake and set false once a bet has been sent.
    /// </summary>
    public bool Play_Plus;
    /// <summary>
    /// Marker that is shown by setting its scale to one, hidden by setting it to zero, and moved
    /// onto the winning box.
    /// </summary>
    public GameObject WinHendle;
    /// <summary>
    /// Shown and hidden through its scale; Update treats an x scale of zero or less as closed.
    /// </summary>
    [SerializeField] GameObject TierScreen_OBJ;

    /// <summary>
    /// Reward value from START_SPIN, kept as received text.
    /// </summary>
    public string X_Value;
    public double TotalWin_Chips;
    public double TotalPlay_Chips;
    /// <summary>
    /// Seconds of betting time reported by the server; JOIN_OLD_GAME uses it to decide whether the
    /// board opens.
    /// </summary>
    internal int GameMainTimer;
    /// <summary>
    /// Seconds of spin reported by the server; the spinner animates only when at least 5 remain on
    /// join.
    /// </summary>
    internal int GameSpinTimer;
    /// <summary>
    /// Countdown for the admin message, decreased by one each second by start_roundtimer.
    /// </summary>
    internal int RoundStartTimer;
    /// <summary>
    /// While true, board clicks, clear, double, repeat and bet sending are all blocked; TAKE acts
    /// only while it is true.
    /// </summary>
    public bool Take;
    /// <summary>
    /// True when the server reports a bet total above zero or after BET_SEND; Open_TierScreen uses
    /// it to decide whether to load saved tier amounts.
    /// </summary>
    public bool BetPlaced;


    /// <summary>
    /// Clock for hold-repeat: startTime marks the press and timer advances by the frame time while
    /// the button stays down.
    /// </summary>
    float startTime, timer;
    /// <summary>
    /// Sum of main-box bets at the last send, and the balance CLICK_REPET requires. Chips of 10 and
    /// 25 give 35; tier bets are not counted.
    /// </summary>
    public int Last_Repet_Total_bet;
    /// <summary>
    /// Scratch flag for the right-click scan; it stays true only when no box shows a bet.
    /// </summary>
    private bool Box_Blank;
    /// <summary>
    /// Puts the round state back to its defaults and sets Inst; Awake runs before any Start, so the
    /// singleton is ready when requests go out.
    /// </summary>
    private void Awake()
    {
        Inst = this;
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
        // The scene name selects the plain or green server event; the same test comes before each
        // message this class sends.
        if (GS.Inst.GetCurrentScene.Equals("Roulate_Mini"))
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE_MINI_GAME_INFO(GameType_isBET));
        }
        else
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE_MINI_GAME_INFO_GREEN(GameType_isBET));
        }
        // Reports the toggle's initial state to the server as soon as the scene starts.
        AC(Toggle_AC.isOn);
    }

    private void Update()
    {
        // Board input is taken only while the board is clickable, no claim is pending, and both
        // the info panel and the tier screen are collapsed to zero scale.
        if (CLICK_ACTION && Take == false
            && Roullate_Mini_GameInfo_Manager.Inst.transform.localScale.x <= 0
            && TierScreen_OBJ.transform.localScale.x <= 0)
        {
            // released is true while waiting for a fresh press. A press sets it false and a release
            // sets it true, so hold-repeat starts only after a press that passed the gate above.
            if (Input.GetMouseButtonDown(0) && released == true)
            {
                startTime = Time.time;
                timer = startTime;
                released = false;

                // A raycast with a zero direction acts as a point query, returning the collider
                // under the cursor in world space. Any collider it hits is expected to carry
                // Roullate_Mini_BetHightlight.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null)
                {
                    Roullate_Mini_SoundManager.Inst.PlaySFX(0);
                    hit.collider.gameObject.GetComponent<Roullate_Mini_BetHightlight>().ON_CLICK_LEFT_MOUSE_BUTTON();
                    // Placing a chip turns the repeat button off.
                    if (BTN_REPET.interactable)
                    {
                        BTN_REPET.interactable = false;
                    }
                }
            }
            // A right click removes chips through ON_CLICK_RIGHT_MOUSE_BUTTON; the right button
            // has no hold-repeat.
            if (Input.GetMouseButtonDown(1))
            {
                Box_Blank = true;
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null)
                {
                    Roullate_Mini_SoundManager.Inst.PlaySFX(0);
                    hit.collider.gameObject.GetComponent<Roullate_Mini_BetHightlight>().ON_CLICK_RIGHT_MOUSE_BUTTON();
                    // After the removal, every box is scanned, and repeat is enabled again only
                    // when all bet texts are empty. Removing the only chip, say from "17", leaves
                    // Box_Blank true and turns repeat on.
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
            // While the left button stays down after an accepted press, a chip is placed each
            // frame once holdTime has passed, on whatever box is under the pointer at that moment,
            // so dragging spreads chips.
            if (Input.GetKey(KeyCode.Mouse0) && released == false)
            {
                timer += Time.deltaTime;
                if (timer > startTime + holdTime)
                {
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (hit.collider != null)
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
                        hit.collider.gameObject.GetComponent<Roullate_Mini_BetHightlight>().ON_CLICK_LEFT_MOUSE_BUTTON();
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
    /// <summary>
    /// Sends the toggle's current isOn value to the server through the scene's own auto-chip event.
    /// </summary>
    public void AC(bool ac)
    {
        if (GS.Inst.GetCurrentScene.Equals("Roulate_Mini"))
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE_MINI_AUTO_ON_OFF(Toggle_AC.isOn));
        }
        else
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE_MINI_AUTO_ON_OFF_GREEN(Toggle_AC.isOn));
        }
    }
    /// <summary>
    /// Lights every cell of the group named by buttonName. The names "Even", "Odd", "Black_c" and
    /// "Red_c" differ from the field names, and an unknown name falls to default and changes
    /// nothing.
    /// </summary>
    public void POINTER_ENTER_HIGHTLIGHT(string buttonName)
    {
        switch (buttonName)
        {
            default:
                break;
            case "_1st12":
                for (int i = 0; i < _1st12.Count; i++)
                {
                    _1st12[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2st12":
                for (int i = 0; i < _2st12.Count; i++)
                {
                    _2st12[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_3st12":
                for (int i = 0; i < _3st12.Count; i++)
                {
                    _3st12[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_1to18":
                for (int i = 0; i < _1to18.Count; i++)
                {
                    _1to18[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_19to36":
                for (int i = 0; i < _19to36.Count; i++)
                {
                    _19to36[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2to1_1":
                for (int i = 0; i < _2to1_1.Count; i++)
                {
                    _2to1_1[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2to1_2":
                for (int i = 0; i < _2to1_2.Count; i++)
                {
                    _2to1_2[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2to1_3":
                for (int i = 0; i < _2to1_3.Count; i++)
                {
                    _2to1_3[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Even":
                for (int i = 0; i < _Even.Count; i++)
                {
                    _Even[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Odd":
                for (int i = 0; i < _ODD.Count; i++)
                {
                    _ODD[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Black_c":
                for (int i = 0; i < _BlackChokadi.Count; i++)
                {
                    _BlackChokadi[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Red_c":
                for (int i = 0; i < _RedChokadi.Count; i++)
                {
                    _RedChokadi[i].GetComponent<Image>().enabled = true;
                }
                break;
        }
    }
    /// <summary>
    /// Undoes POINTER_ENTER_HIGHTLIGHT for the same group names by switching the Images off;
    /// unknown names do nothing.
    /// </summary>
    public void POINTER_EXIT_HIGHTLIGHT(string buttonName)
    {
        switch (buttonName)
        {
            default:
                break;
            case "_1st12":
                for (int i = 0; i < _1st12.Count; i++)
                {
                    _1st12[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2st12":
                for (int i = 0; i < _2st12.Count; i++)
                {
                    _2st12[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_3st12":
                for (int i = 0; i < _3st12.Count; i++)
                {
                    _3st12[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_1to18":
                for (int i = 0; i < _1to18.Count; i++)
                {
                    _1to18[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_19to36":
                for (int i = 0; i < _19to36.Count; i++)
                {
                    _19to36[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2to1_1":
                for (int i = 0; i < _2to1_1.Count; i++)
                {
                    _2to1_1[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2to1_2":
                for (int i = 0; i < _2to1_2.Count; i++)
                {
                    _2to1_2[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2to1_3":
                for (int i = 0; i < _2to1_3.Count; i++)
                {
                    _2to1_3[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Even":
                for (int i = 0; i < _Even.Count; i++)
                {
                    _Even[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Odd":
                for (int i = 0; i < _ODD.Count; i++)
                {
                    _ODD[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Black_c":
                for (int i = 0; i < _BlackChokadi.Count; i++)
                {
                    _BlackChokadi[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Red_c":
                for (int i = 0; i < _RedChokadi.Count; i++)
                {
                    _RedChokadi[i].GetComponent<Image>().enabled = false;
                }
                break;
        }
    }
    /// <summary>
    /// Showing moves the marker onto the box whose GameObject name equals Win_wheel_Number, so "17"
    /// places it on the box named 17. If no name matches, the marker becomes visible but keeps its
    /// previous position; if several match, the last one wins.
    /// </summary>
    public void Set_WinHendle(bool show)
    {
        if (show)
        {
            WinHendle.transform.localScale = Vector3.one;
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                if (Win_wheel_Number.Equals(AllBox_LIST[i].gameObject.name))
                {
                    WinHendle.transform.position = AllBox_LIST[i].gameObject.transform.position;
                }
            }
        }
        else
        {
            WinHendle.transform.localScale = Vector3.zero;
        }
    }
    /// <summary>
    /// Rebuilds the board from a full server snapshot when joining a running game: it reads the
    /// ids, wallet and totals, history and limits, then restarts the timer or the spin according to
    /// game_state, and redraws chips saved in PlayerPrefs when the player already has a bet in this
    /// round.
    /// </summary>
    public void JOIN_OLD_GAME(JSONObject data)
    {
        PreeLoader.Inst.Stop_Loader();
        // Any pending claim state is dropped before the snapshot is applied.
        Take = false;
        // Each field is read as JSONObject text and then trimmed at both ends by the characters
        // configured in Casino_Config.
        string GAME_STATE = data.GetField("game_state").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        if (!Take)
        {
            Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        }
        else if (Take)
        {

            if (GS.Inst.GetCurrentScene.Equals("Roulate_Mini"))
            {
                if (PlayerPrefs.HasKey("lastWiningMini_Number"))
                {
                    Win_wheel_Number = PlayerPrefs.GetString("lastWiningMini_Number");
                }
                else
                {
                    Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }
            }
            else
            {
                if (PlayerPrefs.HasKey("lastWiningMini_green_Number"))
                {
                    Win_wheel_Number = PlayerPrefs.GetString("lastWiningMini_green_Number");
                }
                else
                {
                    Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }
            }
        }
        else
        {
            Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        }
        // double.Parse throws if any of these three fields is not numeric, which stops the rest of
        // the join.
        GS.Inst._userData.TotalChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalPlay_Chips = double.Parse(data.GetField("user_total_bet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalWin_Chips = double.Parse(data.GetField("win").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        GameType_isBET = true;
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        // BetPlaced follows the server's total for this round: 0 leaves it false.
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
            // History, ball and result spinner are all set from the snapshot here.
            Roullate_Mini_10CardHiistory.Inst.SET_HISTO(data);
            // Takes entry 14 of last_win_cards and keeps the text before the first '|', so
            // "23|..." gives 23. The list needs at least 15 entries, and this value replaces the
            // win_card read earlier.
            string Old_win_number = data.GetField("last_win_cards")[14].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split(new char[] { '|' })[0];
            Win_wheel_Number = Old_win_number;
            Roullate_Mini_Ball.Inst.SET_BALL_ON_START(Old_win_number);
            Roullate_Mini_ResultSpinner.Inst.ResultBallSwap(Old_win_number);
        }
        else
        {
            if (GS.Inst.GetCurrentScene.Equals("Roulate_Mini"))
            {
                if (PlayerPrefs.HasKey("LastHistMini_Data"))
                {
                    JSONObject last_hostory = new JSONObject(PlayerPrefs.GetString("LastHistMini_Data"));
                    Roullate_Mini_10CardHiistory.Inst.SET_HISTO(last_hostory);
                    string Old_win_number = last_hostory.GetField("last_win_cards")[14].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split(new char[] { '|' })[0];
                    Win_wheel_Number = Old_win_number;
                    Roullate_Mini_Ball.Inst.SET_BALL_ON_START(Old_win_number);
                    Roullate_Mini_ResultSpinner.Inst.ResultBallSwap(Old_win_number);
                }
            }
            else
            {
                if (PlayerPrefs.HasKey("LastHistMini_green_Data"))
                {
                    JSONObject last_hostory = new JSONObject(PlayerPrefs.GetString("LastHistMini_green_Data"));
                    Roullate_Mini_10CardHiistory.Inst.SET_HISTO(last_hostory);
                    string Old_win_number = last_hostory.GetField("last_win_cards")[14].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split(new char[] { '|' })[0];
                    Win_wheel_Number = Old_win_number;
                    Roullate_Mini_Ball.Inst.SET_BALL_ON_START(Old_win_number);
                    Roullate_Mini_ResultSpinner.Inst.ResultBallSwap(Old_win_number);
                }
            }
        }
        // Limits come from bet_config.min and bet_config.max, each with an in and an out value.
        SET_MIN_MAX(
            data.GetField("bet_config").GetField("min").GetField("in").ToString().Trim(Casino_Config.Inst.trim_char_arry),
            data.GetField("bet_config").GetField("min").GetField("out").ToString().Trim(Casino_Config.Inst.trim_char_arry),
            data.GetField("bet_config").GetField("max").GetField("in").ToString().Trim(Casino_Config.Inst.trim_char_arry),
            data.GetField("bet_config").GetField("max").GetField("out").ToString().Trim(Casino_Config.Inst.trim_char_arry)
            );

        Debug.Log("DASHBOARD>>>>>>>>>>>>>");
        // Runs after the wallet and the win total have been parsed above, so the labels show the
        // snapshot's values.
        Board_TEXT_DATA_SET();
        // Only these two states restart anything; any other state leaves the timers and the board
        // as they are.
        switch (GAME_STATE)
        {
            case "game_timer_start":
                GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                // With more than 1 second left the timer animation restarts. Above 10 seconds the
                // board opens, at 10 or below it stays locked. A timer of 25 opens the board and a
                // timer of 8 does not.
                if (GameMainTimer > 1)
                {
                    TxtPlayChips.text = "0";
                    if (GameMainTimer > 10)
                    {
                        DISABLE_BUTTON_AFTER_10SEC(true);
                        Roullate_Mini_TimerHendler.Inst.StartTimerAnim(GameMainTimer, 60, true);
                        BTN_REPET.interactable = false;
                    }
                    else
                    {
                        DISABLE_BUTTON_AFTER_10SEC(false);
                        Roullate_Mini_TimerHendler.Inst.StartTimerAnim(GameMainTimer, 60, true);
                        BTN_REPET.interactable = false;
                    }
                }
                break;
            // During a spin the board is locked. With 5 or more seconds left the spinner animates
            // over the remaining time; otherwise the ball is placed straight on the winning
            // number.
            case "start_spin":
                DISABLE_BUTTON_AFTER_10SEC(false);
                GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                if (GameSpinTimer >= 5)
                {
                    Roullate_Mini_Spinner.Inst.AutomaticStartSpinner(GameSpinTimer);
                }
                else
                {
                    Roullate_Mini_Ball.Inst.SET_BALL_ON_START(Win_wheel_Number);
                }
                break;
        }
        // With a pending claim, the take button is armed and any saved chips are redrawn.
        if (Take)
        {
            TakeAnimator.enabled = true;
            BTN_TAKE.interactable = true;
            if (GS.Inst.GetCurrentScene.Equals("Roulate_Mini"))
            {
                if (PlayerPrefs.HasKey("lastChipsMini_data"))
                {
                    JSONObject Last_Chips = new JSONObject(PlayerPrefs.GetString("lastChipsMini_data"));
                    JSONObject Last_BET = new JSONObject(PlayerPrefs.GetString("lastBetMini_data"));
                    for (int i = 0; i < Last_Chips.Count; i++)
                    {
                        Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(Last_Chips[i].ToString())]);
                        Last_BETBOX_LIST[i].My_Last_BetValue = Last_BET[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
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
                if (PlayerPrefs.HasKey("lastChipsMini_green_data"))
                {
                    JSONObject Last_Chips = new JSONObject(PlayerPrefs.GetString("lastChipsMini_green_data"));
                    JSONObject Last_BET = new JSONObject(PlayerPrefs.GetString("lastBetMini_green_data"));
                    for (int i = 0; i < Last_Chips.Count; i++)
                    {
                        Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(Last_Chips[i].ToString())]);
                        Last_BETBOX_LIST[i].My_Last_BetValue = Last_BET[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    }
                    TxtPlayChips.text = "0";
                    for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                    {
                        Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                    }
                    BTN_REPET.interactable = false;
                }
            }
        }
        else
        {
            TakeAnimator.enabled = false;
            // When the server reports a bet this round, the chips are redrawn from the saved index
            // and value lists for this scene.
            if (TotalPlay_Chips > 0)
            {
                if (GS.Inst.GetCurrentScene.Equals("Roulate_Mini"))
                {
                    if (PlayerPrefs.HasKey("lastChipsMini_data"))
                    {
                        JSONObject Last_Chips = new JSONObject(PlayerPrefs.GetString("lastChipsMini_data"));
                        JSONObject Last_BET = new JSONObject(PlayerPrefs.GetString("lastBetMini_data"));
                        for (int i = 0; i < Last_Chips.Count; i++)
                        {
                            // Last_Chips holds AllBox_LIST indices and Last_BET holds the matching
                            // amounts at the same positions. Writing through Last_BETBOX_LIST[i]
                            // assumes the list was empty before this loop.
                            Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(Last_Chips[i].ToString())]);
                            Last_BETBOX_LIST[i].My_Last_BetValue = Last_BET[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                        }
                        TxtPlayChips.text = "0";
                        for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                        {
                            Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                        }
                        // Tier amounts are reloaded onto the board, and the board is locked
                        // because this round's bet was already sent.
                        TierHendler.Inst.Tier_AmountDATA_CALL_OnBoard();
                        DISABLE_BUTTON_AFTER_10SEC(false);
                    }
                }
                else
                {
                    if (PlayerPrefs.HasKey("lastChipsMini_green_data"))
                    {
                        JSONObject Last_Chips = new JSONObject(PlayerPrefs.GetString("lastChipsMini_green_data"));
                        JSONObject Last_BET = new JSONObject(PlayerPrefs.GetString("lastBetMini_green_data"));
                        for (int i = 0; i < Last_Chips.Count; i++)
                        {
                            Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(Last_Chips[i].ToString())]);
                            Last_BETBOX_LIST[i].My_Last_BetValue = Last_BET[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                        }
                        TxtPlayChips.text = "0";
                        for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                        {
                            Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                        }
                        TierHendler.Inst.Tier_AmountDATA_CALL_OnBoard();
                        DISABLE_BUTTON_AFTER_10SEC(false);
                    }
                }
            }
            // In the spin state the marker is shown on the winning number; otherwise it is hidden.
            if (GAME_STATE.Equals("start_spin"))
            {
                Set_WinHendle(true);
            }
            else
            {
                Set_WinHendle(false);
            }
        }
    }
    /// <summary>
    /// Same as Board_TEXT_DATA_SET but leaves the win label untouched.
    /// </summary>
    public void Board_DATA_SET()
    {
        TxtGameID.text = "GAME ID : " + GameID;
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
        Txt_UserName.text = GS.Inst._userData.Name;
    }
    public void Board_TEXT_DATA_SET()
    {
        TxtGameID.text = "GAME ID : " + GameID;
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
        TxtWinChips.text = TotalWin_Chips.ToString();
        Txt_UserName.text = GS.Inst._userData.Name;
    }
    /// <summary>
    /// Writes the four limits with their IN or OUT prefixes; the values are shown as received.
    /// </summary>
    public void SET_MIN_MAX(string min_IN, string min_OUT, string max_IN, string max_OUT)
    {
        TxtMin_IN.text = "IN :" + min_IN;
        TxtMin_OUT.text = "OUT :" + min_OUT;
        TxtMax_IN.text = "IN :" + max_IN;
        TxtMax_OUT.text = "OUT :" + max_OUT;
    }
    /// <summary>
    /// true opens and false locks: it sets CLICK_ACTION and the clear, repeat, double and bet
    /// buttons together. The take and info buttons are not touched. START_MAIN_TIMER opens the
    /// board, BET_SEND locks it, and JOIN_OLD_GAME chooses by the time left.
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
    /// Needs no pending claim and a balance that is above zero and at least one chip value. The
    /// doubling of each box and of the tiers is left to IM_DOUBLE and Double_Tier.
    /// </summary>
    public void CLICK_DOUBLE()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        if (Take == false && float.Parse(TxtTotalBalance.text) > 0 &&
           float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount)
        {
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                AllBox_LIST[i].IM_DOUBLE();
            }
            TierHendler.Inst.Double_Tier();
        }
    }
    /// <summary>
    /// Clears the main boxes first. The tier part runs inside try so that a failure there is only
    /// logged, and the repeat button, the zeroed win total and the refreshed labels still follow.
    /// </summary>
    public void CLICK_CLEAR()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        if (Take == false)
        {
            TxtPlayChips.text = "0";
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                AllBox_LIST[i].IM_CLEAR();
            }
            try
            {
                for (int i = 0; i < TierHendler.Inst.Tier_AllBox_LIST.Count; i++)
                {
                    TierHendler.Inst.Tier_AllBox_LIST[i].IM_CLEAR();
                }
                for (int i = 0; i < Tier.Length; i++)
                {
                    Tier[i] = 0;
                }
                for (int i = 0; i < TierHightLight_List.Count; i++)
                {
                    TierHightLight_List[i].RESET_Tier();
                    // The on-board list is reset by the same index as TierHightLight_List.
                    TierHightLight_List_ONBOARD[i].RESET_Tier();
                }
                TierHendler.Inst.Clear_Saved_Data();
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex);
            }
            BTN_REPET.interactable = true;
            TotalWin_Chips = 0;
            Board_TEXT_DATA_SET();
        }
    }
    /// <summary>
    /// Does the same clearing as CLICK_CLEAR but without sound, exception handling or button
    /// changes; START_MAIN_TIMER and TAKE call it.
    /// </summary>
    private void CLEAR_FOR_NEW_ROUND()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
        for (int i = 0; i < TierHendler.Inst.Tier_AllBox_LIST.Count; i++)
        {
            TierHendler.Inst.Tier_AllBox_LIST[i].IM_CLEAR();
        }
        for (int i = 0; i < Tier.Length; i++)
        {
            Tier[i] = 0;
        }
        for (int i = 0; i < TierHightLight_List.Count; i++)
        {
            TierHightLight_List[i].RESET_Tier();
            TierHightLight_List_ONBOARD[i].RESET_Tier();
        }
        TierHendler.Inst.Clear_Saved_Data();
    }
    /// <summary>
    /// All three balance checks must pass. With a balance of 100, a chip of 10 and a last total of
    /// 35 the bet is replayed; with a last total of 150 nothing happens.
    /// </summary>
    public void CLICK_REPET()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        if (Take == false && float.Parse(TxtTotalBalance.text) > 0 &&
           float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount &&
           float.Parse(TxtTotalBalance.text) >= Last_Repet_Total_bet)
        {
            TxtPlayChips.text = "0";
            // Main boxes, tier numbers, tier amounts and tier highlights are replayed in that
            // order, each from the values saved by BET_SEND.
            for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
            {
                Last_BETBOX_LIST[i].REPET_LAST_BET();
            }
            for (int i = 0; i < Last_BETBOX_Tier_Number_LIST.Count; i++)
            {
                Last_BETBOX_Tier_Number_LIST[i].REPET_LAST_BET();
            }
            // Tier is restored from each highlight's saved value, so every highlight needs a
            // numeric My_Last_BetValue and the list may hold at most four entries.
            for (int i = 0; i < TierHightLight_List.Count; i++)
            {
                Tier[i] = int.Parse(TierHightLight_List[i].My_Last_BetValue);
            }
            for (int i = 0; i < Last_BETBOX_Tier_LIST.Count; i++)
            {
                Last_BETBOX_Tier_LIST[i].REPET_LAST_BET();
            }
            BTN_REPET.interactable = false;
        }
    }
    /// <summary>
    /// Only acts while a claim is pending: it sends the scene's claim event, clears the board and
    /// resets the take button's colour and scale.
    /// </summary>
    public void TAKE()
    {
        if (Take)
        {
            if (GS.Inst.GetCurrentScene.Equals("Roulate_Mini"))
            {
                SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE_MINI_CLAIM());
            }
            else
            {
                SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE_MINI_CLAIM_GREEN());
            }
            CLEAR_FOR_NEW_ROUND();
            TakeAnimator.enabled = false;
            BTN_REPET.interactable = true;
            BTN_TAKE.transform.gameObject.GetComponent<Image>().color = Color.white;
            BTN_TAKE.transform.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// Builds the bet message {en, _id, data:{card_details}, AC}, where card_details maps each
    /// box's GameObject name to its integer amount. Each box's bet text must therefore parse as an
    /// int.
    /// </summary>
    public void BET_SEND()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        if (Take == false)
        {
            JSONObject jsonObject = new JSONObject();
            JSONObject dataObject = new JSONObject();
            JSONObject card_details = new JSONObject();
            JSONObject BET_DATA = new JSONObject();
            JSONObject BET_VALUE = new JSONObject();
            // The replay lists and the total are emptied before they are rebuilt, so they describe
            // only this send, and they stay empty when nothing is on the board.
            Last_BETBOX_LIST.Clear();
            Last_BETBOX_Tier_Number_LIST.Clear();
            Last_BETBOX_Tier_LIST.Clear();
            BET_DATA.Clear();
            BET_VALUE.Clear();
            Last_Repet_Total_bet = 0;
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                if (AllBox_LIST[i].Txt_MyBet.text != "")
                {
                    card_details.AddField(AllBox_LIST[i].gameObject.name, int.Parse(AllBox_LIST[i].Txt_MyBet.text));
                    AllBox_LIST[i].My_Last_BetValue = AllBox_LIST[i].Txt_MyBet.text;
                    Last_BETBOX_LIST.Add(AllBox_LIST[i]);
                    // BET_DATA saves the box index and BET_VALUE the amount text at the same
                    // position. Chips of 10 on index 3 and 25 on index 17 give [3,17], ["10","25"]
                    // and a total of 35.
                    BET_DATA.Add(i);
                    BET_VALUE.Add(AllBox_LIST[i].Txt_MyBet.text);
                    Last_Repet_Total_bet += int.Parse(AllBox_LIST[i].Txt_MyBet.text);
                }
            }

            for (int i = 0; i < TierHendler.Inst.Tier_AllBox_LIST.Count; i++)
            {
                // Tier number boxes showing "" or "0" are skipped, and their amounts are not added
                // to Last_Repet_Total_bet.
                if (TierHendler.Inst.Tier_AllBox_LIST[i].Txt_MyBet.text != "" && TierHendler.Inst.Tier_AllBox_LIST[i].Txt_MyBet.text != "0")
                {
                    card_details.AddField(TierHendler.Inst.Tier_AllBox_LIST[i].gameObject.name, int.Parse(TierHendler.Inst.Tier_AllBox_LIST[i].Txt_MyBet.text));
                    TierHendler.Inst.Tier_AllBox_LIST[i].My_Last_BetValue = TierHendler.Inst.Tier_AllBox_LIST[i].Txt_MyBet.text;
                    Last_BETBOX_Tier_Number_LIST.Add(TierHendler.Inst.Tier_AllBox_LIST[i]);
                }
            }

            // A tier index is sent only when Tier holds a non-zero amount and the matching
            // TierHendler highlight also shows a non-zero bet. Each index writes its own field
            // name and its own PlayerPrefs key.
            for (int i = 0; i < Tier.Length; i++)
            {
                if (Tier[i] != 0)
                {
                    if (i.Equals(0))
                    {
                        if (TierHendler.Inst.Tier_HighLight_Lists[i].Txt_MyBet.text != "" && TierHendler.Inst.Tier_HighLight_Lists[i].Txt_MyBet.text != "0")
                        {
                            card_details.AddField("Tiers", Tier[i]);
                            TierHightLight_List[0].My_Last_BetValue = Tier[i].ToString();
                            Last_BETBOX_Tier_LIST.Add(TierHightLight_List[0]);
                            PlayerPrefs.SetString("lastChipsTIERS_data", Tier[i].ToString());
                        }
                    }
                    else if (i.Equals(1))
                    {
                        if (TierHendler.Inst.Tier_HighLight_Lists[i].Txt_MyBet.text != "" && TierHendler.Inst.Tier_HighLight_Lists[i].Txt_MyBet.text != "0")
                        {
                            card_details.AddField("Orphelins", Tier[i]);
                            TierHightLight_List[1].My_Last_BetValue = Tier[i].ToString();
                            Last_BETBOX_Tier_LIST.Add(TierHightLight_List[1]);
                            PlayerPrefs.SetString("lastChipsORPH_data", Tier[i].ToString());
                        }
                    }
                    else if (i.Equals(2))
                    {
                        if (TierHendler.Inst.Tier_HighLight_Lists[i].Txt_MyBet.text != "" && TierHendler.Inst.Tier_HighLight_Lists[i].Txt_MyBet.text != "0")
                        {
                            card_details.AddField("VoisinsDU", Tier[i]);
                            TierHightLight_List[2].My_Last_BetValue = Tier[i].ToString();
                            Last_BETBOX_Tier_LIST.Add(TierHightLight_List[2]);
                            PlayerPrefs.SetString("lastChipsVDU_data", Tier[i].ToString());
                        }
                    }
                    else if (i.Equals(3))
                    {
                        if (TierHendler.Inst.Tier_HighLight_Lists[i].Txt_MyBet.text != "" && TierHendler.Inst.Tier_HighLight_Lists[i].Txt_MyBet.text != "0")
                        {
                            card_details.AddField("ZeroSpiel", Tier[i]);
                            TierHightLight_List[3].My_Last_BetValue = Tier[i].ToString();
                            Last_BETBOX_Tier_LIST.Add(TierHightLight_List[3]);
                            PlayerPrefs.SetString("lastChipsZEROSL_data", Tier[i].ToString());
                        }
                    }
                }
            }
            // Sending is skipped when card_details prints as null, which is how this check detects
            // that no field was added.
            if (card_details.ToString() != "null")
            {
                if (GS.Inst.GetCurrentScene.Equals("Roulate_Mini"))
                {
                    jsonObject.AddField("en", "ROULETTE_ZERO_3D_PLACE_BET");
                }
                else
                {
                    jsonObject.AddField("en", "ROULETTE_ZERO_3D_GREEN_PLACE_BET");
                }
                jsonObject.AddField("_id", GS.Inst._userData.Id);
                dataObject.AddField("card_details", card_details);               
                jsonObject.AddField("data", dataObject);
                // CHECK_AC also plays the click sound, so sending a bet plays it twice.
                jsonObject.AddField("AC", CHECK_AC());
                SocketHandler.Inst.SendData(jsonObject);
                // These keys are written only after the bet has been sent. JOIN_OLD_GAME reads
                // them to redraw the chips after rejoining, the green scene under its own keys.
                string Mini = GS.Inst.GetCurrentScene.Equals("Roulate_Mini") ? "Mini" : "Mini_green";
                PlayerPrefs.SetString("lastChips" + Mini + "_data", BET_DATA.ToString());
                PlayerPrefs.SetString("lastBet" + Mini + "_data", BET_VALUE.ToString());
                PlayerPrefs.SetString("lastWining" + Mini + "_Number", Win_wheel_Number);
                // Once sent, the board locks and repeat becomes available for the next round.
                Play_Plus = false;
                BetPlaced = true;
                BTN_REPET.interactable = true;
                DISABLE_BUTTON_AFTER_10SEC(false);
            }
        }
    }
    /// <summary>
    /// Clears only the main boxes and leaves tier bets and tier state untouched.
    /// </summary>
    private void Clear_Old_Bet_List()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }
    /// <summary>
    /// Returns the toggle's isOn value and plays the click sound as a side effect.
    /// </summary>
    private bool CHECK_AC()
    {
        Roullate_Mini_SoundManager.Inst.PlaySFX(0);
        bool isAutoChips = false;
        if (Toggle_AC.isOn)
        {
            isAutoChips = true;
        }
        else
        {
            isAutoChips = false;
        }
        return isAutoChips;
    }


    /// <summary>
    /// Opens a betting phase. It allows exit again, closes the tier screen, the round countdown and
    /// the congratulations, and starts the timer animation from 0 to the server's timer. It then
    /// clears the board unless a claim is pending, opens input and hides the marker.
    /// </summary>
    internal void START_MAIN_TIMER(JSONObject data)
    {
        GS.Inst.Is_Exit = false;
        TierHendler.Inst.Close_TierScreen();
        STOP_ROUND_TIMER();
        Roullate_Mini_Congratulations.Inst.CLOSE_CONGRATS();
        GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtGameID.text = "GAME ID : " + GameID;
        Roullate_Mini_TimerHendler.Inst.StartTimerAnim(0, GameMainTimer, false);
        // With a claim pending the chips stay on the board, and TAKE clears them after claiming.
        if (Take == false)
        {
            CLEAR_FOR_NEW_ROUND();
            TxtPlayChips.text = "0";
        }
        BetPlaced = false;
        DISABLE_BUTTON_AFTER_10SEC(true);
        Set_WinHendle(false);
    }
    /// <summary>
    /// Puts a labelled zero on the win text, unlike the bare number written by Board_TEXT_DATA_SET.
    /// </summary>
    public void WinPoint_Clear()
    {
        TxtWinChips.text = "WIN : ₹ 0";
    }
    /// <summary>
    /// STOP_ROUND_TIMER runs first so that a repeated message cancels the old schedule instead of
    /// stacking a second InvokeRepeating. The first decrement happens one second after the message
    /// is shown.
    /// </summary>
    internal void START_NEW_ROUND(JSONObject data)
    {
        STOP_ROUND_TIMER();
        RoundStartTimer = int.Parse(data.GetField("time").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        AdminMessage = data.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtAdminText.text = AdminMessage + " in " + RoundStartTimer;
        InvokeRepeating("start_roundtimer", 1f, 1f);
    }
    /// <summary>
    /// With time 3 the text reads "msg in 2", then "msg in 1", then "msg in 0", which is at once
    /// replaced by "Place your chips" and the schedule is cancelled.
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
    /// <summary>
    /// Cancels the countdown and empties the admin text without showing the placement prompt.
    /// </summary>
    private void STOP_ROUND_TIMER()
    {
        TxtAdminText.text = "";
        RoundStartTimer = 0;
        AdminMessage = "";
        CancelInvoke("start_roundtimer");
    }
    /// <summary>
    /// The winning number and the reward are stored before the spinner starts; WINNING_SCREEN and
    /// Set_WinHendle later read Win_wheel_Number.
    /// </summary>
    internal void START_SPIN(JSONObject data)
    {
        TierHendler.Inst.Close_TierScreen();
        GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        X_Value = data.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Roullate_Mini_Spinner.Inst.AutomaticStartSpinner(GameSpinTimer);
    }
    /// <summary>
    /// Without a pending claim, it shows the win amount in the popup and in the win label, and
    /// saves the number under the plain scene's key in both scenes.
    /// </summary>
    internal void CONGO_WINNING(JSONObject data)
    {
        if (Take == false)
        {
            Take = false;
            TotalWin_Chips = double.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            Roullate_Mini_Congratulations.Inst.OPEN_CONGRATS(TotalWin_Chips.ToString());
            TxtWinChips.text = TotalWin_Chips.ToString();
            PlayerPrefs.SetString("lastWiningMini_Number", Win_wheel_Number);
            if (Take)
            {
                BTN_TAKE.interactable = true;
                TakeAnimator.enabled = true;
            }
        }
    }
    /// <summary>
    /// The next draw time is updated in every case; the history, the sounds and the marker follow
    /// only when no claim is pending.
    /// </summary>
    internal void WINNING_SCREEN(JSONObject data)
    {
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        if (Take == false)
        {
            BetPlaced = false;
            PlayerPrefs.SetString("lastWiningMini_Number", Win_wheel_Number);
            Roullate_Mini_10CardHiistory.Inst.SET_HISTO(data);
            // Each number plays the clip with its own index, then the voice for the char given
            // beside it. A value outside "0" to "36" plays nothing, but the marker is still shown.
            switch (Win_wheel_Number)
            {
                case "0":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(0);
                    StartCoroutine(Play_Color_Voice('g'));
                    break;
                case "1":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(1);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "2":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(2);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "3":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(3);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "4":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(4);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "5":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(5);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "6":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(6);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "7":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(7);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "8":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(8);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "9":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(9);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "10":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(10);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "11":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(11);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "12":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(12);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "13":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(13);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "14":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(14);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "15":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(15);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "16":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(16);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "17":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(17);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "18":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(18);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "19":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(19);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "20":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(20);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "21":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(21);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "22":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(22);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "23":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(23);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "24":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(24);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "25":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(25);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "26":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(26);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "27":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(27);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "28":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(28);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "29":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(29);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "30":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(30);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "31":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(31);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "32":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(32);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "33":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(33);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "34":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(34);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "35":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(35);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "36":
                    Roullate_Mini_SoundManager.Inst.PlaySFX_NO(36);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                default:
                    break;
            }
            Set_WinHendle(true);
        }
    }
    /// <summary>
    /// Waits one second so this clip follows the number clip: 'g' plays clip 4, 'r' clip 3, and any
    /// other char clip 2.
    /// </summary>
    IEnumerator Play_Color_Voice(char color)
    {
        yield return new WaitForSeconds(1f);
        if (color.Equals('g'))
        {
            Roullate_Mini_SoundManager.Inst.PlaySFX(4);
        }
        else if (color.Equals('r'))
        {
            Roullate_Mini_SoundManager.Inst.PlaySFX(3);
        }
        else
        {
            Roullate_Mini_SoundManager.Inst.PlaySFX(2);
        }
    }
    /// <summary>
    /// Exit is allowed only while Is_Exit is false, which START_MAIN_TIMER sets at the start of
    /// each betting phase. It clears the bet system, shows the loader and asks the server to close
    /// the game.
    /// </summary>
    public void CLOSE_GAME()
    {
        if (!GS.Inst.Is_Exit)
        {
            Roullate_Mini_SoundManager.Inst.PlaySFX(0);
            Roullate_Mini_EventSystem.Inst.BET_SYSTEM_CLEAR();
            PreeLoader.Inst.Show();
            if (GS.Inst.GetCurrentScene.Equals("Roulate_Mini"))
            {
                SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE_MINI_CLOSE_GAME());
            }
            else
            {
                SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE_MINI_CLOSE_GAME_GREEN());
            }
        }
        else
        {
            CommenMSG.Inst.MSG("EXIT", "You can not exit when time less or equals 10 second or spin is running. Please wait for new round started");
        }
    }

    /// <summary>
    /// Works only while the board is clickable. The screen and its second child are always shown,
    /// and saved tier amounts are loaded only once a bet has been placed.
    /// </summary>
    public void Open_TierScreen()
    {
        if (CLICK_ACTION)
        {
            if (BetPlaced)
            {
                TierScreen_OBJ.transform.localScale = Vector3.one;
                TierScreen_OBJ.transform.GetChild(1).gameObject.SetActive(true);
                TierHendler.Inst.Tier_AmountDATA_CALL();
            }
            else
            {
                TierScreen_OBJ.transform.localScale = Vector3.one;
                TierScreen_OBJ.transform.GetChild(1).gameObject.SetActive(true);
            }
        }
    }
}
