// The player: starts scene 0, runs frames and reads typed commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        // Console.ReadLine blocks, so a background thread fills this queue and the frame loop
        // never waits on input.
        BlockingCollection<string> lines = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            // End of input queues quit, so the loop stops once standard input closes.
            lines.Add("quit");
        }) { IsBackground = true };
        reader.Start();

        Host.Boot(Environment.GetEnvironmentVariable("CASINO_SERVER") ?? Host.DefaultServer);
        Console.WriteLine("Commands: show, type NAME TEXT, toggle NAME on|off, click NAME, rclick NAME, call Script.Method [ARG], wait SECONDS, quit");
        while (!Engine.QuitRequested)
        {
            // At most one command runs per pass, before that pass's frame; the 15 ms sleep paces
            // the loop.
            if (lines.TryTake(out string command))
            {
                string output = Host.Command(command);
                if (output.Length > 0) Console.WriteLine(output);
            }
            Engine.Frame();
            Thread.Sleep(15);
        }
        return 0;
    }
}
