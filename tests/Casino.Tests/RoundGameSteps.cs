// Steps the Lucky12 and roulette tests share. These screens have no bet board, so a ticket comes
// from another terminal of the same account: a bet sent on the player's own connection.
using System.Linq;
using UnityEngine;
using Xunit;
using static Harness;

static class RoundGameSteps
{
    /// <summary>Clicks a game's button on Home and waits for the join.</summary>
    public static void Open(Harness h, string button, string scene, string prefix)
    {
        int joins = h.Received(prefix + "_GAME_INFO").Length;
        h.Do("click " + button);
        h.Until(() => h.Scene == scene && h.Received(prefix + "_GAME_INFO").Length > joins, 10, scene);
        h.Wait(0.2);
    }

    /// <summary>Waits for betting (more than 4 seconds on the timer, so that the bet can still be cancelled) and bets there.</summary>
    public static void BetElsewhere(Harness h, string prefix, string key, int amount)
    {
        Betting(h);
        int replies = h.Received(prefix + "_PLACE_BET").Length;
        SocketHandler.Inst.SendData(new JSONObject("{\"en\":\"" + prefix + "_PLACE_BET\",\"_id\":\"" + GS.Inst._userData.Id
            + "\",\"data\":{\"card_details\":{\"" + key + "\":" + amount + "}},\"AC\":false}"));
        h.Until(() => h.Received(prefix + "_PLACE_BET").Length > replies, 5, "bet reply");
    }

    public static void Betting(Harness h)
    {
        h.Until(() => int.TryParse(h.Text("TXT_Timer_Counter"), out int left) && left > 4, 30, "betting");
    }

    /// <summary>Waits for one more message of that event name than seen so far.</summary>
    public static void Next(Harness h, string en, double timeout = 20)
    {
        int seen = h.Received(en).Length;
        h.Until(() => h.Received(en).Length > seen, timeout, en);
    }

    /// <summary>The join shows balance, game id, draw time, the betting timer and the last results.</summary>
    public static JSONObject JoinFromHome(Harness h, string button, string scene, string prefix, string resultText)
    {
        h.Login();
        // The first round's betting opens when the server's 2 s start-up countdown ends.
        h.Wait(1.5);
        Open(h, button, scene, prefix);
        Assert.Single(h.Sent(prefix + "_GAME_INFO"));
        JSONObject join = h.Data(prefix + "_GAME_INFO");
        Assert.Equal("game_timer_start", Field(join, "game_state"));
        Assert.Equal("GAME ID : " + Field(join, "game_id"), h.Text("TxtGameID"));
        Assert.Equal("5000", h.Text("TxtTotalBalance"));
        Assert.Equal(Field(join, "next_deal_time"), h.Text("Txt_DROW_TIME"));
        Assert.Equal("Place your chips", h.Text("TxtAdminText"));
        int left = int.Parse(Field(join, "timer"));
        Assert.InRange(int.Parse(h.Text("TXT_Timer_Counter")), left - 1, left);
        JSONObject cards = join.GetField("last_win_cards");
        string newest = cards[cards.Count - 1].ToString().Trim('"').Split('|')[0];
        Assert.Equal(newest, h.Text("TxtHistory9"));
        Assert.Equal(newest, h.Text(resultText));
        Assert.Equal(0, Engine.Errors);
        return join;
    }

    /// <summary>
    /// A forced result on a bet of 10 from elsewhere; the declare shows it with the history and
    /// draw time, the win pops up, the next round counts down, then "Timer Strarted" and the timer.
    /// </summary>
    public static void FollowRound(Harness h, string button, string scene, string prefix, string resultText, string result, string win)
    {
        h.Login();
        Open(h, button, scene, prefix);
        Betting(h);
        Assert.StartsWith("Next result", h.Server.Command("result " + prefix + " " + result));
        BetElsewhere(h, prefix, result, 10);

        // WIN comes right behind the declare, often in the same frame.
        int wins = h.Received(prefix + "_WIN").Length;
        Next(h, prefix + "_WINNER_DECLARE");
        Assert.Equal(result, h.Text(resultText));
        Assert.Equal(result, h.Text("TxtHistory9"));
        Assert.Equal(Field(h.Data(prefix + "_WINNER_DECLARE"), "next_deal_time"), h.Text("Txt_DROW_TIME"));
        h.Until(() => h.Received(prefix + "_WIN").Length > wins, 5, prefix + "_WIN");
        Assert.Equal(win, h.Text("TxtWinChips"));
        Assert.Equal(win, h.Text("TXT_WON_AMOUNT"));
        h.Until(() => Scale("Congratulation") >= 1, 3, "the win popup");

        Next(h, prefix + "_INIT_GAME");
        Assert.Equal("Next round starts in 2", h.Text("TxtAdminText"));
        h.Until(() => h.Text("TxtAdminText") == "Next round starts in 1", 2, "the countdown");
        Next(h, prefix + "_GAME_TIMER_START", 5);
        JSONObject start = h.Data(prefix + "_GAME_TIMER_START");
        Assert.Equal("Timer Strarted", h.Text("TxtAdminText"));
        Assert.Equal("GAME ID : " + Field(start, "game_id"), h.Text("TxtGameID"));
        Assert.Equal(Field(start, "timer"), h.Text("TXT_Timer_Counter"));
        h.Until(() => Scale("Congratulation") == 0 && h.Text("TXT_Timer_Counter") == (int.Parse(Field(start, "timer")) - 1).ToString(), 3, "the timer");
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>
    /// The info panel lists the ticket and the report; claim all with nothing to claim shows the
    /// server's error; the picked ticket is cancelled and the list redrawn.
    /// </summary>
    public static void InfoPanel(Harness h, string button, string scene, string prefix, string betKey)
    {
        h.Login();
        Open(h, button, scene, prefix);
        BetElsewhere(h, prefix, betKey, 10);
        h.Do("click BTN_INFO");
        Next(h, prefix + "_GAME_HISTORY", 5);
        string ticket = Field(h.Data(prefix + "_GAME_HISTORY").GetField("game_lists")[0], "ticket_id");
        h.Until(() => Engine.FindAny(ticket) != null, 2, "the ticket's row");
        Assert.True(Scale("GameInfo") > 0);
        Assert.Equal(ticket, h.Text("ticket_id"));
        Assert.Equal("10", h.Text("total_bet_amount"));
        Assert.Equal("0", h.Text("status"));

        h.Do("click BtnReport");
        Next(h, prefix + "_REPORT", 5);
        h.Wait(0.1);
        Assert.Equal("demo", h.Text("user_name"));
        Assert.Equal("10", h.Text("play_amount"));

        h.Do("click BtnAllClaim");
        Next(h, prefix + "_ALL_CLAIM", 5);
        Assert.Equal("TICKET ALL CLAIM ERROR", h.Text("Txt_Title"));
        Assert.Equal("Nothing to claim.", h.Text("Txt_Message"));

        h.Do("click " + ticket);
        h.Do("click BtnCancelTicket");
        Assert.Contains(ticket, h.Sent(prefix + "_CANCEL_BET").Single());
        Next(h, prefix + "_GAME_HISTORY", 5);
        h.Wait(0.1);
        Assert.Equal("1", h.Text("status"));
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>
    /// A block of another game leaves the screen open; a wallet push redraws the balance; the
    /// close button and a block of this game each go back to Home.
    /// </summary>
    public static void CloseAndBlock(Harness h, string button, string scene, string prefix, string key, string otherKey, string betKey)
    {
        h.Login();
        Open(h, button, scene, prefix);
        h.Server.Command("block game " + otherKey);
        Next(h, "GAME_BLOCK", 5);
        h.Wait(0.3);
        Assert.Equal(scene, h.Scene);

        BetElsewhere(h, prefix, betKey, 10);
        h.Until(() => h.Text("TxtTotalBalance") == "4990", 3, "the balance");

        h.Do("click BTN_Close");
        h.Until(() => h.Scene == "Home", 5, "Home");
        Open(h, button, scene, prefix);
        h.Server.Command("block game " + key);
        h.Until(() => h.Scene == "Home", 5, "Home");
        Assert.Equal(2, h.Sent(prefix + "_CLOSE_GAME").Length);
        Assert.Equal(0, Engine.Errors);
    }
}
