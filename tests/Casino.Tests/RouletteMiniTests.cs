// Roulette Mini (scene 9) and Mini Green (scene 14) through the player, against the server stand-in.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Harness;

public class RouletteMiniTests
{
    /// <summary>
    /// Message-name prefixes of the two Mini games. Every event name used below is one of these
    /// plus a suffix such as _GAME_INFO, _PLACE_BET or _WIN. Open chooses the Home button and the
    /// expected scene by comparing the prefix against Plain.
    /// </summary>
    const string Plain = "ROULETTE_ZERO_3D", Green = "ROULETTE_ZERO_3D_GREEN";

    /// <summary>Signs in and opens the Mini (plain or green) from Home, waiting for the join snapshot.</summary>
    static JSONObject Open(Harness h, string prefix, bool signIn = true)
    {
        // Callers that are already signed in pass false so the login step is not repeated, for
        // example after going back to Home or after the opening test's own login.
        if (signIn) h.Login();
        // The count is taken before the click, so the wait below ends only on a snapshot from this
        // join and not on one left over from an earlier visit to the same game.
        int joins = h.Received(prefix + "_GAME_INFO").Length;
        Assert.Equal("", h.Do(prefix == Plain ? "click BtnRoullate_Mini" : "click BtnRoullate_Mini_Green"));
        // Allows up to 10 seconds for the snapshot. The short pause after it lets the scene apply
        // the snapshot before the scene name and any text are read.
        h.Until(() => h.Received(prefix + "_GAME_INFO").Length > joins, 10, prefix + "_GAME_INFO");
        h.Wait(0.3);
        Assert.Equal(prefix == Plain ? "Roulate_Mini" : "Roulate_Mini_Green", h.Scene);
        // Returns the latest snapshot's data so tests can compare the screen with fields such as
        // game_id, game_state and last_win_cards.
        return h.Data(prefix + "_GAME_INFO");
    }

    /// <summary>Waits, if needed, for a round with at least that many seconds of open betting left.</summary>
    static void Betting(Harness h, string prefix, int seconds)
    {
        int starts = h.Received(prefix + "_GAME_TIMER_START").Length;
        // Bets lock at ten seconds, so a round is only usable if the counter shows at least ten
        // more than asked. With seconds 5, a reading of 15 returns at once. A reading of 14, or a
        // counter that does not parse as a number, waits up to 40 seconds for the next round's
        // timer start.
        if (int.TryParse(h.Text("TXT_Timer_Counter"), out int left) && left >= seconds + 10) return;
        h.Until(() => h.Received(prefix + "_GAME_TIMER_START").Length > starts, 40, "a new round");
        h.Wait(0.2);
    }

    /// <summary>
    /// Looks the object up by name anywhere in the scene and returns its component of type T.
    /// </summary>
    static T Get<T>(string name) { return Engine.FindAny(name).GetComponent<T>(); }

    /// <summary>
    /// Panels are hidden by scaling them to zero, so a positive x scale counts as shown.
    /// </summary>
    static bool Shown(string panel) { return Engine.FindAny(panel).transform.localScale.x > 0; }

    [Fact]
    public void OpeningGreenFromHomeShowsWalletLimitsLastTenAndTheBall()
    {
        using (Harness h = new Harness(bet: 20))
        {
            // Signs in here and waits 1.5 seconds on Home, which is why Open is told below not to
            // sign in again.
            h.Login();
            h.Wait(1.5);
            JSONObject snap = Open(h, Green, false);
            JSONObject cards = snap.GetField("last_win_cards");
            // Each last_win_cards entry is a quoted string whose part before the first '|' is the
            // number. The last entry is the most recent result.
            string latest = cards[cards.Count - 1].ToString().Trim('"').Split('|')[0];

            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("GAME ID : " + Field(snap, "game_id"), h.Text("TxtGameID"));
            Assert.Equal("IN :1", h.Text("TxtMin_IN"));
            Assert.Equal("OUT :50000", h.Text("TxtMax_OUT"));
            // The ten history slots show the last ten entries in order, so TxtHistory_0 holds the
            // oldest of them and TxtHistory_9 the newest.
            for (int i = 0; i < 10; i++)
                Assert.Equal(cards[cards.Count - 10 + i].ToString().Trim('"').Split('|')[0], h.Text("TxtHistory_" + i));
            Assert.Equal(latest, h.Text("TxtSpin_Result"));
            Assert.Equal(latest, Roullate_Mini_Manager.Inst.Win_wheel_Number);
            Assert.EndsWith("_" + latest, Get<Image>("ResultIMG").sprite.name);
            // The ball rests on the latest number's pocket.
            int[] wheel = { 0, 32, 15, 19, 4, 21, 2, 25, 17, 34, 6, 27, 13, 36, 11, 30, 8, 23, 10, 5, 24, 16, 33, 1, 20, 14, 31, 9, 22, 18, 29, 7, 28, 12, 35, 3, 26 };
            // The expected location is the number's index in the pocket order above. For example,
            // 17 sits at index 8, which the round test later expects after a spin on 17.
            Assert.Equal(Array.IndexOf(wheel, int.Parse(latest)), Roullate_Mini_Ball.Inst.MyMoingLocation);
            // In the betting phase the countdown runs and, above ten seconds, the board is open.
            Assert.Equal("game_timer_start", Field(snap, "game_state"));
            Assert.True(int.Parse(h.Text("TXT_Timer_Counter")) > 10);
            Assert.True(Get<Button>("BTN_BET").interactable);
            // Joining sends the auto-claim setting exactly once.
            Assert.Single(h.Sent(Green + "_AUTO_ON_OFF"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ARoundSendsTheUnsentBetAtTenThenSpinsAndShowsTheNumberInItsColour()
    {
        using (Harness h = new Harness(bet: 20))
        {
            Open(h, Plain);
            Betting(h, Plain, 2);
            h.Do("click Chip_10");
            h.Do("click 17");
            h.Do("click Black_c");
            // Fixes the round's result at 17 before the spin, so the assertions below can name the
            // winning number and its colour.
            h.Server.Command("result " + Plain + " 17");
            // BET is never clicked: the timer sends the chips on its tick at ten.
            h.Until(() => h.Sent(Plain + "_PLACE_BET").Length > 0, 25, "the bet at ten seconds");
            Assert.Equal("10", h.Text("TXT_Timer_Counter"));
            // card_details maps each spot name to the chips on it, here 10 on 17 and 10 on
            // Black_c, in the order they were laid.
            Assert.Contains("\"card_details\":{\"17\":10,\"Black_c\":10}", h.Sent(Plain + "_PLACE_BET")[0]);
            Assert.False(Get<Button>("BTN_BET").interactable);
            // While the wheel spins, the result panel stays blank.
            Assert.Equal("", h.Text("TxtSpin_Result"));

            h.Await(Plain + "_START_SPIN");
            h.Wait(0.2);
            // 8 is the index of 17 in the pocket order checked in the opening test.
            Assert.Equal(8, Roullate_Mini_Ball.Inst.MyMoingLocation);
            h.Await(Plain + "_WINNER_DECLARE");
            h.Wait(0.2);
            // The newest result goes into the last history slot.
            Assert.Equal("17", h.Text("TxtHistory_9"));
            // 17 is a black number, and its history text is drawn yellow, matching the black_17
            // result sprite checked below.
            Assert.Equal(Color.yellow, Get<Text>("TxtHistory_9").color);
            Assert.Equal(Field(h.Data(Plain + "_WINNER_DECLARE"), "next_deal_time"), h.Text("Txt_DROW_TIME"));
            Assert.True(Shown("WinHendle"));
            // The win marker is moved onto the winning spot's position on the board.
            Assert.Equal(Engine.FindAny("17").transform.position, Engine.FindAny("WinHendle").transform.position);
            // The result panel shows the number once its animation ends.
            h.Until(() => h.Text("TxtSpin_Result") == "17", 12, "the result number");
            Assert.Equal(Color.yellow, Get<Text>("TxtSpin_Result").color);
            Assert.Equal("Result/black_17", Get<Image>("ResultIMG").sprite.name);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void GreenBoardTakesChipsHighlightsTierBetsAndSendsThem()
    {
        using (Harness h = new Harness(bet: 20))
        {
            Open(h, Green);
            // Asks for 6 spare seconds, enough for the many clicks below before the board locks at
            // ten.
            Betting(h, Green, 6);
            h.Do("click Chip_10");
            h.Do("click 17");
            h.Do("click 17");
            h.Do("rclick 17");
            // Two 10 chips, then a right click that takes one chip off, leave 10 on 17 and 5000 −
            // 10 = 4990 in the wallet.
            Assert.Equal("10", h.Text("Bet_17"));
            Assert.Equal("4990", h.Text("TxtTotalBalance"));
            // Outside spots take no chip under 10.
            h.Do("click Chip_2");
            h.Do("click Red_c");
            // No chip is laid and an alert opens instead. The total in play later also counts
            // nothing for Red_c.
            Assert.Equal("", h.Text("Bet_Red_c"));
            Assert.Equal("ALERT", h.Text("Txt_Title"));
            // The pointer over a dozen lights the numbers it covers.
            h.Do("click Chip_10");
            h.Do("click _1st12");
            // 12 is one of the numbers 1 to 12 covered by the first dozen and 17 is not, so only
            // the first light is on.
            Assert.True(Get<Image>("Light_12").enabled && Get<Image>("Frame_1st12").enabled);
            Assert.False(Get<Image>("Light_17").enabled);
            // The tier screen: a call bet (shown on the board too) and a number box of the wheel.
            h.Do("click Chip_100");
            h.Do("click BTN_TIER");
            h.Do("click BtnVoisinsDU");
            h.Do("click BtnVoisinsDU");
            // Two 100 chips put 200 on the VoisinsDU call bet, and the next click lays 100 on the
            // number box 15.
            h.Do("click 15");
            // One chip of 10 off the call bet leaves 190, on the board and in the bet sent.
            h.Do("click Chip_10");
            h.Do("rclick BtnVoisinsDU");
            Assert.Equal("190", h.Text("Bet_OnBoard_VoisinsDU"));
            h.Do("click BtnCloseTier");
            // Chips in play are 10 on 17, 10 on _1st12, 100 on 15 and 190 on VoisinsDU, which
            // makes 310.
            Assert.Equal("310", h.Text("TxtPlayChips"));

            h.Do("click BTN_BET");
            h.Await(Green + "_PLACE_BET");
            // The balance is read only after the server's wallet push, so the figure shown is the
            // one it confirmed.
            h.Until(() => h.Received("UPDATED_WALLET").Length > 0, 5, "the wallet push");
            h.Wait(0.2);
            // Keys follow the order in which the spots were first laid, and the call bet travels
            // under its own name.
            Assert.Contains("\"card_details\":{\"17\":10,\"_1st12\":10,\"15\":100,\"VoisinsDU\":190}", h.Sent(Green + "_PLACE_BET")[0]);
            Assert.Equal("Bet successfully placed", h.Text("TxtAdminText"));
            // 5000 − 310 = 4690.
            Assert.Equal("4690", h.Text("TxtTotalBalance"));
            Assert.False(Get<Button>("BTN_BET").interactable);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ClearDoubleWithItsCapAndRepeat()
    {
        using (Harness h = new Harness(bet: 20))
        {
            Open(h, Plain);
            Betting(h, Plain, 5);
            h.Do("click Chip_10");
            h.Do("click 17");
            // Double doubles each laid spot and charges the difference: 10 → 20 on 17, leaving
            // 4980 in the wallet.
            h.Do("click BTN_DOUBLE");
            Assert.Equal("20", h.Text("Bet_17"));
            Assert.Equal("4980", h.Text("TxtTotalBalance"));
            h.Do("click BTN_CLEAR");
            Assert.Equal("", h.Text("Bet_17"));
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            // Clear takes every chip off the board and refunds them, so the wallet returns to 5000
            // with nothing in play.
            Assert.Equal("0", h.Text("TxtPlayChips"));
            h.Do("click Chip_100");
            h.Do("click 17");
            h.Do("click BTN_TIER");
            h.Do("click 5");
            // In the tier screen, 100 goes on the number box 5 and then 100 on the tier call bet.
            // With the 100 on 17, that makes 300 staked.
            h.Do("click BtnTier");
            h.Do("click BtnCloseTier");
            h.Do("click BTN_BET");
            h.Server.Command("result " + Plain + " 17");
            // Counted before the win, so the wait below ends on the round after this one.
            int starts = h.Received(Plain + "_GAME_TIMER_START").Length;
            h.Await(Plain + "_WIN", 30);
            h.Until(() => h.Received(Plain + "_GAME_TIMER_START").Length > starts, 15, "the next round");
            h.Wait(0.2);
            // 5000 − 300 staked + 3600 paid on the 100 on 17 = 8300. Nothing comes back on 5 or on
            // the tier bet.
            Assert.Equal("8300", h.Text("TxtTotalBalance"));

            // Repeat lays last round's bet again, the tier screen's number box and call bet too.
            Assert.True(Get<Button>("BTN_REPET").interactable);
            h.Do("click BTN_REPET");
            Assert.Equal("100", h.Text("Bet_17"));
            Assert.Equal("100", h.Text("Bet_5"));
            Assert.Equal("100", h.Text("Bet_OnBoard_Tier"));
            // Repeat charges the 300 again: 8300 − 300 = 8000.
            Assert.Equal("8000", h.Text("TxtTotalBalance"));
            // A number spot holds at most 5000: 3100 doubled would pass it, so double leaves it.
            h.Do("click Chip_1000");
            h.Do("click 17");
            h.Do("click 17");
            // Three 1000 chips bring 17 to 3100 and the wallet down to 5000.
            h.Do("click 17");
            h.Do("click Chip_2");
            h.Do("click BTN_DOUBLE");
            // The tier bet still doubles, from 100 to 200, and that 100 is the only extra charge,
            // leaving the wallet at 4900.
            Assert.Equal("3100", h.Text("Bet_17"));
            Assert.Equal("200", h.Text("Bet_OnBoard_Tier"));
            Assert.Equal("4900", h.Text("TxtTotalBalance"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void GreenWinWithAutoClaimOffShowsTheWinAndClaimAllPaysIt()
    {
        using (Harness h = new Harness(bet: 20))
        {
            Open(h, Green);
            Betting(h, Green, 4);
            // Switching auto-claim off sends AC false at once, before any bet is laid.
            h.Do("toggle Toggle_AC off");
            Assert.Contains("\"AC\":false", h.Sent(Green + "_AUTO_ON_OFF").Last());
            h.Do("click Chip_100");
            h.Do("click 17");
            h.Do("click BTN_BET");
            h.Server.Command("result " + Green + " 17");
            h.Await(Green + "_WIN", 30);
            // Wallet pushes are counted once the win has arrived, so any later push would mean the
            // win was credited without a claim.
            int wallets = h.Received("UPDATED_WALLET").Length;
            h.Until(() => Shown("Roullate_Mini_Congratulations"), 3, "the congratulation");
            // 100 on 17 pays 3600, shown both in the congratulation panel and in the win total.
            Assert.Equal("3600", h.Text("TXT_WON_AMOUNT"));
            Assert.Equal("3600", h.Text("TxtWinChips"));
            // Not auto-claimed: the wallet stays until claim all.
            Assert.Equal(wallets, h.Received("UPDATED_WALLET").Length);
            // 5000 − 100 staked. The 3600 is held back.
            Assert.Equal("4900", h.Text("TxtTotalBalance"));

            h.Do("click BTN_INFO");
            // The claim-all button sits in the info panel, whose history must arrive first.
            h.Await(Green + "_GAME_HISTORY");
            h.Do("click BtnAllClaim");
            h.Await(Green + "_ALL_CLAIM");
            // 4900 + 3600 = 8500 once the claim is paid, and the ticket's row then reads Claim.
            h.Until(() => h.Text("TxtTotalBalance") == "8500", 5, "the claimed wallet");
            h.Until(() => h.Text("Txt_Status") == "Claim", 5, "the claimed row");
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void InfoPanelListsTicketsShowsDetailsCancelsAndReports()
    {
        using (Harness h = new Harness(bet: 20))
        {
            Open(h, Plain);
            Betting(h, Plain, 5);
            h.Do("click Chip_10");
            h.Do("click 3");
            h.Do("click BTN_BET");
            h.Await(Plain + "_PLACE_BET");
            h.Do("click BTN_INFO");
            h.Await(Plain + "_GAME_HISTORY");
            h.Wait(0.3);
            // The first listed ticket is this round's bet, and its ticket_id is also the name of
            // the row's button in the list.
            JSONObject row = h.Data(Plain + "_GAME_HISTORY").GetField("game_lists")[0];
            string ticket = Field(row, "ticket_id");
            Assert.Equal("10", h.Text("Txt_Played"));

            h.Do("click " + ticket);
            // The details begin with the ticket, the game id, the 10 played and nothing won. Lines
            // after that are not checked.
            Assert.StartsWith("TICKET ID : " + ticket + "\nGAME ID : " + Roullate_Mini_Manager.Inst.GameID + "\nPLAYED : 10\nWON : 0", h.Text("TxtDetails"));
            // Clicking a ticket tints its row green to mark it as selected.
            Assert.Equal(Color.green, Get<Image>(ticket).color);
            h.Do("click BtnCancelTicket");
            h.Await(Plain + "_CANCEL_BET");
            // The cancel message carries the row's _id as ticket_id, not the displayed ticket_id.
            Assert.Contains("\"ticket_id\":" + row.GetField("_id"), h.Sent(Plain + "_CANCEL_BET")[0]);
            h.Until(() => h.Text("Txt_Status") == "Canceled", 5, "the cancelled row");
            // Cancelling refunds the 10 stake.
            h.Until(() => h.Text("TxtTotalBalance") == "5000", 5, "the refund");

            // Nothing left to claim: the server's refusal is shown.
            h.Do("click BtnAllClaim");
            h.Await(Plain + "_ALL_CLAIM");
            h.Wait(0.2);
            // The server's refusal appears as this alert title.
            Assert.Equal("TICKET ALL CLAIM ERROR", h.Text("Txt_Title"));
            h.Do("click BtnReport");
            h.Await(Plain + "_REPORT");
            h.Wait(0.2);
            Assert.Equal("demo", h.Text("TxtName"));
            Assert.Equal("0", h.Text("TxtPlay"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void CloseGoesHomeEachSceneRestoresItsOwnStandingBetAndTheLastTenRefuse()
    {
        using (Harness h = new Harness(bet: 24))
        {
            // The plain game takes a bet of 10 on 0 before going back to Home.
            Open(h, Plain);
            Betting(h, Plain, 8);
            h.Do("click Chip_10");
            h.Do("click 0");
            h.Do("click BTN_BET");
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 5, "Home");

            Open(h, Green, false);
            h.Do("click Chip_10");
            h.Do("click 36");
            h.Do("click Even");
            h.Do("click BTN_BET");
            h.Await(Green + "_PLACE_BET");
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 5, "Home");

            // Back in green: its own bet is drawn again and the board stays locked.
            Open(h, Green, false);
            // Only green's own bets come back: 10 each on 36 and Even, 20 in play, and nothing for
            // the plain game's bet on 0.
            Assert.Equal("10", h.Text("Bet_36"));
            Assert.Equal("10", h.Text("Bet_Even"));
            Assert.Equal("", h.Text("Bet_0"));
            Assert.Equal("20", h.Text("TxtPlayChips"));
            Assert.False(Get<Button>("BTN_BET").interactable);

            // Waits up to 20 seconds for the counter to reach nine or less, which is inside the
            // window where closing is refused.
            h.Until(() => int.Parse(h.Text("TXT_Timer_Counter")) <= 9, 20, "the last ten seconds");
            // CLOSE_GAME sends are counted first, so the check below shows that the refused close
            // sent none.
            int closes = h.Sent(Green + "_CLOSE_GAME").Length;
            h.Do("click BTN_Close");
            h.Wait(0.3);
            // An EXIT alert opens instead, and the scene stays on the green Mini.
            Assert.Equal("EXIT", h.Text("Txt_Title"));
            Assert.Equal(closes, h.Sent(Green + "_CLOSE_GAME").Length);
            Assert.Equal("Roulate_Mini_Green", h.Scene);
            Assert.Equal(0, Engine.Errors);
        }
    }
}
