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
            RunUntil(() => first.Exited, 60);
        }
        return new Other(mOtherRun, account, Path.Combine(AppContext.BaseDirectory, "steps", steps), ServerLog);
    }

    // Runs this client's frames until the other player's process has ended; its exit code (0: its steps done).
    public int End(Other other, int seconds = 60)
    {
        RunUntil(() => other.Exited, seconds);
        return other.Exited ? other.ExitCode : -1;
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
