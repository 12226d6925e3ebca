/*
 * Main runs the launcher's startup sequence. It checks that the program folder can be written,
 * tidies old file locations and swaps in a downloaded update. It then settles which of three games
 * is in use, records its path and loads a language, before handling switches, the update dialog,
 * settings, a possible font install, the profile dialog and the main window. The steps share state
 * through static AppState members, chiefly AppState.Settings, an IniFile that many steps read and
 * write and that MoveLegacyFiles may replace. Several exits restart this executable with
 * Messages.NoUpdateSwitch and return, so the new process skips the update check and continues
 * where this one stopped.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// Static class for handling functionalities regarding program start.
/// </summary>
internal static class UpdateLauncher
{
    public static Mutex SingleInstanceMutex;

    /// <summary>
    /// Fills path with the folder for the given folder id; InstallFont calls it with a
    /// 260-character buffer and reads the result with ToString.
    /// </summary>
    [DllImport("shfolder.dll", CharSet=CharSet.Auto)]
    private static extern int SHGetFolderPath(IntPtr hwndOwner, int folder, IntPtr token, int flags, StringBuilder path);
    /// <summary>
    /// Registers a font resource file for the current session; InstallFont calls it right after
    /// CreateScalableFontResource has built that file.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern int AddFontResource(string fileName);
    /// <summary>
    /// Builds a font resource file from a font file; InstallFont passes 0 as the first argument and
    /// an empty current path.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern int CreateScalableFontResource(uint hidden, string fontResource, string fontFile, string currentPath);
    /// <summary>
    /// Used once, by InstallFont, to broadcast a message after the font has been registered.
    /// </summary>
    [DllImport("user32.dll", CharSet=CharSet.Auto)]
    private static extern int SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// The main method.
    /// </summary>
    /// <param name="args">Arguments.</param>
    [STAThread]
    private static void Main(string[] args)
    {
        // Registered before anything else, so exceptions thrown by every later step, including the
        // file work below, reach AppState.HandleException.
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(AppState.HandleException);
        // Application.ThreadException covers exceptions raised on the Windows Forms UI thread,
        // which do not reach the AppDomain handler above.
        Application.ThreadException += new ThreadExceptionEventHandler(AppState.HandleException);

        // Must run before the first window is created; the message boxes below come after it, so
        // the order holds.
        Application.SetCompatibleTextRenderingDefault(false);

        // Taken before the settings file is opened and saved below, so the flag reflects the
        // folder as it was at launch.
        AppState.SettingsFileMissing = !File.Exists(AppState.GameDirectory + Messages.SettingsFile);

        try
        {
            // Writes the bundled bytes to the resource file on every start, replacing any existing
            // copy; any failure is ignored and startup continues.
            File.WriteAllBytes(AppState.GameDirectory + Messages.ResourceFile, Resources2.GetBytesResource5());
        }
        catch { }
        // Opened here so that the Save in the next block doubles as part of the write test.
        AppState.Settings = new IniFile(AppState.GameDirectory + Messages.SettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);

        ProcessStartInfo startInfo;

        // Saving the settings and writing then deleting a test file proves the program folder is
        // writable; any exception from these three calls leads to the catch.
        try
        {
            AppState.Settings.Save();
            File.WriteAllText(AppState.GameDirectory + Messages.WriteTestFile, StringTable2.GetString(1198115124));
            File.Delete(AppState.GameDirectory + Messages.WriteTestFile);
        }
        catch (Exception ex)
        {
            // Shows the exception text plus an explanation, then starts this same executable again
            // with the same arguments through the shell verb below; this process always returns.
            MessageBox.Show(ex.Message + Environment.NewLine + StringTable2.GetString(1198115081), StringTable2.GetString(1198096087));

            startInfo = new ProcessStartInfo();
            // Verb is only honoured when UseShellExecute is true, so this line is needed for the
            // relaunch to use the verb.
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            startInfo.FileName = Application.ExecutablePath;
            if (args != null && args.Length > 0)
                startInfo.Arguments = String.Join(StringTable2.GetString(1198096043), args);
            startInfo.Verb = StringTable2.GetString(1198115203);

            try
            {
                // A failed start, such as a refused prompt, only shows its message; the return
                // below still ends this process.
                Process.Start(startInfo);
            }
            catch (Exception startException)
            {
                MessageBox.Show(startException.Message);
            }
            return;
        }

        // Runs before the self-update check, so old folders and files are already moved when the
        // new build starts. It may replace AppState.Settings if an old settings file is found.
        MoveLegacyFiles();

        // An update file means a new build is waiting: the running executable is moved to a backup
        // name, the update file takes the executable's path, and the new build is started, after
        // which this process returns. The backup name is the program file name without extension
        // plus a suffix from the string table, built the same way here and in the cleanup loop
        // below.
        if (File.Exists(AppState.GameDirectory + Messages.UpdateFile))
        {
            try
            {
                // File.Move throws when the destination exists, so a backup left over from an
                // earlier update is removed first.
                if (File.Exists(AppState.GameDirectory + Path.GetFileNameWithoutExtension(Messages.ProgramFile) + StringTable2.GetString(1198115223)))
                {
                    try
                    {
                        File.Delete(AppState.GameDirectory + Path.GetFileNameWithoutExtension(Messages.ProgramFile) + StringTable2.GetString(1198115223));
                    }
                    catch (Exception ex)
                    {
                        // A failed delete is only reported; the move below then throws on the
                        // existing file and that error is reported by the outer catch.
                        MessageBox.Show(ex.Message, Messages.ErrorTitle);
                    }
                }
                // The running executable is moved rather than overwritten, which frees its path
                // for the update file in the next step.
                File.Move(Application.ExecutablePath, AppState.GameDirectory + Path.GetFileNameWithoutExtension(Messages.ProgramFile) + StringTable2.GetString(1198115223));
                File.Move(AppState.GameDirectory + Messages.UpdateFile, Application.ExecutablePath);
                // NoUpdateSwitch stops the freshly installed build from running the update check
                // again right away.
                Process.Start(Application.ExecutablePath, Messages.NoUpdateSwitch);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Messages.ErrorTitle);
            }
            return;
        }

        // The backup may still be locked while the old process exits, so deletion is retried: up
        // to 20 passes, each followed by a 100 ms sleep, about 2 seconds at most. The loop stops
        // once the file is gone; if it goes on the third pass the loop ends after three sleeps,
        // 300 ms. Errors are swallowed.
        for (int n = 0; n < 20 && File.Exists(AppState.GameDirectory + Path.GetFileNameWithoutExtension(Messages.ProgramFile) + StringTable2.GetString(1198115223)); n++)
        {
            try
            {
                File.Delete(AppState.GameDirectory + Path.GetFileNameWithoutExtension(Messages.ProgramFile) + StringTable2.GetString(1198115223));
            }
            catch { }
            Thread.Sleep(100);
        }

        string gameSetting;

        // A non-empty value for this key forces the game; the raw value stays in gameSetting for
        // the checks below.
        AppState.GameForced = (gameSetting = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198115432), String.Empty)).Length > 0;

        if (AppState.GameForced)
        {
            // Normalises the value, e.g. "ab;c d" becomes "ab:c_d".
            gameSetting = gameSetting.Replace(';', ':').Replace(' ', '_');

            // The forced value must have at least 3 characters and start with one of the three
            // game ids; otherwise a message is shown and the program exits.
            if (gameSetting.Length < 3 || (!gameSetting.StartsWith(AppState.PrimaryGame) && !gameSetting.StartsWith(AppState.TertiaryGame) && !gameSetting.StartsWith(AppState.SecondaryGame)))
            {
                MessageBox.Show(StringTable2.GetString(1198115447), StringTable2.GetString(1198096087));
                return;
            }

            // GameId keeps at most the first 8 characters, e.g. a 10-character value is cut to 8
            // and a 5-character one is kept whole. ForcedGameName defaults to that id and
            // UseForcedGameChannel to false.
            AppState.GameId = gameSetting.Length > 8 ? gameSetting.Substring(0, 8) : gameSetting;
            AppState.ForcedGameName = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198115548), AppState.GameId);
            AppState.UseForcedGameChannel = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198115499), false);
        }
        else
        {
            // Without an explicit setting, the game is detected from files in the program folder.
            // The check for SecondaryGame comes first, TertiaryGame needs both files, and PrimaryGame is the fallback.
            if (File.Exists(AppState.GameDirectory + StringTable2.GetString(1198115461)))
                AppState.GameId = AppState.SecondaryGame;
            else
            {
                if (File.Exists(AppState.GameDirectory + StringTable2.GetString(1198115477)) && File.Exists(AppState.GameDirectory + StringTable2.GetString(1198115684)))
                    AppState.GameId = AppState.TertiaryGame;
                else
                    AppState.GameId = AppState.PrimaryGame;
            }
        }

        // Only an id equal to one of the three game ids records a path; a forced id longer than
        // the base id, such as one with a suffix, matches none of these branches.
        if (AppState.GameId == AppState.PrimaryGame)
        {
            // Stores this folder under the game's path key, so later launches from any folder can
            // read it back below; a failed save is ignored and the value stays in memory.
            AppState.Settings.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198115697), AppState.GameDirectory);

            try
            {
                AppState.Settings.Save();
            }
            catch { }
        }
        else if (AppState.GameId == AppState.SecondaryGame)
        {
            AppState.Settings.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198115650), AppState.GameDirectory);

            try
            {
                AppState.Settings.Save();
            }
            catch { }
        }
        else if (AppState.GameId == AppState.TertiaryGame)
        {
            AppState.Settings.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198115627), AppState.GameDirectory);

            try
            {
                AppState.Settings.Save();
            }
            catch { }
        }

        AppState.SaveGameSettings(AppState.GameId);

        // All three paths are read back, not just the current one, so paths recorded by earlier
        // launches count too; each HasGame flag is true when its path is non-empty, and
        // LoadGameData relies on both.
        AppState.PrimaryGamePath = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198115697), String.Empty);
        AppState.HasGameOne = AppState.PrimaryGamePath.Length > 0;

        AppState.SecondaryGamePath = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198115650), String.Empty);
        AppState.HasGameTwo = AppState.SecondaryGamePath.Length > 0;

        AppState.TertiaryGamePath = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198115627), String.Empty);
        AppState.HasGameThree = AppState.TertiaryGamePath.Length > 0;

        // Needs AppState.Settings and GameDirectory from above; it may store a language in the
        // settings on first run.
        DetectLanguage();

        // For PrimaryGame the listed file must exist in the program folder, otherwise startup stops.
        if (AppState.GameId == AppState.PrimaryGame && !File.Exists(AppState.GameDirectory + StringTable2.GetString(1198115633)))
        {
            MessageBox.Show(Messages.bql, Messages.ErrorTitle);
            return;
        }

        // StartsWith makes forced ids built from SecondaryGame plus a suffix take this check as
        // well.
        if (AppState.GameId.StartsWith(AppState.SecondaryGame))
        {
            // The game's own settings file is opened with the same options as the program
            // settings.
            IniFile iniFile = new IniFile(AppState.GameDirectory + StringTable2.GetString(1198115586), false, ConfigFileFormat.Standard, Encoding.Default);

            // For SecondaryGame an empty value in that key of the game's own settings file stops startup. The
            // user may open the given target first, but the program exits either way.
            if (iniFile.GetValue(StringTable2.GetString(1198115820), StringTable2.GetString(1198095478), String.Empty) == String.Empty)
            {
                if (MessageBox.Show(Messages.brj + StringTable2.GetString(1198096043) + Messages.brk + Environment.NewLine + Messages.brl, Messages.ErrorTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        Process.Start(Messages.SetupProgram);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                return;
            }
        }

        // Each switch must match exactly; unknown arguments are ignored and the three switches can
        // be combined.
        bool skipUpdateCheck = false, updateOnly = false;

        foreach (string arg in args)
        {
            if (arg == Messages.OfflineSwitch)
                AppState.OfflineMode = true;
            else if (arg == Messages.NoUpdateSwitch)
                skipUpdateCheck = true;
            else if (arg == Messages.UpdateOnlySwitch)
                updateOnly = true;
        }

        if (!skipUpdateCheck)
        {
            // OK ends this process, after a restart with NoUpdateSwitch unless updateOnly is set.
            // Ignore lets startup continue, and every other result ends the program.
            using (UpdateForm updateForm = new UpdateForm())
            {
                if (updateForm.ShowDialog() == DialogResult.OK)
                {
                    if (!updateOnly)
                    {
                        // Game settings are saved before the new process starts, so it reads the
                        // current values.
                        AppState.SaveGameSettings(AppState.GameId);

                        try
                        {
                            Process.Start(Application.ExecutablePath, Messages.NoUpdateSwitch);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, Messages.ErrorTitle);
                        }
                    }
                    return;
                }

                if (updateForm.DialogResult != DialogResult.Ignore)
                    return;
            }
        }

        // With UpdateOnlySwitch the program stops here even when the dialog returned Ignore or the
        // check was skipped.
        if (updateOnly)
        {
            return;
        }

        // LoadSettings sets AppState.RegistryKeyMissing, which the next line reads.
        LoadSettings();

        // The && means InstallFont runs only when the key is missing. A true result restarts the
        // program so the new process starts with the font installed; if that start throws, startup
        // simply continues in this process.
        if (AppState.RegistryKeyMissing && InstallFont())
        {
            try
            {
                Process.Start(Application.ExecutablePath, Messages.NoUpdateSwitch);
                return;
            }
            catch { }
        }

        using (ProfileForm profileForm = new ProfileForm())
        {
            // Cancelling the profile dialog ends the program before any game data is loaded.
            if (profileForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
        }

        LoadGameData();

        // MainForm2 is created after the main form; Application.Run returns once the main form
        // closes, and Main then ends.
        AppState.MainWindow = new MainForm();
        // The create-game dialog; a game start and a failed join close it.
        AppState.CreateGameWindow = new MainForm2();
        Application.Run(AppState.MainWindow);
    }

    /// <summary>
    /// Determines the language from the settings or, if none is set,
    /// from the current culture, and loads the matching text file.
    /// </summary>
    private static void DetectLanguage()
    {
        // Detection runs only while no language is stored. The first part of the culture name is
        // matched against eight codes, with a default name for no match, and the result is saved
        // so detection happens once.
        if (AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126454), String.Empty) == String.Empty)
        {
            string cultureLanguage = String.Empty;

            try
            {
                // Split('-')[0] yields the whole name when it has no '-', and an empty culture
                // name gives an empty string, which falls through to the default.
                cultureLanguage = Thread.CurrentThread.CurrentCulture.ToString().Split('-')[0];
            }
            catch { }

            string languageName = String.Empty;

            if (cultureLanguage == StringTable2.GetString(1198115808))
                languageName = StringTable2.GetString(1198115768);
            else if (cultureLanguage == StringTable2.GetString(1198115835))
                languageName = StringTable2.GetString(1198115726);
            else if (cultureLanguage == StringTable2.GetString(1198115826))
                languageName = StringTable2.GetString(1198115740);
            else if (cultureLanguage == StringTable2.GetString(1198115781))
                languageName = StringTable2.GetString(1198115730);
            else if (cultureLanguage == StringTable2.GetString(1198115804))
                languageName = StringTable2.GetString(1198113889);
            else if (cultureLanguage == StringTable2.GetString(1198115799))
                languageName = StringTable2.GetString(1198113910);
            else if (cultureLanguage == StringTable2.GetString(1198115758))
                languageName = StringTable2.GetString(1198113866);
            else if (cultureLanguage == StringTable2.GetString(1198115745))
                languageName = StringTable2.GetString(1198113886);

            if (languageName == String.Empty)
            {
                // The same default is used as the fallback value when the language is read back
                // below.
                languageName = StringTable2.GetString(1198126407);
            }

            AppState.Settings.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198126454), languageName);

            try
            {
                AppState.Settings.Save();
            }
            catch { }
        }

        // Read back from the settings so a stored choice is used whether or not detection ran
        // above.
        AppState.LanguageName = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126454), StringTable2.GetString(1198126407));

        // The path is formed by appending to AppState.GameDirectory with no separator, as
        // everywhere in this class, so GameDirectory must already end in one.
        Messages.LoadLanguage(AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.LanguagesFolder) + Path.DirectorySeparatorChar + AppState.LanguageName + StringTable2.GetString(1198066686));
    }

    /// <summary>
    /// Reads the program settings.
    /// </summary>
    private static void LoadSettings()
    {
        try
        {
            // Flag is true when the registry key is missing or cannot be read; it decides whether
            // the font install is tried. The key is only looked at, so it is closed again.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StringTable2.GetString(1198113837)))
            {
                AppState.RegistryKeyMissing = key == null;
            }
        }
        catch
        {
            AppState.RegistryKeyMissing = true;
        }

        // OtherSoundsEnabled is always true and is not read from the settings; the sound flags
        // that follow come from one section, with Join and Leave defaulting to false and the
        // others to true.
        AppState.OtherSoundsEnabled = true;
        AppState.ob = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198096064), true);
        AppState.MentionSoundEnabled = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067348), true);
        AppState.MessageSoundEnabled = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067563), true);
        AppState.od = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067580), true);
        AppState.oc = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067532), true);
        AppState.nw = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067545), true);
        AppState.ErrorSoundEnabled = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198096087), true);
        AppState.nx = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067501), true);
        AppState.JoinSoundEnabled = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067494), false);
        AppState.oh = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067515), true);
        AppState.KickSoundEnabled = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067464), true);
        AppState.LoginSoundEnabled = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067485), true);
        AppState.LeaveSoundEnabled = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067473), false);
        AppState.og = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067690), true);
        AppState.nu = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198067704), true);

        AppState.PrimaryExecutableName = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198113804), StringTable2.GetString(1198067841));
        AppState.SecondaryExecutableName = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198113815), StringTable2.GetString(1198114042));
        AppState.TertiaryExecutableName = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198113994), StringTable2.GetString(1198113966));
        // Clamped to 3..999 seconds: a stored 2000 becomes 999, 0 becomes 3, and a missing key
        // gives 300.
        AppState.ListRefreshSeconds = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198113979), 300);
        if (AppState.ListRefreshSeconds > 999)
            AppState.ListRefreshSeconds = 999;
        if (AppState.ListRefreshSeconds < 3)
            AppState.ListRefreshSeconds = 3;

        // Values outside 0..100 are reset to 4 rather than clamped, e.g. 150 and -1 both give 4,
        // while 0 is kept.
        WindowManager.MaxWindows = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198113949), 4);
        if (WindowManager.MaxWindows < 0 || WindowManager.MaxWindows > 100)
            WindowManager.MaxWindows = 4;

        AppState.ShowJoinMessages = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114146), false);

        AppState.ShowHostingMessages = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114120), true);
        AppState.ShowLeaveMessages = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114089), false);
        AppState.om = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114103), true);
        AppState.oo = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114077), true);
        // ExtraOptionOne is always true and is not read from the settings.
        AppState.ExtraOptionOne = true;
        AppState.ExtraOptionTwo = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198068840), false);

        AppState.ow = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114286), true);
        AppState.oz = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114292), true);

        AppState.FilterControlChars = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114269), false);

        // The filter is only switched on here; a false setting leaves the encoder as it already
        // is.
        if (AppState.FilterControlChars)
            Encoder.EnableFilter();

        AppState.ColoringEnabled = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114213), true);

        AppState.mb = AppState.Settings.GetValue(StringTable2.GetString(1198113849), StringTable2.GetString(1198114231), StringTable2.GetString(1198114182));

        AppState.FullScreenWideMode = AppState.Settings.GetValue(StringTable2.GetString(1198114403), StringTable2.GetString(1198114381), false);
        AppState.pf = AppState.Settings.GetValue(StringTable2.GetString(1198114403), StringTable2.GetString(1198114375), false);
        AppState.FullScreenWindowedMode = AppState.Settings.GetValue(StringTable2.GetString(1198114403), StringTable2.GetString(1198114385), false);
        AppState.ph = AppState.Settings.GetValue(StringTable2.GetString(1198114403), StringTable2.GetString(1198114336), true);
        AppState.AlwaysOnTop = AppState.Settings.GetValue(StringTable2.GetString(1198114403), StringTable2.GetString(1198114319), false);
        AppState.pj = AppState.Settings.GetValue(StringTable2.GetString(1198114403), StringTable2.GetString(1198114335), false);

        AppState.pr = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198071047), false);
        AppState.pt = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114542), false);
        AppState.pl = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114559), false);
        AppState.BackgroundImageEnabled = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114501), true);

        // The default points into the data settings folder, where MoveLegacyFiles moves the
        // background image.
        AppState.BackgroundImagePath = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114472), AppState.GameDirectory +
            Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + Path.DirectorySeparatorChar + Messages.BackgroundImageFile);
        // A fixed string is appended to whatever base is read, custom values included.
        AppState.DownloadUrl = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114482), StringTable2.GetString(1198114452)) +
            StringTable2.GetString(1198114686);
        AppState.TunnelAddress = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114572), StringTable2.GetString(1198114581));
        AppState.TunnelPort = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114801), StringTable2.GetString(1198114782));
        AppState.FallbackTunnelAddress = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198114751), StringTable2.GetString(1198114698));
        AppState.FallbackTunnelPort = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198112865), StringTable2.GetString(1198112837));
        AppState.MatchesFileName = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198112810), StringTable2.GetString(1198112782));
        AppState.MapUploadUrl = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198113015), StringTable2.GetString(1198112990));
        AppState.MapDownloadUrl = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198112944), StringTable2.GetString(1198112921));
        AppState.ChatServerHost = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198113138), StringTable2.GetString(1198063641));
        // mainChannelName is used to build AppState.MainChannel below, and str1 becomes
        // AppState.MainChannelKey.
        string mainChannelName=AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198113089), StringTable2.GetString(1198113065));
        string str1 = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198113087), StringTable2.GetString(1198113024));
        // Valid range is 0..255; any other value, e.g. 300, is reset to 190.
        AppState.ControlsAlpha = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198113041), 190);
        if (AppState.ControlsAlpha < 0 || AppState.ControlsAlpha > 255)
            AppState.ControlsAlpha = 190;

        // The chat port is fixed and not read from the settings.
        AppState.ChatServerPort = 6667;

        // The game id is appended to mainChannelName only when the game was forced by setting and the related
        // option is on.
        AppState.MainChannel = AppState.GameForced && AppState.UseForcedGameChannel ? mainChannelName + StringTable2.GetString(1198069178) + AppState.GameId : mainChannelName;
        AppState.MainChannelKey = str1;
        AppState.mp = StringTable2.GetString(1198094539);
        AppState.LocalGameId = 8054;
        AppState.SettingsReady = true;
        AppState.ChannelName = StringTable2.GetString(1198071366);
        // HostName starts out equal to the channel just computed.
        AppState.HostName = AppState.MainChannel;

        AppState.ConfirmedOptionsPage = -1;

        try
        {
            string timePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

            // A short time pattern that begins with the given text gets its first character
            // doubled, e.g. "h:mm" becomes "hh:mm". The trial format throws for an invalid
            // pattern, in which case AppState.TimeFormat stays as it was.
            if (timePattern.StartsWith(StringTable2.GetString(1198113275)))
                timePattern = timePattern[0] + timePattern;

            DateTime.Now.ToString(timePattern);

            AppState.TimeFormat = timePattern;
        }
        catch { }

        // Opened from the data settings folder, where MoveLegacyFiles moves the local settings
        // file.
        AppState.Translations = new IniFile(AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.SettingsFolder) +
            Path.DirectorySeparatorChar + Messages.LocalSettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);

        // When this file exists, its settings are patched. Each edit fills a value only when it is
        // empty, missing, or still equal to the listed default, so values the user has changed are
        // kept.
        if (File.Exists(AppState.GameDirectory + StringTable2.GetString(1198124324)))
        {
            IniFile i1 = new IniFile(AppState.GameDirectory + StringTable2.GetString(1198124324), false, ConfigFileFormat.Standard, Encoding.Default);

            if (i1.GetValue(StringTable2.GetString(1198124337), StringTable2.GetString(1198095478), String.Empty) == String.Empty)
            {
                i1.SetString(StringTable2.GetString(1198124337), StringTable2.GetString(1198095478), StringTable2.GetString(1198124295));
                // The second key gets one of two strings depending on whether a third key still
                // equals its default; a missing third key reads as that default and so picks the
                // first string.
                i1.SetString(StringTable2.GetString(1198124337), StringTable2.GetString(1198095459), i1.GetValue(StringTable2.GetString(1198124337),
                    StringTable2.GetString(1198113266), StringTable2.GetString(1198071444)) == StringTable2.GetString(1198071444) ?
                    StringTable2.GetString(1198124313) : StringTable2.GetString(1198113245));
            }

            if (i1.GetValue(StringTable2.GetString(1198113239), StringTable2.GetString(1198113190), StringTable2.GetString(1198113206)) ==
                StringTable2.GetString(1198113206))
            {
                i1.SetString(StringTable2.GetString(1198113239), StringTable2.GetString(1198113190), StringTable2.GetString(1198113161));
            }

            if (!File.Exists(AppState.GameDirectory + StringTable2.GetString(1198113152)) &&
                !File.Exists(AppState.GameDirectory + StringTable2.GetString(1198113169)))
            {
                // A null default tells a missing key apart from one stored as an empty string;
                // only a missing key is filled, and only when neither of the two files above
                // exists.
                if (i1.GetValue(StringTable2.GetString(1198124337), StringTable2.GetString(1198113379), null) == null)
                {
                    i1.SetString(StringTable2.GetString(1198124337), StringTable2.GetString(1198113379), StringTable2.GetString(1198113396));
                }
            }

            try
            {
                // Saved whether or not anything changed; a failed save is ignored.
                i1.Save();
            }
            catch { }

            // This file is read with ConfigFileFormat.dsv rather than the Standard format used
            // elsewhere.
            IniFile i2 = new IniFile(AppState.GameDirectory + StringTable2.GetString(1198113359), false, ConfigFileFormat.dsv, Encoding.Default);
            int n = i2.GetValue(StringTable2.GetString(1198113375), StringTable2.GetString(1198113363), 0);
            // A value of 0 is left alone, and so is a missing key (read as 0); any other value
            // under 60, including negatives, is raised to 60.
            if (n != 0 && n < 60)
            {
                i2.SetInt(StringTable2.GetString(1198113375), StringTable2.GetString(1198113363), 60);
            }

            try
            {
                i2.Save();
            }
            catch { }
        }

        Helpers.ClearDetails();
    }

    /// <summary>
    /// For each game that has a recorded path, or that was forced with a matching id prefix, loads
    /// its map list from the recorded path or, failing that, from GameDirectory; it then reads the
    /// exempt list.
    /// </summary>
    private static void LoadGameData()
    {
        if (AppState.HasGameOne || (AppState.GameForced && AppState.GameId.StartsWith(AppState.PrimaryGame)))
        {
            // When both conditions hold, the recorded path wins over GameDirectory.
            string gamePath = AppState.HasGameOne ? AppState.PrimaryGamePath : AppState.GameDirectory;

            AppState.LoadMapList(gamePath, AppState.PrimaryGame);

            // PrimaryGame also loads preview assets and SecondaryGame preview colours, each from
            // the previews folder under its path, while TertiaryGame gets only its map list.
            MapRenderer.LoadAssets(gamePath + Path.Combine(Messages.DataFolder, Messages.PreviewsFolder) + Path.DirectorySeparatorChar);
        }

        if (AppState.HasGameTwo || (AppState.GameForced && AppState.GameId.StartsWith(AppState.SecondaryGame)))
        {
            string gamePath = AppState.HasGameTwo ? AppState.SecondaryGamePath : AppState.GameDirectory;

            AppState.LoadMapList(gamePath, AppState.SecondaryGame);

            MapLoader.LoadPreviewColors(gamePath + Path.Combine(Messages.DataFolder, Messages.PreviewsFolder) + Path.DirectorySeparatorChar);
        }

        if (AppState.HasGameThree || (AppState.GameForced && AppState.GameId.StartsWith(AppState.TertiaryGame)))
        {
            string gamePath = AppState.HasGameThree ? AppState.TertiaryGamePath : AppState.GameDirectory;

            AppState.LoadMapList(gamePath, AppState.TertiaryGame);
        }

        // Only lines of exactly 40 characters are added; lines are not trimmed, so one with a
        // trailing space has 41 and is skipped.
        string fileName = AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + Path.DirectorySeparatorChar + Messages.ExemptListFile;
        if (File.Exists(fileName))
        {
            try
            {
                // A read error ends reading silently, and lines added before it stay in the list.
                using (StreamReader sr= new StreamReader(fileName))
                {
                    string line;

                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.Length == 40)
                        {
                            ScanReport.ExemptTargets.Add(line);
                        }
                    }
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Installs the bundled font into the system fonts folder if it is not there yet.
    /// </summary>
    private static bool InstallFont()
    {
        // 260 characters is the usual path buffer size for SHGetFolderPath.
        StringBuilder pathBuilder = new StringBuilder(260);

        try
        {
            // The catch covers a call that throws, such as a DLL or entry point that cannot be
            // loaded, and then no install is tried.
            SHGetFolderPath(System.IntPtr.Zero, 20, System.IntPtr.Zero, 0, pathBuilder);
        }
        catch
        {
            return false;
        }

        string path = pathBuilder.ToString();
        // The font file and its resource file are both expected directly in the folder returned
        // above.
        string fontPath = path + System.IO.Path.DirectorySeparatorChar + StringTable2.GetString(1198113318);
        string fontResourcePath = path + System.IO.Path.DirectorySeparatorChar + StringTable2.GetString(1198113328);

        // When the font file already exists nothing is done and the method returns false, so Main
        // does not restart.
        if (!File.Exists(fontPath))
        {
            try
            {
                string stagingFolder = AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + Path.DirectorySeparatorChar;
                // Usually already created by MoveLegacyFiles, but created here too in case that
                // step failed.
                if (!Directory.Exists(stagingFolder))
                {
                    Directory.CreateDirectory(stagingFolder);
                }

                // File.Create truncates, so an older, longer staged file keeps none of its bytes.
                using (BinaryWriter writer = new BinaryWriter(File.Create(stagingFolder + StringTable2.GetString(1198113282))))
                {
                    writer.Write(Resources2.GetBytesResource3());
                    writer.Flush();
                }

                // The font is staged in the settings subfolder first and then handed to
                // AppState.InstallFile with the Fonts folder as target; the staged copy is deleted on
                // either outcome.
                if (AppState.InstallFile(stagingFolder + StringTable2.GetString(1198113282), path, false))
                {
                    // Builds the font resource file at fontResourcePath from the font now at fontPath, and
                    // AddFontResource then registers it for this session; the registry value makes
                    // the font survive a reboot.
                    CreateScalableFontResource(0, fontResourcePath, fontPath, "");
                    AddFontResource(fontResourcePath);
                    Microsoft.Win32.Registry.SetValue(StringTable2.GetString(1198113517), StringTable2.GetString(1198113441), StringTable2.GetString(1198113318), Microsoft.Win32.RegistryValueKind.String);
                    SendMessage(new System.IntPtr(0xFFFF), 0x1D, new System.IntPtr(0), new System.IntPtr(0)); // Notifies the system of a change.
                    File.Delete(stagingFolder + StringTable2.GetString(1198113282));

                    // True only when the font file is really in the fonts folder afterwards, which
                    // is what makes Main restart.
                    if (File.Exists(fontPath))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    File.Delete(stagingFolder + StringTable2.GetString(1198113282));
                }
            }
            catch { }
        }

        // Reached when the font already exists, when AppState.InstallFile fails, or when any step
        // above throws.
        return false;
    }

    /// <summary>
    /// Moves old folders and files from GameDirectory into the data folder layout, deletes some
    /// obsolete folders, and swaps in a settings file from an old location. Each step has its own
    /// try, so one failure skips only that step, while a failure creating the two base folders
    /// skips them all. Main calls it after the write test and before the update check.
    /// </summary>
    private static void MoveLegacyFiles()
    {
        try
        {
            // The data folder and its settings subfolder are created first because the moves below
            // need their parent folders to exist.
            if (!Directory.Exists(AppState.GameDirectory + Messages.DataFolder))
            {
                Directory.CreateDirectory(AppState.GameDirectory + Messages.DataFolder);
            }

            if (!Directory.Exists(AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.SettingsFolder)))
            {
                Directory.CreateDirectory(AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.SettingsFolder));
            }

            try
            {
                if (Directory.Exists(AppState.GameDirectory + StringTable2.GetString(1198113432)))
                {
                    // Directory.Move throws when the destination already exists; the catch then
                    // leaves the old folder where it is. The same applies to each move below.
                    Directory.Move(AppState.GameDirectory + StringTable2.GetString(1198113432), AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.LanguagesFolder));
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(AppState.GameDirectory + StringTable2.GetString(1198113636)))
                {
                    Directory.Move(AppState.GameDirectory + StringTable2.GetString(1198113636), AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.bud));
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(AppState.GameDirectory + StringTable2.GetString(1198113654)))
                {
                    Directory.Move(AppState.GameDirectory + StringTable2.GetString(1198113654), AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.bue));
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(AppState.GameDirectory + StringTable2.GetString(1198113631)))
                {
                    Directory.Move(AppState.GameDirectory + StringTable2.GetString(1198113631), AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.buf));
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(AppState.GameDirectory + StringTable2.GetString(1198113579)))
                {
                    Directory.Move(AppState.GameDirectory + StringTable2.GetString(1198113579), AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.bug));
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(AppState.GameDirectory + StringTable2.GetString(1198113594)))
                {
                    Directory.Move(AppState.GameDirectory + StringTable2.GetString(1198113594), AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.PreviewsFolder));
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(AppState.GameDirectory + StringTable2.GetString(1198113539)))
                {
                    Directory.Move(AppState.GameDirectory + StringTable2.GetString(1198113539), AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.bul));
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(AppState.GameDirectory + StringTable2.GetString(1198113556)))
                {
                    Directory.Move(AppState.GameDirectory + StringTable2.GetString(1198113556), AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.bum));
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(AppState.GameDirectory + StringTable2.GetString(1198113771)))
                {
                    // Deleted recursively with all contents; a folder of this name is removed both
                    // at the top level and inside the data folder.
                    Directory.Delete(AppState.GameDirectory + StringTable2.GetString(1198113771), true);
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(AppState.GameDirectory + Path.Combine(Messages.DataFolder, StringTable2.GetString(1198113771))))
                {
                    Directory.Delete(AppState.GameDirectory + Path.Combine(Messages.DataFolder, StringTable2.GetString(1198113771)), true);
                }
            }
            catch { }
            try
            {
                if (Directory.Exists(AppState.GameDirectory + StringTable2.GetString(1198113781)))
                {
                    Directory.Delete(AppState.GameDirectory + StringTable2.GetString(1198113781), true);
                }
            }
            catch { }
            try
            {
                if (File.Exists(AppState.GameDirectory + StringTable2.GetString(1198124562)))
                {
                    // File.Move does not overwrite, so when the target already exists the old file
                    // stays in place; the same holds for the file moves below.
                    File.Move(AppState.GameDirectory + StringTable2.GetString(1198124562), AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + Path.DirectorySeparatorChar +
                        StringTable2.GetString(1198124562));
                }
            }
            catch { }
            try
            {
                if (File.Exists(AppState.GameDirectory + Messages.BackgroundImageFile))
                {
                    File.Move(AppState.GameDirectory + Messages.BackgroundImageFile, AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + Path.DirectorySeparatorChar +
                        Messages.BackgroundImageFile);
                }
            }
            catch { }
            try
            {
                if (File.Exists(AppState.GameDirectory + StringTable2.GetString(1198064956)))
                {
                    File.Move(AppState.GameDirectory + StringTable2.GetString(1198064956), AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + Path.DirectorySeparatorChar +
                        StringTable2.GetString(1198064956));
                }
            }
            catch { }
            try
            {
                if (File.Exists(AppState.GameDirectory + Messages.LocalSettingsFile))
                {
                    File.Move(AppState.GameDirectory + Messages.LocalSettingsFile, AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + Path.DirectorySeparatorChar +
                        Messages.LocalSettingsFile);
                }
            }
            catch { }
            try
            {
                // A settings file in the old place replaces the current one, and AppState.Settings is
                // reopened so it reads the moved file.
                if (File.Exists(AppState.GameDirectory + StringTable2.GetString(1198113735)))
                {
                    // The current settings file is deleted first because File.Move does not
                    // overwrite, so any values saved to it earlier in this run are replaced by the
                    // old file's contents.
                    File.Delete(AppState.GameDirectory + Messages.SettingsFile);
                    File.Move(AppState.GameDirectory + StringTable2.GetString(1198113735), AppState.GameDirectory + Messages.SettingsFile);
                    AppState.Settings = new IniFile(AppState.GameDirectory + Messages.SettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);
                }
            }
            catch { }
            try
            {
                // A folder of this name is removed recursively from inside the data folder only.
                if (Directory.Exists(AppState.GameDirectory + Path.Combine(Messages.DataFolder, StringTable2.GetString(1198113747))))
                {
                    Directory.Delete(AppState.GameDirectory + Path.Combine(Messages.DataFolder, StringTable2.GetString(1198113747)), true);
                }
            }
            catch { }
        }
        catch { }
    }
}
