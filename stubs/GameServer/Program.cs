// Stand-in for the game's login and game servers: the console program started before the client.
// Usage: GameServer [--state <player state .json>] [--save <file>] [--http <port>]
// --save: the player state is kept in that file (the run folder's state.json): read from it when it is
// there, written after each request, so a later start finds the accounts and characters made before.
using System;
using System.IO;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string statePath = Path.Combine(AppContext.BaseDirectory, "state.json");
            string savePath = null;
            int httpPort = 18081;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--state":
                        statePath = args[i + 1];
                        break;
                    case "--save":
                        savePath = args[i + 1];
                        break;
                    case "--http":
                        httpPort = int.Parse(args[i + 1]);
                        break;
                    default:
                        Console.Error.WriteLine("usage: GameServer [--state <player state .json>] [--save <file>] [--http <port>]");
                        return 2;
                }
            }
            Servers servers = new Servers(ServerState.Load(savePath != null && File.Exists(savePath) ? savePath : statePath), httpPort);
            servers.SavePath = savePath;
            servers.Start();
            servers.WaitForShutdown();
            servers.Stop();
            return 0;
        }
    }
}
