// Part of the game server stand-in: WebSocket sessions, log-in, wallet and withdraw events, operator commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>One WebSocket connection. Messages leave one at a time through its queue.</summary>
    public class Session
    {
        public WebSocket Socket;
        public Account Account;                                  // null until AppLunchDetails succeeds
        public HashSet<string> Joined = new HashSet<string>();   // game prefixes joined by P_GAME_INFO
        public readonly Channel<string> Outbox = Channel.CreateUnbounded<string>(new UnboundedChannelOptions { SingleReader = true });
        public Task Writer = Task.CompletedTask, Reader = Task.CompletedTask;
    }

    public partial class Server
    {
        readonly Settings settings;
        readonly object gate = new object();   // guards every account, ticket, session and round
        readonly List<Account> accounts;
        readonly List<Session> sessions = new List<Session>();
        readonly HashSet<string> blockedGames = new HashSet<string>();
        readonly Random rng = new Random();
        bool gamesStopped, stopping;
        HttpListener listener;
        CancellationTokenSource cts;
        readonly List<Task> tasks = new List<Task>();

        public int Port { get; private set; }
        public bool QuitRequested { get; private set; }

        public Server(Settings s, string accountsPath)
        {
            settings = s;
            accounts = Store.LoadAccounts(accountsPath);
            InitGames();
        }

        // ------------------------------------------------------------------ start / stop

        /// <summary>Listens on 127.0.0.1 (and localhost) and starts every game's round loop; returns once listening.</summary>
        public void Start()
        {
            cts = new CancellationTokenSource();
            for (int attempt = 0; ; attempt++)
            {
                int port = settings.port != 0 ? settings.port : FreePort();
                var l = new HttpListener();
                l.Prefixes.Add($"http://127.0.0.1:{port}/");
                l.Prefixes.Add($"http://localhost:{port}/");
                try { l.Start(); listener = l; Port = port; break; }
                catch (HttpListenerException) when (settings.port == 0 && attempt < 5) { l.Close(); }
            }
            tasks.Add(Task.Run(AcceptLoop));
            foreach (var g in games) tasks.Add(Task.Run(() => RoundLoop(g, cts.Token)));
        }

        static int FreePort()
        {
            var t = new TcpListener(IPAddress.Loopback, 0);
            t.Start();
            int port = ((IPEndPoint)t.LocalEndpoint).Port;
            t.Stop();
            return port;
        }

        /// <summary>Closes every connection with a close handshake, stops the loops and frees the port.</summary>
        public void Stop()
        {
            if (cts == null || cts.IsCancellationRequested) return;
            Session[] open;
            lock (gate) { stopping = true; open = sessions.ToArray(); }
            foreach (var s in open) s.Outbox.Writer.TryComplete();   // each writer drains, then sends its close frame
            Task.WaitAll(open.Select(s => s.Writer).ToArray(), 2000);
            Task.WaitAll(open.Select(s => s.Reader).ToArray(), 500);  // the client's close answer ends each reader
            cts.Cancel();
            try { listener.Stop(); listener.Close(); } catch (Exception) { }
            foreach (var s in open) s.Socket.Abort();
            Task.WaitAll(tasks.ToArray(), 3000);
            tasks.Clear();
            lock (gate) { sessions.Clear(); stopping = false; }
        }

        // ------------------------------------------------------------------ connections

        async Task AcceptLoop()
        {
            while (!cts.IsCancellationRequested)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { if (cts.IsCancellationRequested) return; continue; }
                if (!ctx.Request.IsWebSocketRequest)
                {
                    ctx.Response.StatusCode = 426;
                    var body = Encoding.UTF8.GetBytes("Game server stand-in: connect with a WebSocket.\n");
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                    continue;
                }
                try
                {
                    var wsc = await ctx.AcceptWebSocketAsync(null);
                    var s = new Session { Socket = wsc.WebSocket };
                    lock (gate)
                    {
                        if (stopping) { s.Socket.Abort(); continue; }
                        sessions.Add(s);
                        s.Writer = Task.Run(() => WriteLoop(s));
                        s.Reader = Task.Run(() => ReadLoop(s));
                    }
                }
                catch (Exception e) { Log("connection failed: " + e.Message); }
            }
        }

        /// <summary>Sends the queued messages one at a time; when the queue is completed, closes the socket's output.</summary>
        static async Task WriteLoop(Session s)
        {
            try
            {
                await foreach (var text in s.Outbox.Reader.ReadAllAsync())
                    await s.Socket.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None);
                using var t = new CancellationTokenSource(1000);
                await s.Socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "bye", t.Token);
            }
            catch (Exception) { }
        }

        async Task ReadLoop(Session s)
        {
            var buffer = new byte[8192];
            var message = new MemoryStream();
            try
            {
                while (s.Socket.State == WebSocketState.Open || s.Socket.State == WebSocketState.CloseSent)
                {
                    var r = await s.Socket.ReceiveAsync(buffer, cts.Token);
                    if (r.MessageType == WebSocketMessageType.Close) break;
                    message.Write(buffer, 0, r.Count);
                    if (!r.EndOfMessage) continue;
                    string text = Encoding.UTF8.GetString(message.GetBuffer(), 0, (int)message.Length);
                    message.SetLength(0);
                    try { Handle(s, text); }
                    catch (Exception e) { Log("!! " + e.GetType().Name + ": " + e.Message + " in " + text); }
                }
            }
            catch (Exception) { }
            lock (gate) sessions.Remove(s);
            s.Outbox.Writer.TryComplete();
        }

        void Log(string line)
        {
            if (!settings.quiet) Console.WriteLine(line);
        }

        /// <summary>Queues one message for a connection; the queue sends them one at a time, in order.</summary>
        void Send(Session s, JsonObject msg)
        {
            string text = msg.ToJsonString(Store.Json);
            if ((string)msg["en"] != "hb") Log(">> " + text);
            s.Outbox.Writer.TryWrite(text);
        }

        IEnumerable<Session> SessionsOf(Account a) => sessions.Where(s => s.Account == a);

        void PushWallet(Account a)
        {
            foreach (var s in SessionsOf(a))
                Send(s, Store.Msg("UPDATED_WALLET", false, "", new JsonObject { ["chips"] = a.Chips, ["game_winning"] = a.GameWinning }));
        }

        // ------------------------------------------------------------------ requests

        void Handle(Session s, string text)
        {
            using var doc = JsonDocument.Parse(text);
            var root = doc.RootElement;
            string en = Text(root, "en");
            JsonElement data = root.TryGetProperty("data", out var d) && d.ValueKind == JsonValueKind.Object ? d : default;
            if (en == "hb") { Send(s, Store.Msg("hb", false, "")); return; }
            Log("<< " + text.Replace("\r", "").Replace("\n", " "));
            lock (gate)
            {
                if (en == "AppLunchDetails") { Login(s, data); return; }
                if (s.Account == null) { Send(s, Store.Msg(en, true, "Please log in first.")); return; }
                Account a = s.Account;
                switch (en)
                {
                    case "ResetPassword":
                        string pass = Text(data, "password");
                        if (string.IsNullOrWhiteSpace(pass))
                            Send(s, Store.Msg(en, true, "Password must not be empty.", new JsonObject { ["message"] = "Password must not be empty." }));
                        else
                        {
                            a.Password = pass;
                            Send(s, Store.Msg(en, false, "", new JsonObject { ["message"] = "Password changed successfully." }));
                        }
                        break;
                    case "GAME_STOP":
                        Send(s, Store.Msg(en, false, "", new JsonObject { ["is_game_stop"] = gamesStopped }));
                        break;
                    case "GAME_HISTORY":
                        var mine = a.Tickets.Where(t => t.Status != Status.Cancelled).ToList();
                        double play = mine.Sum(t => t.Total), win = mine.Sum(t => t.Win);
                        Send(s, Store.Msg(en, false, "", new JsonObject
                        {
                            ["game_lists"] = new JsonObject { ["play_amount"] = play, ["win_amount"] = win, ["end_amount"] = Store.Money(play - win) },
                        }));
                        break;
                    case "SET_WITHDRAW_ENABLE":
                        a.IsWithdraw = "0";
                        Send(s, Store.Msg(en, false, "", new JsonObject { ["is_withdraw"] = a.IsWithdraw }));
                        break;
                    case "WITHDRAW_DETAILS":
                        Send(s, Store.Msg(en, false, "", new JsonObject
                        {
                            ["chips"] = a.Chips, ["game_winning"] = a.GameWinning, ["withdrawable"] = a.Chips, ["pending"] = a.Pending,
                        }));
                        break;
                    case "PLACE_WITHDRAW_REQUEST":
                        PlaceWithdraw(s, a, Text(data, "amount"));
                        break;
                    case "TRANSACTIONS":
                        var list = new JsonArray();
                        foreach (var w in Enumerable.Reverse(a.Withdrawals).Where(w => w.Status != "cancelled"))
                            list.Add(new JsonObject { ["_id"] = w.Id, ["amount"] = w.Amount, ["status"] = w.Status, ["createdAt"] = Store.Clock(w.CreatedAt, true) });
                        Send(s, Store.Msg(en, false, "", new JsonObject { ["transactions"] = list }));
                        break;
                    case "CANCEL_WITHDRAW_REQUEST":
                        CancelWithdraw(s, a, Text(data, "request_id"));
                        break;
                    default:
                        if (routes.TryGetValue(en, out var route)) HandleGame(s, route.Game, route.Action, root, data);
                        else Send(s, Store.Msg(en, true, "Unknown request " + en + "."));
                        break;
                }
            }
        }

        /// <summary>A field as text: strings without quotes, other values as JSON; "" when absent.</summary>
        static string Text(JsonElement e, string name)
        {
            if (e.ValueKind != JsonValueKind.Object || !e.TryGetProperty(name, out var v)) return "";
            return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString();
        }

        void Login(Session s, JsonElement data)
        {
            string name = Text(data, "user_name"), pass = Text(data, "password");
            var a = accounts.FirstOrDefault(x => x.Name == name && x.Password == pass);
            if (a == null) { Send(s, Store.Msg("AppLunchDetails", true, "Invalid username or password.")); return; }
            if (a.Blocked) { Send(s, Store.Msg("AppLunchDetails", true, "Your account is blocked. Please contact the operator.")); return; }
            s.Account = a;
            s.Joined.Clear();
            Send(s, Store.Msg("AppLunchDetails", false, "Login successful.", new JsonObject
            {
                ["rejoin"] = false, ["_id"] = a.Id, ["user_name"] = a.Name, ["chips"] = a.Chips,
                ["game_winning"] = a.GameWinning, ["table_id"] = "1",
                ["flags"] = new JsonObject { ["is_withdraw"] = a.IsWithdraw },
                ["block_games"] = BlockList(),
            }));
        }

        JsonArray BlockList() => new JsonArray(blockedGames.OrderBy(k => k).Select(k => (JsonNode)k).ToArray());

        void PlaceWithdraw(Session s, Account a, string text)
        {
            const string en = "PLACE_WITHDRAW_REQUEST";
            if (!double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double amount) || !(amount > 0))
                Send(s, Store.Msg(en, true, "Enter a positive amount."));
            else if (a.IsWithdraw != "0")
                Send(s, Store.Msg(en, true, "Withdrawal is not enabled for this account."));
            else if (amount > a.Chips)
                Send(s, Store.Msg(en, true, "The amount is more than your balance."));
            else
            {
                amount = Store.Money(amount);
                a.Withdrawals.Add(new WithdrawRequest { Id = Store.NextId("WD"), Amount = amount, CreatedAt = DateTime.Now });
                a.Chips = Store.Money(a.Chips - amount);
                Send(s, Store.Msg(en, false, "Withdraw request placed."));
                PushWallet(a);
            }
        }

        void CancelWithdraw(Session s, Account a, string id)
        {
            var w = a.Withdrawals.FirstOrDefault(x => x.Id == id);
            string fail = w == null ? "Withdraw request not found." : w.Status != "pending" ? "Only a pending request can be cancelled." : null;
            var reply = Store.Msg("CANCEL_WITHDRAW_REQUEST", fail != null, fail ?? "Withdraw request cancelled.");
            reply["flag"] = fail != null;
            if (fail == null)
            {
                w.Status = "cancelled";
                a.Chips = Store.Money(a.Chips + w.Amount);
            }
            Send(s, reply);
            if (fail == null) PushWallet(a);
        }

        // ------------------------------------------------------------------ operator

        const string Help = @"Commands:
  block user NAME | unblock user NAME    block or unblock a player (USER_BLOCK to their connections)
  block game KEY  | unblock game KEY     block or unblock a game (GAME_BLOCK to every player)
  stop games      | start games          GAME_STOP's is_game_stop flag (bets are refused while stopped)
  result PREFIX VALUE [REWARD]           next result of a game, e.g. result SINGLE_CHANCE 7,
                                         result LUCKY_CARD k-13, result TRIPLE 4-7-2,
                                         result ANDAR_BAHAR H7:bahar (REWARD 0, 2 or 3; default 0)
  users                                  accounts, chips and connections
  help | quit";

        /// <summary>Runs one operator command and returns what it prints.</summary>
        public string Command(string line)
        {
            string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return "";
            string verb = w[0].ToLowerInvariant(), what = w.Length > 1 ? w[1].ToLowerInvariant() : "";
            lock (gate)
            {
                if ((verb == "block" || verb == "unblock") && what == "user" && w.Length == 3)
                {
                    var a = accounts.FirstOrDefault(x => x.Name == w[2]);
                    if (a == null) return "No user " + w[2] + ".";
                    a.Blocked = verb == "block";
                    string message = a.Blocked ? "Your account has been blocked by the operator." : "Your account has been unblocked.";
                    var conns = SessionsOf(a).ToList();
                    foreach (var s in conns)
                    {
                        Send(s, Store.Msg("USER_BLOCK", false, "", new JsonObject { ["is_block"] = a.Blocked, ["message"] = message }));
                        if (a.Blocked) { s.Account = null; s.Joined.Clear(); }
                    }
                    return $"User {a.Name} {verb}ed ({conns.Count} connection(s) told).";
                }
                if ((verb == "block" || verb == "unblock") && what == "game" && w.Length == 3)
                {
                    string key = w[2].ToLowerInvariant();
                    if (!games.Any(g => g.Def.Key == key)) return "No game key " + key + ". Keys: " + string.Join(", ", games.Select(g => g.Def.Key));
                    if (verb == "block") blockedGames.Add(key); else blockedGames.Remove(key);
                    var players = sessions.Where(s => s.Account != null).ToList();
                    foreach (var s in players) Send(s, Store.Msg("GAME_BLOCK", false, "", new JsonObject { ["block_games"] = BlockList() }));
                    return $"Game {key} {verb}ed; blocked now: [{string.Join(", ", blockedGames.OrderBy(k => k))}] ({players.Count} player connection(s) told).";
                }
                if ((verb == "stop" || verb == "start") && what == "games")
                {
                    gamesStopped = verb == "stop";
                    return gamesStopped ? "Games stopped (GAME_STOP answers is_game_stop true)." : "Games started.";
                }
                if (verb == "result" && (w.Length == 3 || w.Length == 4)) return SetNextResult(w[1], w[2], w.Length == 4 ? w[3] : "0");
                if (verb == "users")
                {
                    var sb = new StringBuilder();
                    foreach (var a in accounts)
                    {
                        var conns = SessionsOf(a).ToList();
                        sb.AppendLine($"{a.Name,-12} id {a.Id}  chips {a.Chips.ToString(CultureInfo.InvariantCulture)}  game_winning {a.GameWinning.ToString(CultureInfo.InvariantCulture)}"
                            + $"  {(a.Blocked ? "BLOCKED" : "active")}  connections {conns.Count}"
                            + (conns.Any(c => c.Joined.Count > 0) ? "  in " + string.Join(",", conns.SelectMany(c => c.Joined).Distinct()) : ""));
                    }
                    return sb.ToString().TrimEnd();
                }
                if (verb == "help") return Help;
                if (verb == "quit") { QuitRequested = true; return "Stopping."; }
                return "Unknown command. " + Help;
            }
        }
    }
}
