// Double Chance through the player's scene and the server stand-in. Rounds here: 4 s before
// betting, 13 s of betting (the board locks at 10 s left), a 2 s spin and 1 s of result.
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;
using static Harness;

public class DoubleChanceTests
{
    /// <summary>
    /// Builds a harness with this file's round timing (13 s betting, 4 s before betting, 2 s spin,
    /// 1 s result), signs in and opens the game from Home's BtnTripleChanse button. Every test
    /// starts here, so the step timeouts below assume these lengths.
    /// </summary>
    static Harness Open()
    {
        Harness h = new Harness(bet: 13, init: 4, spin: 2, result: 1);
        // The open waits for the TRIPLE_GAME_INFO join reply, with 10 as its time limit. Tests
        // read the join data from that reply afterwards.
        h.LoginAndOpen("BtnTripleChanse", "TRIPLE_GAME_INFO", 10);
        return h;
    }

    static void BettingOpen(Harness h)
    {
        // BTN_BET_BTN is interactable only while bets are taken, so it serves as the signal that
        // betting is open. 30 s covers a join made just after a lock: at most 10 s of betting, the
        // spin, the result and the pause before the next round.
        h.Until(() => DoubleChanceHendler.Inst.BTN_BET_BTN.interactable, 30, "betting open");
    }

    /// <summary>
    /// Opens the info panel and returns the ticket_id text of the history it draws.
    /// </summary>
    static string OpenInfoAndReadTicket(Harness h)
    {
        // Counting history replies first makes the wait below need a new reply, not one left from
        // an earlier opening of the panel.
        int before = h.Received("TRIPLE_GAME_HISTORY").Length;
        h.Do("click BTN_INFO");
        h.Until(() => h.Received("TRIPLE_GAME_HISTORY").Length > before, 10, "history");
        // Gives the panel time to draw its rows after the reply arrives, before the ticket id is
        // read.
        h.Wait(0.4);
        return h.Text("ticket_id");
    }

    [Fact]
    public void OpeningFromHomeShowsBalanceGameIdLastResultsAndRoundState()
    {
        using (Harness h = Open())
        {
            // The join reply supplies every expected value below, so the assertions hold for
            // whatever round the server is in.
            JsonElement join = h.JsonData("TRIPLE_GAME_INFO");
            Assert.Equal("DoubleChance", h.Scene);
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal(join.GetProperty("game_id").GetString(), h.Text("TxtGameID"));
            // The draw is sent hyphenated, for example "4-7-2", and is shown as "472".
            Assert.Equal(join.GetProperty("win_card").GetString().Replace("-", ""), h.Text("TxtSpinValue"));
            // Entries of last_win_cards carry a suffix after '|'. Only the part before it, from
            // the last entry, appears in Hist4.
            Assert.Equal(join.GetProperty("last_win_cards").EnumerateArray().Last().GetString().Split('|')[0], h.Text("Hist4"));
            // Joined before betting: the board waits for the round.
            Assert.Equal("start_spin", join.GetProperty("game_state").GetString());
            Assert.False(DoubleChanceHendler.Inst.BTN_BET_BTN.interactable);

            h.Await("TRIPLE_GAME_TIMER_START", 10);
            BettingOpen(h);
            // At join TxtGameID holds the bare id. Once the round's timer starts, it carries the
            // "GAME ID : " prefix and the new round's id.
            Assert.Equal("GAME ID : " + h.JsonData("TRIPLE_GAME_TIMER_START").GetProperty("game_id").GetString(), h.Text("TxtGameID"));
            Assert.Equal("DOUBLECHANCE/Selected", SpriteName("Top_000"));
            // Concatenating four sprite names and comparing with "" checks that none of those
            // boxes is marked while the board is fresh.
            Assert.Equal("", SpriteName("Single_2") + SpriteName("Single_5") + SpriteName("Double_72") + SpriteName("Double_15"));
            // With the 000 group selected by default, Triple_x72 shows 072.
            Assert.Equal("072", h.Text("Triple_x72_No"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ARoundCountsDownLocksTurnsTheWheelsToTheDrawAndMarksTheWinners()
    {
        using (Harness h = Open())
        {
            // Fixes the next draw as 4-7-2 before betting opens, so every later check can name its
            // winners.
            h.Server.Command("result TRIPLE 4-7-2");
            BettingOpen(h);
            // Reads the counter once and again 1.2 s later. The later value must be smaller, which
            // shows the countdown ticks at least once a second.
            int count = int.Parse(h.Text("TXT_Timer_Counter"));
            h.Wait(1.2);
            Assert.True(int.Parse(h.Text("TXT_Timer_Counter")) < count, "the countdown runs");
            // With 13 s of betting, the lock at 10 s left comes about 3 s after betting opens,
            // well within the 15 s allowed.
            h.Until(() => !DoubleChanceHendler.Inst.BTN_BET_BTN.interactable, 15, "the lock at 10 s");
            // The lock also sets Is_Exit. The close test below depends on that flag to refuse an
            // ordinary close.
            Assert.True(GS.Inst.Is_Exit);

            h.Await("TRIPLE_START_SPIN", 15);
            h.Wait(0.2);
            // A short pause after TRIPLE_START_SPIN lets every spinner start. The spin value is
            // cleared while the wheels turn.
            Assert.True(DoubleChanceHendler.Inst.All_Spinner.TrueForAll(s => s.Spinning));
            Assert.Equal("", h.Text("TxtSpinValue"));
            // The 2 s spin ends within the 5 s allowed, and the value then reads "472".
            h.Until(() => h.Text("TxtSpinValue") == "472", 5, "the result");
            // The three wheels come to rest at 108, 216 and 144 degrees, the poses for 4, 7 and 2.
            Assert.Equal(108f, Engine.FindAny("Spinner_Circle1").transform.eulerAngles.z);
            Assert.Equal(216f, Engine.FindAny("Spinner_Circle2").transform.eulerAngles.z);
            Assert.Equal(144f, Engine.FindAny("Spinner_Circle3").transform.eulerAngles.z);
            // The draw 4-7-2 marks Single_2, Double_72, the 400 group in Top_400, and Triple_x72,
            // which now reads 472. The 5 and 15 boxes stay unmarked.
            Assert.Equal("WinnerBox_IMG", SpriteName("Single_2"));
            Assert.Equal("WinnerBox_IMG", SpriteName("Double_72"));
            Assert.Equal("WinnerBox_IMG", SpriteName("Top_400"));
            Assert.Equal("472", h.Text("Triple_x72_No"));
            Assert.Equal("WinnerBox_IMG", SpriteName("Triple_x72"));
            Assert.Equal("", SpriteName("Single_5") + SpriteName("Double_15") + SpriteName("Triple_x15"));

            // Only the winner declaration moves the draw into the history strip and sets the next
            // deal time.
            h.Await("TRIPLE_WINNER_DECLARE", 5);
            h.Wait(0.2);
            Assert.Equal("4-7-2", h.Text("Hist4"));
            Assert.Equal(h.JsonData("TRIPLE_WINNER_DECLARE").GetProperty("next_deal_time").GetString(), h.Text("Txt_DROW_TIME"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void SingleDoubleAndTripleBetsGoOutWithTheirKeysAndTheWalletFollows()
    {
        using (Harness h = Open())
        {
            BettingOpen(h);
            // Top_400 selects the 4xx group, so the Triple_x72 chip below stands for 4-7-2.
            h.Do("click Top_400");
            h.Do("click Triple_x72");
            h.Do("click Triple_x72");
            // Two left clicks stake 20 and one right click takes 10 off, leaving 10 on Triple_x72.
            h.Do("rclick Triple_x72");
            h.Do("click Double_72");
            // The right button takes a chip off while the left one is held down elsewhere.
            h.Do("press Single_2");
            // This takes off the 10 placed on Double_72 at the line above the press, leaving it
            // empty. Single_2 keeps the chip from the press.
            h.Do("rclick Double_72");
            h.Do("release");
            Assert.Equal("", h.Text("Double_72_Bet"));
            // Switching to Top_100 shows that group's numbers. Triple_x15 becomes 115, and
            // Triple_x72 shows no stake because the 10 belongs to 472.
            h.Do("click Top_100");
            Assert.Equal("115", h.Text("Triple_x15_No"));
            Assert.Equal("", h.Text("Triple_x72_Bet"));
            h.Do("click Triple_x15");
            h.Do("click Top_400");
            // Back on Top_400 the 472 stake shows again, and only the chosen group button carries
            // the Selected sprite.
            Assert.Equal("10", h.Text("Triple_x72_Bet"));
            Assert.Equal("DOUBLECHANCE/Selected", SpriteName("Top_400"));
            Assert.Equal("", SpriteName("Top_100"));
            // The play total counts every group: Single_2 10, plus 115 at 10, plus 472 at 10,
            // gives 30.
            Assert.Equal("30", h.Text("TxtPlayChips"));

            h.Do("click BTN_Bet");
            string sent = h.Sent("TRIPLE_PLACE_BET").Last();
            // Each stake goes out under its own key: a single digit for singles, and a hyphenated
            // number for triples in any group. The request also carries the auto-claim flag, which
            // is on by default.
            Assert.Contains("\"card_details\":{\"2\":10,\"1-1-5\":10,\"4-7-2\":10}", sent);
            Assert.Contains("\"AC\":true", sent);
            h.Await("UPDATED_WALLET", 5);
            h.Wait(0.2);
            Assert.Equal("Bet successfully placed", h.Text("TxtAdminText"));
            // 5000 minus the 30 staked gives 4970. The sent bet also leaves the bet button
            // disabled for the round.
            Assert.Equal("4970", h.Text("TxtTotalBalance"));
            Assert.False(DoubleChanceHendler.Inst.BTN_BET_BTN.interactable);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ClearDoubleAndRebetOnTheSelectedGroup()
    {
        using (Harness h = Open())
        {
            BettingOpen(h);
            h.Do("click Top_400");
            h.Do("click Triple_x72");
            h.Do("click Single_2");
            h.Do("click Double_72");
            // Doubling raises each of the three 10 stakes to 20, so the play total goes from 30 to
            // 60.
            h.Do("click BTN_Double");
            Assert.Equal(new[] { "20", "20", "20", "60" }, new[] { h.Text("Triple_x72_Bet"), h.Text("Single_2_Bet"), h.Text("Double_72_Bet"), h.Text("TxtPlayChips") });
            // Clear empties every box and resets the play total to "0" but keeps the selected
            // group, so Triple_x72 still reads 472.
            h.Do("click BTN_CLEAR");
            Assert.Equal(new[] { "", "", "", "0" }, new[] { h.Text("Triple_x72_Bet"), h.Text("Single_2_Bet"), h.Text("Double_72_Bet"), h.Text("TxtPlayChips") });
            Assert.Equal("472", h.Text("Triple_x72_No"));

            h.Do("click Single_2");
            h.Do("click Triple_x72");
            h.Do("click Top_100");
            h.Do("click Triple_x15");
            h.Do("click BTN_Bet");
            h.Await("TRIPLE_PLACE_BET", 5);

            // The current count of timer starts lets the wait below pick out the next round's
            // start.
            int starts = h.Received("TRIPLE_GAME_TIMER_START").Length;
            h.Until(() => h.Received("TRIPLE_GAME_TIMER_START").Length > starts, 30, "the next round");
            BettingOpen(h);
            // A new round starts with an empty board.
            Assert.Equal("", h.Text("Single_2_Bet"));
            // Rebet is taken with 400 selected and the board just cleared. It restores last
            // round's 2 and 472 stakes and shows them in this group, for a total of 30.
            h.Do("click Top_400");
            h.Do("click BTN_CLEAR");
            h.Do("click BTN_REBet");
            Assert.Equal("10", h.Text("Single_2_Bet"));
            Assert.Equal("10", h.Text("Triple_x72_Bet"));
            Assert.Equal("30", h.Text("TxtPlayChips"));
            h.Do("click BTN_Bet");
            // The repeated bet sends the same three keys as the first one, including 1-1-5 from
            // the 100 group, although that group is not shown.
            Assert.Contains("\"card_details\":{\"2\":10,\"1-1-5\":10,\"4-7-2\":10}", h.Sent("TRIPLE_PLACE_BET").Last());
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void AWinShowsTheCongratulationAndIsClaimedByTicketWithAutoClaimOff()
    {
        using (Harness h = Open())
        {
            // The toggle sends its own TRIPLE_AUTO_ON_OFF request at once. Each later bet also
            // carries "AC":false.
            h.Do("toggle Toggle_AC off");
            Assert.Contains("\"AC\":false", h.Sent("TRIPLE_AUTO_ON_OFF").Last());
            h.Server.Command("result TRIPLE 4-7-2");
            BettingOpen(h);
            h.Do("click Top_400");
            h.Do("click Triple_x72");
            h.Do("click Double_72");
            h.Do("click BTN_Bet");
            Assert.Contains("\"AC\":false", h.Sent("TRIPLE_PLACE_BET").Last());

            h.Await("TRIPLE_WIN", 30);
            h.Wait(1.5);
            // Stakes of 10 on 4-7-2 and on Double_72, with the draw fixed to 4-7-2, win 9900. The
            // 1.5 s wait lets the congratulation reach full scale.
            Assert.Equal("9900", h.Text("TXT_WON_AMOUNT"));
            Assert.Equal(1f, Engine.FindAny("Tripple_Congratulation").transform.localScale.x);
            Assert.Equal("WIN : ₹9900", h.Text("TxtWinChips"));
            // The balance holds only the bet deduction, 5000 - 20 = 4980, because auto-claim is
            // off.
            Assert.Equal("4980", h.Text("TxtTotalBalance"));

            // The ticket id comes from the first history row and is then typed into the claim
            // field.
            string ticket = OpenInfoAndReadTicket(h);
            h.Do("click BTN_CloseInfo");
            h.Do("type InputTicket_Text " + ticket);
            h.Do("click BTN_TicketClaim");
            h.Await("TRIPLE_CLAIM", 5);
            // The claim credits the win: 4980 + 9900 = 14880. The win text then resets to "WIN:0".
            h.Until(() => h.Text("TxtTotalBalance") == "14880", 5, "the claimed balance");
            Assert.Equal("WIN:0", h.Text("TxtWinChips"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void InfoPanelCancelsATicketClaimsAllAndReports()
    {
        using (Harness h = Open())
        {
            h.Do("toggle Toggle_AC off");
            h.Server.Command("result TRIPLE 4-7-2");
            BettingOpen(h);
            h.Do("click Double_72");
            h.Do("click BTN_Bet");
            // A 10 stake on Double_72 wins 900 and stays unclaimed.
            h.Await("TRIPLE_WIN", 30);

            // Waiting for the next round's betting lets the second bet be placed.
            BettingOpen(h);
            // The wallet count taken before the bet makes the wait below see the push that follows
            // this bet.
            int wallets = h.Received("UPDATED_WALLET").Length;
            h.Do("click Single_5");
            h.Do("click BTN_Bet");
            h.Until(() => h.Received("UPDATED_WALLET").Length > wallets, 5, "the wallet after the bet");
            string pending = OpenInfoAndReadTicket(h);
            // The newest row is the pending Single_5 bet, so status reads "0" before the cancel.
            Assert.Equal("0", h.Text("status"));
            // Clicking the row selects that ticket, and BTN_CancelTicket then cancels it.
            h.Do("click " + pending);
            h.Do("click BTN_CancelTicket");
            h.Await("TRIPLE_CANCEL_BET", 5);
            // Two history replies have arrived at this point: the panel's opening and its refresh
            // after the cancel. The row's status then reads "1".
            h.Until(() => h.Received("TRIPLE_GAME_HISTORY").Length == 2, 5, "history after the cancel");
            h.Wait(0.2);
            Assert.Equal("1", h.Text("status"));

            h.Do("click BTN_AllClaim");
            h.Await("TRIPLE_ALL_CLAIM", 5);
            // Balance path: 5000 - 10 - 10 = 4980. The cancel refunds 10 to 4990, and claiming the
            // 900 gives 5890.
            h.Until(() => h.Text("TxtTotalBalance") == "5890", 5, "the claimed balance");
            h.Do("click BTN_Report");
            h.Await("TRIPLE_REPORT", 5);
            h.Wait(0.2);
            // The report counts only the bet that stood, 10 played and 900 won. The whole win is
            // claimed, so nothing is left unclaimed.
            Assert.Equal(new[] { "10", "900", "900", "0" }, new[] { h.Text("play_amount"), h.Text("win_amount"), h.Text("claim_amount"), h.Text("unclaim_amount") });
            Assert.False(Engine.FindAny("LoaderScreen").activeInHierarchy);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void CloseLeavesForHomeExceptTheCloseButtonInTheLastSeconds()
    {
        using (Harness h = Open())
        {
            BettingOpen(h);
            // While betting is open and Is_Exit is false, Close leaves at once.
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 5, "Home");
            h.Do("click BtnTripleChanse");
            h.Until(() => h.Scene == "DoubleChance", 5, "the game again");
            // Waits for the lock in a round of the reopened game, when Is_Exit turns true.
            h.Until(() => GS.Inst.Is_Exit, 15, "the last ten seconds");
            // Now Close stays in the scene and opens the EXIT message. BTN_CLOSE_DIRECT in that
            // message is the way out.
            h.Do("click BTN_Close");
            h.Wait(0.5);
            Assert.Equal("DoubleChance", h.Scene);
            Assert.Equal("EXIT", h.Text("Txt_Title"));
            h.Do("click BTN_CLOSE_DIRECT");
            h.Until(() => h.Scene == "Home", 5, "Home");
            // Each of the two leaves sends one TRIPLE_CLOSE_GAME. The refused Close sends none.
            Assert.Equal(2, h.Sent("TRIPLE_CLOSE_GAME").Length);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void RefusalsShowTheServersMessageAndABlockedGameCloses()
    {
        using (Harness h = Open())
        {
            BettingOpen(h);
            // Stopping games after betting opens lets the bet be sent, so the server's refusal
            // shows up in the error message.
            h.Server.Command("stop games");
            h.Do("click Single_2");
            h.Do("click BTN_Bet");
            h.Await("TRIPLE_PLACE_BET", 5);
            h.Wait(0.2);
            Assert.Equal("PLACE BET ERROR", h.Text("Txt_Title"));
            Assert.Equal("Games are stopped. Please try again later.", h.Text("Txt_Message"));

            // A ticket id as short as TK1 sends no claim request.
            h.Do("type InputTicket_Text TK1");
            h.Do("click BTN_TicketClaim");
            // A longer unknown id is sent, and the server's "not found" text is shown under TICKET
            // CLAIM ERROR. The loader is hidden again after the error.
            Assert.Empty(h.Sent("TRIPLE_CLAIM_TICKET"));
            h.Do("type InputTicket_Text TK999999");
            h.Do("click BTN_TicketClaim");
            h.Await("TRIPLE_CLAIM", 5);
            h.Wait(0.2);
            Assert.Equal("TICKET CLAIM ERROR", h.Text("Txt_Title"));
            Assert.Equal("Ticket TK999999 not found.", h.Text("Txt_Message"));
            Assert.False(Engine.FindAny("LoaderScreen").activeInHierarchy);

            // A refused claim-all also ends with an error title and the loader hidden.
            h.Do("click BTN_INFO");
            h.Do("click BTN_AllClaim");
            h.Await("TRIPLE_ALL_CLAIM", 5);
            h.Wait(0.2);
            Assert.Equal("TICKET ALL CLAIM ERROR", h.Text("Txt_Title"));
            Assert.False(Engine.FindAny("LoaderScreen").activeInHierarchy);

            // Blocking the game while the player is in it sends the scene back to Home without a
            // click.
            h.Server.Command("block game triple_chance");
            h.Until(() => h.Scene == "Home", 5, "Home");
            Assert.Equal(0, Engine.Errors);
        }
    }
}
