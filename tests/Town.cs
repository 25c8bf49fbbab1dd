extern alias server;
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Servers = server::GameServer.Servers;
using ServerState = server::GameServer.ServerState;

// One client of the start program with the stand-in servers in this process and a fresh run folder: the start
// program's setup and its player (the way in), the client's own classes in the stand-in engine, the servers on
// 127.0.0.1 (login.game.example needs the hosts entry). The servers' lines and the console's are the run's
// output (RunOutput) that steps' `until` and Logged read.
public class Client : IDisposable
{
    public readonly string RunFolder = Path.Combine(Path.GetTempPath(), "dh-start-" + Guid.NewGuid().ToString("N"));
    public readonly ServerState State = ServerState.Load(Path.Combine(AppContext.BaseDirectory, "state.json"));
    public readonly string Account;
    public Servers Servers;
    public Player Player;
    private int mFrom;
    private bool mPlaying;

    public Client(string account = "tester")
    {
        Account = account;
        RunOutput.Capture();
        mFrom = RunOutput.Count;
    }

    public virtual void Dispose()
    {
        PlayerLoop.Reset();
        PlayerLoop.RealTime = false;
        Servers?.Stop();
        if (Directory.Exists(RunFolder))
        {
            Directory.Delete(RunFolder, true);
        }
    }

    public void StartServers()
    {
        Servers = new Servers(State, 18081);
        Servers.Output = RunOutput.Add;
        Servers.Start();
    }

    // One start of the client as the start program makes it, with the player pressing what it presses.
    // A start is a new process on a device: what an earlier start left in flight (requests, the link,
    // Messenger's listeners) goes.
    public void Launch(string name)
    {
        PlayerLoop.Reset();
        DHMain.App.clearHttpRequest();
        DHMain.App.CloseLcNetwork();
        OP_ADBaseRechargeMgr.Logout();
        DHMain.App = new DHAppManager();
        foreach (System.Reflection.FieldInfo f in typeof(DHMain).Assembly.GetType("DownloadMgr").GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
        {
            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }
        ((System.Collections.IDictionary)typeof(Messenger).GetField("eventTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
        // the team as a new process has it: none (the objects of another test's teammates are gone with its player)
        TeamWindowMain.m_staTeamerList.Clear();
        // the actions' data as a new process has it: not loaded yet (another test may have loaded its own)
        typeof(DHAction).GetField("m_xmlDoc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        StartProgram.Setup(new StartProgram.Settings { RunFolder = RunFolder, Account = Account });
        PlayerLoop.RealTime = true;
        Steps.HurryWaits = true;
        Player = new Player(name);
        mPlaying = false;
        PlayerLoop.Start();
    }

    // A start on a device that has the expansion file already (the first start fetches it and quits). The first start
    // is run once in a test process; the clients after it begin from the files it left (the expansion file and the
    // resource versions in PlayerPrefs), copied into their run folder.
    public void LaunchPastExpansionFile(string name = "")
    {
        StartServers();
        if (sFirstStart == null)
        {
            Launch(name);
            Assert.True(RunUntil(() => PlayerLoop.HasQuit));
            sFirstStart = Path.Combine(Path.GetTempPath(), "dh-first-start-" + Environment.ProcessId);
            CopyFolder(RunFolder, sFirstStart);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(sFirstStart, true);
        }
        else
        {
            CopyFolder(sFirstStart, RunFolder);
        }
        Launch(name);
    }

    private static string sFirstStart;

    private static void CopyFolder(string from, string to)
    {
        foreach (string file in new[] { "persistent", "external" }.SelectMany(d => Directory.GetFiles(Path.Combine(from, d), "*", SearchOption.AllDirectories)))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }

    // The way in's hands (Player) act until the steps begin, as in the start program.
    public bool RunUntil(Func<bool> condition, int seconds = 30)
    {
        return PlayerLoop.RunUntil(() => { if (!mPlaying) Player.Act(); return condition(); }, seconds * 50);
    }

    public static bool InScene(string scene)
    {
        return Application.loadedLevelName == scene;
    }

    // Whether a line of the run's output since the client started (or since the last steps began) holds text.
    public bool Logged(string text)
    {
        return RunOutput.IndexOf(text, mFrom) >= 0;
    }

    // Runs frames until such a line comes.
    public bool WaitFor(string text, int seconds = 30)
    {
        return RunUntil(() => Logged(text), seconds);
    }

    // Runs the player's steps (the lines of a step file or inline lines) to their end; the steps' Failure says
    // why one could not be done.
    public Steps Play(params string[] lines)
    {
        return Play(new Steps("inline", lines));
    }

    // A step file of tests/steps, by name; `look` looks at the client after each frame, for what shows only on the way.
    public Steps PlayFile(string name, Action look = null)
    {
        return Play(Steps.FromFile(Path.Combine(AppContext.BaseDirectory, "steps", name)), look);
    }

    private Steps Play(Steps steps, Action look = null)
    {
        mPlaying = true;
        mFrom = RunOutput.Count;
        RunUntil(() => { steps.Act(); look?.Invoke(); return steps.Finished; }, (int)Steps.UNTIL_SECONDS * 10);
        return steps;
    }
}

// The client of an area's tests: a character (the name) of a new account created through the way in, in town
// and initialised by the server's reply. Shared by the tests of one class: `IClassFixture<Town>`; an area that
// needs another account or player state derives a class that calls the protected constructor.
public class Town : Client
{
    public Town() : this("tester", "Arden")
    {
    }

    protected Town(string account, string name, Action<ServerState> prepare = null) : base(account)
    {
        prepare?.Invoke(State);
        try
        {
            LaunchPastExpansionFile(name);
            Assert.True(RunUntil(() => Steps.CanBegin, 60), "the client did not reach town");
        }
        catch
        {
            // xunit disposes no fixture that threw: its servers would hold the ports for the classes after it
            Dispose();
            throw;
        }
    }
}
