/*
 * Drives the Sorat scene through the player against the server, using the LUCKY_SORAT message
 * names. Each test signs in, opens the game from Home, then clicks, toggles or sends server
 * commands such as a fixed result or a block, and checks the screen, the messages sent and the
 * messages received. Tests wait on received events such as GAME_INFO, GAME_TIMER_START,
 * WINNER_DECLARE and UPDATED_WALLET before reading the screen, and count earlier copies when a
 * second one is expected. Shut and Box read scene state: a panel scaled to zero is closed, and
 * each numbered box holds the handler whose win animator marks the result. Every test ends by
 * checking that the engine counted no errors.
 */
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Harness;

public class SoratTests
{
    /// <summary>
    /// Closed panels are scaled to zero on x. Tests wait for the opposite to see a panel open.
    /// </summary>
    static bool Shut(string name) { return Engine.FindAny(name).transform.localScale.x == 0; }
    /// <summary>
    /// Returns the handler on the box named by its number, which is used to read that box's win
    /// animator.
    /// </summary>
    static Sorat_0_To_9_NumberHendler Box(string n) { return Engine.FindAny(n).GetComponent<Sorat_0_To_9_NumberHendler>(); }

    [Fact]
    public void OpenFromHomeShowsWalletGameLimitsHistoryAndTheRunningRound()
    {
        // With init: 1 the join lands in a running round, as the game_state assertion below shows.
        using (Harness h = new Harness(init: 1))
        {
            h.Login();
            h.Wait(1.5);
            h.Do("click BtnSorat");
            h.Await("LUCKY_SORAT_GAME_INFO");
            JsonElement d = h.JsonData("LUCKY_SORAT_GAME_INFO");
            Assert.Equal("Sorat", h.Scene);
            Assert.Equal("game_timer_start", d.GetProperty("game_state").GetString());
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("GAME ID : " + d.GetProperty("game_id").GetString(), h.Text("TxtGameID"));
            Assert.Equal("1", h.Text("TxtMin_IN"));
            Assert.Equal("5000", h.Text("TxtMax_IN"));
            Assert.Equal(d.GetProperty("next_deal_time").GetString(), h.Text("Txt_DROW_TIME"));
            // Each last_win_cards entry's number is the part before the first '|'. TxtHisto0 to
            // TxtHisto9 show them in the same order.
            string[] last = d.GetProperty("last_win_cards").EnumerateArray().Select(c => c.GetString().Split('|')[0]).ToArray();
            Assert.Equal(last, Enumerable.Range(0, 10).Select(i => h.Text("TxtHisto" + i)).ToArray());
            int left = d.GetProperty("timer").GetInt32();
            // The counter may have ticked once since the snapshot, so one second less is also
            // accepted.
            Assert.InRange(int.Parse(h.Text("TXT_Timer_Counter")), left - 1, left);
            Assert.True(Interactable("BTN_BET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ARoundCountsDownLocksSpinsToTheResultAndMarksTheWinningBox()
    {
        using (Harness h = new Harness(init: 4))
        {
            h.LoginAndOpen("BtnSorat", "LUCKY_SORAT_GAME_INFO");
            // Joined between rounds: the board stays locked until the timer starts.
            Assert.False(Interactable("BTN_BET"));
            // Fixes the result as 7 with a second value of 3. The spinner later shows that value
            // as XValues/3, while box 3 stays unmarked.
            h.Server.Command("result LUCKY_SORAT 7 3");
            h.Await("LUCKY_SORAT_GAME_TIMER_START");
            Assert.True(Interactable("BTN_BET"));
            // A round starts at 14 on the counter, so the lock at ten comes about four seconds in,
            // within the 6-second wait.
            Assert.Equal("14", h.Text("TXT_Timer_Counter"));
            h.Until(() => int.Parse(h.Text("TXT_Timer_Counter")) <= 10, 6, "the last ten seconds");
            Assert.False(Interactable("BTN_BET"));
            // Is_Exit is set together with the lock. This is the same window in which the close
            // test finds closing refused.
            Assert.True(GS.Inst.Is_Exit);

            h.Await("LUCKY_SORAT_WINNER_DECLARE");
            // The result box opens when the spin stops (the last number may already read 7).
            h.Until(() => !Shut("WinValueBox"), 3, "the opened result box");
            Assert.Equal("7", h.Text("Txt_CenterSpin_Number"));
            Assert.Equal(35f, Engine.FindAny("Spinner_Circle").transform.eulerAngles.z);
            Assert.Equal("XValues/3", SpriteName("SpinX_Value"));
            // Only the winning box's animator runs.
            Assert.True(Box("7").WinAnimator.enabled);
            Assert.False(Box("3").WinAnimator.enabled);
            // The newest result goes into the last history slot.
            Assert.Equal("7", h.Text("TxtHisto9"));
            Assert.Equal(h.JsonData("LUCKY_SORAT_WINNER_DECLARE").GetProperty("next_deal_time").GetString(), h.Text("Txt_DROW_TIME"));

            // The next round clears the mark and the exit lock.
            h.Until(() => h.Received("LUCKY_SORAT_GAME_TIMER_START").Length == 2, 10, "the next round");
            Assert.False(Box("7").WinAnimator.enabled);
            Assert.False(GS.Inst.Is_Exit);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ABetOfChipsOnBoxesIsSentByBoxNameAndTheWalletFollows_AnEmptyBoardSendsNothing()
    {
        using (Harness h = new Harness(init: 4))
        {
            h.LoginAndOpen("BtnSorat", "LUCKY_SORAT_GAME_INFO");
            h.Await("LUCKY_SORAT_GAME_TIMER_START");
            // A BET with no chip on the board sends nothing and leaves the board open.
            h.Do("click BTN_BET");
            // With no chips on the board, BET sends no message and does not lock the board.
            Assert.Empty(h.Sent("LUCKY_SORAT_PLACE_BET"));
            Assert.True(Interactable("BTN_BET"));
            h.Do("click Chip50");
            h.Do("click 3");
            h.Do("click 7");
            h.Do("click 7");
            h.Do("click 5");
            // Two 50 chips on 7 make 100, and the right click takes back the chip on 5. That
            // leaves 3 and 7 with 150 in play and 5000 − 150 = 4850 in the wallet.
            h.Do("rclick 5");
            Assert.Equal("100", h.Text("TxtBet7"));
            Assert.Equal("", h.Text("TxtBet5"));
            Assert.Equal("150", h.Text("TxtPlayChips"));
            Assert.Equal("4850", h.Text("TxtTotalBalance"));

            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            // card_details lists only boxes holding chips, keyed by box name. Auto-claim is not
            // toggled in this test and goes as true beside the data.
            Assert.Contains("\"data\":{\"card_details\":{\"3\":50,\"7\":100}},\"AC\":true", h.Sent("LUCKY_SORAT_PLACE_BET").Single());
            Assert.Equal("Bet successfully placed", h.Text("TxtAdminText"));
            // The wallet was charged as the chips were laid, so the server's push leaves it at
            // 4850.
            Assert.Equal("4850", h.Text("TxtTotalBalance"));
            Assert.False(Interactable("BTN_BET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ClearDoubleAndRepeatTheLastBetInTheNextRound()
    {
        using (Harness h = new Harness(init: 4))
        {
            h.LoginAndOpen("BtnSorat", "LUCKY_SORAT_GAME_INFO");
            // Result 0 makes the first round's bet on 3 lose, so the win later comes only from the
            // repeated bet.
            h.Server.Command("result LUCKY_SORAT 0");
            h.Await("LUCKY_SORAT_GAME_TIMER_START");
            h.Do("click Chip50");
            h.Do("click 3");
            h.Do("click BTN_DOUBLE");
            Assert.Equal("100", h.Text("TxtBet3"));
            // 50 → 100 on box 3, with another 50 charged.
            Assert.Equal("4900", h.Text("TxtTotalBalance"));
            h.Do("click BTN_CLEAR");
            Assert.Equal("", h.Text("TxtBet3"));
            Assert.Equal("0", h.Text("TxtPlayChips"));
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            // Chip50 stays selected after CLEAR, so this click lays 50 on 3.
            h.Do("click 3");
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");

            // Waits up to 25 seconds for the next round, whose board starts empty.
            h.Until(() => h.Received("LUCKY_SORAT_GAME_TIMER_START").Length == 2, 25, "the next round");
            Assert.Equal("", h.Text("TxtBet3"));
            Assert.True(Interactable("BTN_REPET"));
            h.Do("click BTN_REPET");
            Assert.Equal("50", h.Text("TxtBet3"));
            Assert.Equal("50", h.Text("TxtPlayChips"));
            // Repeat turns off once it has been used in the round.
            Assert.False(Interactable("BTN_REPET"));
            h.Server.Command("result LUCKY_SORAT 3");
            h.Do("click BTN_BET");
            // Both rounds sent the same single-box bet.
            Assert.Equal(2, h.Sent("LUCKY_SORAT_PLACE_BET").Count(l => l.Contains("{\"card_details\":{\"3\":50}}")));

            // Auto-claim is on: the repeated bet's win is credited at once.
            h.Await("LUCKY_SORAT_WIN");
            // 5000 − 50 lost in the first round − 50 staked now + 450 won = 5350.
            h.Until(() => h.Text("TxtTotalBalance") == "5350", 3, "the credited win");
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void AWinWithAutoClaimOffWaitsForClaimAllAndItsTicketCannotBeCancelled()
    {
        using (Harness h = new Harness(init: 4))
        {
            h.LoginAndOpen("BtnSorat", "LUCKY_SORAT_GAME_INFO");
            h.Do("toggle Toggle_AC off");
            // AUTO_ON_OFF carries only the AC flag in its data.
            Assert.Contains("\"data\":{\"AC\":false}", h.Sent("LUCKY_SORAT_AUTO_ON_OFF").Last());
            h.Server.Command("result LUCKY_SORAT 3");
            h.Await("LUCKY_SORAT_GAME_TIMER_START");
            h.Do("click Chip50");
            h.Do("click 3");
            h.Do("click BTN_BET");
            // After the toggle, the bet itself carries AC false.
            Assert.EndsWith("\"AC\":false}", h.Sent("LUCKY_SORAT_PLACE_BET").Single());

            h.Await("LUCKY_SORAT_WIN");
            // 50 on box 3 wins 450.
            Assert.Equal("450", h.Text("TxtWinChips"));
            Assert.Equal("450", h.Text("TXT_WON_AMOUNT"));
            h.Until(() => !Shut("Sorat_Congratulation"), 3, "the congratulation");
            h.Wait(0.5);
            // Only the 50 stake has left the wallet, and the 450 is held.
            Assert.Equal("4950", h.Text("TxtTotalBalance"));
            // The win waits to be taken, which keeps the board locked until it is claimed.
            Assert.True(Sorat_Manager.Inst.Take);

            h.Do("click BTN_INFO");
            h.Await("LUCKY_SORAT_GAME_HISTORY");
            string ticket = h.JsonData("LUCKY_SORAT_GAME_HISTORY").GetProperty("game_lists")[0].GetProperty("ticket_id").GetString();
            Assert.Equal("Not claim", RowText(ticket, "Txt_Status"));
            h.Do("click BTN_ALL_CLAIM");
            // 4950 + 450 = 5400 once all claims are paid.
            h.Until(() => h.Text("TxtTotalBalance") == "5400", 3, "the claimed win");
            Assert.False(Sorat_Manager.Inst.Take);
            h.Until(() => RowText(ticket, "Txt_Status") == "Claim", 3, "the refreshed row");

            h.Do("click " + ticket);
            // The details list the round's game id from the timer start, the 50 played, the 450
            // won and the result 3.
            Assert.Equal("TICKET ID : " + ticket + "\nGAME ID : " + h.JsonData("LUCKY_SORAT_GAME_TIMER_START").GetProperty("game_id").GetString()
                + "\nPLAYED : 50\nWON : 450\nRESULT : 3", h.Text("TxtDetails"));
            h.Do("click BTN_CANCEL_TICKET");
            h.Await("LUCKY_SORAT_CANCEL_BET");
            // A ticket that has already been settled and claimed cannot be cancelled, and the
            // server's refusal shows as this alert title.
            Assert.Equal("GAME CANCEL ERROR", h.Text("Txt_Title"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void TheInfoPanelListsTicketsShowsDetailsCancelsAPendingTicketAndReports()
    {
        using (Harness h = new Harness(init: 4))
        {
            h.LoginAndOpen("BtnSorat", "LUCKY_SORAT_GAME_INFO");
            h.Await("LUCKY_SORAT_GAME_TIMER_START");
            // The board ignores clicks while the panel is open.
            h.Do("click BTN_INFO");
            h.Until(() => !Shut("GameInfo"), 2, "the open panel");
            // Clicks on box 2 while the panel is open lay nothing.
            h.Do("click 2");
            Assert.Equal("", h.Text("TxtBet2"));
            h.Do("click BTN_CLOSE_INFO");
            h.Until(() => Shut("GameInfo"), 2, "the closed panel");

            h.Do("click Chip100");
            h.Do("click 8");
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            h.Do("click BTN_INFO");
            // The first BTN_INFO already fetched one history, so the second one is the one that
            // lists this bet.
            h.Until(() => h.Received("LUCKY_SORAT_GAME_HISTORY").Length == 2, 3, "the history");
            string ticket = h.JsonData("LUCKY_SORAT_GAME_HISTORY").GetProperty("game_lists")[0].GetProperty("ticket_id").GetString();
            h.Do("click " + ticket);
            Assert.Equal(Color.green, Engine.FindAny(ticket).GetComponent<Image>().color);
            // A pending ticket shows nothing won and an empty result line.
            Assert.EndsWith("PLAYED : 100\nWON : 0\nRESULT : ", h.Text("TxtDetails"));

            h.Do("click BTN_CANCEL_TICKET");
            h.Await("LUCKY_SORAT_CANCEL_BET");
            // The refund arrives as the second wallet push, the first having followed the bet.
            h.Until(() => h.Received("UPDATED_WALLET").Length == 2, 3, "the refund");
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            // A third history follows the cancel, and its row reads Canceled.
            h.Until(() => h.Received("LUCKY_SORAT_GAME_HISTORY").Length == 3, 3, "the refreshed history");
            Assert.Equal("Canceled", RowText(ticket, "Txt_Status"));

            h.Do("click BTN_REPORT");
            h.Await("LUCKY_SORAT_REPORT");
            Assert.Equal("demo", h.Text("TxtName"));
            Assert.Equal("0", h.Text("TxtPlay"));

            h.Do("click BTN_ALL_CLAIM");
            h.Await("LUCKY_SORAT_ALL_CLAIM");
            // Nothing is left to claim, so claim all is refused with this alert.
            Assert.Equal("TICKET ALL CLAIM ERROR", h.Text("Txt_Title"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void CloseGoesHomeButIsRefusedInTheLastTenSeconds()
    {
        using (Harness h = new Harness(init: 1))
        {
            h.Login();
            h.Wait(1.5);
            h.Do("click BtnSorat");
            h.Await("LUCKY_SORAT_GAME_INFO");
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 3, "Home");

            h.Do("click BtnSorat");
            // The second join shows up as a second GAME_INFO.
            h.Until(() => h.Received("LUCKY_SORAT_GAME_INFO").Length == 2, 5, "the second join");
            // Allows up to 14 seconds for the counter to reach ten.
            h.Until(() => int.Parse(h.Text("TXT_Timer_Counter")) <= 10, 14, "the last ten seconds");
            h.Do("click BTN_Close");
            h.Wait(0.5);
            Assert.Equal("Sorat", h.Scene);
            Assert.Equal("EXIT", h.Text("Txt_Title"));
            // Only the first close sent CLOSE_GAME; the refused one sent nothing.
            Assert.Single(h.Sent("LUCKY_SORAT_CLOSE_GAME"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ChipsStopAtTheBalanceAndARightClickRefundsTheBox()
    {
        using (Harness h = new Harness(init: 4))
        {
            h.LoginAndOpen("BtnSorat", "LUCKY_SORAT_GAME_INFO");
            h.Await("LUCKY_SORAT_GAME_TIMER_START");
            h.Do("click Chip500");
            // Eleven 500 clicks would make 5500, but chips stop once the 5000 balance is used up:
            // 10 chips land and the wallet reads 0.
            for (int i = 0; i < 11; i++) h.Do("click 1");
            Assert.Equal("5000", h.Text("TxtBet1"));
            Assert.Equal("0", h.Text("TxtTotalBalance"));
            // Repeat stays off while chips are on the board and comes back once the right click
            // below empties it.
            Assert.False(Interactable("BTN_REPET"));
            // One right click returns the whole 5000 on box 1, not just one chip.
            h.Do("rclick 1");
            Assert.Equal("", h.Text("TxtBet1"));
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("0", h.Text("TxtPlayChips"));
            Assert.True(Interactable("BTN_REPET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void RejoiningAfterABetRedrawsItOnALockedBoard()
    {
        using (Harness h = new Harness(init: 4))
        {
            h.LoginAndOpen("BtnSorat", "LUCKY_SORAT_GAME_INFO");
            h.Await("LUCKY_SORAT_GAME_TIMER_START");
            h.Do("click Chip100");
            h.Do("click 4");
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 3, "Home");
            h.Do("click BtnSorat");
            // The second join shows up as a second GAME_INFO.
            h.Until(() => h.Received("LUCKY_SORAT_GAME_INFO").Length == 2, 5, "the second join");
            // The standing bet is redrawn from the join, the wallet still shows the 100 taken, and
            // the board stays locked because the bet was already sent.
            Assert.Equal("100", h.Text("TxtBet4"));
            Assert.Equal("100", h.Text("TxtPlayChips"));
            Assert.Equal("4900", h.Text("TxtTotalBalance"));
            Assert.False(Interactable("BTN_BET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ABlockedGameClosesTheScreenAndCannotBeOpened()
    {
        using (Harness h = new Harness(init: 4))
        {
            h.LoginAndOpen("BtnSorat", "LUCKY_SORAT_GAME_INFO");
            // The server blocks the game while it is open, and the scene falls back to Home.
            h.Server.Command("block game lucky_sorat");
            h.Until(() => h.Scene == "Home", 5, "Home");
            h.Do("click BtnSorat");
            h.Wait(0.5);
            // Opening it again is refused: the scene stays on Home and a GAME BLOCK alert opens.
            Assert.Equal("Home", h.Scene);
            Assert.Equal("GAME BLOCK", h.Text("Txt_Title"));
            Assert.Equal(0, Engine.Errors);
        }
    }
}
