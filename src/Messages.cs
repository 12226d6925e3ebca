using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

/// <summary>
/// The program's texts, file and folder names and command-line switches. The texts are
/// assignable: LoadLanguage replaces them from a language file, which keys each text by its field name.
/// Names, switches and values are readonly.
/// </summary>
internal static partial class Messages
{
    // Texts shown to the user: messages, captions, labels and formats.

    /// <summary>Caption of error boxes and prefix of error lines in the chat lists.</summary>
    public static string ErrorTitle = "Error";

    /// <summary>Main window title; LAN mode prefixes it, the lobby appends the user count.</summary>
    public static string TitleText = "Lobby";

    /// <summary>Shown when an action needs the chat connection (or an offline room) and there is none.</summary>
    public static string NoSessionMessage = "You are not connected.";

    /// <summary>Random choice in the side and colour lists, and the empty value of a player slot.</summary>
    public static string RandomText = "Random";

    /// <summary>Nick used when none is left; {0} is a four-digit number.</summary>
    public static string DefaultNameFormat = "Player{0}";

    // Right-click menu of the chat input box.
    public static string bwx = "Undo";
    public static string bwu = "Cut";
    public static string bwt = "Copy";
    public static string bwv = "Paste";
    public static string bwy = "Delete";
    public static string bww = "Select All";

    // Lobby and chat lines.
    /// <summary>Startup line in the lobby log.</summary>
    public static string bxq = "Welcome to the lobby.";
    /// <summary>Shown when the window is scaled (display DPI not 100%).</summary>
    public static string bxf = "Your display scaling is not 100%; some parts of the window may not fit.";
    /// <summary>{0} = the nick that was taken, {1} = the new nick.</summary>
    public static string bre = "The name {0} is taken; you are now {1}.";
    /// <summary>{0} = the player who hosts a game (the game name follows in brackets).</summary>
    public static string bpx = "{0} is hosting a game";
    /// <summary>{0} = the player who joined (the location follows in brackets).</summary>
    public static string bqe = "{0} has joined";
    /// <summary>{0} = the player who left (a reason may follow).</summary>
    public static string bqt = "{0} has left";
    /// <summary>{0} = old nick, {1} = new nick.</summary>
    public static string brf = "{0} is now known as {1}.";
    /// <summary>{0} = who removed, {1} = who was removed.</summary>
    public static string bqi = "{1} was removed by {0}.";
    /// <summary>{0} = who changed the rights, {1} = whose rights changed.</summary>
    public static string bqj = "{0} changed the rights of {1}.";
    /// <summary>{0} = sender of a whispered line.</summary>
    public static string bqk = "{0} whispers:";
    /// <summary>{0} = the nick that is away.</summary>
    public static string brd = "{0} is away.";
    /// <summary>The server refused a line.</summary>
    public static string bxc = "The server did not accept your message.";
    /// <summary>Label before a player's info in a lookup.</summary>
    public static string bqa = "Info:";
    /// <summary>Label before a player's details in a lookup.</summary>
    public static string bxa = "Details:";
    /// <summary>{0} = idle time.</summary>
    public static string brb = "idle {0}";
    /// <summary>{0} = sign-on time.</summary>
    public static string brc = "signed on {0}";
    /// <summary>A value that is not known.</summary>
    public static string bqx = "unknown";

    // Names of the three games, shown with a hosted game.
    public static string bqu = "First game";
    public static string bqv = "Second game";
    public static string bqw = "Third game";

    // Joining a game.
    public static string bpw = "The game has already started.";
    public static string bqf = "The game is full.";
    public static string bxr = "The host does not let you join this game.";
    public static string bqh = "This game cannot be joined.";
    public static string bqn = "Select a game first.";
    public static string bta = "Leave your current game first.";
    /// <summary>{0} = the host.</summary>
    public static string bqo = "Game of {0}";
    public static string btb = "Your game version differs from the host's.";
    public static string bpy = "Your program version differs from the host's.";
    /// <summary>{0} = own version, {1} = the host, {2} = the host's version.</summary>
    public static string bpz = "You have version {0}; {1} uses version {2}.";
    public static string bqc = "Your game program differs from the host's.";
    public static string bqb = "Your game data files differ from the host's.";
    /// <summary>{0} = the address being pinged.</summary>
    public static string bxg = "Checking the connection to {0}. Join this game?";
    public static string bxi = "You did not join the game.";
    /// <summary>{0} = the host.</summary>
    public static string btc = "Your files could not be matched with {0}'s game.";
    /// <summary>{0} = the host.</summary>
    public static string btd = "{0} may use modified files.";
    public static string bte = "Modified files can break the game.";
    public static string btf = "Show the list of differing files?";

    // Game room.
    public static string bst = "At least two players are needed.";
    public static string bsu = "The game is already running. Close it first.";
    public static string bsv = "Choose a colour first.";
    public static string bsw = "Choose a map first.";
    public static string bsx = "You are ready. Waiting for the other players.";
    public static string bsy = "You are the only player. Start anyway?";
    public static string bsz = "Start game";
    public static string bql = "The game program was not found in the game folder.";
    public static string bxo = "Map not verified";
    public static string bxn = "The map could not be verified. Start anyway?";
    /// <summary>Action button text while the chosen map is previewed.</summary>
    public static string PreviewButtonText = "Checking map...";
    /// <summary>First entry of the profile list.</summary>
    public static string bwo = "Default";
    public static string bwp = "Donate";

    // Side names of the games (ResolveCulture); brz is the extra choice.
    public static string btj = "Side 1";
    public static string btk = "Side 2";
    public static string btl = "Side 3";
    public static string btm = "Side 4";
    public static string btn = "Side 5";
    public static string bto = "Side 6";
    public static string btp = "Side 7";
    public static string btq = "Side 8";
    public static string brz = "Observer";

    // Colour names (ResolveFallbackCulture).
    public static string btr = "Gold";
    public static string bts = "Red";
    public static string btt = "Blue";
    public static string btu = "Green";
    public static string btv = "Orange";
    public static string btw = "Teal";
    public static string btx = "Purple";
    public static string bty = "Pink";

    // Game launch.
    public static string TunnelFallbackNotice = "The tunnel server did not answer; the fallback server is used.";
    /// <summary>Followed by a space and the file name.</summary>
    public static string FileNotFoundText = "File not found:";
    public static string ModifiedFilesText = "Game files changed since the game was joined. The program closes.";
    public static string ModifiedFilesCaption = "Modified files";

    // Start and profile.
    public static string AlreadyRunning = "The program is already running for this game.";
    public static string NameRequired = "Please enter a name.";
    public static string NoNetworkAddress = "No network address was found for LAN play.";
    public static string brj = "The game is not set up yet.";
    public static string brk = "Start the game once to set it up.";
    public static string brl = "Open the game setup now?";

    // Update and downloads.
    public static string bwh = "Update";
    public static string bwi = "Checking for updates...";
    /// <summary>Prefix of the current file's progress.</summary>
    public static string bwf = "File:";
    /// <summary>Prefix of the total progress.</summary>
    public static string bwg = "Total:";
    public static string bwj = "The update could not be completed.";
    public static string bsh = "Downloading";
    public static string bsi = "Download failed";
    public static string bsj = "Download cancelled.";
    public static string bsk = "Download complete.";
    public static string bsm = "Extracting";

    // Tools.
    /// <summary>{0} = MissingToolArg.</summary>
    public static string MissingToolFormat = "{0} is not installed. Download it now?";
    public static string MissingToolArg = "The tool";
    public static string MissingToolTitle = "Tool missing";

    // Exit, dialogs and viewer.
    public static string ExitPrompt = "Do you really want to quit?";
    public static string ExitTitle = "Quit";
    public static string ConfirmPrompt = "Do you want to continue?";
    /// <summary>{0} = the file's path.</summary>
    public static string FileReadError = "Could not read {0}.";
    /// <summary>{0} = the player's name.</summary>
    public static string CustomGame = "{0}'s game";
    /// <summary>{0} = the game's partner.</summary>
    public static string CancelGameChatWith = "Checking the connection to {0}. Keep this game?";
    public static string NoGameSelected = "No game is selected.";
    /// <summary>Argument of the About window's title format.</summary>
    public static string bve = "Client";
    /// <summary>About window button.</summary>
    public static string brp = "Close";

    // Values and protocol words.

    /// <summary>This program's version, compared with a host's.</summary>
    public static readonly string Version = "1.0";
    /// <summary>Sender host whose lines to a channel count as private lines.</summary>
    public static readonly string ServicesHost = "services";
    /// <summary>Replaces the marker in a whispered line.</summary>
    public static readonly string WhisperMarkerReplacement = " ";

    // Command-line switches.
    /// <summary>Start offline.</summary>
    public static readonly string OfflineSwitch = "-offline";
    /// <summary>Skip the update check.</summary>
    public static readonly string NoUpdateSwitch = "-noupdate";
    /// <summary>Only update, then exit.</summary>
    public static readonly string UpdateOnlySwitch = "-updateonly";

    // Files in the program folder (the callers add the folder, which ends in a separator).
    /// <summary>The settings file.</summary>
    public static readonly string SettingsFile = "settings.ini";
    /// <summary>This program's file.</summary>
    public static readonly string ProgramFile = "Client.exe";
    /// <summary>A downloaded new build, swapped in at start.</summary>
    public static readonly string UpdateFile = "ClientUpdate.exe";
    /// <summary>Probe file for write access.</summary>
    public static readonly string WriteTestFile = "writetest.tmp";
    /// <summary>File written at every start from Resources2.GetBytesResource5.</summary>
    public static readonly string ResourceFile = "resource.dat";
    /// <summary>Opened when the second game is not set up.</summary>
    public static readonly string SetupProgram = "setup.exe";

    // Folders under the program folder (joined with Path.Combine; callers add the separator).
    public static readonly string DataFolder = "Data";
    /// <summary>Settings subfolder of DataFolder.</summary>
    public static readonly string SettingsFolder = "Settings";
    /// <summary>Language files subfolder of DataFolder.</summary>
    public static readonly string LanguagesFolder = "Languages";
    /// <summary>Map preview assets subfolder of DataFolder.</summary>
    public static readonly string PreviewsFolder = "Previews";
    /// <summary>The second game's preview colour settings, in the previews folder.</summary>
    public static readonly string MapColorsFile = "colors.ini";
    public static readonly string LogsFolder = "Logs";
    /// <summary>Folder of the sound files under the data folder.</summary>
    public static readonly string SoundsFolder = "Sounds";
    /// <summary>File in the logs folder that unexpected errors are appended to.</summary>
    public static readonly string ErrorLogFile = "error.log";
    public static readonly string ToolsFolder = "Tools";
    // Subfolders of DataFolder that old folders move into; their role is not known, so each
    // is named after its member.
    public static readonly string bud = "bud";
    public static readonly string bue = "bue";
    public static readonly string buf = "buf";
    public static readonly string bug = "bug";
    public static readonly string bul = "bul";
    public static readonly string bum = "bum";

    // Files in the settings subfolder.
    /// <summary>The update list, also fetched from each mirror.</summary>
    public static readonly string UpdateListFile = "files.txt";
    /// <summary>Default background image.</summary>
    public static readonly string BackgroundImageFile = "background.png";
    /// <summary>Settings file opened as AppState.Translations.</summary>
    public static readonly string LocalSettingsFile = "local.ini";
    /// <summary>Checksums that pass the map scan, one a line.</summary>
    public static readonly string ExemptListFile = "exempt.txt";

    // Tools, each in its own folder under ToolsFolder.
    public static readonly string MixToolFolder = "MixTool";
    public static readonly string MixToolExe = "MixTool.exe";
    public static readonly string MapEditorFolder = "MapEditor";
    public static readonly string MapEditorExe = "MapEditor.exe";
    public static readonly string ScenarioToolFolder = "ScenarioTool";
    public static readonly string ScenarioToolExe = "ScenarioTool.exe";

    // Files in the game folder.
    public static readonly string SpawnIniFile = "spawn.ini";
    public static readonly string MapFileName = "spawnmap.map";
    /// <summary>The map's companion file.</summary>
    public static readonly string MapExtraFileName = "spawnmap.dat";
    // The two game data files whose checksums are compared: the first game's and the others'.
    public static readonly string PrimaryDataFile1 = "data1.mix";
    public static readonly string PrimaryDataFile2 = "data2.mix";
    public static readonly string AlternateDataFile1 = "data1.dat";
    public static readonly string AlternateDataFile2 = "data2.dat";

    /// <summary>
    /// Update mirrors, each ending in '/'. Stands in for the hidden mirror list: read from the
    /// settings file (main section, key UpdateMirrors, separated by ';'); none by default.
    /// </summary>
    public static string[] MirrorUrls
    {
        get
        {
            return AppState.Settings.GetValue(StringTable2.GetString(1198071094), "UpdateMirrors", string.Empty)
                .Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }

    /// <summary>Section of a language file that holds the texts, keyed by member name.</summary>
    public static readonly string LanguageSection = "Messages";

    /// <summary>The built-in texts, kept so a later language file without a text restores it.</summary>
    private static Dictionary<string, string> defaultTexts;

    /// <summary>
    /// Loads the language file at path as AppState.Translations and takes from its section
    /// LanguageSection every text (assignable string field) it holds; a missing file or key gives
    /// the built-in text.
    /// </summary>
    public static void LoadLanguage(string path)
    {
        AppState.Translations = new IniFile(path, false, ConfigFileFormat.Standard, Encoding.Default);
        FieldInfo[] fields = typeof(Messages).GetFields(BindingFlags.Public | BindingFlags.Static);
        if (defaultTexts == null)
        {
            defaultTexts = new Dictionary<string, string>();
            foreach (FieldInfo field in fields)
            {
                if (!field.IsInitOnly && field.FieldType == typeof(string))
                {
                    defaultTexts[field.Name] = (string)field.GetValue(null);
                }
            }
        }
        foreach (FieldInfo field in fields)
        {
            if (defaultTexts.ContainsKey(field.Name))
            {
                field.SetValue(null, AppState.Translations.GetValue(LanguageSection, field.Name, defaultTexts[field.Name]));
            }
        }
    }
}
