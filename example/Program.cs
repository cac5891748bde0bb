// The example program: does the engine's part. It builds the game's scenes in code and plays them
// from commands typed on standard input, one a line (see README.md).
using System;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.Write(Host.Run(line));
        // A script that threw or a message that found no receiver makes the run fail.
        Environment.ExitCode = UnityEngine.Engine.errors > 0 ? 1 : 0;
    }
}
