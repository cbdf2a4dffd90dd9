// Part of the game server stand-in: accounts, tickets and withdraw requests, kept in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// <summary>Ticket status ints as the *_PFB_Hist rows show them.</summary>
    public static class Status
    {
        public const int Pending = 0, Cancelled = 1, Unclaimed = 2, Claimed = 3, Lost = 4;
    }

    public class Ticket
    {
        public string TicketId, DbId, GameId, Prefix, ResultCard = "", DrawTime;
        public Dictionary<string, double> Bets = new Dictionary<string, double>();
        public double Total, Win;
        public int Status;
        public bool AutoClaim;
        public DateTime CreatedAt;

        public JsonObject Row() => new JsonObject
        {
            ["ticket_id"] = TicketId, ["game_id"] = GameId, ["total_bet_amount"] = Total,
            ["total_win_amount"] = Win, ["status"] = Status, ["result_card"] = ResultCard,
            ["draw_time"] = DrawTime, ["createdAt"] = Store.Clock(CreatedAt, true), ["_id"] = DbId,
        };
    }

    public class WithdrawRequest
    {
        public string Id, Status = "pending";
        public double Amount;
        public DateTime CreatedAt;
    }

    public class Account
    {
        public string Id, Name, Password, IsWithdraw = "0";
        public double Chips, GameWinning;
        public bool Blocked;
        public Dictionary<string, bool> AutoClaim = new Dictionary<string, bool>(); // by game prefix; on unless turned off
        public List<Ticket> Tickets = new List<Ticket>();
        public List<WithdrawRequest> Withdrawals = new List<WithdrawRequest>();

        public double Pending => Withdrawals.Where(w => w.Status == "pending").Sum(w => w.Amount);
    }

    public static class Store
    {
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        static long counter = 100000;

        /// <summary>accounts.json: a list of {user_name, password, chips, game_winning, is_withdraw, is_block?, _id?}.</summary>
        public static List<Account> LoadAccounts(string path)
        {
            var list = new List<Account>();
            using var doc = JsonDocument.Parse(File.ReadAllText(path));
            foreach (var e in doc.RootElement.EnumerateArray())
            {
                var a = new Account
                {
                    Name = e.GetProperty("user_name").GetString(),
                    Password = e.GetProperty("password").GetString(),
                    Chips = Number(e, "chips"),
                    GameWinning = Number(e, "game_winning"),
                };
                a.Id = e.TryGetProperty("_id", out var id) ? id.GetString() : (list.Count + 1).ToString("x24");
                if (e.TryGetProperty("is_withdraw", out var w)) a.IsWithdraw = w.ToString();
                if (e.TryGetProperty("is_block", out var b)) a.Blocked = b.ValueKind == JsonValueKind.True;
                list.Add(a);
            }
            return list;
        }

        static double Number(JsonElement e, string name)
        {
            if (!e.TryGetProperty(name, out var v)) return 0;
            return v.ValueKind == JsonValueKind.Number ? v.GetDouble() : double.Parse(v.GetString(), CultureInfo.InvariantCulture);
        }

        /// <summary>A fresh id: "TK100001"-style for tickets and withdraw requests, 24 hex digits for _id.</summary>
        public static string NextId(string prefix) => prefix + System.Threading.Interlocked.Increment(ref counter);
        public static string HexId() => Guid.NewGuid().ToString("N").Substring(0, 24);

        public static string Clock(DateTime t, bool withDate) => t.ToString(withDate ? "yyyy-MM-dd HH:mm:ss" : "HH:mm:ss", CultureInfo.InvariantCulture);

        public static double Money(double v) => Math.Round(v, 2);

        /// <summary>The server message shape: {"en","err","msg","data"}.</summary>
        public static JsonObject Msg(string en, bool err, string msg, JsonObject data = null) => new JsonObject
        {
            ["en"] = en, ["err"] = err, ["msg"] = msg ?? "", ["data"] = data ?? new JsonObject(),
        };
    }
}
