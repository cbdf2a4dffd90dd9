using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screen of a game that the player follows without a bet board (Lucky12 and the three
/// roulettes): the join, the pre-round countdown, the betting timer, the result, the history and
/// draw time, the win popup and the way back to Home. A game names its event prefix and, where it
/// shows its result otherwise, overrides SHOW_RESULT. SocketEventReceiver sets TxtAdminText, Take,
/// BetPlaced and the chip texts directly.
/// </summary>
public abstract class Round_Manager : MonoBehaviour
{
    public Text TxtAdminText;
    public Text TxtGameID, TxtTotalBalance, TxtWinChips, TxtPlayChips, Txt_DROW_TIME;
    [SerializeField]
    protected Text TxtWinResult;
    [SerializeField]
    Round_TimerHendler RoundTimer;
    [SerializeField]
    HistoryHendler Result_History;
    [SerializeField]
    Sorat_Congratulation Congratulation;

    public string GameID = "";
    public string Win_wheel_Number = "";
    public bool Take, BetPlaced;
    public double TotalWin_Chips, TotalPlay_Chips;
    internal int GameMainTimer, RoundStartTimer;
    private string AdminMessage = "";

    /// <summary>
    /// The event prefix of the game's requests.
    /// </summary>
    protected abstract string GAME_EVENT { get; }

    void Start()
    {
        SocketHandler.Inst.SendData(SocketEventManager.Inst.GAME_INFO(GAME_EVENT, true));
    }

    public void JOIN_OLD_GAME(JSONObject data)
    {
        PreeLoader.Inst.Stop_Loader();
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        // During a spin win_card is the number being drawn, which the 00 receiver shows when the
        // winner is declared.
        Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        GS.Inst._userData.TotalChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalPlay_Chips = double.Parse(data.GetField("user_total_bet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalWin_Chips = double.Parse(data.GetField("win").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        BetPlaced = TotalPlay_Chips > 0;
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);

        // The newest result is the last entry of last_win_cards, the text before its '|'.
        Result_History.SET_HISTO(data);
        JSONObject cards = data.GetField("last_win_cards");
        SHOW_RESULT(cards[cards.Count - 1].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0]);

        Board_DATA_SET();
        TxtWinChips.text = TotalWin_Chips.ToString();
        TxtPlayChips.text = TotalPlay_Chips.ToString();

        // In a betting round the timer goes on from the seconds left of a 60 second span; with 1
        // or less nothing changes. A spin needs nothing here: its result comes with the winner.
        if (data.GetField("game_state").ToString().Trim(Casino_Config.Inst.trim_char_arry) == "game_timer_start")
        {
            GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            if (GameMainTimer > 1)
            {
                TxtAdminText.text = "Place your chips";
                RoundTimer.StartTimerAnim(GameMainTimer, 60, true);
            }
        }
    }

    /// <summary>
    /// The countdown to the next round, "msg in n", once a second until "Place your chips".
    /// </summary>
    public void START_NEW_ROUND(JSONObject data)
    {
        CancelInvoke("start_roundtimer");
        RoundStartTimer = int.Parse(data.GetField("time").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        AdminMessage = data.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtAdminText.text = AdminMessage + " in " + RoundStartTimer;
        InvokeRepeating("start_roundtimer", 1, 1);
    }

    void start_roundtimer()
    {
        RoundStartTimer--;
        TxtAdminText.text = AdminMessage + " in " + RoundStartTimer;
        if (RoundStartTimer <= 0)
        {
            CancelInvoke("start_roundtimer");
            TxtAdminText.text = "Place your chips";
        }
    }

    /// <summary>
    /// The betting round opens: the countdown stops (the receiver's "Timer Strarted" stays shown),
    /// the win popup closes and the timer runs over the round's length.
    /// </summary>
    public void START_MAIN_TIMER(JSONObject data)
    {
        CancelInvoke("start_roundtimer");
        Congratulation.CLOSE_CONGRATS();
        GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Board_DATA_SET();
        TxtPlayChips.text = "0";
        RoundTimer.StartTimerAnim(0, GameMainTimer, false);
    }

    /// <summary>
    /// The result is kept until the winner is declared, when the spin ends.
    /// </summary>
    public void START_SPIN(JSONObject data)
    {
        Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
    }

    public void WINNING_SCREEN(JSONObject data)
    {
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        BetPlaced = false;
        Result_History.SET_HISTO(data);
        SHOW_RESULT(Win_wheel_Number);
    }

    public void CONGO_WINNING(JSONObject data)
    {
        TotalWin_Chips = double.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        Congratulation.OPEN_CONGRATS(TotalWin_Chips.ToString());
        TxtWinChips.text = TotalWin_Chips.ToString();
    }

    protected virtual void SHOW_RESULT(string result)
    {
        TxtWinResult.text = result;
    }

    /// <summary>
    /// The reply to the close loads Home.
    /// </summary>
    public void CLOSE_GAME()
    {
        PreeLoader.Inst.Show();
        SocketHandler.Inst.SendData(SocketEventManager.Inst.CLOSE_GAME(GAME_EVENT));
    }

    public void Board_DATA_SET()
    {
        TxtGameID.text = "GAME ID : " + GameID;
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
    }
}
