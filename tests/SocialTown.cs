extern alias server;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using ServerState = server::GameServer.ServerState;

// The client of the social area's tests: Orrin of the account "veteran" (level 32, past the guild's level),
// whose friends Maren (account player2) and Kestrel are characters of the player state. The servers' output
// also goes to a file, so that a second client - another start process, as a second player starts it - reads
// it for its steps' `until`.
public class SocialTown : Town
{
    public readonly string ServerLog;
    private readonly string mOtherRun;
    private readonly object mLogLock = new object();

    // no world boss event runs (it greets a character of level 20 or more in town with its tip, before a friend's prompt)
    public SocialTown() : this("veteran", "Orrin", state => state.arena.worldBosses.ForEach(b => b.nextStartLeft = 3600))
    {
    }

    // another account's client with a second player (the battle's team)
    protected SocialTown(string account, string name, Action<ServerState> prepare) : base(account, name, prepare)
    {
        ServerLog = Path.Combine(RunFolder, "servers.log");
        mOtherRun = RunFolder + "-other";
        Servers.Output = line =>
        {
            RunOutput.Add(line);
            lock (mLogLock)
            {
                File.AppendAllText(ServerLog, line + Environment.NewLine);
            }
        };
    }

    public override void Dispose()
    {
        base.Dispose();
        if (Directory.Exists(mOtherRun))
        {
            Directory.Delete(mOtherRun, true);
        }
    }

    // A second player: the start program in its own process with another account and its own run folder (the
    // first start there fetches the expansion file and quits, as on a new device), playing the steps of a file
    // of tests/steps. It is started, and the caller goes on with this client's steps; End waits for it.
    public Other StartOther(string account, string steps)
    {
        if (!Directory.Exists(Path.Combine(mOtherRun, "external")))
        {
            Other first = new Other(mOtherRun, account, null, ServerLog);
            RunUntil(() => first.Exited, 120);
        }
        return new Other(mOtherRun, account, Path.Combine(AppContext.BaseDirectory, "steps", steps), ServerLog);
    }

    // This client's steps (a file of tests/steps) beside the other player's: they read the run's output from now
    // on, but go on only once the other's steps have begun (it is in town), so that on a loaded machine, where its
    // start alone may take longer than an `until` waits, neither side acts before the other can see it. `look`
    // looks at the client after each frame, for what shows only on the way.
    public Steps PlayBeside(Other other, string file, Action look = null)
    {
        return PlayBeside(other, Steps.FromFile(Path.Combine(AppContext.BaseDirectory, "steps", file)), look);
    }

    public Steps PlayBeside(Other other, Steps steps, Action look = null)
    {
        steps.Act();
        RunUntil(() => other.Exited || other.Output.Contains("[player] step "), 120);
        RunUntil(() => { steps.Act(); look?.Invoke(); return steps.Finished; }, (int)Steps.UNTIL_SECONDS * 10);
        return steps;
    }

    // Runs this client's frames until the other player's process has ended; its exit code (0: its steps done).
    public int End(Other other, int seconds = 60)
    {
        RunUntil(() => other.Exited, seconds);
        if (!other.Exited)
        {
            // it must not hold its run folder and its sign-in for the tests after this one
            other.Kill();
            return -1;
        }
        return other.ExitCode;
    }

    public class Other
    {
        private readonly Process mProcess;
        private readonly StringBuilder mOutput = new StringBuilder();

        public Other(string run, string account, string steps, string serverLog)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "Start.dll"), "--account", account, "--run", run, "--server-log", serverLog })
            {
                info.ArgumentList.Add(arg);
            }
            if (steps != null)
            {
                info.ArgumentList.Add("--play");
                info.ArgumentList.Add(steps);
            }
            mProcess = new Process { StartInfo = info };
            mProcess.OutputDataReceived += (s, e) => { if (e.Data != null) lock (mOutput) { mOutput.AppendLine(e.Data); } };
            mProcess.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (mOutput) { mOutput.AppendLine(e.Data); } };
            mProcess.Start();
            mProcess.BeginOutputReadLine();
            mProcess.BeginErrorReadLine();
        }

        public void Kill()
        {
            mProcess.Kill(true);
            mProcess.WaitForExit();
        }

        public bool Exited
        {
            get { return mProcess.HasExited; }
        }

        public int ExitCode
        {
            get { return mProcess.ExitCode; }
        }

        // What the other player's start program wrote.
        public string Output
        {
            get { lock (mOutput) { return mOutput.ToString(); } }
        }
    }
}
