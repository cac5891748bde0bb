using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the example's scenes and commands, as a player would; a test fails if a
// script threw or a message found no receiver.
public abstract class Play : IDisposable
{
    protected StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        // A new run of the program: no menu, and so no banner, is left from an earlier test.
        UIManager.self = null;
        Host.Start();
    }

    public void Dispose()
    {
        Assert.Equal(0, Engine.errors);
    }

    // Runs the commands and gives back what they printed.
    protected string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands)
            output.Write(Host.Run(command));
        return output.ToString().Substring(from);
    }

    protected static bool Shown(string path)
    {
        try { return Host.Find(path) != null; }
        catch (ArgumentException) { return false; }
    }

    protected static string Text(string path)
    {
        return Host.Find(path).GetComponent<UILabel>().text;
    }

    protected static T Get<T>(string path) where T : Component
    {
        return Host.Find(path).GetComponent<T>();
    }

    // From the menu's main panel through the character and car panels to Go.
    protected void Go(string from = "Start")
    {
        Do("click " + from, "wait 1.1", "click Next", "wait 1.1", "click Go", "wait 0.1");
    }

    protected void Race(int mode)
    {
        Data.Self.IsTutorialComplete = true;
        if (mode == 1)
            Do("click Challenge", "wait 1");
        Go(mode == 0 ? "Start" : "Level0/Play");
        Do("wait 3.1");
        Assert.Equal(GameState.running, MotorbikeSimu.self.m_GameState);
    }
}
