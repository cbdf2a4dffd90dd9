/*
 * Drives the Andar Bahar table end to end through the Harness: each test logs in, opens the table
 * from Home and waits for the game info, then clicks objects by name and checks shown texts, card
 * piles and the messages sent and received. Timing rests on waiting for received events, with a
 * short Wait after most of them before the scene is read. A "result" server command fixes the next
 * outcome in advance, which makes the dealt cards and the win predictable. Every test ends by
 * requiring Engine.Errors to be zero.
 */
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;
using static Harness;

public class AndarBaharTests
{
    static void Open(Harness h)
    {
        // Every test, and the rejoin after Boot, starts here, so the table is always entered the
        // same way: the button on Home, then the scene, then the first game info.
        h.Login();
        h.Do("click BtnUnderBahar");
        h.Until(() => h.Scene == "UndeBahar", 10, "UndeBahar");
        h.Await("ANDAR_BAHAR_GAME_INFO");
        h.Wait(0.2);
    }

    /// <summary>Waits until betting is open with more than ten seconds left.</summary>
    static void Betting(Harness h)
    {
        // A timer text that does not parse as a number keeps the wait going; the margin of more
        // than ten seconds leaves room for the clicks and awaits that follow before the timer runs
        // low.
        h.Until(() => int.TryParse(h.Text("TXT_Timer_Counter"), out int left) && left > 10 && Interactable("BTN_BET"), 25, "betting");
    }

    /// <summary>Waits for one more message of that event than the seen count.</summary>
    static void Next(Harness h, string en, int seen, double timeout = 25)
    {
        // The seen count must be read before the step that triggers the message, as the round test
        // does, so a message that had already arrived cannot satisfy the wait; with seen 3 it
        // waits for a fourth.
        h.Until(() => h.Received(en).Length > seen, timeout, en);
    }

    static string[] Pile(string name)
    {
        Transform pile = Engine.FindAny(name).transform;
        // A pile reads as the names of its children in child order, which is the form the server's
        // card codes are compared in.
        return Enumerable.Range(0, pile.childCount).Select(i => pile.GetChild(i).name).ToArray();
    }

    /// <summary>
    /// Turns a JSON array of strings into a plain array, keeping the order.
    /// </summary>
    static string[] Cards(JsonElement list) { return list.EnumerateArray().Select(c => c.GetString()).ToArray(); }

    [Fact]
    public void OpenShowsBalanceGameHistoryAndAJoinDuringTheDealShowsTheDealtCards()
    {
        using (Harness h = new Harness())
        {
            Open(h);
            JsonElement info = h.JsonData("ANDAR_BAHAR_GAME_INFO", 0);
            string[] last = Cards(info.GetProperty("last_win_cards"));
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("GAME ID : " + info.GetProperty("game_id").GetString(), h.Text("TxtGameID"));
            // Each of the five history texts shows only the part before '|' of the matching entry
            // in last_win_cards, in the same order.
            Assert.Equal(last.Select(c => c.Split('|')[0]), Enumerable.Range(1, 5).Select(i => h.Text("TxtHistory" + i)));
            // The centre shows the newest result, the last entry.
            Assert.Equal("UnderBahar/CenterCardAnimation/" + last[4].Split('|')[0], SpriteName("Center_WinCardImage"));

            // Boot comes only once the deal has started, so the second Open is a join during the
            // deal.
            h.Await("ANDAR_BAHAR_START_SPIN", 25);
            h.Boot();
            Open(h);
            JsonElement join = h.JsonData("ANDAR_BAHAR_GAME_INFO", 0);
            Assert.Equal("start_spin", join.GetProperty("game_state").GetString());
            Assert.Equal(join.GetProperty("win_info").GetProperty("under_cards").GetString().Split(','), Pile("Andar_Cards"));
            // Bahar's list is filtered because splitting an empty string gives one empty entry: ""
            // becomes [""], filtered to none, matching an empty pile.
            Assert.Equal(join.GetProperty("win_info").GetProperty("bahar_cards").GetString().Split(',').Where(c => c != ""), Pile("Bahar_Cards"));
            // Betting stays closed for a player who joins mid-deal.
            Assert.False(Interactable("BTN_BET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ARoundCountsDownShowsTheJokerDealsBothSidesAndUpdatesHistory()
    {
        using (Harness h = new Harness())
        {
            Open(h);
            Betting(h);
            int first = int.Parse(h.Text("TXT_Timer_Counter"));
            // Waiting 1.2 s must lower the shown count by at least one, which shows the timer runs
            // down.
            h.Wait(1.2);
            Assert.True(int.Parse(h.Text("TXT_Timer_Counter")) < first);
            // The result is fixed before the counts are taken, and each later wait only accepts
            // messages beyond those counts.
            h.Server.Command("result ANDAR_BAHAR D7:bahar");
            int spins = h.Received("ANDAR_BAHAR_START_SPIN").Length, declares = h.Received("ANDAR_BAHAR_WINNER_DECLARE").Length;
            int inits = h.Received("ANDAR_BAHAR_INIT_GAME").Length, starts = h.Received("ANDAR_BAHAR_GAME_TIMER_START").Length;

            Next(h, "ANDAR_BAHAR_START_SPIN", spins);
            string[] deal = Cards(h.JsonData("ANDAR_BAHAR_START_SPIN").GetProperty("deal_card"));
            h.Until(() => SpriteName("Center_WinCardImage") == "UnderBahar/CenterCardAnimation/D7", 4, "centre card");
            // The deal alternates sides: a deal of a, b, c, d puts a and c on Andar and b and d on
            // Bahar, so the pile sizes together must equal the deal length.
            h.Until(() => Pile("Andar_Cards").Length + Pile("Bahar_Cards").Length == deal.Length, 6, "the deal");
            Assert.Equal(deal.Where((c, i) => i % 2 == 0), Pile("Andar_Cards"));
            Assert.Equal(deal.Where((c, i) => i % 2 == 1), Pile("Bahar_Cards"));
            // The dealt cards stop at the first card of the joker's rank.
            Assert.EndsWith("7", deal.Last());

            Next(h, "ANDAR_BAHAR_WINNER_DECLARE", declares);
            h.Wait(0.1);
            JsonElement declare = h.JsonData("ANDAR_BAHAR_WINNER_DECLARE");
            // After the declaration the newest history slot shows the joker, and the draw time
            // shows next_deal_time as sent.
            Assert.Equal("D7", h.Text("TxtHistory5"));
            Assert.Equal(declare.GetProperty("next_deal_time").GetString(), h.Text("Txt_DROW_TIME"));

            Next(h, "ANDAR_BAHAR_INIT_GAME", inits);
            h.Wait(0.1);
            Assert.StartsWith("Next round starts in", h.Text("TxtAdminText"));
            // The next round clears the piles.
            Next(h, "ANDAR_BAHAR_GAME_TIMER_START", starts);
            h.Wait(0.1);
            Assert.Empty(Pile("Andar_Cards"));
            Assert.Empty(Pile("Bahar_Cards"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ABetIsSentAndConfirmedThenCancelled()
    {
        using (Harness h = new Harness())
        {
            Open(h);
            Betting(h);
            h.Do("click Andar");
            h.Do("click Andar");
            // Two clicks on Andar stake 20, so each click adds 10, and the balance drops at the
            // click, 5000 to 4980, before any bet is sent.
            Assert.Equal("20", h.Text("Txt_MyBet_Andar"));
            Assert.Equal("4980", h.Text("TxtTotalBalance"));
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            h.Wait(0.1);
            // The sent bet names only the staked box, and confirmation leaves the balance as it
            // was, since it was already charged.
            Assert.Contains("\"card_details\":{\"Andar\":20}", h.Sent("ANDAR_BAHAR_PLACE_BET")[0]);
            Assert.Equal("Bet successfully placed", h.Text("TxtAdminText"));
            Assert.Equal("4980", h.Text("TxtTotalBalance"));
            Assert.False(Interactable("BTN_BET"));

            Assert.Equal("", h.Do("click BTN_CENCEL_BET"));
            // The refund is the second wallet update; after it the balance is back to 5000 and the
            // bet button works again.
            h.Until(() => h.Received("UPDATED_WALLET").Length == 2, 5, "the refund");
            h.Wait(0.1);
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.True(Interactable("BTN_BET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ClearDoubleAndRepeatKeepThePlayTotal()
    {
        using (Harness h = new Harness())
        {
            Open(h);
            Betting(h);
            h.Do("click Bahar");
            h.Do("click BTN_DOUBLE");
            // Double takes the one stake of 10 to 20, and the play total and balance follow: 20
            // and 4980.
            Assert.Equal("20", h.Text("Txt_MyBet_Bahar"));
            Assert.Equal("20", h.Text("TxtPlayChips"));
            Assert.Equal("4980", h.Text("TxtTotalBalance"));

            h.Do("click BTN_CLEAR");
            // Clear empties the box text rather than showing 0, sets the total to 0 and refunds
            // the balance.
            Assert.Equal("", h.Text("Txt_MyBet_Bahar"));
            Assert.Equal("0", h.Text("TxtPlayChips"));
            Assert.Equal("5000", h.Text("TxtTotalBalance"));

            // Repeat replays the last sent bet from a play total of 0.
            h.Do("click Bahar");
            // The bet is sent and then cancelled so that a sent bet exists while the board is back
            // at 0; Repeat then restores 10 on Bahar, charging 5000 to 4990.
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            h.Do("click BTN_CENCEL_BET");
            h.Until(() => h.Received("UPDATED_WALLET").Length == 2, 5, "the refund");
            h.Wait(0.1);
            h.Do("click BTN_REPET");
            Assert.Equal("10", h.Text("Txt_MyBet_Bahar"));
            Assert.Equal("10", h.Text("TxtPlayChips"));
            Assert.Equal("4990", h.Text("TxtTotalBalance"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void AWinOpensTheCongratulationAndCreditsTheWallet()
    {
        using (Harness h = new Harness())
        {
            Open(h);
            Betting(h);
            // With the result fixed on bahar, a stake of 10 on Bahar wins 20: 5000 less 10 is
            // 4990, plus 20 is 5010.
            h.Server.Command("result ANDAR_BAHAR S9:bahar");
            int starts = h.Received("ANDAR_BAHAR_GAME_TIMER_START").Length;
            h.Do("click Bahar");
            h.Do("click BTN_BET");
            h.Await("ANDAR_BAHAR_WIN", 25);
            // The congratulation panel counts as open at localScale.x 1 and closed at 0.
            h.Until(() => Engine.FindAny("UB_Congratulation").transform.localScale.x == 1, 3, "the congratulation");
            Assert.Equal("20", h.Text("TXT_WON_AMOUNT"));
            Assert.Equal("20", h.Text("TxtTotalWin"));
            h.Until(() => h.Text("TxtTotalBalance") == "5010", 3, "the credited wallet");
            // The win is claimed by the server at once: no take is pending, so Take sends nothing.
            h.Do("click BTN_TAKE");
            h.Wait(0.3);
            Assert.Empty(h.Sent("ANDAR_BAHAR_CLAIM"));
            // The next round closes it.
            Next(h, "ANDAR_BAHAR_GAME_TIMER_START", starts);
            h.Until(() => Engine.FindAny("UB_Congratulation").transform.localScale.x == 0, 3, "the closed congratulation");
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void InfoPanelListsTicketsCancelsOneReportsAndRefusesAnEmptyClaimAll()
    {
        using (Harness h = new Harness())
        {
            Open(h);
            Betting(h);
            h.Do("click Andar");
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            h.Do("click BTN_INFO");
            h.Await("ANDAR_BAHAR_GAME_HISTORY");
            h.Wait(0.4);
            // The first ticket in the history is the bet just placed, and its ID is the name
            // clicked to select it below.
            string ticket = h.JsonData("ANDAR_BAHAR_GAME_HISTORY", 0).GetProperty("game_lists")[0].GetProperty("ticket_id").GetString();
            Assert.Equal("10", h.Text("total_bet_amount"));
            // The board takes no chips while the panel is open.
            h.Do("click Bahar");
            Assert.Equal("", h.Text("Txt_MyBet_Bahar"));

            h.Do("click " + ticket);
            h.Do("click BtnCancelTicket");
            // The cancel shows as a second history message, after which the ticket's stake is back
            // in the balance.
            h.Until(() => h.Received("ANDAR_BAHAR_GAME_HISTORY").Length == 2, 5, "the refreshed history");
            h.Wait(0.1);
            Assert.Contains("\"ticket_id\":\"" + ticket + "\"", h.Sent("ANDAR_BAHAR_CANCEL_BET")[0]);
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("1", h.Text("status"));

            h.Do("click BtnReport");
            // The event name keeps its double underscore as the client uses it.
            h.Await("ANDAR_BAHAR__REPORT");
            h.Wait(0.1);
            Assert.Equal("demo", h.Text("user_name"));

            h.Do("click BtnAllClaim");
            h.Await("ANDAR_BAHAR_ALL_CLAIM");
            h.Wait(0.1);
            // With nothing to claim, Claim All answers with an error titled as checked here.
            Assert.Equal("TICKET ALL CLAIM ERROR", h.Text("Txt_Title"));
            h.Do("click BtnCloseInfo");
            h.Wait(0.5);
            // Closing the panel sets its scale back to 0 within half a second.
            Assert.Equal(0f, Engine.FindAny("UB_GameInfo").transform.localScale.x);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void CloseGoesHomeAndIsRefusedInTheLastTenSeconds()
    {
        using (Harness h = new Harness())
        {
            Open(h);
            Betting(h);
            h.Do("click BTN_Close");
            // With more than ten seconds left, Close leaves the table for Home within five
            // seconds.
            h.Until(() => h.Scene == "Home", 5, "Home");

            h.Do("click BtnUnderBahar");
            h.Until(() => h.Scene == "UndeBahar", 10, "UndeBahar");
            // GS.Inst.Is_Exit is the flag this test ties to the last ten seconds, which the timer
            // check below confirms.
            h.Until(() => GS.Inst.Is_Exit, 15, "the last ten seconds");
            Assert.True(int.Parse(h.Text("TXT_Timer_Counter")) <= 10);
            h.Do("click BTN_Close");
            h.Wait(0.5);
            // In that window Close keeps the table open and shows the EXIT title, yet exactly one
            // close message must appear in what was sent.
            Assert.Equal("UndeBahar", h.Scene);
            Assert.Equal("EXIT", h.Text("Txt_Title"));
            Assert.Single(h.Sent("ANDAR_BAHAR_CLOSE_GAME"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void OneSideResetsTheOtherRightClickRefundsAndTheSevensAreSentAsOne()
    {
        using (Harness h = new Harness())
        {
            Open(h);
            Betting(h);
            h.Do("click Andar");
            h.Do("click Bahar");
            // Staking Bahar clears the Andar stake, so the total stays 10 and only one chip's
            // worth, 10, is charged.
            Assert.Equal("", h.Text("Txt_MyBet_Andar"));
            Assert.Equal("10", h.Text("TxtPlayChips"));
            Assert.Equal("4990", h.Text("TxtTotalBalance"));

            // Right-clicking the only stake empties the board and offers Repeat again.
            Assert.False(Interactable("BTN_REPET"));
            h.Do("rclick Bahar");
            Assert.Equal("0", h.Text("TxtPlayChips"));
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.True(Interactable("BTN_REPET"));

            // Each 7 box is on a side; both are sent as one "7".
            UB_Number_Hendler[] sevens = Engine.Objects.Where(g => g.name == "7").Select(g => g.GetComponent<UB_Number_Hendler>()).ToArray();
            // Both boxes share the name "7", so each is clicked by pointing Engine at its object
            // and running frames until the click has been handled.
            foreach (UB_Number_Hendler seven in sevens)
            {
                Engine.PointerOver(seven.gameObject);
                Engine.Click(0);
                while (Engine.InputPending) Engine.Frame();
            }
            h.Do("click Bahar");
            h.Do("click BTN_BET");
            h.Await("ANDAR_BAHAR_PLACE_BET");
            // Each 7 holds 10, so together they go as one "7" worth 20, next to Bahar's 10; unlike
            // Andar, the Bahar click did not clear the sevens.
            Assert.Contains("\"card_details\":{\"Bahar\":10,\"7\":20}", h.Sent("ANDAR_BAHAR_PLACE_BET")[0]);
            Assert.Equal(0, Engine.Errors);
        }
    }
}
