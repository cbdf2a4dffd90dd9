// Steps the Spin to Win and Fun Target tests share. The two games run on the same scripts (a 0-9
// number board, the spinner, the info panel); a step takes the game's event prefix, Home button or scene.
// Rounds here: 1 s init, 14 s bets, 2 s spin, 1 s result.
using System;
using UnityEngine;
using Xunit;
using static Harness;

static class NumberBoardSteps
{
    /// <summary>Signs in and opens the game from Home.</summary>
    public static Harness Open(string button, string prefix)
    {
        Harness h = new Harness(init: 1, spin: 2, result: 1);
        h.LoginAndOpen(button, prefix + "_GAME_INFO");
        h.Wait(0.3);
        return h;
    }

    /// <summary>Clicks the game's button on Home again and waits for the second join.</summary>
    public static void Rejoin(Harness h, string button, string prefix)
    {
        h.Do("click " + button);
        h.Until(() => h.Received(prefix + "_GAME_INFO").Length >= 2, 5, "the second join");
    }

    /// <summary>The join shows balance, game id, draw time and the last ten numbers, and opens the board only with time to bet.</summary>
    public static void JoinShows(Harness h, string scene, string prefix)
    {
        JSONObject info = h.Data(prefix + "_GAME_INFO", 0);
        Assert.Equal(scene, h.Scene);
        Assert.Equal("5000", h.Text("TxtTotalBalance"));
        Assert.Equal("GAME ID : " + Field(info, "game_id"), h.Text("TxtGameID"));
        Assert.Equal(Field(info, "next_deal_time"), h.Text("Txt_DROW_TIME"));
        JSONObject cards = info.GetField("last_win_cards");
        for (int i = 0; i < 10; i++)
            Assert.Equal(cards[i].ToString().Trim('"').Split('|')[0], h.Text("TxtHistory" + i));
        Assert.Equal(h.Text("TxtHistory9"), h.Text("Txt_CenterSpin_Number"));
        // Betting with more than ten seconds left opens the board; otherwise it stays locked.
        bool open = Field(info, "game_state") == "game_timer_start" && int.Parse(Field(info, "timer")) > 10;
        Assert.Equal(open, Interactable("BTN_BET"));
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>
    /// To the stop: the timer counts down; with a forced number and multiplier the result box
    /// closes for the spin and opens on the number and its multiplier, the wheel at the number's pose.
    /// </summary>
    public static void SpinToTheServersNumber(Harness h, string prefix, string number, string multiplier, float angle)
    {
        h.Server.Command("result " + prefix + " " + number + " " + multiplier);
        h.BettingPhase(prefix);
        int left = int.Parse(h.Text("TXT_Timer_Counter"));
        h.Wait(1.2);
        Assert.Equal((left - 1).ToString(), h.Text("TXT_Timer_Counter"));

        h.Await(prefix + "_START_SPIN");
        h.Wait(0.7);
        Assert.Equal(0, Scale("WinValueBox"));
        h.Until(() => Scale("WinValueBox") == 1, 8, "the opened result box");
        Assert.Equal(number, h.Text("Txt_CenterSpin_Number"));
        Assert.Equal("XValues/" + multiplier, SpriteName("Img_XValue"));
        // The wheel stops at the manager's pose for the number.
        Assert.Equal(angle, Engine.FindAny("Spinner_Circle").transform.eulerAngles.z, 3);
    }

    /// <summary>After the stop: the declare adds the number to the history with the draw time, then the next round counts down.</summary>
    public static void DeclareAndNextRound(Harness h, string prefix, string number)
    {
        h.Await(prefix + "_WINNER_DECLARE");
        h.Wait(0.2);
        Assert.Equal(number, h.Text("TxtHistory9"));
        Assert.Equal(Field(h.Data(prefix + "_WINNER_DECLARE", 0), "next_deal_time"), h.Text("Txt_DROW_TIME"));
        h.Await(prefix + "_INIT_GAME");
        h.Wait(0.2);
        Assert.StartsWith("Next round starts in ", h.Text("TxtAdminText"));
    }

    /// <summary>
    /// Rejoin in the spin: 10 on 3 is sent, the game left while betting is open and opened again
    /// once the server spins; the wheel stops at the server's number (its pose at that angle).
    /// </summary>
    public static void RejoinInTheSpinStopsAtTheServersNumber(Harness h, string button, string prefix, string number, float angle)
    {
        h.BettingPhase(prefix);
        h.Server.Command("result " + prefix + " " + number);
        h.Do("click 3");
        h.Do("click BTN_BET");
        h.Await(prefix + "_PLACE_BET");
        int left = int.Parse(h.Text("TXT_Timer_Counter"));
        h.Do("click BTN_Close");
        h.Until(() => h.Scene == "Home", 5, "Home");
        h.Wait(left + 1.0);
        Rejoin(h, button, prefix);
        Assert.Equal("start_spin", Field(h.Data(prefix + "_GAME_INFO", 1), "game_state"));
        h.Until(() => Math.Abs(Engine.FindAny("Spinner_Circle").transform.eulerAngles.z - angle) < 0.01f, 4, "the server's number");
        Assert.Equal(number, h.Text("Txt_CenterSpin_Number"));
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>Clear, double and repeat, 1: 10 on 3 and on 5, doubled.</summary>
    public static void DoubleTheBetsOn3And5(Harness h)
    {
        h.Do("click 3");
        h.Do("click 5");
        h.Do("click BTN_DOUBLE");
        Assert.Equal("20", h.Text("TxtBet3"));
        Assert.Equal("20", h.Text("TxtBet5"));
        Assert.Equal("4960", h.Text("TxtTotalBalance"));
    }

    /// <summary>Clear, double and repeat, 2: clear empties the board and gives the chips back.</summary>
    public static void ClearTheBoard(Harness h)
    {
        h.Do("click BTN_CLEAR");
        Assert.Equal("", h.Text("TxtBet3"));
        Assert.Equal("5000", h.Text("TxtTotalBalance"));
        Assert.Equal("0", h.Text("TxtPlayChips"));
    }

    /// <summary>Clear, double and repeat, 3: 10 on 3 is sent; the next round's board starts empty.</summary>
    public static void BetOn3TillTheNextRound(Harness h, string prefix)
    {
        h.Do("click 3");
        h.Do("click BTN_BET");
        h.BettingPhase(prefix, 2);
        Assert.Equal("", h.Text("TxtBet3"));
    }

    /// <summary>Clear, double and repeat, 4: repeat puts the last round's 10 on 3 back.</summary>
    public static void RepeatTheBetOn3(Harness h)
    {
        h.Do("click BTN_REPET");
        Assert.Equal("10", h.Text("TxtBet3"));
        Assert.Equal("10", h.Text("TxtPlayChips"));
        Assert.Equal("4980", h.Text("TxtTotalBalance"));
    }

    /// <summary>A win: 10 on a forced 7 pays 90; the congratulation shows it and auto-claim credits it.</summary>
    public static void WinOn7(Harness h, string prefix, string winText)
    {
        h.Server.Command("result " + prefix + " 7");
        h.BettingPhase(prefix);
        h.Do("click 7");
        h.Do("click BTN_BET");
        h.Await(prefix + "_WIN");
        h.Until(() => h.Received("UPDATED_WALLET").Length >= 2, 5, "the credited win");
        h.Wait(1.5);
        Assert.Equal("90", h.Text("TXT_WON_AMOUNT"));
        Assert.Equal(1, Scale("Congratulation"));
        Assert.Equal(winText, h.Text("TxtWinChips"));
        Assert.Equal("5080", h.Text("TxtTotalBalance"));
    }

    /// <summary>
    /// Info panel, 1: with auto-claim off, a ticket of 10 on a forced 4 wins and one of 10 on 6 in the
    /// next round stays pending; the panel opens and lists both, the pending one first. Returns the list.
    /// </summary>
    public static Transform WonAndPendingTickets(Harness h, string button, string prefix)
    {
        h.Do("toggle Toggle_AC off");
        h.Server.Command("result " + prefix + " 4");
        h.BettingPhase(prefix);
        h.Do("click 4");
        h.Do("click BTN_BET");
        h.Await(prefix + "_WIN");
        h.BettingPhase(prefix, 2);
        // The win waits to be taken, which keeps the board locked; a rejoin opens it again.
        h.Do("click BTN_Close");
        h.Until(() => h.Scene == "Home", 5, "Home");
        h.Wait(0.3);
        Rejoin(h, button, prefix);
        Assert.Equal("4990", h.Text("TxtTotalBalance"));
        h.Do("click 6");
        h.Do("click BTN_BET");
        h.Until(() => h.Received("UPDATED_WALLET").Length >= 2, 5, "the second bet");

        h.Do("click BTN_INFO");
        h.Await(prefix + "_GAME_HISTORY");
        h.Wait(0.5);
        Assert.Equal(1, Scale("GameInfo"));
        Transform rows = Engine.FindAny("HistoryContent").transform;
        Assert.Equal(2, rows.childCount);
        return rows;
    }

    /// <summary>Info panel, 2: opens the report.</summary>
    public static void Report(Harness h, string prefix)
    {
        h.Do("click BTN_REPORT");
        h.Await(prefix + "_REPORT");
        h.Wait(0.2);
    }

    /// <summary>Info panel, 3: the picked ticket (the pending one) is cancelled and refunded. Returns the redrawn list.</summary>
    public static Transform CancelTicket(Harness h, string prefix, string ticket)
    {
        h.Do("click " + ticket);
        h.Do("click BTN_CANCEL_TICKET");
        h.Await(prefix + "_CANCEL_BET");
        h.Until(() => h.Received(prefix + "_GAME_HISTORY").Length >= 2 && h.Text("TxtTotalBalance") == "4990", 5, "the refund");
        h.Wait(0.2);
        return Engine.FindAny("HistoryContent").transform;
    }

    /// <summary>Info panel, 4: claim all credits the won ticket. Returns the redrawn list.</summary>
    public static Transform ClaimAll(Harness h, string prefix)
    {
        h.Do("click BTN_ALL_CLAIM");
        h.Await(prefix + "_ALL_CLAIM");
        h.Until(() => h.Received(prefix + "_GAME_HISTORY").Length >= 3 && h.Text("TxtTotalBalance") == "5080", 5, "the claim");
        h.Wait(0.2);
        return Engine.FindAny("HistoryContent").transform;
    }

    /// <summary>Close goes Home; opened again, close is refused in the last ten seconds of betting.</summary>
    public static void CloseRefusedInTheLastTenSeconds(Harness h, string button, string scene, string prefix)
    {
        h.BettingPhase(prefix);
        h.Do("click BTN_Close");
        h.Until(() => h.Scene == "Home", 5, "Home");

        h.Wait(0.3);
        Rejoin(h, button, prefix);
        h.Until(() => int.Parse(h.Text("TXT_Timer_Counter")) <= 9, 15, "the last ten seconds");
        h.Do("click BTN_Close");
        h.Wait(0.5);
        Assert.Equal(scene, h.Scene);
        Assert.Single(h.Sent(prefix + "_CLOSE_GAME"));
        Assert.Equal("EXIT", h.Text("Txt_Title"));
        Assert.Equal(0, Engine.Errors);
    }
}
