using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FunTargetTests
{
    const string P = "SINGLE_CHANCE_3D";

    /// <summary>Signs in and opens Fun Target from Home; rounds of 1 s init, 14 s bets, 2 s spin, 1 s result.</summary>
    static Harness Open()
    {
        Harness h = new Harness(init: 1, spin: 2, result: 1);
        h.Login();
        h.Do("click BtnFunTarget");
        h.Await(P + "_GAME_INFO");
        h.Wait(0.3);
        return h;
    }

    /// <summary>
    /// Waits for the n-th betting phase seen in the game, the one open at the join counting when
    /// it has time left for a few clicks.
    /// </summary>
    static void Betting(Harness h, int n = 1)
    {
        JSONObject join = Data(h, P + "_GAME_INFO");
        int open = Field(join, "game_state") == "game_timer_start" && int.Parse(Field(join, "timer")) >= 12 ? 1 : 0;
        h.Until(() => h.Received(P + "_GAME_TIMER_START").Length + open >= n, 25, "betting " + n);
        h.Wait(0.3);
    }

    static JSONObject Data(Harness h, string en, int i = 0)
    {
        return new JSONObject(h.Received(en)[i].Substring(3)).GetField("data");
    }

    static string Field(JSONObject data, string name)
    {
        return data.GetField(name).ToString().Trim('"');
    }

    static bool Interactable(string button)
    {
        return Engine.FindAny(button).GetComponent<Button>().interactable;
    }

    static float Scale(string name)
    {
        return Engine.FindAny(name).transform.localScale.x;
    }

    static string RowText(Transform row, string field)
    {
        return row.Find(field).GetComponent<Text>().text;
    }

    [Fact]
    public void OpenFromHomeShowsBalanceGameIdLastTenNumbersAndTheRoundsState()
    {
        using (Harness h = Open())
        {
            JSONObject info = Data(h, P + "_GAME_INFO");
            Assert.Equal("FunTarget", h.Scene);
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("GAME ID : " + Field(info, "game_id"), h.Text("TxtGameID"));
            Assert.Equal(Field(info, "next_deal_time"), h.Text("Txt_DROW_TIME"));
            JSONObject cards = info.GetField("last_win_cards");
            for (int i = 0; i < 10; i++)
                Assert.Equal(cards[i].ToString().Trim('"').Split('|')[0], h.Text("TxtHistory" + i));
            Assert.Equal(h.Text("TxtHistory9"), h.Text("Txt_CenterSpin_Number"));
            bool open = Field(info, "game_state") == "game_timer_start" && int.Parse(Field(info, "timer")) > 11;
            Assert.Equal(open, Interactable("BTN_BET"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ARoundSpinsToTheServersNumberAndTheResultBoxOpensAgain()
    {
        using (Harness h = Open())
        {
            h.Server.Command("result SINGLE_CHANCE_3D 7 3");
            Betting(h);
            int left = int.Parse(h.Text("TXT_Timer_Counter"));
            h.Wait(1.2);
            Assert.Equal((left - 1).ToString(), h.Text("TXT_Timer_Counter"));

            h.Await(P + "_START_SPIN");
            h.Wait(0.7);
            Assert.Equal(0, Scale("WinValueBox"));
            h.Until(() => h.Text("Txt_CenterSpin_Number") == "7", 5, "the spun number");
            h.Wait(0.7);
            Assert.Equal(1, Scale("WinValueBox"));
            Assert.Equal("XValues/3", Engine.FindAny("Img_XValue").GetComponent<Image>().sprite.name);
            // The wheel stops at Fun_Manager's pose for 7.
            Assert.Equal(215f, Engine.FindAny("Spinner_Circle").transform.eulerAngles.z, 3);

            h.Await(P + "_WINNER_DECLARE");
            h.Wait(0.2);
            Assert.Equal("7", h.Text("TxtHistory9"));
            Assert.Equal(Field(Data(h, P + "_WINNER_DECLARE"), "next_deal_time"), h.Text("Txt_DROW_TIME"));
            h.Await(P + "_INIT_GAME");
            h.Wait(0.2);
            Assert.StartsWith("Next round starts in ", h.Text("TxtAdminText"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ABetCancelledOpensTheBoardAgainAndGivesTheBalanceBack()
    {
        using (Harness h = Open())
        {
            Betting(h);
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
            Assert.Contains("\"card_details\":{\"2\":10,\"7\":20}", h.Sent(P + "_PLACE_BET")[0]);
            Assert.Equal("4970", h.Text("TxtTotalBalance"));
            Assert.False(Interactable("BTN_BET"));

            h.Do("click BTN_CENCEL_BET");
            h.Until(() => h.Received(P + "_CANCEL_BET").Length >= 2, 5, "the cancel");
            h.Until(() => h.Received("UPDATED_WALLET").Length >= 2, 5, "the refund");
            h.Wait(0.2);
            Assert.Contains("\"err\":false", h.Received(P + "_CANCEL_BET")[1]);
            Assert.True(Interactable("BTN_BET"));
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void ClearDoubleAndRepeatTheLastBet()
    {
        using (Harness h = Open())
        {
            h.Server.Command("result SINGLE_CHANCE_3D 0");
            Betting(h);
            h.Do("click 3");
            h.Do("click 5");
            h.Do("click BTN_DOUBLE");
            Assert.Equal("20", h.Text("TxtBet3"));
            Assert.Equal("20", h.Text("TxtBet5"));
            Assert.Equal("4960", h.Text("TxtTotalBalance"));
            h.Do("click BTN_CLEAR");
            Assert.Equal("", h.Text("TxtBet3"));
            Assert.Equal("5000", h.Text("TxtTotalBalance"));
            Assert.Equal("0", h.Text("TxtPlayChips"));

            h.Do("click 3");
            h.Do("click BTN_BET");
            Betting(h, 2);
            Assert.Equal("", h.Text("TxtBet3"));
            h.Do("click BTN_REPET");
            Assert.Equal("10", h.Text("TxtBet3"));
            Assert.Equal("10", h.Text("TxtPlayChips"));
            Assert.Equal("4980", h.Text("TxtTotalBalance"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void AWinShowsTheCongratulationAndWinTextAndAutoClaimCreditsIt()
    {
        using (Harness h = Open())
        {
            h.Server.Command("result SINGLE_CHANCE_3D 7");
            Betting(h);
            h.Do("click 7");
            h.Do("click BTN_BET");
            h.Await(P + "_WIN");
            h.Until(() => h.Received("UPDATED_WALLET").Length >= 2, 5, "the credited win");
            h.Wait(1.5);
            Assert.Equal("90", h.Text("TXT_WON_AMOUNT"));
            Assert.Equal(1, Scale("Congratulation"));
            Assert.Equal("90", h.Text("TxtWinChips"));
            Assert.Equal("5080", h.Text("TxtTotalBalance"));

            h.Do("toggle Toggle_AC off");
            Assert.Contains("\"AC\":false", h.Sent(P + "_AUTO_ON_OFF")[1]);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void InfoPanelListsTicketsAndReportCancelsATicketAndClaimsAll()
    {
        using (Harness h = Open())
        {
            h.Do("toggle Toggle_AC off");
            h.Server.Command("result SINGLE_CHANCE_3D 4");
            Betting(h);
            h.Do("click 4");
            h.Do("click BTN_BET");
            h.Await(P + "_WIN");
            Betting(h, 2);
            Assert.Equal("4990", h.Text("TxtTotalBalance"));
            h.Do("click 6");
            h.Do("click BTN_BET");
            h.Until(() => h.Received("UPDATED_WALLET").Length >= 2, 5, "the second bet");

            h.Do("click BTN_INFO");
            h.Await(P + "_GAME_HISTORY");
            h.Wait(0.5);
            Assert.Equal(1, Scale("GameInfo"));
            Transform rows = Engine.FindAny("HistoryContent").transform;
            Assert.Equal(2, rows.childCount);
            Transform pending = rows.GetChild(0), won = rows.GetChild(1);
            Assert.Equal(won.name, RowText(won, "ticket_id"));
            Assert.Equal("90", RowText(won, "total_win_amount"));
            Assert.Equal("2", RowText(won, "status"));

            h.Do("click BTN_REPORT");
            h.Await(P + "_REPORT");
            h.Wait(0.2);
            Assert.Equal("90", h.Text("unclaim_amount"));

            h.Do("click " + pending.name);
            h.Do("click BTN_CANCEL_TICKET");
            h.Await(P + "_CANCEL_BET");
            h.Until(() => h.Received(P + "_GAME_HISTORY").Length >= 2 && h.Text("TxtTotalBalance") == "4990", 5, "the refund");
            h.Wait(0.2);
            Assert.Equal("1", RowText(Engine.FindAny("HistoryContent").transform.GetChild(0), "status"));

            h.Do("click BTN_ALL_CLAIM");
            h.Await(P + "_ALL_CLAIM");
            h.Until(() => h.Received(P + "_GAME_HISTORY").Length >= 3 && h.Text("TxtTotalBalance") == "5080", 5, "the claim");
            h.Wait(0.2);
            Assert.Equal("3", RowText(Engine.FindAny("HistoryContent").transform.GetChild(1), "status"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void CloseGoesHomeButIsRefusedInTheLastTenSeconds()
    {
        using (Harness h = Open())
        {
            Betting(h);
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 5, "Home");

            h.Wait(0.3);
            h.Do("click BtnFunTarget");
            h.Until(() => h.Received(P + "_GAME_INFO").Length >= 2, 5, "the second join");
            h.Until(() => int.Parse(h.Text("TXT_Timer_Counter")) <= 9, 15, "the last ten seconds");
            h.Do("click BTN_Close");
            h.Wait(0.5);
            Assert.Equal("FunTarget", h.Scene);
            Assert.Single(h.Sent(P + "_CLOSE_GAME"));
            Assert.Equal("EXIT", h.Text("Txt_Title"));
            Assert.Equal(0, Engine.Errors);
        }
    }
}
