using System;
using System.IO;
using UnityStandIn;
using Xunit;

// The stand-in keeps one engine per process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a host script as `dotnet run --project host &lt; script` does, with the assets of the checkout
/// and a save folder of the test's own, and gives back what it printed.
/// </summary>
static class HostRun
{
    public static readonly string Root = FindRoot();

    static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "Game.slnx"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    public static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// persistent: the save folder (a new empty one when null); seed fixes Random.Range; data: the
    /// Assets folder (the checkout's when null).
    /// </summary>
    public static string Run(string script, string persistent = null, int seed = 1, string data = null)
    {
        Environment.SetEnvironmentVariable("UNITY_DATA_PATH", data ?? Path.Combine(Root, "Assets"));
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", persistent ?? NewFolder());
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            var host = new Host();
            Engine.Seed(seed);
            host.Run(new StringReader(script));
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString().Replace("\r\n", "\n");
    }
}
