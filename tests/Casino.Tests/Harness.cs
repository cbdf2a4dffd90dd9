// Starts the game server stand-in on a free loopback port with short rounds, and the player's
// scenes against it on this thread; a test then types, clicks, calls and waits as a user does.
using System;
using System.IO;
using System.Linq;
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
