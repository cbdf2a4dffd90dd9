// Part of the game server stand-in: the one round loop, and each game's prefix, result, payouts and extra fields.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>One drawn result. Andar Bahar also keeps its deal.</summary>
    public class Outcome
    {
        public string Card;                               // win_card, e.g. "7", "k-13", "4-7-2", "00", "H7"
        public int Reward;                                // 0, or the multiplier of every win of the round
        public List<string> Andar, Bahar, Deal;           // Andar Bahar only
        public string Side;                               // Andar Bahar only: "andar" or "bahar"
        public string HistoryEntry => Card + "|" + Reward;
    }

    /// <summary>What makes one game differ from another; everything else is the shared round loop.</summary>
    public class GameDef
    {
        public string Prefix, Alt, Key, Loss, Report;     // Alt: prefix of history/report/cancel/claim events (Lucky16: LUCKY_CARD_16)
        public int HistLen = 10;                          // last_win_cards length; the newest entry is last
        public bool Take, Reward = true, BetConfig, ClaimTotals, SpinTimer = true, AndarBahar;
        public Func<string, Random, Outcome> Make;        // a random outcome, or the one a value names (null if invalid)
        public Func<string, Outcome, double> Pays;        // what one unit on a bet key returns (0 = lost)
    }

    public class Round
    {
        public string Id;
        public string Phase;                              // init, bet, spin, result
        public DateTime PhaseEnd, DrawAt;
        public Outcome Outcome;                           // set at START_SPIN
        public List<(Ticket Ticket, Account Account)> Tickets = new List<(Ticket, Account)>();
    }

    public class GameState
    {
        public GameDef Def;
        public Round Round;
        public Outcome Last;                              // the latest declared result
        public List<string> History = new List<string>();
        public Outcome Forced;                            // set by the operator's result command
    }

    public partial class Server
    {
        readonly List<GameState> games = new List<GameState>();
        readonly Dictionary<string, (GameState Game, string Action)> routes = new Dictionary<string, (GameState, string)>();
        static readonly string[] Actions = { "GAME_INFO", "PLACE_BET", "AUTO_ON_OFF", "CLAIM", "CLAIM_TICKET", "CANCEL_BET", "CLOSE_GAME", "GAME_HISTORY", "REPORT", "ALL_CLAIM" };
        static long roundCounter = 1000;

        // ------------------------------------------------------------------ the games

        static GameDef[] Definitions() => new[]
        {
            new GameDef { Prefix = "LUCKY_CARD", Alt = "LUCKY_CARD_16", Key = "lucky_cards_16", Loss = "LUCKY_CARD_LOSE", Take = true, BetConfig = true, Make = Cards(14), Pays = CardPays(15) },
            new GameDef { Prefix = "LUCKY_CARD_12", Key = "lucky_cards_12", Loss = "LUCKY_CARD_12_LOSE", Take = true, BetConfig = true, Make = Cards(13), Pays = CardPays(11) },
            new GameDef { Prefix = "TRIPLE", Key = "triple_chance", Loss = "TRIPLE_LOSE", Reward = false, ClaimTotals = true, Make = Triple, Pays = TriplePays },
            new GameDef { Prefix = "ROULETTE", Key = "roulette", Loss = "ROULETTE_LOSE", BetConfig = true, Make = Wheel(true), Pays = RoulettePays },
            new GameDef { Prefix = "ROULETTE_ZERO", Key = "roulette_zero", Loss = "ROULETTE_ZERO_LOSE", BetConfig = true, Make = Wheel(false), Pays = RoulettePays },
            new GameDef { Prefix = "ROULETTE_EUROPEAN", Key = "roulette_european", Loss = "ROULETTE_EUROPEAN_LOSS", BetConfig = true, Make = Wheel(false), Pays = RoulettePays },
            new GameDef { Prefix = "ROULETTE_ZERO_3D", Key = "roulette_zero_3d", Loss = "ROULETTE_ZERO_3D_LOSS", HistLen = 15, BetConfig = true, Make = Wheel(false), Pays = RoulettePays },
            new GameDef { Prefix = "ROULETTE_ZERO_3D_GREEN", Key = "roulette_zero_3d_green", Loss = "ROULETTE_ZERO_3D_GREEN_LOSS", HistLen = 15, BetConfig = true, Make = Wheel(false), Pays = RoulettePays },
            new GameDef { Prefix = "SINGLE_CHANCE", Key = "single_chance", Loss = "SINGLE_CHANCE_LOSS", Make = Digit, Pays = DigitPays },
            new GameDef { Prefix = "SINGLE_CHANCE_3D", Key = "single_chance_3d", Loss = "SINGLE_CHANCE_3D_LOSS", Make = Digit, Pays = DigitPays },
            new GameDef { Prefix = "LUCKY_SORAT", Key = "lucky_sorat", Loss = "LUCKY_SORAT_LOSS", BetConfig = true, Make = Digit, Pays = DigitPays },
            new GameDef { Prefix = "ANDAR_BAHAR", Key = "andar_bahar", Loss = "ANDAR_BAHAR_LOSS", Report = "ANDAR_BAHAR__REPORT", HistLen = 5, SpinTimer = false, AndarBahar = true, Make = AndarBahar, Pays = AndarBaharPays },
        };

        static Outcome Pick(string value, IList<string> space, Random r)
        {
            if (value == null) return new Outcome { Card = space[r.Next(space.Count)] };
            string v = value.ToLowerInvariant();
            return space.Contains(v) ? new Outcome { Card = v } : null;
        }

        // Lucky cards: "t-n", t in c/f/k/l, n 11 (J) .. 13 (K) or 14 (A).
        static Func<string, Random, Outcome> Cards(int top)
        {
            var space = (from t in "cfkl" from n in Enumerable.Range(11, top - 10) select t + "-" + n).ToList();
            return (v, r) => Pick(v, space, r);
        }

        /// <summary>A card bet key: "k-13" as the result is written, or the letters on the board, "KB"/"BK" (rank J Q K A, suit C F B L).</summary>
        static Func<string, Outcome, double> CardPays(int multiplier) => (key, o) => CardKey(key) == o.Card ? multiplier : 0;

        static string CardKey(string key)
        {
            key = key.Trim().ToUpperInvariant();
            if (key.Contains('-')) return key.ToLowerInvariant();
            if (key.Length != 2) return null;
            int rank = "JQKA".IndexOfAny(key.ToCharArray()), suitAt = key.IndexOfAny("CFBL".ToCharArray());
            if (rank < 0 || suitAt < 0) return null;
            char suit = key[suitAt];
            return (suit == 'B' ? 'k' : char.ToLowerInvariant(suit)) + "-" + (11 + rank);
        }

        // Triple chance: "d-d-d"; a key of one, two or three digits wins on the result's last one, two or three.
        static Outcome Triple(string value, Random r)
        {
            if (value == null) return new Outcome { Card = $"{r.Next(10)}-{r.Next(10)}-{r.Next(10)}" };
            string digits = value.Replace("-", "");
            return digits.Length == 3 && digits.All(char.IsDigit) ? new Outcome { Card = $"{digits[0]}-{digits[1]}-{digits[2]}" } : null;
        }

        static double TriplePays(string key, Outcome o)
        {
            string k = key.Replace("-", ""), result = o.Card.Replace("-", "");
            if (k.Length < 1 || k.Length > 3 || !k.All(char.IsDigit)) return 0;
            return result.EndsWith(k) ? new[] { 9, 90, 900 }[k.Length - 1] : 0;
        }

        // Single chance, its 3D twin and Sorat: one digit, bet keys "0".."9", paid 9x.
        static readonly string[] Digits = Enumerable.Range(0, 10).Select(n => n.ToString()).ToArray();
        static Outcome Digit(string value, Random r) => Pick(value, Digits, r);
        static double DigitPays(string key, Outcome o) => key.Trim() == o.Card ? 9 : 0;

        // Roulette: 0..36, plus "00" on the American wheel.
        static Func<string, Random, Outcome> Wheel(bool doubleZero)
        {
            var space = Enumerable.Range(0, 37).Select(n => n.ToString()).ToList();
            if (doubleZero) space.Add("00");
            return (v, r) => Pick(v, space, r);
        }

        static readonly int[] Reds = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
        static readonly Dictionary<string, int[]> CallBets = new Dictionary<string, int[]>(StringComparer.OrdinalIgnoreCase)
        {
            ["Tiers"] = new[] { 5, 8, 10, 11, 13, 16, 23, 24, 27, 30, 33, 36 },
            ["Orphelins"] = new[] { 1, 6, 9, 14, 17, 20, 31, 34 },
            ["VoisinsDU"] = new[] { 0, 2, 3, 4, 7, 12, 15, 18, 19, 21, 22, 25, 26, 28, 29, 32, 35 },
            ["ZeroSpiel"] = new[] { 0, 3, 12, 15, 26, 32, 35 },
        };

        /// <summary>
        /// A straight number ("17", "00") pays 36; a spot naming 2 to 6 numbers ("1-2", "0_1_2_3") 36/n; the call bets
        /// spread over their numbers (36/n); dozens and columns 3; halves, even/odd and red/black 2. Others lose.
        /// </summary>
        static double RoulettePays(string key, Outcome o)
        {
            string k = key.Trim();
            if (k == o.Card) return 36;
            if (CallBets.TryGetValue(k, out var call)) return call.Contains(ParseOr(o.Card)) ? 36.0 / call.Length : 0;
            var parts = k.Split(new[] { '-', '_', ',', ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length >= 2 && parts.Length <= 6 && parts.All(p => p == "00" || (int.TryParse(p, out int n) && n >= 0 && n <= 36)))
                return parts.Contains(o.Card) ? 36.0 / parts.Length : 0;
            if (o.Card == "0" || o.Card == "00") return 0;
            int x = int.Parse(o.Card);
            switch (k.TrimStart('_').ToLowerInvariant())
            {
                case "1st12": return x <= 12 ? 3 : 0;
                case "2st12": case "2nd12": return x > 12 && x <= 24 ? 3 : 0;
                case "3st12": case "3rd12": return x > 24 ? 3 : 0;
                case "2to1_1": return x % 3 == 1 ? 3 : 0;
                case "2to1_2": return x % 3 == 2 ? 3 : 0;
                case "2to1_3": return x % 3 == 0 ? 3 : 0;
                case "1to18": return x <= 18 ? 2 : 0;
                case "19to36": return x >= 19 ? 2 : 0;
                case "even": return x % 2 == 0 ? 2 : 0;
                case "odd": return x % 2 == 1 ? 2 : 0;
                case "red_c": case "red": return Reds.Contains(x) ? 2 : 0;
                case "black_c": case "black": return Reds.Contains(x) ? 0 : 2;
                default: return 0;
            }
        }

        static int ParseOr(string s) => int.TryParse(s, out int n) ? n : -1;

        // Andar Bahar: the joker card (win_card) is "<suit><rank>", suit C D H S, rank A 2..10 J Q K ("H7", "D10").
        // Cards are dealt to andar and bahar in turn, andar first; the side dealt the joker's rank wins.
        static readonly string[] Ranks = { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" };
        static readonly List<string> Deck = (from s in "CDHS" from r in Ranks select s + r).ToList();
        static string Rank(string card) => card.Substring(1);

        static Outcome AndarBahar(string value, Random r)
        {
            string joker = null, side = null;
            if (value != null)
            {
                var parts = value.ToUpperInvariant().Split(':');
                joker = parts[0];
                side = parts.Length > 1 ? parts[1].ToLowerInvariant() : null;
                if (!Deck.Contains(joker) || parts.Length > 2 || (side != null && side != "andar" && side != "bahar")) return null;
            }
            joker ??= Deck[r.Next(Deck.Count)];
            for (int attempt = 0; ; attempt++)
            {
                var rest = Deck.Where(c => c != joker).OrderBy(_ => r.Next()).ToList();
                var o = new Outcome { Card = joker, Andar = new List<string>(), Bahar = new List<string>(), Deal = new List<string>() };
                foreach (var c in rest)
                {
                    bool toAndar = o.Deal.Count % 2 == 0;
                    o.Deal.Add(c);
                    (toAndar ? o.Andar : o.Bahar).Add(c);
                    if (Rank(c) == Rank(joker)) { o.Side = toAndar ? "andar" : "bahar"; break; }
                }
                if (side == null || o.Side == side || attempt > 200) return o;
            }
        }

        /// <summary>Andar ("andar", "under", "U") or bahar ("bahar", "B") pays 2 to the side dealt the match; a rank key ("7", "K") pays 12 when the joker has that rank; "low" and "high" (8-K) pay 2.</summary>
        static double AndarBaharPays(string key, Outcome o)
        {
            string k = key.Trim().ToLowerInvariant();
            int rank = Array.IndexOf(Ranks, Rank(o.Card)) + 1;
            switch (k)
            {
                case "andar": case "under": case "u": return o.Side == "andar" ? 2 : 0;
                case "bahar": case "b": return o.Side == "bahar" ? 2 : 0;
                case "low": case "a-6": return rank <= 6 ? 2 : 0;
                case "high": case "8-k": return rank >= 8 ? 2 : 0;
                default: return Ranks.Contains(k.ToUpperInvariant()) && k.ToUpperInvariant() == Rank(o.Card) ? 12 : 0;
            }
        }

        // ------------------------------------------------------------------ set-up

        void InitGames()
        {
            foreach (var def in Definitions())
            {
                def.Alt ??= def.Prefix;
                var g = new GameState { Def = def };
                // The history starts full: draws made at start-up, so every index the client reads exists.
                for (int i = 0; i < def.HistLen; i++) { g.Last = def.Make(null, rng); g.History.Add(g.Last.HistoryEntry); }
                g.Round = new Round { Id = NextRoundId(), Phase = "init", PhaseEnd = DateTime.UtcNow, DrawAt = DateTime.Now };
                games.Add(g);
                foreach (var a in Actions)
                {
                    routes[def.Prefix + "_" + a] = (g, a);
                    routes.TryAdd(def.Alt + "_" + a, (g, a));
                }
            }
        }

        static string NextRoundId() => Interlocked.Increment(ref roundCounter).ToString(CultureInfo.InvariantCulture);

        /// <summary>The reply name of an action: history, report, cancel and claim events use Alt (Lucky16's LUCKY_CARD_16).</summary>
        static string Event(GameDef d, string action)
        {
            switch (action)
            {
                case "REPORT": return d.Report ?? d.Alt + "_REPORT";
                case "CLAIM_TICKET": return d.Alt + "_CLAIM";
                case "GAME_HISTORY": case "CANCEL_BET": case "CLAIM": case "ALL_CLAIM": case "AUTO_ON_OFF": return d.Alt + "_" + action;
                default: return d.Prefix + "_" + action;
            }
        }

        string SetNextResult(string prefix, string value, string reward)
        {
            var g = games.FirstOrDefault(x => string.Equals(x.Def.Prefix, prefix, StringComparison.OrdinalIgnoreCase)
                || string.Equals(x.Def.Alt, prefix, StringComparison.OrdinalIgnoreCase) || string.Equals(x.Def.Key, prefix, StringComparison.OrdinalIgnoreCase));
            if (g == null) return "No game " + prefix + ". Prefixes: " + string.Join(", ", games.Select(x => x.Def.Prefix));
            var o = g.Def.Make(value, rng);
            if (o == null) return $"{value} is not a result of {g.Def.Prefix}.";
            if (!int.TryParse(reward, out o.Reward) || o.Reward < 0) return "REWARD must be 0 or a small multiplier like 2 or 3.";
            if (!g.Def.Reward) o.Reward = 0;
            g.Forced = o;
            return $"Next result of {g.Def.Prefix}: {o.Card}" + (o.Side != null ? " (" + o.Side + ")" : "") + (o.Reward > 0 ? $" x{o.Reward}" : "") + ".";
        }

        // ------------------------------------------------------------------ the round loop

        async Task RoundLoop(GameState g, CancellationToken ct)
        {
            var s = settings;
            int bet = Math.Max(1, s.bet_seconds);   // at least 1 s, so a loop never spins hot
            try
            {
                while (!ct.IsCancellationRequested)
                {
                    Phase(g, "init", s.init_seconds, () =>
                    {
                        g.Round = new Round { Id = NextRoundId(), DrawAt = DateTime.Now.AddSeconds(s.init_seconds + bet) };
                        Broadcast(g, "INIT_GAME", new JsonObject { ["time"] = s.init_seconds, ["msg"] = "Next round starts" });
                    });
                    await Task.Delay(TimeSpan.FromSeconds(s.init_seconds), ct);
                    Phase(g, "bet", bet, () => Broadcast(g, "GAME_TIMER_START", new JsonObject { ["timer"] = bet, ["game_id"] = g.Round.Id }));
                    await Task.Delay(TimeSpan.FromSeconds(bet), ct);
                    Phase(g, "spin", s.spin_seconds, () => Spin(g));
                    await Task.Delay(TimeSpan.FromSeconds(s.spin_seconds), ct);
                    Phase(g, "result", s.result_seconds, () => Declare(g));
                    await Task.Delay(TimeSpan.FromSeconds(s.result_seconds), ct);
                }
            }
            catch (OperationCanceledException) { }
        }

        void Phase(GameState g, string phase, int seconds, Action enter)
        {
            lock (gate)
            {
                try
                {
                    enter();
                    g.Round.Phase = phase;
                    g.Round.PhaseEnd = DateTime.UtcNow.AddSeconds(seconds);
                }
                catch (Exception e) { Console.WriteLine($"!! {g.Def.Prefix} {phase}: {e}"); }
            }
        }

        void Broadcast(GameState g, string what, JsonObject data)
        {
            foreach (var s in sessions.Where(x => x.Account != null && x.Joined.Contains(g.Def.Prefix)))
                Send(s, Store.Msg(g.Def.Prefix + "_" + what, false, "", (JsonObject)data.DeepClone()));
        }

        void Spin(GameState g)
        {
            var o = g.Forced ?? g.Def.Make(null, rng);
            if (g.Forced == null && g.Def.Reward && rng.Next(100) < settings.reward_percent) o.Reward = rng.Next(2) + 2;
            g.Forced = null;
            g.Round.Outcome = o;
            var data = new JsonObject();
            if (g.Def.SpinTimer) data["timer"] = settings.spin_seconds;
            data["win_card"] = o.Card;
            if (g.Def.Reward) data["reward"] = o.Reward.ToString(CultureInfo.InvariantCulture);
            if (g.Def.AndarBahar) data["deal_card"] = new JsonArray(o.Deal.Select(c => (JsonNode)c).ToArray());
            Broadcast(g, "START_SPIN", data);
        }

        /// <summary>WINNER_DECLARE to the game's players, then each ticket of the round is settled and its owner told WIN or the loss event.</summary>
        void Declare(GameState g)
        {
            var o = g.Round.Outcome;
            g.Last = o;
            g.History.Add(o.HistoryEntry);
            g.History.RemoveRange(0, g.History.Count - g.Def.HistLen);
            Broadcast(g, "WINNER_DECLARE", new JsonObject { ["next_deal_time"] = Store.Clock(NextDraw(g.Round), false), ["last_win_cards"] = LastWinCards(g) });

            foreach (var group in g.Round.Tickets.Where(x => x.Ticket.Status == Status.Pending).GroupBy(x => x.Account))
            {
                Account a = group.Key;
                double won = 0;
                bool credited = false;
                foreach (var (t, _) in group)
                {
                    t.ResultCard = o.Card;
                    t.Win = Store.Money(t.Bets.Sum(b => b.Value * g.Def.Pays(b.Key, o)) * (o.Reward > 0 ? o.Reward : 1));
                    won += t.Win;
                    if (t.Win <= 0) t.Status = Status.Lost;
                    else if (t.AutoClaim) { t.Status = Status.Claimed; a.Chips = Store.Money(a.Chips + t.Win); credited = true; }
                    else t.Status = Status.Unclaimed;
                }
                var data = new JsonObject();
                string en = g.Def.Loss;
                if (won > 0) { en = g.Def.Prefix + "_WIN"; data["win_amount"] = Store.Money(won); }
                if (g.Def.Take) data["take"] = HasUnclaimed(a, g);
                foreach (var s in SessionsOf(a).Where(x => x.Joined.Contains(g.Def.Prefix)))
                    Send(s, Store.Msg(en, false, "", (JsonObject)data.DeepClone()));
                if (credited) PushWallet(a);
            }
        }

        /// <summary>When the round after this one is drawn: one whole cycle after this round's draw.</summary>
        DateTime NextDraw(Round r) => r.DrawAt.AddSeconds(settings.spin_seconds + settings.result_seconds + settings.init_seconds + Math.Max(1, settings.bet_seconds));

        JsonArray LastWinCards(GameState g) => new JsonArray(g.History.Select(h => (JsonNode)h).ToArray());

        static bool HasUnclaimed(Account a, GameState g) => a.Tickets.Any(t => t.Prefix == g.Def.Prefix && t.Status == Status.Unclaimed);

        // ------------------------------------------------------------------ per-game requests

        void HandleGame(Session s, GameState g, string action, JsonElement root, JsonElement data)
        {
            Account a = s.Account;
            string en = Event(g.Def, action);
            switch (action)
            {
                case "GAME_INFO":
                    s.Joined.Add(g.Def.Prefix);
                    Send(s, Store.Msg(en, false, "", Snapshot(g, a)));
                    break;
                case "CLOSE_GAME":
                    s.Joined.Remove(g.Def.Prefix);
                    Send(s, Store.Msg(en, false, "Game closed."));
                    break;
                case "AUTO_ON_OFF":
                    if (Flag(data, "AC") is bool ac) a.AutoClaim[g.Def.Prefix] = ac;
                    Send(s, Store.Msg(en, false, ""));
                    break;
                case "PLACE_BET":
                    PlaceBet(s, g, a, en, root, data);
                    break;
                case "CANCEL_BET":
                    CancelBet(s, g, a, en, Text(data, "ticket_id"));
                    break;
                case "CLAIM":
                {
                    var last = a.Tickets.LastOrDefault(t => t.Prefix == g.Def.Prefix && t.Status == Status.Unclaimed);
                    Claim(s, g, a, en, last == null ? null : a.Tickets.Where(t => t.Prefix == g.Def.Prefix && t.Status == Status.Unclaimed && t.GameId == last.GameId).ToList(), "Nothing to claim.");
                    break;
                }
                case "CLAIM_TICKET":
                {
                    string id = Text(data, "ticket_id");
                    var t = FindTicket(a, g, id);
                    Claim(s, g, a, en, t != null && t.Status == Status.Unclaimed ? new List<Ticket> { t } : null,
                        t == null ? "Ticket " + id + " not found." : "Ticket " + id + " has nothing to claim.");
                    break;
                }
                case "ALL_CLAIM":
                    Claim(s, g, a, en, a.Tickets.Where(t => t.Prefix == g.Def.Prefix && t.Status == Status.Unclaimed).ToList(), "Nothing to claim.");
                    break;
                case "GAME_HISTORY":
                    var rows = new JsonArray();
                    foreach (var t in a.Tickets.Where(t => t.Prefix == g.Def.Prefix).Reverse()) rows.Add(t.Row());
                    Send(s, Store.Msg(en, false, "", new JsonObject { ["game_lists"] = rows }));
                    break;
                case "REPORT":
                    Send(s, Store.Msg(en, false, "", new JsonObject { ["game_lists"] = new JsonArray(Report(g, a)) }));
                    break;
            }
        }

        /// <summary>A ticket of this game by its ticket_id, or by its _id (what the history rows of Mini, Sorat and SpinToWin select).</summary>
        static Ticket FindTicket(Account a, GameState g, string id) =>
            a.Tickets.FirstOrDefault(t => t.Prefix == g.Def.Prefix && (t.TicketId == id || t.DbId == id));

        static bool? Flag(JsonElement e, string name)
        {
            if (e.ValueKind != JsonValueKind.Object || !e.TryGetProperty(name, out var v)) return null;
            if (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) return v.GetBoolean();
            return bool.TryParse(v.ToString(), out bool b) ? b : (bool?)null;
        }

        /// <summary>The join snapshot. Betting shows as game_timer_start; the spin, the result and the pause before betting as start_spin.</summary>
        JsonObject Snapshot(GameState g, Account a)
        {
            var r = g.Round;
            bool betting = r.Phase == "bet";
            var shown = r.Phase == "spin" ? r.Outcome : g.Last;
            int left = r.Phase == "bet" || r.Phase == "spin" ? Math.Max(0, (int)Math.Ceiling((r.PhaseEnd - DateTime.UtcNow).TotalSeconds)) : 0;
            var drawAt = r.Phase == "init" || betting ? r.DrawAt : NextDraw(r);
            var data = new JsonObject
            {
                ["game_state"] = betting ? "game_timer_start" : "start_spin",
                ["game_id"] = r.Id,
                ["total_wallet"] = a.Chips,
                ["user_total_bet"] = r.Tickets.Where(x => x.Account == a && x.Ticket.Status != Status.Cancelled).Sum(x => x.Ticket.Total),
                ["win"] = Store.Money(a.Tickets.Where(t => t.Prefix == g.Def.Prefix && t.Status == Status.Unclaimed).Sum(t => t.Win)),
                ["next_deal_time"] = Store.Clock(drawAt, false),
                ["win_card"] = shown.Card,
                ["timer"] = left,
                ["last_win_cards"] = LastWinCards(g),
            };
            if (g.Def.Take) data["take"] = HasUnclaimed(a, g);
            if (g.Def.BetConfig)
                data["bet_config"] = new JsonObject
                {
                    ["min"] = new JsonObject { ["in"] = 1, ["out"] = 10 },
                    ["max"] = new JsonObject { ["in"] = 5000, ["out"] = 50000 },
                };
            if (g.Def.AndarBahar && !betting)
                data["win_info"] = new JsonObject { ["under_cards"] = string.Join(",", shown.Andar), ["bahar_cards"] = string.Join(",", shown.Bahar) };
            return data;
        }

        void PlaceBet(Session s, GameState g, Account a, string en, JsonElement root, JsonElement data)
        {
            var bets = new Dictionary<string, double>();
            bool bad = false;
            if (data.ValueKind == JsonValueKind.Object && data.TryGetProperty("card_details", out var cd) && cd.ValueKind == JsonValueKind.Object)
                foreach (var p in cd.EnumerateObject())
                {
                    bool ok = p.Value.ValueKind == JsonValueKind.Number ? p.Value.TryGetDouble(out double v)
                        : double.TryParse(p.Value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out v);
                    if (!ok || !(v > 0)) bad = true;
                    else bets[p.Name] = bets.GetValueOrDefault(p.Name) + v;   // a repeated key adds up
                }
            double total = Store.Money(bets.Values.Sum());
            string fail = bad ? "Invalid bet amount."
                : bets.Count == 0 ? "No chips on the board."
                : blockedGames.Contains(g.Def.Key) ? "This game is blocked."
                : gamesStopped ? "Games are stopped. Please try again later."
                : g.Round.Phase != "bet" ? "Betting is closed for this round."
                : total > a.Chips ? "Insufficient balance."
                : null;
            if (fail != null) { Send(s, Store.Msg(en, true, fail)); return; }

            bool ac = Flag(root, "AC") ?? a.AutoClaim.GetValueOrDefault(g.Def.Prefix, true);
            a.AutoClaim[g.Def.Prefix] = ac;
            var t = new Ticket
            {
                TicketId = Store.NextId("TK"), DbId = Store.HexId(), GameId = g.Round.Id, Prefix = g.Def.Prefix, Bets = bets,
                Total = total, Status = Status.Pending, AutoClaim = ac, CreatedAt = DateTime.Now, DrawTime = Store.Clock(g.Round.DrawAt, true),
            };
            a.Tickets.Add(t);
            g.Round.Tickets.Add((t, a));
            a.Chips = Store.Money(a.Chips - total);
            Send(s, Store.Msg(en, false, "Bet successfully placed", new JsonObject()));
            PushWallet(a);
        }

        void CancelBet(Session s, GameState g, Account a, string en, string ticketId)
        {
            List<Ticket> cancel;
            string fail = null;
            if (string.IsNullOrEmpty(ticketId))
            {
                cancel = g.Round.Tickets.Where(x => x.Account == a && x.Ticket.Status == Status.Pending).Select(x => x.Ticket).ToList();
                if (g.Round.Phase != "bet") fail = "Bets can only be cancelled while betting is open.";
                else if (cancel.Count == 0) fail = "You have no bet in this round.";
            }
            else
            {
                var t = FindTicket(a, g, ticketId);
                cancel = new List<Ticket> { t };
                if (t == null) fail = "Ticket " + ticketId + " not found.";
                else if (t.Status != Status.Pending || t.GameId != g.Round.Id || g.Round.Outcome != null)
                    fail = "Ticket " + ticketId + " can not be cancelled: its round has been drawn.";
            }
            if (fail != null) { Send(s, Store.Msg(en, true, fail)); return; }
            foreach (var t in cancel)
            {
                t.Status = Status.Cancelled;
                a.Chips = Store.Money(a.Chips + t.Total);
            }
            Send(s, Store.Msg(en, false, "Bet cancelled."));
            PushWallet(a);
        }

        void Claim(Session s, GameState g, Account a, string en, List<Ticket> tickets, string nothing)
        {
            if (tickets == null || tickets.Count == 0) { Send(s, Store.Msg(en, true, nothing)); return; }
            foreach (var t in tickets)
            {
                t.Status = Status.Claimed;
                a.Chips = Store.Money(a.Chips + t.Win);
            }
            var data = new JsonObject { ["last_win_cards"] = LastWinCards(g) };
            if (g.Def.Take) data["take"] = false;
            if (g.Def.ClaimTotals)
            {
                data["total_bet_amount"] = Store.Money(tickets.Sum(t => t.Total));
                data["total_win_amount"] = Store.Money(tickets.Sum(t => t.Win));
            }
            Send(s, Store.Msg(en, false, "Claimed " + Store.Money(tickets.Sum(t => t.Win)).ToString(CultureInfo.InvariantCulture) + ".", data));
            PushWallet(a);
        }

        JsonObject Report(GameState g, Account a)
        {
            var mine = a.Tickets.Where(t => t.Prefix == g.Def.Prefix && t.Status != Status.Cancelled).ToList();
            double play = mine.Sum(t => t.Total), win = mine.Sum(t => t.Win);
            double claimed = mine.Where(t => t.Status == Status.Claimed).Sum(t => t.Win), unclaimed = mine.Where(t => t.Status == Status.Unclaimed).Sum(t => t.Win);
            double end = Store.Money(play - win), commission = 0;
            return new JsonObject
            {
                ["user_name"] = a.Name, ["play_amount"] = Store.Money(play), ["win_amount"] = Store.Money(win),
                ["claim_amount"] = Store.Money(claimed), ["unclaim_amount"] = Store.Money(unclaimed), ["end_amount"] = end,
                ["commission_amount"] = commission, ["ntp_amount"] = Store.Money(end - commission),
            };
        }
    }
}
