/*
 * Fun Target's scene is tested through shared steps that take the game's event prefix, its Home
 * button and its scene name. Each test opens the game with `Open` and passes P, so every request
 * and reply it checks is `SINGLE_CHANCE_3D` plus a suffix. The steps here check joining, spinning
 * to a fixed number, cancelling and repeating bets, winning with auto-claim on and off, the ticket
 * panel, and closing.
 */
using UnityEngine;
using Xunit;
using static Harness;
using static NumberBoardSteps;

public class FunTargetTests
{
    /// <summary>
    /// P is the event prefix for every request and reply. Button and Scene are the Home button and
    /// the scene name that the shared steps open and wait for.
    /// </summary>
    const string P = "SINGLE_CHANCE_3D", Button = "BtnFunTarget", Scene = "FunTarget";

    [Fact]
    public void OpenFromHomeShowsBalanceGameIdLastTenNumbersAndTheRoundsState()
    {
        using (Harness h = Open(Button, P))
        {
            JoinShows(h, Scene, P);
        }
    }

    [Fact]
    public void ARoundSpinsToTheServersNumberAndTheResultBoxOpensAgain()
    {
        using (Harness h = Open(Button, P))
        {
            // 215 degrees: Fun_Manager's pose for 7.
            SpinToTheServersNumber(h, P, "7", "3", 215f);
            DeclareAndNextRound(h, P, "7");
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ABetCancelledOpensTheBoardAgainAndGivesTheBalanceBack()
    {
        using (Harness h = Open(Button, P))
        {
            // The cancel below is sent while no bet stands, so the server answers it with an
            // error.
            h.BettingPhase(P);
            // With no bet standing, the server refuses the cancel.
            h.Do("click BTN_CENCEL_BET");
            h.Await(P + "_CANCEL_BET");
            h.Wait(0.4);
            Assert.Equal("GAME CANCEL ERROR", h.Text("Txt_Title"));

            h.Do("click 2");
            h.Do("click 7");
            h.Do("click 7");
            h.Do("click BTN_BET");
            h.Await("UPDATED_WALLET");
            // Two clicks on 7 stake 20 and one on 2 stakes 10. The first place-bet request carries
            // both keys, and the balance drops to 5000 - 30 = 4970.
            Assert.Contains("\"card_details\":{\"2\":10,\"7\":20}", h.Sent(P + "_PLACE_BET")[0]);
            Assert.Equal("4970", h.Text("TxtTotalBalance"));
            // The sent bet leaves BTN_BET disabled until a cancel succeeds.
            Assert.False(Interactable("BTN_BET"));

            h.Do("click BTN_CENCEL_BET");
            // Both the first, refused cancel and this one produce a reply, so the second reply is
            // the one checked. A second wallet push carries the refund.
            h.Until(() => h.Received(P + "_CANCEL_BET").Length >= 2, 5, "the cancel");
            h.Until(() => h.Received("UPDATED_WALLET").Length >= 2, 5, "the refund");
            h.Wait(0.2);
            Assert.Contains("\"err\":false", h.Received(P + "_CANCEL_BET")[1]);
            Assert.True(Interactable("BTN_BET"));
            // A successful cancel gives back the 30, returning the balance to 5000, and makes the
            // board bettable again.
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ClearDoubleAndRepeatTheLastBet()
    {
        using (Harness h = Open(Button, P))
        {
            // Fixing 0 as the draw keeps the bets on 3 and 5 from winning while the steps clear,
            // bet and repeat.
            h.Server.Command("result SINGLE_CHANCE_3D 0");
            h.BettingPhase(P);
            DoubleTheBetsOn3And5(h);
            ClearTheBoard(h);
            BetOn3TillTheNextRound(h, P);
            RepeatTheBetOn3(h);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void AWinShowsTheCongratulationAndWinTextAndAutoClaimCreditsIt()
    {
        using (Harness h = Open(Button, P))
        {
            // The first win on 7 pays 90 while auto-claim is on.
            WinOn7(h, P, "90");
            h.Do("toggle Toggle_AC off");
            // Index 1 is the toggle's own request. Index 0 was sent when the game opened.
            Assert.Contains("\"AC\":false", h.Sent(P + "_AUTO_ON_OFF")[1]);
            // With auto-claim off the next win waits until TAKE claims it.
            h.BettingPhase(P, 2);
            h.Server.Command("result " + P + " 7");
            h.Do("click 7");
            h.Do("click BTN_BET");
            h.Until(() => h.Received(P + "_WIN").Length >= 2, 30, "the second win");
            h.Wait(0.5);
            // The balance shows only the new 10 stake as a deduction. The second 90 waits for
            // TAKE, which brings the balance from 5070 to 5160.
            Assert.Equal("5070", h.Text("TxtTotalBalance"));
            h.Do("click BTN_TAKE");
            h.Await(P + "_CLAIM");
            h.Until(() => h.Text("TxtTotalBalance") == "5160", 5, "the taken win");
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void RejoiningInTheSpinStopsTheWheelAtTheServersNumber()
    {
        using (Harness h = Open(Button, P))
        {
            // 215 degrees: Fun_Manager's pose for 7.
            RejoinInTheSpinStopsAtTheServersNumber(h, Button, P, "7", 215f);
        }
    }

    [Fact]
    public void InfoPanelListsTicketsAndReportCancelsATicketAndClaimsAll()
    {
        using (Harness h = Open(Button, P))
        {
            // The shared step leaves one won ticket and one pending ticket. The newer pending row
            // comes first.
            Transform rows = WonAndPendingTickets(h, Button, P);
            Transform pending = rows.GetChild(0), won = rows.GetChild(1);
            // A row's name equals its ticket id, so the name can be used to select the row.
            Assert.Equal(won.name, RowText(won, "ticket_id"));
            Assert.Equal("90", RowText(won, "total_win_amount"));
            Assert.Equal("2", RowText(won, "status"));

            Report(h, P);
            // The 90 won is still unclaimed when the report is drawn.
            Assert.Equal("90", h.Text("unclaim_amount"));

            rows = CancelTicket(h, P, pending.name);
            // After the cancel, the pending row's status turns from its earlier value to "1".
            Assert.Equal("1", RowText(rows.GetChild(0), "status"));

            rows = ClaimAll(h, P);
            // Claim all changes the won row's status from "2" to "3".
            Assert.Equal("3", RowText(rows.GetChild(1), "status"));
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
}
