using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Media;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Global state of the program: settings-backed values, the lists shared by the chat handler,
/// the main window and the launcher, and small helper methods.
/// </summary>
internal static partial class AppState
{
    // Program folder and game folder; both end with a separator because callers append names.
    internal static string AppPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
    internal static string GameDirectory = AppPath;
    internal static string PrimaryGamePath;
    internal static string SecondaryGamePath;
    internal static string TertiaryGamePath;

    // Game keys; the selected game starts with one of them.
    internal static string PrimaryGame = "GAME1";
    internal static string SecondaryGame = "GAME2";
    internal static string TertiaryGame = "GAME3";
    internal static string GameId = PrimaryGame;
    internal static bool HasGameOne;
    internal static bool HasGameTwo;
    internal static bool HasGameThree;

    // Settings and texts.
    internal static IniFile Settings;
    internal static IniFile Translations;
    internal static bool OfflineMode;
    internal static bool LanMode;
    internal static bool AutoLogin;
    internal static string Nickname;
    internal static string PlayerName;
    internal static Random Rng = new Random();

    // Chat connection and windows.
    internal static ServerConnection Connection = new ServerConnection();
    internal static MainForm MainWindow;
    internal static Form CreateGameWindow;
    internal static string MainChannel;
    internal static string ChannelName;
    internal static string HostName;
    internal static string LocalAddress;
    internal static string DownloadUrl;
    internal static int ProtocolVersion;

    // Game room.
    internal static bool SessionActive;
    internal static bool SettingsReady = true;
    internal static bool StartupComplete;
    internal static bool InLobby;
    internal static bool InGame;
    internal static bool IsLocalGame;
    internal static bool SkipExitPrompt;
    internal static string SessionSeed;
    internal static string[] CurrentSettings;
    internal static readonly object SettingsLock = new object();
    internal static int SideIndex;
    internal static int SideCount;
    internal static int ColorIndex;
    internal static int PlayerCount;
    internal static List<RecordTypes.LineRecord> Participants = new List<RecordTypes.LineRecord>();
    internal static List<RecordTypes.LineRecord> ExtraPlayers = new List<RecordTypes.LineRecord>();
    internal static RecordTypes.LineRecord[] Slots = new RecordTypes.LineRecord[7];
    internal static List<RecordTypes.PairRecord> PlayerRecords = new List<RecordTypes.PairRecord>();
    internal static List<string> JoinedChannels = new List<string>();
    internal static List<string> MarkListOne = new List<string>();
    internal static List<string> MarkListTwo = new List<string>();
    internal static List<string> MarkListThree = new List<string>();
    internal static List<string> RequestedMaps = new List<string>();
    internal static List<string> LinkList = new List<string>();
    internal static string TextColorName;

    // Launch.
    internal static string ExecutableName;
    internal static string FirstDataChecksum;
    internal static string SecondDataChecksum;
    internal static string ExecutableChecksum;
    internal static string TunnelAddress;
    internal static string TunnelPort;
    internal static string FallbackTunnelAddress;
    internal static string FallbackTunnelPort;
    internal static int LocalGameId;
    internal static int ServerGameId;
    internal static bool UseLocalRandom;
    internal static bool ForceNonZeroLevel;
    internal static bool AnnouncementDisabled;
    internal static bool ExtraOptionOne;
    internal static bool ExtraOptionTwo;
    // The results grid after a game; no setting turns it off in this version.
    internal static bool GridEnabled = true;
    internal static bool FullScreenWindowedMode;
    internal static bool FullScreenWideMode;
    internal static bool TheaterDataAvailable;
    internal static bool PreviewEnabledTwo = true;
    internal static List<int> GameProcessIds = new List<int>();

    // Create-game dialog (MainForm2).
    internal static bool LoadSavedGames;
    internal static string LoadSavedGame = string.Empty;
    internal static string IRCServerParameters = string.Empty;
    internal static bool CreateGamePassword;
    internal static string CreatedGameName = string.Empty;
    internal static string CustomGameName = string.Empty;
    internal static bool UseGameChatSelection;
    internal static int GameChatDelay = 250;
    // The create-game list's first row: the tunnel server from the settings, in the row layout
    // of the other entries (address:port, then eleven more ';' fields).
    internal static string HostingMethod
    {
        get { return TunnelAddress + ":" + TunnelPort + new string(';', 11); }
    }
    internal static string GameLink = string.Empty;
    internal static string MatchesFileName = string.Empty;

    // Log file of the session.
    internal static string LogPrefix = string.Empty;

    // Values read from the settings file (UpdateLauncher.LoadSettings) and chat state.
    internal static string RoomModeKeys = string.Empty;
    internal static string RoomPassword = string.Empty;
    internal static string LanguageName;
    internal static string mb;
    internal static string ChatServerHost;
    internal static string SelectedLanAddress;
    internal static string LastReceivedLine;
    internal static string MainChannelKey;
    internal static string mp;
    internal static string PrimaryExecutableName;
    internal static string SecondaryExecutableName;
    internal static string mv;
    internal static string ForcedGameName;
    internal static string BackgroundImagePath;
    internal static string TertiaryExecutableName;
    internal static string TimeFormat;
    internal static string MapUploadUrl;
    internal static string MapDownloadUrl;
    internal static string ly = string.Empty;
    internal static bool FilterControlChars;
    internal static bool RegistryKeyMissing;
    internal static bool LoginSoundEnabled;
    internal static bool nu;
    internal static bool JoinSoundEnabled;
    internal static bool nw;
    internal static bool nx;
    internal static bool MessageSoundEnabled;
    internal static bool LeaveSoundEnabled;
    internal static bool KickSoundEnabled;
    internal static bool ob;
    internal static bool oc;
    internal static bool od;
    internal static bool ErrorSoundEnabled;
    internal static bool MentionSoundEnabled;
    internal static bool og;
    internal static bool oh;
    internal static bool OtherSoundsEnabled;
    internal static bool ShowHostingMessages;
    internal static bool ShowJoinMessages;
    internal static bool ShowLeaveMessages;
    internal static bool om;
    internal static bool oo;
    internal static bool ColoringEnabled;
    internal static bool ow;
    internal static bool oz;
    internal static bool JoinedAsGuest;
    internal static bool GameForced;
    internal static bool pf;
    internal static bool ph;
    internal static bool AlwaysOnTop;
    internal static bool pj;
    internal static bool pl;
    internal static bool BackgroundImageEnabled;
    internal static bool UseForcedGameChannel;
    internal static bool pr;
    internal static bool SettingsFileMissing;
    internal static bool pt;
    internal static int ConfirmedOptionsPage = -1;
    internal static int ListRefreshSeconds = 300;
    internal static int ChatServerPort = 6667;
    internal static int ReadyCount;
    internal static int RandomColorIndex;
    internal static int ControlsAlpha = 190;
    internal static Color ControlBackColor;
    internal static Color ListFontColor;
    internal static Font ListFont;
    internal static Thread ListRefreshThread;
    internal static readonly object MapListLock = new object();
    internal static List<string> SecondaryMapList = new List<string>();
    internal static List<string> PrimaryMapList = new List<string>();
    internal static List<string> TertiaryMapList = new List<string>();
    internal static List<string> PrimaryProfiles = new List<string>();
    internal static List<string> SecondaryProfiles = new List<string>();
    internal static List<string> TertiaryProfiles = new List<string>();
    internal static List<string> VersionsToCheck = new List<string>();
    internal static List<string> RoomListings = new List<string>();
    internal static List<string> TakenColors = new List<string>();
    internal static List<string> qu = new List<string>();
    internal static List<string> KnownMapHashes = new List<string>();
    internal static List<string> ExcludedMapHashes = new List<string>();
    internal static List<string> sb = new List<string>();
    internal static Dictionary<string, string> sa = new Dictionary<string, string>();

    // Hosts of users seen in the lobby, by nick, and hosts whose text is not shown.
    private static readonly Dictionary<string, string> UserHosts = new Dictionary<string, string>();
    private static readonly List<string> IgnoredHosts = new List<string>();
    private static TextWriter logWriter;
    private static readonly object ErrorLogLock = new object();

    /// <summary>
    /// The session's chat log, opened on first use in the logs folder.
    /// </summary>
    internal static TextWriter Logger
    {
        get
        {
            if (logWriter == null)
            {
                try
                {
                    string folder = AppPath + Path.Combine(Messages.DataFolder, Messages.LogsFolder) + Path.DirectorySeparatorChar;
                    Directory.CreateDirectory(folder);
                    StreamWriter writer = new StreamWriter(folder + LogPrefix + DateTime.Now.ToString(StringTable2.GetString(1198124115)) + ".txt", true);
                    writer.AutoFlush = true;
                    logWriter = TextWriter.Synchronized(writer);
                }
                catch
                {
                    return TextWriter.Null;
                }
            }
            return logWriter;
        }
    }

    /// <summary>
    /// Handler for exceptions no one caught on a thread: logs and shows the error.
    /// </summary>
    internal static void HandleException(object sender, UnhandledExceptionEventArgs e)
    {
        Exception ex = e.ExceptionObject as Exception ?? new Exception(Convert.ToString(e.ExceptionObject));
        LogException(ex, new string[0]);
        ShowException(ex);
    }

    /// <summary>
    /// Handler for exceptions no one caught on the UI thread: logs and shows the error.
    /// </summary>
    internal static void HandleException(object sender, ThreadExceptionEventArgs e)
    {
        LogException(e.Exception, new string[0]);
        ShowException(e.Exception);
    }

    private static void ShowException(Exception ex)
    {
        try
        {
            using (Form owner = new Form())
            {
                owner.TopMost = true;
                MessageBox.Show(owner, ex.Message, Messages.ErrorTitle);
            }
        }
        catch { }
    }

    /// <summary>
    /// Appends an exception with its context values to the error log file.
    /// </summary>
    internal static void LogException(Exception ex, string[] details)
    {
        try
        {
            string folder = AppPath + Path.Combine(Messages.DataFolder, Messages.LogsFolder) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            string text = DateTime.Now.ToString("u") + " " + Messages.Version + " " + string.Join(" ", details) + Environment.NewLine + ex + Environment.NewLine;
            lock (ErrorLogLock)
            {
                File.AppendAllText(folder + Messages.ErrorLogFile, text);
            }
        }
        catch { }
    }

    /// <summary>
    /// Plays the sound of an event when its setting is on; the file is the event's name with
    /// ".wav" in the sounds folder.
    /// </summary>
    internal static void PlaySound(string name)
    {
        if (!IsSoundEnabled(name))
        {
            return;
        }
        try
        {
            string path = AppPath + Path.Combine(Messages.DataFolder, Messages.SoundsFolder) + Path.DirectorySeparatorChar + name + ".wav";
            if (File.Exists(path))
            {
                new SoundPlayer(path).Play();
            }
        }
        catch { }
    }

    // The sound settings are read in LoadSettings under the event names as keys.
    private static bool IsSoundEnabled(string name)
    {
        if (name == StringTable2.GetString(1198096064)) return ob;
        if (name == StringTable2.GetString(1198067348)) return MentionSoundEnabled;
        if (name == StringTable2.GetString(1198067563)) return MessageSoundEnabled;
        if (name == StringTable2.GetString(1198067580)) return od;
        if (name == StringTable2.GetString(1198067532)) return oc;
        if (name == StringTable2.GetString(1198067545)) return nw;
        if (name == StringTable2.GetString(1198096087)) return ErrorSoundEnabled;
        if (name == StringTable2.GetString(1198067501)) return nx;
        if (name == StringTable2.GetString(1198067494)) return JoinSoundEnabled;
        if (name == StringTable2.GetString(1198067515)) return oh;
        if (name == StringTable2.GetString(1198067464)) return KickSoundEnabled;
        if (name == StringTable2.GetString(1198067485)) return LoginSoundEnabled;
        if (name == StringTable2.GetString(1198067473)) return LeaveSoundEnabled;
        if (name == StringTable2.GetString(1198067690)) return og;
        if (name == StringTable2.GetString(1198067704)) return nu;
        return OtherSoundsEnabled;
    }

    /// <summary>
    /// True when the nick hosts the channel: a room channel is named
    /// prefix + game + "_" + host nick + "_" + number (see MainForm.StartNewSession).
    /// </summary>
    internal static bool IsHost(string nick, string channel)
    {
        if (string.IsNullOrEmpty(nick) || string.IsNullOrEmpty(channel))
        {
            return false;
        }
        int end = channel.LastIndexOf('_');
        if (end < 0)
        {
            return false;
        }
        return channel.Substring(0, end).ToLower().EndsWith("_" + nick.ToLower());
    }

    /// <summary>
    /// The nick without the channel status marker the server puts in front of it.
    /// </summary>
    internal static string GetDisplayName(string name)
    {
        foreach (string marker in new string[] { StringTable2.GetString(1198064181), StringTable2.GetString(1198066524), StringTable2.GetString(1198067229) })
        {
            if (name.StartsWith(marker))
            {
                return name.Substring(marker.Length);
            }
        }
        return name;
    }

    // The colour codes a chat line may carry after the colour marker (see MainForm.DrawChatLine).
    private static readonly string[] ColorCodes = new string[]
    {
        StringTable2.GetString(1198066368), StringTable2.GetString(1198066395), StringTable2.GetString(1198066386),
        StringTable2.GetString(1198066341), StringTable2.GetString(1198066364), StringTable2.GetString(1198066359),
        StringTable2.GetString(1198066318), StringTable2.GetString(1198066305), StringTable2.GetString(1198066328),
        StringTable2.GetString(1198066323), StringTable2.GetString(1198066538), StringTable2.GetString(1198066557),
        StringTable2.GetString(1198071713), StringTable2.GetString(1198071736), StringTable2.GetString(1198071731),
        StringTable2.GetString(1198071690), StringTable2.GetString(1198069862), StringTable2.GetString(1198071444),
        StringTable2.GetString(1198094539), StringTable2.GetString(1198094531), StringTable2.GetString(1198094555),
        StringTable2.GetString(1198094547), StringTable2.GetString(1198094507), StringTable2.GetString(1198094499),
        StringTable2.GetString(1198094523), StringTable2.GetString(1198094515), StringTable2.GetString(1198071660)
    };

    /// <summary>
    /// A list line without the colour codes it carries.
    /// </summary>
    internal static string StripFormatting(string text)
    {
        foreach (string code in ColorCodes)
        {
            text = text.Replace(StringTable2.GetString(1198066548) + code, string.Empty);
        }
        return text.Trim();
    }

    /// <summary>
    /// A listing field with formatting and extra spaces removed.
    /// </summary>
    internal static string CleanText(string text)
    {
        return string.Join(" ", StripFormatting(text).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>
    /// True for a version a player reported that differs from the program's own.
    /// </summary>
    internal static bool IsOutdated(string version)
    {
        return !string.IsNullOrEmpty(version) && version != Messages.Version;
    }

    /// <summary>
    /// Hex SHA-1 over the contents of the files in order (missing files are skipped), then the
    /// extra text when given.
    /// </summary>
    internal static string ComputeChecksum(string[] files, string extra)
    {
        using (SHA1 sha = SHA1.Create())
        {
            foreach (string file in files)
            {
                if (File.Exists(file))
                {
                    byte[] data = File.ReadAllBytes(file);
                    sha.TransformBlock(data, 0, data.Length, null, 0);
                }
            }
            byte[] tail = extra == null ? new byte[0] : Encoding.UTF8.GetBytes(extra);
            sha.TransformFinalBlock(tail, 0, tail.Length);
            StringBuilder hex = new StringBuilder(40);
            foreach (byte b in sha.Hash)
            {
                hex.Append(b.ToString("x2"));
            }
            return hex.ToString();
        }
    }

    /// <summary>
    /// The key of a room channel, derived from its name so that host and joiners agree.
    /// </summary>
    internal static string GetChannelKey(string channel)
    {
        return ComputeChecksum(new string[0], channel.ToLower()).Substring(0, 8);
    }

    /// <summary>
    /// Extracts an archive into the folder (extract) or copies the file into it. True on success.
    /// </summary>
    internal static bool InstallFile(string source, string folder, bool extract)
    {
        try
        {
            folder = folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            if (!extract)
            {
                File.Copy(source, folder + Path.GetFileName(source), true);
                return true;
            }
            using (ZipArchive archive = ZipFile.OpenRead(source))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.Combine(folder, entry.FullName);
                    if (entry.Name.Length == 0)
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
            return true;
        }
        catch (Exception ex)
        {
            LogException(ex, new string[] { source, folder });
            return false;
        }
    }

    /// <summary>
    /// Downloads a text file and splits it; null when the download fails.
    /// </summary>
    internal static string[] ReadFile(string url, char[] separators)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(url).Split(separators, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Splits one line of the update list into its fields.
    /// </summary>
    internal static string[] SplitUpdateLine(string line)
    {
        return line.Trim().Split(',');
    }

    /// <summary>
    /// Round-trip time to the host in milliseconds, -1 when it does not answer.
    /// </summary>
    internal static int GetPingTime(string host)
    {
        try
        {
            using (Ping ping = new Ping())
            {
                PingReply reply = ping.Send(host, 2000);
                return reply.Status == IPStatus.Success ? (int)reply.RoundtripTime : -1;
            }
        }
        catch
        {
            return -1;
        }
    }

    /// <summary>
    /// A copy of a bitmap that can be drawn on.
    /// </summary>
    internal static Bitmap CopyBitmap(Bitmap source)
    {
        return new Bitmap(source);
    }

    private static readonly Dictionary<string, Bitmap> Icons = new Dictionary<string, Bitmap>();

    /// <summary>
    /// The icon for a player's client key: a picture of that name in the data folder, else
    /// the default placeholder.
    /// </summary>
    internal static Bitmap GetIcon(string key)
    {
        lock (Icons)
        {
            Bitmap icon;
            if (!Icons.TryGetValue(key, out icon))
            {
                string path = AppPath + Messages.DataFolder + Path.DirectorySeparatorChar + key + ".png";
                try
                {
                    icon = File.Exists(path) ? new Bitmap(path) : Resources2.GetBitmapResource1();
                }
                catch
                {
                    icon = Resources2.GetBitmapResource1();
                }
                Icons[key] = icon;
            }
            return icon;
        }
    }

    /// <summary>
    /// A picture from the game folder, or the placeholder picture when there is none.
    /// </summary>
    internal static Bitmap GetThumbnail(string name)
    {
        try
        {
            return new Bitmap(GameDirectory + name);
        }
        catch
        {
            return Resources2.GetBitmapResource1();
        }
    }

    /// <summary>
    /// True when a process of that name runs; kill ends them.
    /// </summary>
    internal static bool IsProcessRunning(string name, bool kill)
    {
        bool found = false;
        foreach (Process process in Process.GetProcessesByName(name))
        {
            found = true;
            if (kill)
            {
                try
                {
                    process.Kill();
                }
                catch { }
            }
        }
        return found;
    }

    /// <summary>
    /// Lists the words of a chat line that are web links in LinkList, each once, for Open links.
    /// </summary>
    internal static void OpenLinks(string[] words)
    {
        lock (LinkList)
        {
            foreach (string word in words)
            {
                Uri uri;
                if (Uri.TryCreate(word, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) && !LinkList.Contains(word))
                {
                    LinkList.Add(word);
                }
            }
        }
    }

    /// <summary>
    /// Fills a game's map list with one listing line per map file in its folder:
    /// folder;file;category;comment;author;created;checksum (of the map and its companion file, as
    /// the launcher checks it).
    /// </summary>
    internal static void LoadMapList(string directory, string gameKey)
    {
        List<string> list = gameKey == PrimaryGame ? PrimaryMapList : gameKey == SecondaryGame ? SecondaryMapList : TertiaryMapList;
        List<string> lines = new List<string>();
        try
        {
            foreach (string file in Directory.GetFiles(directory, "*" + Path.GetExtension(Messages.MapFileName), SearchOption.AllDirectories))
            {
                if (Path.GetFileName(file).Equals(Messages.MapFileName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                string folder = Path.GetDirectoryName(file).Substring(directory.TrimEnd(Path.DirectorySeparatorChar).Length).TrimStart(Path.DirectorySeparatorChar);
                if (folder.Length > 0)
                {
                    folder += Path.DirectorySeparatorChar;
                }
                lines.Add(folder + ";" + Path.GetFileName(file) + ";" + gameKey + ";;;" + File.GetLastWriteTime(file).ToString("yyyy-MM-dd") + ";" + ComputeChecksum(new string[] { file, file.Substring(0, file.Length - 3) + StringTable2.GetString(1198095642) }, null));
            }
        }
        catch (Exception ex)
        {
            LogException(ex, new string[] { directory });
        }
        lock (MapListLock)
        {
            list.Clear();
            list.AddRange(lines);
        }
    }

    /// <summary>
    /// Saves the settings file of the game to the program folder as well, so the next start
    /// finds them there.
    /// </summary>
    internal static void SaveGameSettings(string game)
    {
        if (Settings == null || GameDirectory == AppPath)
        {
            return;
        }
        try
        {
            File.Copy(GameDirectory + Messages.SettingsFile, AppPath + Messages.SettingsFile, true);
        }
        catch { }
    }

    /// <summary>
    /// Stores the room choices a player announced (mode, level, format, column).
    /// </summary>
    internal static void SaveComboState(string nick, string mode, string level, string format, string column)
    {
        lock (sa)
        {
            sa[nick] = mode + " " + level + " " + format + " " + column;
        }
    }

    /// <summary>
    /// Tells the room about one computer player (the add command the room handler reads).
    /// </summary>
    internal static void AnnounceComputerPlayer(RecordTypes.LineRecord slot)
    {
        string code;
        if (slot.Key.StartsWith(StringTable2.GetString(1198094883) + MainWindow.ListModeCombo.Items[0].ToString()))
        {
            code = StringTable2.GetString(1198071444);
        }
        else if (slot.Key.StartsWith(StringTable2.GetString(1198094883) + MainWindow.ListModeCombo.Items[1].ToString()))
        {
            code = StringTable2.GetString(1198094539);
        }
        else
        {
            code = StringTable2.GetString(1198094531);
        }
        // The key is prefix + list mode + separator + id + suffix (SetupForm, the room handler).
        string separator = StringTable2.GetString(1198094907);
        string part = slot.Key.Substring(slot.Key.LastIndexOf(separator) + separator.Length);
        string id = part.Substring(0, part.Length - StringTable2.GetString(1198094860).Length);
        string space = StringTable2.GetString(1198096043);
        Connection.WriteLine(StringTable2.GetString(1198070389) + ChannelName + space + StringTable2.GetString(1198070060) + StringTable2.GetString(1198064626)
            + space + id + space + code + space + StringMapper.ToCultureCode(slot.Category) + space + StringMapper.ToFallbackCode(slot.Value)
            + space + (slot.Detail == Messages.RandomText ? StringTable2.GetString(1198071660) : slot.Detail)
            + space + (slot.Owner == Messages.RandomText ? StringTable2.GetString(1198094507) : slot.Owner));
    }

    /// <summary>
    /// The host sends the room settings to the channel again (also the room's reload button).
    /// </summary>
    internal static void Reload()
    {
        if (MainWindow != null && IsHost(PlayerName, ChannelName))
        {
            Connection.WriteLine(StringTable2.GetString(1198070389) + ChannelName + StringTable2.GetString(1198124216) + MainWindow.BuildSettingsString());
        }
    }

    /// <summary>
    /// Drops a player who left from the room's roster and ready slots.
    /// </summary>
    internal static void RemovePlayer(string nick)
    {
        lock (Participants)
        {
            Participants.RemoveAll(p => p.Key == nick);
        }
        lock (Slots)
        {
            for (int i = 0; i < Slots.Length; i++)
            {
                if (Slots[i].Key == nick)
                {
                    lock (TakenColors)
                    {
                        TakenColors.Remove(Slots[i].Value);
                    }
                    Array.Clear(Slots, i, 1);
                }
            }
        }
        lock (sa)
        {
            sa.Remove(nick);
        }
    }

    /// <summary>
    /// Remembers the host a user connects from.
    /// </summary>
    internal static void RecordHost(string nick, string host)
    {
        lock (UserHosts)
        {
            UserHosts[nick] = host;
        }
    }

    /// <summary>
    /// True when text from this host is not shown.
    /// </summary>
    internal static bool IsIgnored(string host)
    {
        lock (IgnoredHosts)
        {
            return IgnoredHosts.Contains(host);
        }
    }

    /// <summary>
    /// Writes a room chat line to the session log.
    /// </summary>
    internal static void WriteLog(string line)
    {
        Logger.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + line);
    }

    /// <summary>
    /// Join check worker: drops from VersionsToCheck every recorded version that matches the program's own,
    /// so what is left after the wait is the players with another version.
    /// </summary>
    internal static void VerifyVersions()
    {
        lock (VersionsToCheck)
        {
            VersionsToCheck.RemoveAll(version => !IsOutdated(version));
        }
    }

    /// <summary>
    /// Second join worker.
    /// </summary>
    internal static void QuietTask()
    {
        VerifyVersions();
    }

    /// <summary>
    /// Starts an update-only run of the program.
    /// </summary>
    internal static void Sync()
    {
        try
        {
            Process.Start(Application.ExecutablePath, Messages.UpdateOnlySwitch);
        }
        catch (Exception ex)
        {
            LogException(ex, new string[0]);
        }
    }

    /// <summary>
    /// Ends the session on exit: stops the game list refresh, leaves the server and closes the log.
    /// </summary>
    internal static void Shutdown()
    {
        try
        {
            if (ListRefreshThread != null)
            {
                ListRefreshThread.Abort();
            }
        }
        catch { }
        try
        {
            if (!OfflineMode)
            {
                Connection.Disconnect(Messages.Version);
            }
        }
        catch { }
        if (logWriter != null)
        {
            logWriter.Close();
            logWriter = null;
        }
    }

    /// <summary>
    /// Ends the game processes started by the launcher.
    /// </summary>
    internal static void KillGameProcesses()
    {
        lock (GameProcessIds)
        {
            foreach (int id in GameProcessIds)
            {
                try
                {
                    Process.GetProcessById(id).Kill();
                }
                catch { }
            }
            GameProcessIds.Clear();
        }
    }

    /// <summary>
    /// Ends the primary game: the started processes and any process of its executable.
    /// </summary>
    internal static void KillPrimaryGame()
    {
        KillGameProcesses();
        IsProcessRunning(Path.GetFileNameWithoutExtension(PrimaryExecutableName), true);
    }

    /// <summary>
    /// Refreshes the game list every px seconds while no game runs.
    /// </summary>
    internal static void RefreshListLoop()
    {
        while (true)
        {
            Thread.Sleep(ListRefreshSeconds * 1000);
            if (!InGame)
            {
                try
                {
                    Connection.WriteLine(StringTable2.GetString(1198124255));
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// Keeps the server connection alive from sign-in as the connection's one keep-alive thread,
    /// which each list end replaces; when the list end has started one already, this one ends.
    /// </summary>
    internal static void RunKeepAlive()
    {
        if (Interlocked.CompareExchange(ref Connection.keepAliveThread, Thread.CurrentThread, null) == null)
        {
            Connection.SendKeepAlive();
        }
    }

    /// <summary>
    /// Thread restarted on each user list reply: asks again after px seconds.
    /// </summary>
    internal static void RefreshListLater()
    {
        Thread.Sleep(ListRefreshSeconds * 1000);
        if (!InGame)
        {
            Connection.WriteLine(StringTable2.GetString(1198124255));
        }
    }

    /// <summary>
    /// Joiner of a room: after the names, stores the room as the selected one once the window
    /// has settled.
    /// </summary>
    internal static void SaveRoomSelectionLater()
    {
        Thread.Sleep(1000);
        if (MainWindow != null && MainWindow.IsHandleCreated)
        {
            MainWindow.BeginInvoke(new MethodInvoker(() => MainWindow.SaveSelection(ChannelName)));
        }
    }

    /// <summary>
    /// Status text of the create-game dialog, kept in the session log.
    /// </summary>
    internal static void LogStatusText(string text)
    {
        Logger.WriteLine(text);
    }
}
