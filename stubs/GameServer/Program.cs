// Stand-in for the game's login and game servers: the console program started before the client.
// Usage: GameServer [--state <player state .json>] [--http <port>]
using System;
using System.IO;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string statePath = Path.Combine(AppContext.BaseDirectory, "state.json");
            int httpPort = 18081;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--state":
                        statePath = args[i + 1];
                        break;
                    case "--http":
                        httpPort = int.Parse(args[i + 1]);
                        break;
                    default:
                        Console.Error.WriteLine("usage: GameServer [--state <player state .json>] [--http <port>]");
                        return 2;
                }
            }
            Servers servers = new Servers(ServerState.Load(statePath), httpPort);
            servers.Start();
            servers.WaitForShutdown();
            servers.Stop();
            return 0;
        }
    }
}
