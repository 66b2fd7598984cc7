using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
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

    const string Lists = "{\"skills\":[],\"skillLevels\":[],\"skillUse\":[],\"passIt\":[],\"getGifts\":[],\"getinTimes\":[],"
        + "\"ProNums\":[],\"isOn\":[],\"usedToHaveItems\":[],\"levelsKl\":[],\"kindsKl\":[],\"bagItems\":[],\"bagItemsAmounts\":[],\"bagEquips\":[],"
        + "\"bagEquipsGrade\":[],\"bagEquipsQh\":[],\"bagEquipsWuxing\":[],\"ckEquips\":[],\"ckEquipsGrade\":[],\"ckEquipsQh\":[],"
        + "\"ckEquipsWuxing\":[],\"equips\":[null,null,null,null,null,null,null],\"equipsQh\":[0,0,0,0,0,0,0],"
        + "\"equipsGrade\":[0,0,0,0,0,0,0],\"equipsWuxing\":[0,0,0,0,0,0,0]}";

    /// <summary>
    /// A save folder whose hero has the given JSON fields (a later one wins), over the lists the game
    /// reads non-null.
    /// </summary>
    public static string Hero(params string[] fields)
    {
        JsonObject save = JsonNode.Parse(Lists).AsObject();
        foreach (string set in fields)
        {
            foreach (var field in JsonNode.Parse("{" + set + "}").AsObject().ToList()) save[field.Key] = field.Value?.DeepClone();
        }
        string folder = NewFolder();
        Directory.CreateDirectory(Path.Combine(folder, "game_SaveData"));
        File.WriteAllText(Path.Combine(folder, "game_SaveData", "data.txt"), save.ToJsonString());
        return folder;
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
