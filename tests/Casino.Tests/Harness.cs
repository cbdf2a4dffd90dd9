// Starts the game server stand-in on a free loopback port with short rounds, and the player's
// scenes against it on this thread; a test then types, clicks, calls and waits as a user does.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Harness : IDisposable
{
    public readonly GameServer.Server Server;

    public Harness(int bet = 14, int init = 2, int spin = 3, int result = 2)
    {
        Environment.SetEnvironmentVariable("CASINO_PREFS", Path.Combine(Path.GetTempPath(), "casino-test-prefs-" + Guid.NewGuid() + ".json"));
        GameServer.Settings s = new GameServer.Settings { port = 0, init_seconds = init, bet_seconds = bet, spin_seconds = spin, result_seconds = result, reward_percent = 0, quiet = true };
        Server = new GameServer.Server(s, Path.Combine(AppContext.BaseDirectory, "accounts.json"));
        Server.Start();
        Boot();
    }

    /// <summary>Starts the player afresh, as a new run of the start command does (PlayerPrefs kept).</summary>
    public void Boot()
    {
        Host.Boot("ws://127.0.0.1:" + Server.Port + "/");
        Until(() => Scene == "Login", 10);
        Wait(0.2);
    }

    public string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    public string Do(string command) { return Host.Command(command); }

    public void Wait(double seconds) { Engine.RunFor(seconds); }

    /// <summary>Runs frames until the condition holds; fails after the timeout.</summary>
    public void Until(Func<bool> condition, double timeout, string what = null)
    {
        DateTime end = DateTime.Now.AddSeconds(timeout);
        while (!condition())
        {
            if (DateTime.Now > end) Assert.Fail("timed out waiting for " + (what ?? "a condition") + "\n" + Host.Show());
            Engine.RunFor(0.05);
        }
    }

    /// <summary>The text of the active Text or InputField of that name.</summary>
    public string Text(string name)
    {
        GameObject go = Engine.FindAny(name);
        Assert.True(go != null, "no object " + name);
        return go.GetComponent<UnityEngine.UI.Text>()?.text ?? go.GetComponent<UnityEngine.UI.InputField>().text;
    }

    public string[] Sent(string en) { return Lines(">> ", en); }
    public string[] Received(string en) { return Lines("<< ", en); }

    string[] Lines(string prefix, string en)
    {
        lock (Engine.Log) return Engine.Log.Where(l => l.StartsWith(prefix) && l.Contains("\"en\":\"" + en + "\"")).ToArray();
    }

    /// <summary>Waits for a message received with that event name.</summary>
    public void Await(string en, double timeout = 20) { Until(() => Received(en).Length > 0, timeout, en); }

    /// <summary>The data of the i-th message received with that event name; of the last one when i is left out.</summary>
    public JSONObject Data(string en, int i = -1)
    {
        string[] lines = Received(en);
        return new JSONObject(lines[i < 0 ? lines.Length - 1 : i].Substring(3)).GetField("data");
    }

    /// <summary>The same data read with System.Text.Json.</summary>
    public JsonElement JsonData(string en, int i = -1)
    {
        string[] lines = Received(en);
        return JsonDocument.Parse(lines[i < 0 ? lines.Length - 1 : i].Substring(3)).RootElement.GetProperty("data");
    }

    /// <summary>A field of a message's data as text, without its quotes.</summary>
    public static string Field(JSONObject data, string name)
    {
        return data.GetField(name).ToString().Trim('"');
    }

    /// <summary>The message box as "title: message".</summary>
    public string Message() { return Text("Txt_Title") + ": " + Text("Txt_Message"); }

    public static bool Interactable(string button) { return Engine.FindAny(button).GetComponent<UnityEngine.UI.Button>().interactable; }

    public static float Scale(string name) { return Engine.FindAny(name).transform.localScale.x; }

    /// <summary>The name of the sprite of that Image, "" when it has none.</summary>
    public static string SpriteName(string image)
    {
        Sprite s = Engine.FindAny(image).GetComponent<UnityEngine.UI.Image>().sprite;
        return s == null ? "" : s.name;
    }

    /// <summary>The text of a field (a child Text) of a list's row.</summary>
    public static string RowText(Transform row, string field) { return row.Find(field).GetComponent<UnityEngine.UI.Text>().text; }

    public static string RowText(string row, string field) { return RowText(Engine.FindAny(row).transform, field); }

    /// <summary>Signs in, clicks a game's button on Home and waits for the game's join (its _GAME_INFO reply).</summary>
    public void LoginAndOpen(string button, string info, double timeout = 20)
    {
        Login();
        Do("click " + button);
        Await(info, timeout);
    }

    /// <summary>
    /// Waits for the n-th betting phase seen in the game of that event prefix, the one open at the
    /// first join counting when it has time left for a few clicks (12 s or more).
    /// </summary>
    public void BettingPhase(string prefix, int n = 1)
    {
        JSONObject join = Data(prefix + "_GAME_INFO", 0);
        int open = Field(join, "game_state") == "game_timer_start" && int.Parse(Field(join, "timer")) >= 12 ? 1 : 0;
        Until(() => Received(prefix + "_GAME_TIMER_START").Length + open >= n, 25, "betting " + n);
        Wait(0.3);
    }

    /// <summary>Signs in with the demo account and waits for Home.</summary>
    public void Login(string user = "demo", string pass = "demo123")
    {
        Do("type Input_UserName " + user);
        Do("type Input_Password " + pass);
        Do("click BtnLogin");
        Until(() => Scene == "Home", 10, "Home");
        Wait(0.2);
    }

    public void Dispose()
    {
        Engine.Reset();
        Server.Stop();
    }
}
