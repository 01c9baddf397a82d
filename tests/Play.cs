using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

// The scripts keep static state across scene loads, and the settings files are named by the
// environment, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Launches the example's scene with settings files of the test's own, and plays the example's
// commands on it.
static class Play
{
    // With this seed the second row is a long tile.
    public const int LongSecondRow = 24;

    public static StringWriter Output;
    static string prefs;

    // A new launch of the game; fresh: false keeps the PlayerPrefs of the launch before.
    public static void Launch(string remote = "", bool fresh = true, int seed = 1, Action<DebeseliskurisValdoViska> setUp = null)
    {
        if (fresh)
        {
            prefs = Path.GetTempFileName();
        }
        string remoteFile = Path.GetTempFileName();
        File.WriteAllText(remoteFile, remote.Replace(' ', '\n'));
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        Environment.SetEnvironmentVariable("REMOTE_SETTINGS", remoteFile);
        // A new process starts with the scripts' static fields at their first values.
        DebeseliskurisValdoViska.LeAdvertsVnt = 1;
        ChaChaKontrolierius.IntasTrackintikanvasakiekkarturode = 0;
        UnityEngine.Random.InitState(seed);
        Output = new StringWriter();
        Console.SetOut(Output);
        Program.Start(() =>
        {
            Scene.Build();
            setUp?.Invoke(Scene.Game);
        });
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Do(command);
        }
    }

    public static void Repeat(string command, int times)
    {
        Do(Enumerable.Repeat(command, times).ToArray());
    }

    // What the screen shows after the last command.
    public static string Screen()
    {
        string output = Output.ToString();
        return output.Substring(output.LastIndexOf("--"));
    }

    public static int Count(string printed)
    {
        return Output.ToString().Split(printed).Length - 1;
    }

    public static List<T> All<T>()
    {
        return FrameDriver.Scene.Where(thing => thing.activeInHierarchy).Select(thing => thing.GetComponent<T>()).Where(part => part != null).ToList();
    }
}
