// Stand-in for the RENLAVO-EQ2 application assembly, which is not in this repository.
using System;

namespace GaldaZa.EQ2Launcher;

/// <summary>
/// The entry point that the launcher calls in RENLAVO-EQ2.App.dll.
/// </summary>
public static class Entry
{
    /// <summary>
    /// Prints which copy runs (its path, or "embedded" when loaded from bytes) and the
    /// arguments; returns 0.
    /// </summary>
    public static int Run(string[] args)
    {
        var path = typeof(Entry).Assembly.Location;
        Console.WriteLine($"{(path == "" ? "embedded" : path)}: {string.Join(" ", args)}");
        return 0;
    }
}
