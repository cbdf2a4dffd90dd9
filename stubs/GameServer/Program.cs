// Part of the game server stand-in: settings, start-up and the operator's console loop.
using System;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
    /// <summary>Round lengths and the port. Loaded from settings.json, then CASINO_PORT, then the command line.</summary>
    public class Settings
    {
        public int port = 8765;             // 0 picks a free loopback port (see Server.Port)
        public int init_seconds = 5;        // INIT_GAME countdown before betting opens
        public int bet_seconds = 30;        // betting phase
        public int spin_seconds = 8;        // from START_SPIN to WINNER_DECLARE
        public int result_seconds = 4;      // after WINNER_DECLARE, before the next INIT_GAME
        public int reward_percent = 10;     // chance that a drawn round carries a 2x or 3x reward
        public bool quiet = false;          // true: no << / >> message log

        public static Settings Load(string path)
        {
            var s = new Settings();
            if (path == null || !File.Exists(path)) return s;
            using var doc = JsonDocument.Parse(File.ReadAllText(path));
            foreach (var p in doc.RootElement.EnumerateObject())
            {
                if (p.Value.ValueKind == JsonValueKind.True || p.Value.ValueKind == JsonValueKind.False)
                    s.Set(p.Name, p.Value.GetBoolean() ? "true" : "false");
                else
                    s.Set(p.Name, p.Value.ToString());
            }
            return s;
        }

        /// <summary>Sets one setting by name ("port", "bet" or "bet_seconds", ...). Unknown names are ignored.</summary>
        public bool Set(string name, string value)
        {
            name = name.TrimStart('-').ToLowerInvariant();
            switch (name)
            {
                case "port": port = int.Parse(value, CultureInfo.InvariantCulture); return true;
                case "init": case "init_seconds": init_seconds = int.Parse(value, CultureInfo.InvariantCulture); return true;
                case "bet": case "bet_seconds": bet_seconds = int.Parse(value, CultureInfo.InvariantCulture); return true;
                case "spin": case "spin_seconds": spin_seconds = int.Parse(value, CultureInfo.InvariantCulture); return true;
                case "result": case "result_seconds": result_seconds = int.Parse(value, CultureInfo.InvariantCulture); return true;
                case "reward": case "reward_percent": reward_percent = int.Parse(value, CultureInfo.InvariantCulture); return true;
                case "quiet": quiet = value == null || bool.Parse(value); return true;
                default: return false;
            }
        }

        /// <summary>settings.json (or --settings PATH), then CASINO_PORT, then --port N, --bet N, --quiet ...</summary>
        public static Settings FromCommandLine(string[] args, out string accountsPath)
        {
            string baseDir = AppContext.BaseDirectory;
            string settingsPath = Path.Combine(baseDir, "settings.json");
            accountsPath = Path.Combine(baseDir, "accounts.json");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--settings") settingsPath = args[i + 1];
                if (args[i] == "--accounts") accountsPath = args[i + 1];
            }
            var s = Load(settingsPath);
            string env = Environment.GetEnvironmentVariable("CASINO_PORT");
            if (!string.IsNullOrEmpty(env)) s.port = int.Parse(env, CultureInfo.InvariantCulture);
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                if (a == "--quiet") s.quiet = true;
                else if (a == "--settings" || a == "--accounts") i++;
                else if (a.StartsWith("--") && i + 1 < args.Length && s.Set(a, args[i + 1])) i++;
                else Console.Error.WriteLine("unknown option " + a);
            }
            return s;
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            string accountsPath;
            Settings settings = Settings.FromCommandLine(args, out accountsPath);
            var server = new Server(settings, accountsPath);
            try { server.Start(); }
            catch (System.Net.HttpListenerException e)
            {
                Console.Error.WriteLine($"Cannot listen on 127.0.0.1:{settings.port}: {e.Message}");
                return 1;
            }
            Console.WriteLine($"Game server stand-in listening on ws://127.0.0.1:{server.Port}/ (type help)");

            var done = new ManualResetEventSlim(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { done.Set(); server.Stop(); };

            var reader = new Thread(() =>
            {
                string line;
                // EOF (stdin from /dev/null or a closed fifo) ends the reading only; the server runs on.
                while (!done.IsSet && (line = Console.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    string output = server.Command(line);
                    if (output.Length > 0) Console.WriteLine(output);
                    if (server.QuitRequested) done.Set();
                }
            }) { IsBackground = true };
            reader.Start();

            done.Wait();
            server.Stop();
            Console.WriteLine("Game server stand-in stopped.");
            return 0;
        }
    }
}
