// Entry of the loopback stand-ins. One program, three roles:
//   Hosts.exe chat [port] [lobby]      stands in for a game's chat server (ChatServer.cs)
//   Hosts.exe http [port] [root]       stands in for the update mirror, tool downloads, map
//                                      upload/download and the tunnel server (HttpHost.cs)
//   Hosts.exe game [args...]           stands in for the game executable and the map tools
//                                      (GameStandIn.cs); a copy under any other file name acts
//                                      as the game with all its arguments.
// Everything listens on or talks to 127.0.0.1 only.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

internal static class Program
{
    private static int Main(string[] args)
    {
        string ownName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
        if (!string.Equals(ownName, "Hosts", StringComparison.OrdinalIgnoreCase))
        {
            return GameStandIn.Run(args);
        }

        string mode = args.Length > 0 ? args[0] : string.Empty;
        string[] rest = args.Skip(1).ToArray();
        switch (mode)
        {
            case "chat":
                ChatServer.Run(rest.Length > 0 ? int.Parse(rest[0]) : 6667, rest.Length > 1 ? rest[1] : StringTable2.GetString(1198064145) + "lobby");
                return 0;
            case "http":
                HttpHost.Run(rest.Length > 0 ? int.Parse(rest[0]) : 8080, rest.Length > 1 ? rest[1] : "install-mirror");
                return 0;
            case "game":
                return GameStandIn.Run(rest);
            default:
                Console.Error.WriteLine("usage: Hosts.exe chat [port] | http [port] [root] | game [args]");
                return 2;
        }
    }
}
