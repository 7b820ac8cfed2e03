using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in, the managers and the game server stand-in are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Host
{
    /// <summary>
    /// What the action printed to the console, where Debug and the stand-ins log.
    /// </summary>
    public static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            EngineHost.Frame();
    }
}
