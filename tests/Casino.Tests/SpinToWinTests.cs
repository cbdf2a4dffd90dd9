/*
 * End-to-end xUnit tests drive the spin-to-win scene. Each test opens the game from the home
 * button with Open(Button, P), issues UI commands as strings through the harness, and checks shown
 * texts, scales, interactable states, sent and received messages and the engine's error count.
 * Steps shared with other number-board games come in through the static imports of Harness and
 * NumberBoardSteps, tied to this game by the three constants. Each harness is disposed by its
 * using block when the test ends, and most tests finish by requiring Engine.Errors to be 0.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Harness;
using static NumberBoardSteps;

public class SpinToWinTests
{
    /// <summary>
    /// P prefixes every message name the tests look for, so P + "_PLACE_BET" is
    /// "SINGLE_CHANCE_PLACE_BET".
    /// </summary>
    const string P = "SINGLE_CHANCE", Button = "BtnSpintoWin", Scene = "SpinToWin";

    [Fact]
    public void OpenFromHomeShowsBalanceGameIdLastTenNumbersAndTheRoundsState()
    {
        using (Harness h = Open(Button, P))
        {
            JoinShows(h, Scene, P);
        }
    }

    [Fact]
    public void ARoundCountsDownSpinsToTheServersNumberAndShowsItWithItsMultiplier()
    {
        using (Harness h = Open(Button, P))
        {
            // 252 degrees: the manager's pose for 3.
            SpinToTheServersNumber(h, P, "3", "2", 252f);
            // A scale of 1 on SpinX_Value_OBJ is the check that the drawn number and its
            // multiplier are on screen.
            Assert.Equal(1, Scale("SpinX_Value_OBJ"));
            DeclareAndNextRound(h, P, "3");
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void BetOnNumbersRightClickTakesAStakeOffAndTheWalletPushFollows()
    {
        using (Harness h = Open(Button, P))
        {
            h.BettingPhase(P);
            h.Do("click 3");
            h.Do("click 3");
            h.Do("click 5");
            // Two chips on 3 and one on 5 at 10 each give 20 and 10, with 30 in play and a shown
            // balance of 5000 − 30 = 4970.
            Assert.Equal("20", h.Text("TxtBet3"));
            Assert.Equal("10", h.Text("TxtBet5"));
            Assert.Equal("30", h.Text("TxtPlayChips"));
            Assert.Equal("4970", h.Text("TxtTotalBalance"));
            // The right click takes 5's single chip back, so its label empties, play falls to 20
            // and the balance rises to 4980.
            h.Do("rclick 5");
            Assert.Equal("", h.Text("TxtBet5"));
            Assert.Equal("20", h.Text("TxtPlayChips"));
            Assert.Equal("4980", h.Text("TxtTotalBalance"));
            // A press let go while the info panel is open still ends: the next click adds a chip.
            h.Do("press 3");
            h.Do("click BTN_INFO");
            h.Do("release");
            h.Do("click BTN_CLOSE_INFO");
            h.Wait(0.6);
            h.Do("click 3");
            // The bet on 3 goes from 20 to 40, so the press and this click each added 10.
            Assert.Equal("40", h.Text("TxtBet3"));

            h.Do("click BTN_BET");
            h.Await(P + "_PLACE_BET");
            // Only the bet on 3 is left, so card_details carries that one number at 40.
            Assert.Contains("\"card_details\":{\"3\":40}", h.Sent(P + "_PLACE_BET")[0]);
            h.Await("UPDATED_WALLET");
            h.Wait(0.2);
            Assert.Equal("Bet successfully placed", h.Text("TxtAdminText"));
            // 5000 − 40 = 4960, checked both in the user data after the wallet push and on the
            // label.
            Assert.Equal(4960, GS.Inst._userData.TotalChips);
            Assert.Equal("4960", h.Text("TxtTotalBalance"));
            Assert.False(Interactable("BTN_BET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ClearDoubleAndRepeatTheLastBet()
    {
        using (Harness h = Open(Button, P))
        {
            h.Server.Command("result SINGLE_CHANCE 0");
            h.BettingPhase(P);
            DoubleTheBetsOn3And5(h);
            Assert.Equal("40", h.Text("TxtPlayChips"));
            ClearTheBoard(h);
            Assert.Equal("", h.Text("TxtBet5"));

            BetOn3TillTheNextRound(h, P);
            // 4990 is 5000 less the one 10 chip that stayed on 3 into the next round.
            Assert.Equal("4990", h.Text("TxtTotalBalance"));
            RepeatTheBetOn3(h);
            // Once it has been used, Repeat stays unavailable.
            Assert.False(Interactable("BTN_REPET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void AWinShowsTheCongratulationAndWinTextAndAutoClaimCreditsIt()
    {
        using (Harness h = Open(Button, P))
        {
            WinOn7(h, P, "WIN : ₹90");

            // The next round closes the congratulation; auto-claim goes off with its toggle.
            h.BettingPhase(P, 2);
            h.Wait(0.4);
            Assert.Equal(0, Scale("Congratulation"));
            h.Do("toggle Toggle_AC off");
            // Index 1 is the second AUTO_ON_OFF this session has sent, the one the toggle-off must
            // produce.
            Assert.Contains("\"AC\":false", h.Sent(P + "_AUTO_ON_OFF")[1]);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void InfoPanelListsTicketsShowsDetailsAndReportCancelsATicketAndClaimsAll()
    {
        using (Harness h = Open(Button, P))
        {
            Transform rows = WonAndPendingTickets(h, Button, P);
            // The list gives the pending ticket as the first row and the won ticket as the second.
            Transform pending = rows.GetChild(0), won = rows.GetChild(1);
            Assert.Equal("Not claim", RowText(won, "Txt_Status"));

            // With no row picked, cancel sends nothing.
            h.Do("click BTN_CANCEL_TICKET");
            Assert.Empty(h.Sent(P + "_CANCEL_BET"));

            h.Do("click " + won.name);
            // The picked row turns green, and the details pane fills from it.
            Assert.Equal(Color.green, won.GetComponent<Image>().color);
            // The won ticket played 10 and won 90 on result 4.
            Assert.Equal("TICKET ID : " + won.name + "\nGAME ID : " + RowText(won, "TxtGame_ID") + "\nPLAYED : 10\nWON : 90\nRESULT : 4", h.Text("TxtDetails"));

            Report(h, P);
            // After the report, TxtUnClaim shows the won ticket's 90, which has not yet been
            // claimed.
            Assert.Equal("90", h.Text("TxtUnClaim"));

            rows = CancelTicket(h, P, pending.name);
            Assert.Equal("Canceled", RowText(rows.GetChild(0), "Txt_Status"));

            rows = ClaimAll(h, P);
            Assert.Equal("Claim", RowText(rows.GetChild(1), "Txt_Status"));

            // A drawn ticket can't be cancelled: the server's refusal shows.
            h.Do("click " + rows.GetChild(1).name);
            h.Do("click BTN_CANCEL_TICKET");
            // The first CANCEL_BET reply came from the pending ticket's cancel, so a second one is
            // the refusal.
            h.Until(() => h.Received(P + "_CANCEL_BET").Length >= 2, 5, "the refusal");
            h.Wait(0.4);
            Assert.Equal("GAME CANCEL ERROR", h.Text("Txt_Title"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void CloseGoesHomeButIsRefusedInTheLastTenSeconds()
    {
        using (Harness h = Open(Button, P))
        {
            CloseRefusedInTheLastTenSeconds(h, Button, Scene, P);
        }
    }

    [Fact]
    public void ChipsStayWithinTheShownBalanceAndRepeatReturnsOnceTheBoardIsEmpty()
    {
        using (Harness h = Open(Button, P))
        {
            // With chips of 1000 against a shown balance of 5000, three clicks on 3 stake 3000 and
            // leave 2000.
            Spintowin_Manager.Inst.Selected_Bet_Amount = 1000;
            h.BettingPhase(P);
            h.Do("click 3");
            h.Do("click 3");
            h.Do("click 3");
            // Doubling 3000 would need 3000 more than the 2000 shown.
            h.Do("click BTN_DOUBLE");
            Assert.Equal("3000", h.Text("TxtBet3"));
            // Only two of these three chips fit in the 2000 left, so 5 ends at 2000 and the
            // balance at 0.
            h.Do("click 5");
            h.Do("click 5");
            h.Do("click 5");
            Assert.Equal("2000", h.Text("TxtBet5"));
            Assert.Equal("0", h.Text("TxtTotalBalance"));
            Assert.Equal("5000", h.Text("TxtPlayChips"));

            h.Do("rclick 3");
            Assert.Equal("3000", h.Text("TxtTotalBalance"));
            // Repeat stays off while 5 still holds a bet, and comes back only when the board is
            // empty.
            Assert.False(Interactable("BTN_REPET"));
            h.Do("rclick 5");
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("0", h.Text("TxtPlayChips"));
            Assert.True(Interactable("BTN_REPET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void RejoiningRedrawsThePaidBetWithoutChargingItAgain()
    {
        using (Harness h = Open(Button, P))
        {
            h.BettingPhase(P);
            h.Do("click 3");
            h.Do("click 3");
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 5, "Home");
            h.Wait(0.3);

            // After rejoining, the paid 20 on 3 is drawn again, and the balance stays at 4980
            // rather than falling by a second 20.
            Rejoin(h, Button, P);
            h.Wait(0.3);
            Assert.Equal("20", h.Text("TxtBet3"));
            Assert.Equal("20", h.Text("TxtPlayChips"));
            Assert.Equal("4980", h.Text("TxtTotalBalance"));
            Assert.False(Interactable("BTN_BET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void RejoiningInTheSpinStopsTheWheelAtTheServersNumber()
    {
        using (Harness h = Open(Button, P))
        {
            // 35 degrees: Spintowin_Manager's pose for 7.
            RejoinInTheSpinStopsAtTheServersNumber(h, Button, P, "7", 35f);
        }
    }
}
