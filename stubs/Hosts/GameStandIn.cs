// Stands in for the game executable (started by GameLauncher as GameDirectory + ExecutableName,
// working folder = the game folder) and for the external map tools (started from MainForm.EventHandlers.cs): it
// appends its arguments, working folder, the folder's files and the spawn settings file to a log
// beside itself (<own file name>.log), and, when a spawn settings file is there (a game start),
// writes the results file that GridForm reads after the game. Then it exits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

internal static class GameStandIn
{
    // Messages.SpawnIniFile: the settings file GameLauncher writes before the start.
    private const string SpawnFile = "spawn.ini";

    // GameLauncher's spawn file: main section and the player-name key; other players' sections
    // are OtherSection + 1..7.
    private static readonly string MainSection = StringTable2.GetString(1198071094);
    private static readonly string OtherSection = StringTable2.GetString(1198069341);
    private static readonly string NameKey = StringTable2.GetString(1198070284);

    // The results file in the game folder (MainForm.RestoreAfterGame opens GridForm when it is
    // there) and the number of GridForm's columns.
    private static readonly string ResultsFile = StringTable2.GetString(1198073504);
    private const int ColumnCount = 8;

    public static int Run(string[] args)
    {
        string self = Assembly.GetEntryAssembly().Location;
        string folder = Environment.CurrentDirectory;
        string spawnPath = Path.Combine(folder, SpawnFile);

        StringBuilder log = new StringBuilder();
        log.AppendLine("started " + DateTime.Now.ToString("s") + " as " + Path.GetFileName(self));
        log.AppendLine("arguments: " + string.Join(" ", args));
        log.AppendLine("working folder: " + folder);
        foreach (string file in Directory.GetFiles(folder).OrderBy(f => f))
        {
            log.AppendLine("file: " + Path.GetFileName(file) + " " + new FileInfo(file).Length);
        }
        if (File.Exists(spawnPath))
        {
            string spawn = File.ReadAllText(spawnPath);
            log.AppendLine("--- " + SpawnFile);
            log.AppendLine(spawn.TrimEnd());
            log.AppendLine("---");
            WriteResults(Path.Combine(folder, ResultsFile), Players(spawn));
            log.AppendLine("wrote " + ResultsFile);
        }
        File.AppendAllText(self + ".log", log.ToString());
        return 0;
    }

    /// <summary>Player names from the spawn file: the main section's first, then the others.</summary>
    private static List<string> Players(string spawn)
    {
        List<string> players = new List<string>();
        string section = string.Empty;
        foreach (string raw in spawn.Split('\n'))
        {
            string line = raw.Trim();
            if (line.StartsWith("[") && line.EndsWith("]"))
            {
                section = line.Substring(1, line.Length - 2);
            }
            else if (line.StartsWith(NameKey + "=") && (section == MainSection || section.StartsWith(OtherSection)))
            {
                string name = line.Substring(NameKey.Length + 1).Trim();
                if (name.Length > 0)
                {
                    players.Add(name);
                }
            }
        }
        return players;
    }

    /// <summary>One line per player, as GridForm reads it: the name, then a small number for each
    /// of the grid's eight columns, separated by ';'.</summary>
    private static void WriteResults(string path, List<string> players)
    {
        StringBuilder results = new StringBuilder();
        for (int row = 0; row < players.Count; row++)
        {
            results.Append(players[row]);
            for (int column = 0; column < ColumnCount; column++)
            {
                results.Append(";" + ((row + 1) * (column + 1)));
            }
            results.AppendLine();
        }
        File.WriteAllText(path, results.ToString());
    }
}
