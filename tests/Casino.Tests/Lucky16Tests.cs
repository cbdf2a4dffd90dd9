/*
 * Each test builds a Harness with its own round timing, signs in, opens the Lucky 16 game from
 * Home and waits for the join reply. It then drives clicks, right clicks and toggles by object
 * name and reads texts, sprites and scales back. Betting gates every board action on two things:
 * enough LUCKY_CARD_GAME_TIMER_START replies and the manager's CLICK_ACTION flag. Server commands
 * fix the drawn card, stop games or block the game, and the checks follow the wallet arithmetic
 * through bets, refunds and claims.
 */
using System;
using UnityEngine;
using Xunit;
using static Harness;

/// <summary>
/// Lucky 16 cards through its scene, as a player opens it from Home. The player joins in the
/// round's first pause (init 2 s), so betting opens right after and every step below is timed
/// from the round's start.
/// </summary>
public class Lucky16Tests
{
    /// <summary>Waits until the given round's betting is open on the board.</summary>
    static void Betting(Harness h, int round = 1)
    {
        // Both conditions must hold. The timer-start count picks the round, and CLICK_ACTION shows
        // that the board takes clicks for it. The 40 s limit leaves room for a full round of
        // waiting.
        h.Until(() => h.Received("LUCKY_CARD_GAME_TIMER_START").Length >= round && Lucky16_Manager.Inst.CLICK_ACTION, 40, "betting of round " + round);
    }

    [Fact]
    public void OpenShowsBalanceGameMinMaxLastCardAndState()
    {
        using (Harness h = new Harness(init: 4))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            h.Wait(0.6);
            JSONObject d = h.Data("LUCKY_CARD_GAME_INFO");
            Assert.Equal("16LuckyCards", h.Scene);
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("GAME ID : " + Field(d, "game_id"), h.Text("TxtGameID"));
            Assert.Equal("IN :1", h.Text("TxtMin_IN"));
            Assert.Equal("OUT :50000", h.Text("TxtMax_OUT"));
            // The last card, e.g. "k-13|0": the centre box and the strip's newest entry show it.
            string[] last = d.GetField("last_win_cards")[9].ToString().Trim('"').Split('|')[0].Split('-');
            // Maps the value 11-14 to J, Q, K or A, and the suit letter c, f, k or l to C, F, B or
            // L. For "k-13", 13 - 11 = 2 gives "K", and "cfkl".IndexOf('k') = 2 gives "B". Any
            // other value or letter throws here.
            string name = "JQKA"[int.Parse(last[1]) - 11].ToString(), type = "CFBL"["cfkl".IndexOf(last[0])].ToString();
            Assert.Equal("Cards/card" + name, SpriteName("CenterWinCardName"));
            Assert.Equal("Cards/icon" + type, SpriteName("CenterWinType"));
            Assert.Equal(1, Scale("WinValueBox"));
            Assert.Equal(last[0] + "-" + last[1], h.Text("Txt_History9"));
            Assert.Equal("Cards/card" + name, SpriteName("Img_Card9"));
            // Joined between rounds (start_spin): the board stays shut until betting opens.
            Assert.Equal("start_spin", Field(d, "game_state"));
            Assert.False(Interactable("BTN_BET"));
            Assert.False(Lucky16_Manager.Inst.CLICK_ACTION);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void RoundCountsDownSpinsToTheServersCardAndShowsItWithItsMultiplier()
    {
        using (Harness h = new Harness(bet: 13, spin: 2, result: 1))
        {
            // Forces k-13 as the next card. The trailing 2 appears later as the XValues/2
            // multiplier sprite.
            h.Server.Command("result LUCKY_CARD k-13 2");
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            Betting(h);
            // Betting opens with the full 13 s on the counter.
            Assert.Equal("13", h.Text("TXT_Timer_Counter"));
            Assert.Equal("GAME ID : " + Field(h.Data("LUCKY_CARD_GAME_TIMER_START"), "game_id"), h.Text("TxtGameID"));
            // At ten seconds left the board locks.
            h.Until(() => h.Text("TXT_Timer_Counter") == "10", 5, "10 s left");
            h.Wait(0.1);
            Assert.False(Interactable("BTN_BET"));
            // After the lock a click places nothing, and Bet_KB stays empty.
            h.Do("click KB");
            Assert.Equal("", h.Text("Bet_KB"));

            h.Await("LUCKY_CARD_START_SPIN");
            DateTime spin = DateTime.Now;
            h.Until(() => Scale("WinValueBox") == 0, 2, "the centre box to close");
            h.Until(() => Scale("WinValueBox") > 0, 5, "the centre box to show the card");
            // The centre box closes when the spin starts and reopens with the card, more than 1.5
            // s into the 2 s spin.
            Assert.True((DateTime.Now - spin).TotalSeconds > 1.5, "the wheels turn over the spin time");
            // The wheels rest at 67.5 degrees for K and 45 degrees for B.
            Assert.Equal(67.5f, Engine.FindAny("Spinner_CardName").transform.rotation.eulerAngles.z);
            Assert.Equal(45f, Engine.FindAny("Spinner_CardType").transform.rotation.eulerAngles.z);
            Assert.Equal("Cards/cardK", SpriteName("CenterWinCardName"));
            Assert.Equal("Cards/iconB", SpriteName("CenterWinType"));
            Assert.Equal("XValues/2", SpriteName("Img_XValue"));

            h.Await("LUCKY_CARD_WINNER_DECLARE");
            h.Wait(0.4);
            Assert.Equal(1, Scale("SpinX_Value_OBJ"));
            Assert.Equal("k-13", h.Text("Txt_History9"));
            Assert.Equal("Cards/iconB", SpriteName("Img_Icon9"));
            Assert.Equal(Field(h.Data("LUCKY_CARD_WINNER_DECLARE"), "next_deal_time"), h.Text("Txt_DROW_TIME"));
            h.Await("LUCKY_CARD_INIT_GAME");
            h.Wait(0.1);
            // The INIT_GAME that follows the result sets the countdown text for the next round.
            Assert.StartsWith("Next round starts in ", h.Text("TxtAdminText"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ClickedBoxesAreSentAsTheBoardsCardsAndTheWalletPushRedrawsTheBalance()
    {
        using (Harness h = new Harness(bet: 13))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            Betting(h);
            h.Do("click KB");
            h.Do("click KB");
            h.Do("click JC");
            h.Do("rclick JC");
            // Row_Q stakes 10 on each of QC, QF, QB and QL and keeps no stake of its own. The
            // right click removed JC's chip.
            h.Do("click Row_Q");
            Assert.Equal("20", h.Text("Bet_KB"));
            Assert.Equal("", h.Text("Bet_JC"));
            Assert.Equal("10", h.Text("Bet_QL"));
            Assert.Equal("", h.Text("Bet_Row_Q"));
            // Chips leave the shown balance as they are placed: KB 20 + four Q boxes at 40 = 60,
            // so 5000 - 60 = 4940.
            Assert.Equal("4940", h.Text("TxtTotalBalance"));
            Assert.Equal("60", h.Text("TxtPlayChips"));

            h.Do("click BTN_BET");
            // The four Q stakes come before KB in the sent card_details. AC is true by default.
            Assert.Contains("\"data\":{\"card_details\":{\"QC\":10,\"QF\":10,\"QB\":10,\"QL\":10,\"KB\":20}},\"AC\":true", h.Sent("LUCKY_CARD_PLACE_BET")[0]);
            h.Await("LUCKY_CARD_PLACE_BET");
            h.Wait(0.1);
            Assert.Equal("Bet successfully placed", h.Text("TxtAdminText"));
            h.Await("UPDATED_WALLET");
            h.Wait(0.1);
            // The wallet push confirms the stored total, which matches the balance already shown.
            Assert.Equal(4940, GS.Inst._userData.TotalChips);
            Assert.Equal("4940", h.Text("TxtTotalBalance"));
            // The sent bet closes the board for the round.
            Assert.False(Interactable("BTN_BET"));
            h.Do("click AL");
            Assert.Equal("", h.Text("Bet_AL"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ClearDoubleAndRepeatTheLastBet_ALossLeavesTheBoardUntilTheNextRound()
    {
        using (Harness h = new Harness(bet: 13, spin: 1, result: 1))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            Betting(h);
            h.Do("click KB");
            h.Do("click AL");
            h.Do("click BTN_DOUBLE");
            Assert.Equal("20", h.Text("Bet_KB"));
            Assert.Equal("20", h.Text("Bet_AL"));
            // Doubling takes another 20 from the shown balance: 5000 - 40 = 4960. Clear returns
            // all of it.
            Assert.Equal("4960", h.Text("TxtTotalBalance"));
            Assert.Equal("40", h.Text("TxtPlayChips"));
            h.Do("click BTN_CLEAR");
            Assert.Equal("", h.Text("Bet_KB"));
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("0", h.Text("TxtPlayChips"));
            // Repeat is offered only while the board is empty.
            Assert.True(Interactable("BTN_REPET"));
            h.Do("click KB");
            h.Do("click AL");
            h.Do("click BTN_BET");
            h.Server.Command("result LUCKY_CARD c-11");

            h.Await("LUCKY_CARD_LOSE");
            h.Wait(0.1);
            // After a loss the board keeps its stakes and offers nothing to take until the next
            // round opens.
            Assert.Equal("10", h.Text("Bet_KB"));
            Assert.False(Lucky16_Manager.Inst.Take);
            Assert.False(Interactable("BTN_TAKE"));

            Betting(h, 2);
            Assert.Equal("", h.Text("Bet_KB"));
            // The new round starts with an empty board. The balance keeps the lost 20: 5000 - 20 =
            // 4980.
            Assert.Equal("4980", h.Text("TxtTotalBalance"));
            h.Do("click BTN_REPET");
            Assert.Equal("10", h.Text("Bet_KB"));
            Assert.Equal("10", h.Text("Bet_AL"));
            // Repeat puts back KB 10 and AL 10, taking the balance to 4960, and is then disabled
            // because the board is no longer empty.
            Assert.Equal("4960", h.Text("TxtTotalBalance"));
            Assert.Equal("20", h.Text("TxtPlayChips"));
            Assert.False(Interactable("BTN_REPET"));
            h.Do("click BTN_BET");
            // Index 1 is this round's request, and it carries the repeated keys.
            Assert.Contains("\"card_details\":{\"KB\":10,\"AL\":10}", h.Sent("LUCKY_CARD_PLACE_BET")[1]);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void AWinCongratulatesKeepsTheBoardThroughARejoinAndTakeClaimsAndClearsIt()
    {
        using (Harness h = new Harness(bet: 13, spin: 1, result: 1))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            h.Do("toggle Toggle_AC off");
            Betting(h);
            h.Do("click KB");
            h.Do("click BTN_BET");
            h.Server.Command("result LUCKY_CARD k-13");

            h.Await("LUCKY_CARD_WIN");
            h.Until(() => Scale("Luky16_Congratulation") == 1, 3, "the congratulation");
            // A 10 stake on KB wins 150 when the card is k-13, and auto-claim is off.
            Assert.Equal("150", h.Text("TXT_WON_AMOUNT"));
            Assert.Equal("WIN : ₹150", h.Text("TxtWinChips"));
            Assert.True(Lucky16_Manager.Inst.Take);
            Assert.True(Interactable("BTN_TAKE"));

            // Leaving and coming back with the win unclaimed puts the stakes back from PlayerPrefs.
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 5, "Home");
            h.Wait(0.2);
            h.Do("click BtnLuckyCard_16");
            h.Until(() => h.Received("LUCKY_CARD_GAME_INFO").Length == 2, 5, "the rejoin");
            h.Wait(0.1);
            Assert.Equal("10", h.Text("Bet_KB"));
            Assert.True(Interactable("BTN_TAKE"));

            h.Do("click BTN_TAKE");
            // TAKE sends its claim and clears the board at once, before the reply arrives.
            Assert.Single(h.Sent("LUCKY_CARD_16_CLAIM"));
            Assert.Equal("", h.Text("Bet_KB"));
            h.Await("LUCKY_CARD_16_CLAIM");
            h.Wait(0.1);
            Assert.False(Lucky16_Manager.Inst.Take);
            Assert.Equal("WIN : ₹ 0", h.Text("TxtWinChips"));
            // Balance path: 5000 - 10 = 4990, and claiming 150 gives 5140.
            h.Until(() => h.Text("TxtTotalBalance") == "5140", 3, "the claimed balance");
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void AutoClaimToggleIsSentAndATicketIsClaimedByItsIdOnlyWhenLongerThanThree()
    {
        using (Harness h = new Harness(bet: 13, spin: 1, result: 1))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            // Opening the game sends the current auto-claim state as request 0, and toggling it
            // sends request 1.
            Assert.Contains("\"AC\":true", h.Sent("LUCKY_CARD_16_AUTO_ON_OFF")[0]);
            h.Do("toggle Toggle_AC off");
            Assert.Contains("\"AC\":false", h.Sent("LUCKY_CARD_16_AUTO_ON_OFF")[1]);
            Betting(h);
            h.Do("click KB");
            h.Do("click BTN_BET");
            Assert.Contains("\"AC\":false", h.Sent("LUCKY_CARD_PLACE_BET")[0]);
            h.Server.Command("result LUCKY_CARD k-13");
            h.Await("LUCKY_CARD_WIN");
            Assert.Equal("4990", h.Text("TxtTotalBalance"));

            // A three-character id sends no claim. The unknown longer id is sent and refused, and
            // the win remains to take.
            h.Do("type InputTicket_Text TK1");
            h.Do("click BTN_TICKET_CLAIM");
            Assert.Empty(h.Sent("LUCKY_CARD_16_CLAIM_TICKET"));
            h.Do("type InputTicket_Text TK999999");
            h.Do("click BTN_TICKET_CLAIM");
            h.Await("LUCKY_CARD_16_CLAIM");
            h.Wait(0.4);
            Assert.Equal("TICKET CLAIM ERROR", h.Text("Txt_Title"));
            Assert.Equal("Ticket TK999999 not found.", h.Text("Txt_Message"));
            Assert.True(Lucky16_Manager.Inst.Take);

            // The player reads the ticket id from the info panel's history.
            h.Do("click BTN_INFO");
            h.Await("LUCKY_CARD_16_GAME_HISTORY");
            h.Wait(0.1);
            string ticket = h.Text("ticket_id");
            h.Do("click BTN_CLOSE_INFO");
            h.Do("type InputTicket_Text " + ticket);
            h.Do("click BTN_TICKET_CLAIM");
            // Request 1 carries the id read from the panel, since request 0 was TK999999. A
            // successful claim clears Take and hides the loader.
            Assert.Contains("\"ticket_id\":\"" + ticket + "\"", h.Sent("LUCKY_CARD_16_CLAIM_TICKET")[1]);
            h.Until(() => h.Received("LUCKY_CARD_16_CLAIM").Length == 2, 3, "the ticket claim");
            h.Wait(0.1);
            Assert.False(Lucky16_Manager.Inst.Take);
            Assert.False(PreeLoader.Inst.transform.GetChild(0).gameObject.activeInHierarchy);
            h.Until(() => h.Text("TxtTotalBalance") == "5140", 3, "the claimed balance");
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void InfoPanelListsHistoryAndReportCancelsASelectedTicketAndClaimsAll()
    {
        using (Harness h = new Harness(bet: 13, spin: 1, result: 1))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            h.Do("toggle Toggle_AC off");
            Betting(h);
            h.Do("click KB");
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            h.Do("click BTN_INFO");
            h.Await("LUCKY_CARD_16_GAME_HISTORY");
            h.Wait(0.4);
            string first = h.Text("ticket_id");
            // RowText finds a row by its ticket id. Status "0" is the fresh 10 bet.
            Assert.Equal("0", RowText(first, "status"));
            Assert.Equal("10", RowText(first, "total_bet_amount"));

            h.Do("click " + first);
            h.Do("click BTN_CANCEL_TICKET");
            Assert.Contains("\"ticket_id\":\"" + first + "\"", h.Sent("LUCKY_CARD_16_CANCEL_BET")[0]);
            h.Until(() => h.Received("LUCKY_CARD_16_GAME_HISTORY").Length == 2, 3, "the history after the cancel");
            h.Wait(0.1);
            Assert.Equal("1", RowText(first, "status"));
            // The cancel restores the full 5000.
            Assert.Equal(5000, GS.Inst._userData.TotalChips);
            h.Do("click BTN_CLOSE_INFO");

            Betting(h, 2);
            h.Do("click KB");
            h.Do("click BTN_BET");
            h.Server.Command("result LUCKY_CARD k-13");
            h.Await("LUCKY_CARD_WIN");
            h.Do("click BTN_INFO");
            // The third history reply is the one that answers this opening of the panel.
            h.Until(() => h.Received("LUCKY_CARD_16_GAME_HISTORY").Length == 3, 3, "the history");
            h.Wait(0.1);
            string second = h.Text("ticket_id");
            Assert.NotEqual(first, second);
            Assert.Equal("2", RowText(second, "status"));
            h.Do("click BTN_ALL_CLAIM");
            h.Await("LUCKY_CARD_16_ALL_CLAIM");
            h.Until(() => h.Received("LUCKY_CARD_16_GAME_HISTORY").Length == 4, 3, "the history after the claim");
            h.Wait(0.1);
            Assert.Equal("3", RowText(second, "status"));
            Assert.Equal("1", RowText(first, "status"));
            // Claim all credits the 150 won by the second bet: 5000 - 10 + 150 = 5140.
            Assert.Equal(5140, GS.Inst._userData.TotalChips);
            // Nothing is left to take, so the board takes bets again.
            Assert.False(Lucky16_Manager.Inst.Take);

            h.Do("click BTN_REPORT");
            h.Await("LUCKY_CARD_16_REPORT");
            h.Wait(0.1);
            Assert.Equal("demo", h.Text("user_name"));
            // The report counts only the bet that stood. The cancelled first bet is left out.
            Assert.Equal("10", h.Text("play_amount"));
            Assert.Equal("150", h.Text("claim_amount"));
            Assert.Equal("0", h.Text("unclaim_amount"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void CloseGoesHomeAndARestartRestoresTheStandingBet_ABlockedGameCloses()
    {
        using (Harness h = new Harness(bet: 13))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            Betting(h);
            h.Do("click KB");
            h.Do("click KB");
            h.Do("click AL");
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            h.Do("click BTN_Close");
            // Leaving with a placed bet sends one LUCKY_CARD_CLOSE_GAME.
            Assert.Single(h.Sent("LUCKY_CARD_CLOSE_GAME"));
            h.Until(() => h.Scene == "Home", 5, "Home");

            h.Boot();
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            h.Wait(0.1);
            // After a restart, the join reply's user_total_bet of 30 comes back as KB 20 and AL
            // 10. The board stays shut because that bet is already placed.
            Assert.Equal("30", Field(h.Data("LUCKY_CARD_GAME_INFO"), "user_total_bet"));
            Assert.Equal("20", h.Text("Bet_KB"));
            Assert.Equal("10", h.Text("Bet_AL"));
            Assert.Equal("30", h.Text("TxtPlayChips"));
            Assert.False(Interactable("BTN_BET"));

            h.Server.Command("block game lucky_cards_16");
            h.Until(() => h.Scene == "Home", 5, "Home after the block");
            // The block returns the player to Home without another LUCKY_CARD_CLOSE_GAME.
            Assert.Single(h.Sent("LUCKY_CARD_CLOSE_GAME"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void LeavingInTheLastTenSecondsLetsAGameJoinedMidBettingCloseAgain()
    {
        // With 16 s of betting, the next round's bets are still open when Sorat is reached below.
        using (Harness h = new Harness(bet: 16))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            Betting(h);
            h.Until(() => int.Parse(h.Text("TXT_Timer_Counter")) <= 10, 10, "the last ten seconds");
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 5, "Home");

            // The next round's betting (after 10 s, the spin, the result and the pause) has run 2 s.
            h.Wait(19);
            h.Do("click BtnSorat");
            h.Await("LUCKY_SORAT_GAME_INFO");
            Assert.Equal("game_timer_start", Field(h.Data("LUCKY_SORAT_GAME_INFO"), "game_state"));
            // More than 11 s left shows that Sorat was joined during its betting, and its Close
            // still goes Home.
            Assert.True(int.Parse(Field(h.Data("LUCKY_SORAT_GAME_INFO"), "timer")) > 11);
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 5, "Home from Sorat");
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void RowAndColumnBoxesStakeTheirCards_RightClickTakesAStakeOff_RepeatOpensOnlyOnAnEmptyBoard()
    {
        using (Harness h = new Harness(bet: 13))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            Betting(h);
            h.Do("click Column_B");
            foreach (string box in new[] { "JB", "QB", "KB", "AB" })
                Assert.Equal("10", h.Text("Bet_" + box));
            Assert.Equal("", h.Text("Bet_KC"));
            Assert.Equal("4960", h.Text("TxtTotalBalance"));
            h.Do("click KB");
            // The extra click makes KB 20, and the right click takes all of it off: 4960 - 10 + 20
            // = 4970, with 30 left on JB, QB and AB.
            h.Do("rclick KB");
            Assert.Equal("", h.Text("Bet_KB"));
            Assert.Equal("4970", h.Text("TxtTotalBalance"));
            Assert.Equal("30", h.Text("TxtPlayChips"));
            // Repeat stays disabled while any stake remains, and is enabled once Column_B's right
            // click empties the board.
            Assert.False(Interactable("BTN_REPET"));
            h.Do("rclick Column_B");
            Assert.Equal("", h.Text("Bet_QB"));
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("0", h.Text("TxtPlayChips"));
            Assert.True(Interactable("BTN_REPET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ChipsAndDoublingNeverTakeMoreThanTheShownBalance()
    {
        using (Harness h = new Harness(bet: 13))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            Betting(h);
            // The chip value is set on the manager directly. After 3000 on KB, only 2000 is left,
            // so a 3000 chip on JC is refused.
            Lucky16_Manager.Inst.Selected_Bet_Amount = 3000;
            h.Do("click KB");
            h.Do("click JC");
            Assert.Equal("3000", h.Text("Bet_KB"));
            Assert.Equal("", h.Text("Bet_JC"));
            Lucky16_Manager.Inst.Selected_Bet_Amount = 1000;
            // Doubling KB would need another 3000, more than the 2000 left, so it stays at 3000.
            h.Do("click BTN_DOUBLE");
            Assert.Equal("3000", h.Text("Bet_KB"));
            h.Do("click JC");
            // JC at 1000 leaves 1000, which covers doubling JC only, taking the balance to 0. AL
            // is then refused.
            h.Do("click BTN_DOUBLE");
            Assert.Equal("2000", h.Text("Bet_JC"));
            Assert.Equal("3000", h.Text("Bet_KB"));
            Assert.Equal("0", h.Text("TxtTotalBalance"));
            h.Do("click AL");
            Assert.Equal("", h.Text("Bet_AL"));
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            Assert.Equal(0, GS.Inst._userData.TotalChips);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ARefusedBetShowsTheServersMessage()
    {
        using (Harness h = new Harness(bet: 13))
        {
            h.LoginAndOpen("BtnLuckyCard_16", "LUCKY_CARD_GAME_INFO");
            Betting(h);
            // Stopping games after betting opens lets the request go out so the server refuses it.
            h.Server.Command("stop games");
            h.Do("click KB");
            h.Do("click BTN_BET");
            h.Await("LUCKY_CARD_PLACE_BET");
            h.Wait(0.4);
            Assert.Equal("PLACE BET ERROR", h.Text("Txt_Title"));
            Assert.Equal("Games are stopped. Please try again later.", h.Text("Txt_Message"));
            Assert.NotEqual("Bet successfully placed", h.Text("TxtAdminText"));
            Assert.Equal(1, Scale("MSG_Screen"));
            // The stored total stays 5000 because the refused bet never took effect.
            Assert.Equal(5000, GS.Inst._userData.TotalChips);
            Assert.Equal(0, Engine.Errors);
        }
    }
}
