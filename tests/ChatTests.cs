/*
 * Runs TalkSystem scripts through HostRun against a chat server process that each test instance
 * starts from the build output and reads line by line. The output handler appends every server
 * line to a shared log and fires each cue action whose text the line holds. A test can therefore
 * react to server events, either by typing GM lines into the server's input or by sending frames
 * from a raw TcpClient. ServerLog polls the log to wait for a line before asserting on it. Dispose
 * drops the cues before killing the server, and one test calls it early so that no server is
 * listening.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

/// <summary>
/// TalkSystem against the chat server stand-in, started for each test as a child process
/// (the third server, 127.0.0.1:1983); GM lines are typed at it when it prints a cue.
/// </summary>
public class ChatTests : IDisposable
{
    /// <summary>
    /// Adds TalkSystem and runs one frame, so its start-up code has run before any call.
    /// </summary>
    const string Start = "add TalkSystem\nframes 1\n";
    /// <summary>
    /// Picks dropdown index 2 (the third server), applies it, connects, and waits half a second so
    /// the connection and its first messages can arrive.
    /// </summary>
    const string Connect = "value TalkSystem.dropdownServer 2\ncall TalkSystem ChoseServer\ncall TalkSystem ConnectServercer\nwait 0.5\n";

    /// <summary>
    /// The server is started in the constructor and killed in Dispose, once per test instance.
    /// </summary>
    readonly Process server;
    /// <summary>
    /// Shared between the output-reader thread and the test thread, so every access takes the lock.
    /// </summary>
    readonly StringBuilder log = new StringBuilder();
    /// <summary>
    /// Cues are never removed one by one, so a cue fires again on every later line that holds its
    /// text.
    /// </summary>
    readonly List<(string cue, Action act)> cues = new List<(string, Action)>();

    public ChatTests()
    {
        ThreadPool.SetMinThreads(16, 16); // TalkSystem's socket callbacks run on the pool: no waiting for new threads while the test sleeps
        // Takes the build configuration this test assembly was built in, so the server DLL is
        // loaded from the matching bin folder.
        string config = typeof(ChatTests).Assembly.GetCustomAttribute<AssemblyConfigurationAttribute>().Configuration;
        string dll = Path.Combine(HostRun.Root, "stubs", "ChatServer", "bin", config, "net10.0", "ChatServer.dll");
        // The input encoding has no byte-order mark, so the first GM line written is not prefixed
        // with BOM bytes.
        server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\"")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true,
            StandardInputEncoding = new UTF8Encoding(false), StandardOutputEncoding = Encoding.UTF8,
        });
        server.OutputDataReceived += (_, e) =>
        {
            // A null line marks the end of the server's output stream.
            if (e.Data == null) return;
            lock (log) log.AppendLine(e.Data);
            // Actions run under the cues lock on the reader thread. An action that called On would
            // change the list while it is being walked.
            lock (cues)
                foreach (var (cue, act) in cues)
                    if (e.Data.Contains(cue)) act();
        };
        server.BeginOutputReadLine();
        // ServerLog returns as soon as the line appears or after 5 s, so a missing line means the
        // server did not start in time.
        if (!ServerLog("chat server on").Contains("chat server on"))
        {
            // The constructor is about to throw, so the caller never gets an instance to dispose;
            // the process is killed here instead.
            Dispose();
            throw new Exception("the chat server did not start: " + ServerLog(""));
        }
    }

    public void Dispose()
    {
        // Clearing the cues first stops a late server line from writing to the input of a process
        // that is being killed.
        lock (cues) cues.Clear();
        server.Kill();
        server.WaitForExit();
    }

    /// <summary>
    /// What the server printed, once it holds text (or after 5 s).
    /// </summary>
    string ServerLog(string text)
    {
        // 100 tries 50 ms apart give the 5 s limit.
        for (int i = 0; i < 100; i++)
        {
            lock (log)
                if (log.ToString().Contains(text)) break;
            Thread.Sleep(50);
        }
        // Returns the whole log even when the text never appeared, so the caller's assertion shows
        // what was printed. ServerLog("") returns at once, because every string contains "".
        lock (log) return log.ToString();
    }

    /// <summary>
    /// Runs act whenever the server prints a line holding cue.
    /// </summary>
    void On(string cue, Action act)
    {
        lock (cues) cues.Add((cue, act));
    }

    void Gm(string line)
    {
        // The server takes each input line as a GM line and passes it to its clients.
        server.StandardInput.WriteLine(line);
    }

    /// <summary>
    /// Another player: a raw connection sending one frame of 信息打包's form.
    /// </summary>
    static void SendFrame(TcpClient player, int kind, string text)
    {
        // Frame layout: 4-byte kind, 4-byte body length, then the UTF-8 body, with BitConverter's
        // machine byte order. Example: kind 6 with "*1*幸会" gives a 9-byte body (3 ASCII bytes plus
        // 3 bytes for each of the two characters), so the header carries 6 and 9.
        byte[] body = Encoding.UTF8.GetBytes(text);
        NetworkStream stream = player.GetStream();
        stream.Write(BitConverter.GetBytes(kind));
        stream.Write(BitConverter.GetBytes(body.Length));
        stream.Write(body);
    }

    [Fact]
    public void SendingNeedsLoginAndTheThirdServerConnectsOnce()
    {
        // The dropdown already at the third server: connecting reads it.
        string output = HostRun.Run(Start + "call TalkSystem SendUserMessage\nvalue TalkSystem.dropdownServer 2\ncall TalkSystem ConnectServercer\nwait 0.5\n"
            + "call TalkSystem ConnectServercer\nframes 1\ntext TalkSystem.systext\n");
        Assert.EndsWith("\n1 > 系统信息：请先【登录】侠客论坛！\n2 > 系统信息：连接服务器成功！\n3 > 系统信息：开始和各位大侠交流吧！"
            + "\n4 > 系统信息：已经连接服务器，换服务器请重启游戏！\n", output);
        string printed = ServerLog("client 1 connected from 127.0.0.1");
        Assert.Contains("client 1 connected from 127.0.0.1", printed);
        // Only one connection reached the server, even though ConnectServercer was called twice.
        Assert.DoesNotContain("client 2", printed);
    }

    [Fact]
    public void NoServerAnsweringGivesNoLogin()
    {
        // Killing the server first leaves nothing listening on the port, so connecting fails and
        // islogin stays false.
        Dispose();
        string output = HostRun.Run(Start + Connect + "get TalkSystem islogin\ntext TalkSystem.systext\n");
        Assert.StartsWith("false\n", output);
        Assert.DoesNotContain("连接服务器成功", output);
    }

    [Fact]
    public void ChatGoesToTheOthersAndTheirsShowsUnderTheirId()
    {
        var player = new TcpClient("127.0.0.1", 1983); // left open: a late cue must not find it closed
        ServerLog("client 1 connected");
        // The raw player is client 1, so the TalkSystem run is client 2. Once the server relays
        // client 2's chat, the player answers with a kind-6 frame that the run must show under id
        // 1.
        On("client 2 to all", () => SendFrame(player, 6, "*1*幸会"));
        string output = HostRun.Run(Start + Connect + "value TalkSystem.dropdownMsgs 3\ncall TalkSystem ChoseMsgToSend\n"
            + "call TalkSystem SendUserMessage\nwait 0.5\ntext TalkSystem.input\ntext TalkSystem.usertext\n");
        // The input field prints as an empty line, and the user board's own text begins with a
        // newline.
        Assert.StartsWith("\n\n", output); // the input is emptied once sent
        Assert.EndsWith("\n1> <color=red>【GM】</color>说：<color=red>欢迎来到侠客论坛！</color>"
            + "\n2> <color=blue>【自己】</color>说：有个问题请教各位大侠，望不吝赐教！"
            + "\n3> <color=green>【1】</color>说：<color=green>幸会</color>\n", output);
        // Waiting for the player's frame in the log guarantees that client 2's message, sent
        // earlier, is already logged with its *2* prefix.
        Assert.Contains("client 2 to all: *2*有个问题请教各位大侠，望不吝赐教！", ServerLog("*1*幸会"));
    }

    [Fact]
    public void SpeakingTooOftenIsRefusedAndSwearingIsStarredAndMutes()
    {
        string output = HostRun.Run(Start + Connect + "input TalkSystem.input 你好\ncall TalkSystem SendUserMessage\n"
            + "input TalkSystem.input 再说\ncall TalkSystem SendUserMessage\nframes 400\n"
            + "input TalkSystem.input 你妹，shit\ncall TalkSystem SendUserMessage\nframes 1\n"
            + "input TalkSystem.input 好\ncall TalkSystem SendUserMessage\nframes 1\ntext TalkSystem.systext\ntext TalkSystem.usertext\n");
        Assert.Contains("3 > 系统信息：你发言频率太高了！休息一会儿吧！\n4 > 系统信息：请注意你的用词！禁言400秒\n5 > 系统信息：你发言频率太高了！", output);
        Assert.Contains("3> <color=red>【GM】</color>说：<color=red>禁言倒计时4秒</color>\n4> <color=blue>【自己】</color>说：***，***\n"
            + "5> <color=red>【GM】</color>说：<color=red>禁言倒计时403秒</color>\n", output);
        // The wait text is the starred message as relayed. "你妹" becomes "***" right after the
        // "*1*" prefix.
        string printed = ServerLog("*1****，***");
        Assert.Contains("client 1 to all: *1*你好\nclient 1 to all: *1****，***\n", printed);
        // Splitting on "to all" gives one more piece than there are matches, so exactly two
        // messages were relayed: the greeting and the starred one.
        Assert.Equal(2, printed.Split("to all").Length - 1);
    }

    [Fact]
    public void PingbiShamesThreeSwearWords()
    {
        // No connection is needed: Pingbi works on the input text alone. Three swear words replace
        // saywhat with the shaming sentence and set a 600 s mute.
        string output = HostRun.Run(Start + "input TalkSystem.input 你妹shit狗日\ncall TalkSystem Pingbi\n"
            + "get TalkSystem saywhat\nframes 1\ntext TalkSystem.systext\n");
        Assert.StartsWith("我是个没素质的人渣！请叫我垃圾！\n", output);
        Assert.EndsWith("1 > 系统信息：请注意你的用词！禁言600秒\n", output);
    }

    [Fact]
    public void GmSpeaksAndMutesAndUnmutesEveryone()
    {
        // The first run is client 1: its greeting makes the GM mute everyone. The second run,
        // client 2, is muted and then unmuted by its greeting.
        On("client 1 to all: *1*你好", () => Gm("全体禁言中"));
        On("client 2 to all: *2*你好", () => { Gm("全体禁言中"); Gm("全体聊天开启中！你可以开始你的表演了！"); });
        string script = Start + Connect + "input TalkSystem.input 你好\ncall TalkSystem SendUserMessage\nwait 0.5\nframes 250\n"
            + "input TalkSystem.input 还在吗\ncall TalkSystem SendUserMessage\nframes 1\ntext TalkSystem.systext\ntext TalkSystem.usertext\n";
        // Both runs share this test's server, so the second run's connection is numbered 2.
        string muted = HostRun.Run(script), unmuted = HostRun.Run(script);
        Assert.Contains("3> <color=red>【GM】</color>说：<color=red>全体禁言中</color>\n", muted);
        Assert.Contains("3 > 系统信息：全体禁言中，等待GM开启聊天功能！", muted);
        Assert.Contains("4> <color=red>【GM】</color>说：<color=red>全体聊天开启中！你可以开始你的表演了！</color>\n"
            + "5> <color=blue>【自己】</color>说：还在吗\n", unmuted);
        // Only the unmuted run's second message reaches the server; the muted run's "还在吗" is held
        // back in the client.
        string printed = ServerLog("*2*还在吗");
        Assert.Contains("client 2 to all: *2*还在吗", printed);
        Assert.DoesNotContain("*1*还在吗", printed);
    }

    [Fact]
    public void CloudSaveGoesUpOnRequestAndComesDownOverTheSave()
    {
        // Two separate save folders: the first uploads its save and the second downloads it over
        // its own.
        string first = HostRun.NewFolder(), second = HostRun.NewFolder();
        Directory.CreateDirectory(Path.Combine(first, "game_SaveData"));
        Directory.CreateDirectory(Path.Combine(second, "game_SaveData"));
        File.WriteAllText(Path.Combine(first, "game_SaveData", "data.txt"), "{\"money\":77}");
        File.WriteAllText(Path.Combine(second, "game_SaveData", "data.txt"), "{\"money\":1}");
        // The server asks client 1 (the first run) to upload as soon as it connects.
        On("client 1 connected", () => Gm("/upload"));
        string up = HostRun.Run(Start + Connect + "text TalkSystem.systext\n", first);
        Assert.Contains("系统信息：【服务器】发出上传存档请求！", up);
        Assert.Contains("系统信息：存档已经发送！等待服务器接收！", up);
        // The uploaded body is the 12 characters of {"money":77}.
        Assert.Contains("client 1 upload 12 bytes", ServerLog("client 1 upload"));
        // The second run connects as client 2 and asks for the cloud save, so the 77-money save
        // overwrites its own 1-money one.
        string down = HostRun.Run(Start + Connect + "call TalkSystem LoadFromYun\nwait 0.5\nframes 1\ntext TalkSystem.systext\n", second);
        Assert.Contains("系统信息：下载云存档请求已经发出！", down); // the answer may come before this line
        Assert.Contains("系统信息：开始保存下载的存档！", down);
        Assert.EndsWith("5 > 系统信息：下载云存档成功！\n", down);
        Assert.Equal("{\"money\":77}", File.ReadAllText(Path.Combine(second, "game_SaveData", "data.txt")));
        // After saving, the client reports success to the server as an ordinary message.
        Assert.Contains("client 2 says: *2*下载云存档成功！", ServerLog("client 2 says"));
    }

    [Fact]
    public void ClearMessagesEmptiesBothBoards()
    {
        string boards = "text TalkSystem.systext\ntext TalkSystem.usertext\n";
        // Boards from a run that never connected serve as the empty baseline.
        string empty = HostRun.Run(Start + boards);
        string output = HostRun.Run(Start + Connect + boards + "call TalkSystem ClearMessages\nframes 1\n" + boards);
        Assert.Contains("1 > 系统信息：连接服务器成功！", output);
        Assert.Contains("1> <color=red>【GM】</color>说：<color=red>欢迎来到侠客论坛！</color>", output);
        // After ClearMessages the second dump matches the never-connected baseline exactly.
        Assert.EndsWith("</color>\n" + empty, output);
    }
}
