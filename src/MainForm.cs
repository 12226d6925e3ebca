/*
 * Sets up the main window of a game launcher: restoring its saved size and layout, choosing a
 * game, and filling the game's selection lists and option controls from that game's settings file.
 * The constructor fixes the thread culture and builds the controls. MainForm_Load then reads
 * window and colour settings, calls LoadGame, and either connects and starts two background worker
 * threads or starts an offline session. LoadGame switches the shared AppState to one game,
 * rebuilds the lists, reloads the language and then calls LoadGameOptions, which depends on the
 * lists and AppState.Settings that LoadGame has just set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;

public sealed partial class MainForm : Form {
    public bool FirstRun;
    public bool IsPaused;
    public bool IsDragging;
    public bool WasMaximized;
    /// <summary>
    /// When true, MainForm_Load does not restore the saved size, position or list sizes and does
    /// not set MinimumSize.
    /// </summary>
    public bool SafeMode;
    /// <summary>
    /// Set by LoadGame to AppState.RandomColorIndex as text, for example "8" for the first game or
    /// "6" for the second.
    /// </summary>
    public string LastColorCode;
    /// <summary>
    /// Holds the colour-tier name read from settings in MainForm_Load, before it is matched to a
    /// radio button.
    /// </summary>
    public string SelectedTextColor;
    public Thread PreviewThread;

    public List<string> PendingKeys = new List<string>();
    public List<string> ErrorLines = new List<string>();
    /// <summary>
    /// Filled at the end of MainForm_Load with the starting side, player colour, start position and
    /// team selections, each stored as a string.
    /// </summary>
    public ComboSelections LastSnapshot = new ComboSelections();
    public Pen BorderPen = new Pen(Color.Red);
    public Color BorderPenColor = Color.Red;
    /// <summary>
    /// The eight colours from BaseColor through FallbackColor become the backgrounds of
    /// TextColorRadio1 through TextColorRadio8, in that order, each time LoadGame runs.
    /// </summary>
    public Color BaseColor = Color.FromArgb(0xc4, 0xb0, 0x60);
    public Color AlertColor = Color.FromArgb(0x44, 0x94, 0xe4);
    public Color InfoColor = Color.FromArgb(0xec, 0, 0);
    public Color SuccessColor = Color.FromArgb(0, 0xc4, 0);
    public Color TierColorOrange = Color.FromArgb(0xfc, 0x88, 0);
    public Color HighlightColor = Color.FromArgb(0x70, 0x70, 0x70);
    public Color MutedColor = Color.FromArgb(0x44, 0x90, 0x7c);
    public Color FallbackColor = Color.FromArgb(0x70, 0x2c, 0x24);
    public Color DisabledColor = Color.Olive;
    public Size LastClientSize = new Size();
    private IContainer components;
    public SortedListBox LobbyChatList;
    public ClipboardRichTextBox InputBox;
    public Button LeaveButton;
    public Button NewButton;
    public SortedListBox UserList;
    public ComboBox PlayerColorCombo;
    public Label PlayerColorLabel;
    public Label SideLabel;
    public ComboBox SideCombo;
    public ComboBox MapCombo;
    public Label ModeLabel2;
    public CheckBox AutoSaveCheck;
    public TextBox ExtraText;
    public Label MapLabel;
    public CheckBox CheckOne;
    public CheckBox CheckTwo;
    public CheckBox CheckThree;
    public CheckBox CheckFour;
    public CheckBox CheckFive;
    public TextBox PathTextBox;
    public Label DetailLabel;
    public ComboBox SizeCombo;
    public Label SizeLabel;
    public ComboBox ScaleCombo;
    public Label ScaleLabel;
    public CheckBox CheckSix;
    public ComboBox ListModeCombo;
    public Label ListModeLabel;
    public Button ReadyButton;
    public Button LaunchButton;
    public Button SendSelectionButton;
    public Button CloseButton;
    public SortedListBox RoomList;
    public Button OpenLinksButton;
    public Button ClearButton;
    public SortedListBox RoomChatList;
    public Button LobbyButton;
    public Button GameRoomButton;
    public Button JoinButton;
    public FontDialog ListFontDialog;
    public FontDialog ControlFontDialog;
    public FontDialog ButtonFontDialog;
    public ComboBox TeamCombo;
    public ComboBox StartPositionCombo;
    public ComboBox ColorCombo;
    public Label ColorLabel;
    public Label StartPositionLabel;
    public Label TeamLabel;
    public SafePictureBox PreviewBox;
    public TextBox ValueBox01;
    public TextBox ValueBox02;
    public TextBox ValueBox03;
    public TextBox ValueBox04;
    public TextBox ValueBox05;
    public TextBox ValueBox06;
    public TextBox ValueBox07;
    public TextBox ValueBox08;
    public TextBox ValueBox09;
    public TextBox ValueBox10;
    public TextBox ValueBox11;
    public TextBox ValueBox12;
    public TextBox ValueBox13;
    public TextBox ValueBox14;
    public TextBox ValueBox15;
    public TextBox ValueBox16;
    public TextBox ValueBox17;
    public TextBox ValueBox18;
    public TextBox ValueBox19;
    public TextBox ValueBox20;
    public TextBox ValueBox21;
    public TextBox ValueBox22;
    public TextBox ValueBox23;
    public TextBox ValueBox24;
    public TextBox ValueBox25;
    public TextBox ValueBox26;
    public TextBox ValueBox27;
    public TextBox ValueBox28;
    public TextBox ValueBox29;
    public TextBox ValueBox30;
    public TextBox ValueBox31;
    public TextBox ValueBox32;
    public TextBox ValueBox33;
    public TextBox ValueBox34;
    public TextBox ValueBox35;
    public Button ReloadButton;
    public Button SettingsButton;
    public SafePanel TopBarPanel;
    public Button CopyButton;
    public Button PasteButton;
    public Button UndoButton;
    public Button RedoButton;
    public Button SyncButton;
    public Button AboutButton;
    public SafePanel SlotsPanel;
    public SafePanel RoomSettingsPanel;
    public SafePanel ItemPanel03;
    public SafePanel ItemPanel04;
    public SafePanel ItemPanel05;
    public SafePanel ItemPanel06;
    public SafePanel ItemPanel07;
    public SafePanel ItemPanel08;
    public SafePanel ItemPanel09;
    public SafePanel ItemPanel10;
    public SafePanel ItemPanel11;
    public SafePanel ItemPanel12;
    public ComboBox CategoryCombo;
    public Label CategoryLabel;
    public SafePanel RoomButtonsPanel;
    public CheckBox CheckSeven;
    public SafePanel RoomOptionsPanel;
    public CheckBox CheckEight;
    public CheckBox CheckNine;
    public CheckBox CheckTen;
    public CheckBox CheckEleven;
    public CheckBox ArchiveCheck;
    public CheckBox BackupCheck;
    public CheckBox CheckFourteen;
    public CheckBox CheckFifteen;
    public CheckBox CheckSixteen;
    public ToolTip HelpTips;
    public Button AddComputerButton;
    public SafePanel TextColorPanel;
    public RadioButton TextColorRadio8;
    public RadioButton TextColorRadio7;
    public RadioButton TextColorRadio6;
    public RadioButton TextColorRadio5;
    public RadioButton TextColorRadio4;
    public RadioButton TextColorRadio3;
    public RadioButton TextColorRadio2;
    public RadioButton TextColorRadio1;
    public Button ScanButton;
    public TextBox ScanTextBox;
    public Label ScanLabel;
    public PictureBox PreviewBox1;
    public PictureBox PreviewBox2;
    public PictureBox PreviewBox3;
    public PictureBox PreviewBox4;
    public PictureBox PreviewBox5;
    public PictureBox PreviewBox6;
    public PictureBox PreviewBox7;
    public CheckBox AutoStartCheck;
    public CheckBox CheckEighteen;
    public CheckBox CheckNineteen;
    public CheckBox CheckTwenty;
    public CheckBox CheckTwentyOne;
    public Button GameButton;
    private SafePanel HiddenPanel;

    public SafePanel ActivePanel;
    public ComboBox ProfileCombo;
    public Button DonateButton;
    public Label CreditLabel;
    public Button MapButton;
    private static MethodInvoker UiInvoker;
    private static ThreadStart WorkerStartA;
    private static ThreadStart WorkerStartB;
    private object SyncLock = new object();

    public MainForm() {
        // The culture is set on the UI thread before InitializeComponent and LocalizeControls, so
        // controls built and localized here format text under it.
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(StringTable2.GetString(1198073824));
        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(StringTable2.GetString(1198073824));
        this.Icon = Resources2.GetIconResource();
        InitializeComponent();
        LocalizeControls();
        // TopMost is set after InitializeComponent, so this value is not overwritten by the
        // designer setup.
        TopMost = AppState.AlwaysOnTop || AppState.FullScreenWideMode;
    }

    public void MainForm_Load(object sender, EventArgs e) {
        int savedWidth, savedHeight, savedTop, savedLeft;
        // These window settings are read before LoadGame replaces AppState.Settings. They
        // therefore come from the settings object in place when the form loads, not from the
        // game's own file.
        if (AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126165), false)) {
            WindowState = FormWindowState.Maximized;
        } else if (!SafeMode) {
            // A stored height of 0, which is also the default when the key is missing, means no
            // size was saved. Only the client height is then set, to 643, and the width is kept.
            if (AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126142), 0) == 0) {
                ClientSize = new Size(ClientSize.Width, 0x283);
            } else {
                // Each read falls back to the form's current value, so a missing key leaves that
                // dimension or coordinate unchanged.
                savedWidth = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126091), Width);
                savedHeight = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126142), Height);
                savedTop = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126101), Top);
                savedLeft = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126315), Left);
                try {
                    // A saved value is applied only above a floor: width over 1000, height over
                    // 450, and top and left over 0. A saved width of 900 is ignored, and so is a
                    // top of 0 or less, which keeps the current position.
                    if (savedWidth > 0x3e8) {
                        Width = savedWidth;
                    }

                    if (savedHeight > 450) {
                        Height = savedHeight;
                    }

                    if (savedTop > 0) {
                        Top = savedTop;
                    }

                    if (savedLeft > 0) {
                        Left = savedLeft;
                    }
                } catch {
                }
            }
        }

        if (!SafeMode) {
            try {
                // Both list sizes default to 0 when not saved. Any exception from ResizeList is
                // ignored, which leaves that list as the designer made it.
                ResizeList(RoomList, AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126329), 0));
                ResizeList(LobbyChatList, AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126277), 0));
            } catch {
            }
        }

        TextColorPanel.Visible = AppState.ColoringEnabled;
        // The default passed here is the same name as the first branch below, so a missing setting
        // behaves the same as an explicit first tier.
        SelectedTextColor = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126294), StringTable2.GetString(1198094423));
        string colorName = SelectedTextColor;
        // Each saved colour-tier name selects one radio button and sets AppState.TextColorName. An unrecognised or
        // missing name falls back to the first tier, the same as the default.
        if (colorName == StringTable2.GetString(1198094423)) {
            TextColorRadio1.Checked = true;
            AppState.TextColorName = StringTable2.GetString(1198071444);
        } else if (colorName == StringTable2.GetString(1198094378)) {
            TextColorRadio2.Checked = true;
            AppState.TextColorName = StringTable2.GetString(1198094539);
        } else if (colorName == StringTable2.GetString(1198094399)) {
            TextColorRadio3.Checked = true;
            AppState.TextColorName = StringTable2.GetString(1198094531);
        } else if (colorName == StringTable2.GetString(1198094385)) {
            TextColorRadio4.Checked = true;
            AppState.TextColorName = StringTable2.GetString(1198094555);
        } else if (colorName == StringTable2.GetString(1198094341)) {
            TextColorRadio5.Checked = true;
            AppState.TextColorName = StringTable2.GetString(1198094547);
        } else if (colorName == StringTable2.GetString(1198126240)) {
            TextColorRadio6.Checked = true;
            AppState.TextColorName = StringTable2.GetString(1198094507);
        } else if (colorName == StringTable2.GetString(1198094573)) {
            TextColorRadio7.Checked = true;
            AppState.TextColorName = StringTable2.GetString(1198094499);
        } else if (colorName == StringTable2.GetString(1198094566)) {
            TextColorRadio8.Checked = true;
            AppState.TextColorName = StringTable2.GetString(1198094523);
        } else {
            TextColorRadio1.Checked = true;
            AppState.TextColorName = StringTable2.GetString(1198071444);
        }

        // LoadGame fills the game lists and swaps AppState.Settings. Everything below that reads
        // per-game state must come after this call.
        LoadGame(AppState.GameId);
        InputBox.Select();
        // ColorCombo, StartPositionCombo and TeamCombo are not refilled by LoadGame, so these
        // fixed indices (0, 8 and 4) rely on the items those lists already hold.
        ColorCombo.SelectedIndex = 0;
        StartPositionCombo.SelectedIndex = 8;
        TeamCombo.SelectedIndex = 4;
        if (!SafeMode) {
            // Both minimum dimensions add the frame border width twice, and the height also adds
            // the caption. With a border of 4 and a caption of 23, the minimum is 1016+8 = 1024
            // wide and 473+8+23 = 504 high.
            int minWidth = 0x3f8 + SystemInformation.FrameBorderSize.Width * 2;
            int minHeight = 0x1d9 + SystemInformation.FrameBorderSize.Width * 2 + SystemInformation.CaptionHeight;
            MinimumSize = new Size(minWidth, minHeight);
        }

        // ApplyTheme runs after sizing and list setup, so it acts on the controls in their loaded
        // state.
        ApplyTheme();
        if (!AppState.OfflineMode) {
            // Connect is called on the UI thread before the worker threads start.
            AppState.Connection.Connect();
            Thread thread = new Thread(new ThreadStart(AppState.RefreshListLoop));
            // Background threads do not keep the process alive, so they end with the application
            // rather than holding it open after the form closes.
            thread.IsBackground = true;
            // A new thread does not take its creator's thread culture, so each worker is given the
            // same culture as the UI thread explicitly.
            thread.CurrentCulture = new System.Globalization.CultureInfo(StringTable2.GetString(1198073824));
            thread.CurrentUICulture = new System.Globalization.CultureInfo(StringTable2.GetString(1198073824));
            thread.Start();
            thread = new Thread(new ThreadStart(AppState.RunKeepAlive));
            thread.IsBackground = true;
            thread.CurrentCulture = new System.Globalization.CultureInfo(StringTable2.GetString(1198073824));
            thread.CurrentUICulture = new System.Globalization.CultureInfo(StringTable2.GetString(1198073824));
            thread.Start();
        } else {
            // In offline mode no connection or worker thread is started. A session is begun
            // locally instead.
            StartNewSession();
        }

        // The snapshot stores indices as strings. The level code is derived from the selected
        // player colour, or from the random entry's text when nothing is selected.
        LastSnapshot.modeIndex = SideCombo.SelectedIndex.ToString();
        LastSnapshot.levelCode = StringMapper.ToFallbackCode((PlayerColorCombo.SelectedItem != null) ? PlayerColorCombo.SelectedItem.ToString() : Messages.RandomText);
        LastSnapshot.formatIndex = StartPositionCombo.SelectedIndex.ToString();
        LastSnapshot.columnIndex = TeamCombo.SelectedIndex.ToString();
        // Both lines share the same prefix. The first carries the current time, formatted with a
        // string from the string table.
        AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + DateTime.Now.ToString(StringTable2.GetString(1198126261)), false);
        AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.bxq, false);
        // The notice is added to the lobby chat only in safe mode with the registry key missing.
        // The message box appears only when the settings file is also missing.
        if (SafeMode && AppState.RegistryKeyMissing) {
            AppendLine(LobbyChatList, StringTable2.GetString(1198126214) + Messages.bxf, false);
            // The box is owned by an unshown, topmost temporary form so that it opens above a main
            // window that may itself be TopMost. The using block disposes that form once the modal
            // box closes.
            using (Form owner = new Form()) {
                owner.TopMost = true;
                if (AppState.SettingsFileMissing) {
                    MessageBox.Show(owner, Messages.bxf);
                }
            }
        }

        // This is a process-wide ServicePointManager setting. It stops HTTP requests from sending
        // an Expect: 100-continue header and waiting for the server's interim reply. It applies to
        // service points created after this line runs.
        global::System.Net.ServicePointManager.Expect100Continue = false;
    }

    /// <summary>
    /// Switches the form to a game. It refills every list, swaps AppState.Settings to that game's settings file
    /// and resets the level selection. The three prefix checks are separate ifs, not else-ifs, so
    /// an id matching more than one prefix gets items from each branch. An id matching none leaves
    /// AppState.Settings on the previous file and leaves every list empty except ProfileCombo's first entry.
    /// </summary>
    public void LoadGame(string gameId) {
        AppState.GameId = gameId;
        ApplyFont(ColorCombo.Font, StartPositionCombo.ForeColor, StringTable2.GetString(1198126234), false);
        SideCombo.Items.Clear();
        SizeCombo.Items.Clear();
        PlayerColorCombo.Items.Clear();
        MapCombo.Items.Clear();
        ProfileCombo.Items.Clear();
        // ProfileCombo always starts with this entry, and LoadGameOptions uses the same text as
        // its default. A missing profile setting therefore selects index 0.
        ProfileCombo.Items.Add(Messages.bwo);
        string section;
        if (AppState.GameId.StartsWith(AppState.PrimaryGame)) {
            // For the first game SideCombo gets 10 entries, with the random entry at index 8.
            // SizeCombo gets 10 entries and PlayerColorCombo gets 9, with random last.
            AppState.RandomColorIndex = 8;
            AppState.SideCount = 8;
            AppState.ExecutableName = AppState.PrimaryExecutableName;
            SideCombo.Items.Add(StringTable2.GetString(1198096344));
            SideCombo.Items.Add(StringTable2.GetString(1198096303));
            SideCombo.Items.Add(StringTable2.GetString(1198096317));
            SideCombo.Items.Add(StringTable2.GetString(1198096307));
            SideCombo.Items.Add(StringTable2.GetString(1198096257));
            SideCombo.Items.Add(StringTable2.GetString(1198096276));
            SideCombo.Items.Add(StringTable2.GetString(1198094443));
            SideCombo.Items.Add(StringTable2.GetString(1198094463));
            SideCombo.Items.Add(Messages.RandomText);
            SideCombo.Items.Add(StringTable2.GetString(1198126438));
            SizeCombo.Items.Add(StringTable2.GetString(1198094539));
            SizeCombo.Items.Add(StringTable2.GetString(1198094531));
            SizeCombo.Items.Add(StringTable2.GetString(1198094555));
            SizeCombo.Items.Add(StringTable2.GetString(1198094547));
            SizeCombo.Items.Add(StringTable2.GetString(1198094507));
            SizeCombo.Items.Add(StringTable2.GetString(1198094499));
            SizeCombo.Items.Add(StringTable2.GetString(1198094523));
            SizeCombo.Items.Add(StringTable2.GetString(1198094515));
            SizeCombo.Items.Add(StringTable2.GetString(1198071660));
            SizeCombo.Items.Add(StringTable2.GetString(1198066538));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094423));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094378));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094399));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094385));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094341));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094360));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094573));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094566));
            PlayerColorCombo.Items.Add(Messages.RandomText);
            foreach (string profile in AppState.PrimaryProfiles) {
                ProfileCombo.Items.Add(profile);
            }

            // AppState.GameDirectory is only replaced with the game's default when AppState.GameForced is false, so a path set
            // elsewhere survives a game switch.
            if (!AppState.GameForced) {
                AppState.GameDirectory = AppState.PrimaryGamePath;
            }

            // The path is built by plain concatenation, not Path.Combine, so the separator between
            // directory and file name must come from one of the two values. The settings object is
            // replaced before LanguageName is read, so the language comes from this game's file.
            AppState.Settings = new IniFile(AppState.GameDirectory + Messages.SettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);
            AppState.LanguageName = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126454), StringTable2.GetString(1198126407));
            // The name lists are read under AppState.MapListLock, the same lock object used by the code that fills
            // them, so items are not copied while they change.
            lock (AppState.MapListLock) {
                foreach (string name in AppState.PrimaryMapList) {
                    MapCombo.Items.Add(name);
                }
            }
        }

        if (AppState.GameId.StartsWith(AppState.SecondaryGame)) {
            // For the second game SideCombo gets 3 entries (random at index 2), SizeCombo gets 7,
            // and PlayerColorCombo gets 7 with random at index 6.
            AppState.RandomColorIndex = 6;
            AppState.SideCount = 2;
            AppState.ExecutableName = AppState.SecondaryExecutableName;
            SideCombo.Items.Add(StringTable2.GetString(1198126421));
            SideCombo.Items.Add(StringTable2.GetString(1198126383));
            SideCombo.Items.Add(Messages.RandomText);
            SizeCombo.Items.Add(StringTable2.GetString(1198094539));
            SizeCombo.Items.Add(StringTable2.GetString(1198094531));
            SizeCombo.Items.Add(StringTable2.GetString(1198094555));
            SizeCombo.Items.Add(StringTable2.GetString(1198094547));
            SizeCombo.Items.Add(StringTable2.GetString(1198094507));
            SizeCombo.Items.Add(StringTable2.GetString(1198094499));
            SizeCombo.Items.Add(StringTable2.GetString(1198094523));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094423));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094399));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094573));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094341));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094385));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094360));
            PlayerColorCombo.Items.Add(Messages.RandomText);
            foreach (string profile in AppState.SecondaryProfiles) {
                ProfileCombo.Items.Add(profile);
            }

            if (!AppState.GameForced) {
                AppState.GameDirectory = AppState.SecondaryGamePath;
            }

            AppState.Settings = new IniFile(AppState.GameDirectory + Messages.SettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);
            AppState.LanguageName = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126454), StringTable2.GetString(1198126407));
            lock (AppState.MapListLock) {
                foreach (string name in AppState.SecondaryMapList) {
                    MapCombo.Items.Add(name);
                }
            }
        }

        if (AppState.GameId.StartsWith(AppState.TertiaryGame)) {
            // For the third game SideCombo gets 4 entries (random at index 2), SizeCombo gets 10,
            // and PlayerColorCombo gets 9 with random at index 8.
            AppState.RandomColorIndex = 8;
            AppState.SideCount = 2;
            AppState.ExecutableName = AppState.TertiaryExecutableName;
            SideCombo.Items.Add(StringTable2.GetString(1198126421));
            SideCombo.Items.Add(StringTable2.GetString(1198126383));
            SideCombo.Items.Add(Messages.RandomText);
            SideCombo.Items.Add(StringTable2.GetString(1198126438));
            SizeCombo.Items.Add(StringTable2.GetString(1198094539));
            SizeCombo.Items.Add(StringTable2.GetString(1198094531));
            SizeCombo.Items.Add(StringTable2.GetString(1198094555));
            SizeCombo.Items.Add(StringTable2.GetString(1198094547));
            SizeCombo.Items.Add(StringTable2.GetString(1198094507));
            SizeCombo.Items.Add(StringTable2.GetString(1198094499));
            SizeCombo.Items.Add(StringTable2.GetString(1198094523));
            SizeCombo.Items.Add(StringTable2.GetString(1198094515));
            SizeCombo.Items.Add(StringTable2.GetString(1198071660));
            SizeCombo.Items.Add(StringTable2.GetString(1198066538));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198126369));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094399));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094378));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094385));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198094341));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198126394));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198126347));
            PlayerColorCombo.Items.Add(StringTable2.GetString(1198126366));
            PlayerColorCombo.Items.Add(Messages.RandomText);
            foreach (string profile in AppState.TertiaryProfiles) {
                ProfileCombo.Items.Add(profile);
            }

            if (!AppState.GameForced) {
                AppState.GameDirectory = AppState.TertiaryGamePath;
            }

            AppState.Settings = new IniFile(AppState.GameDirectory + Messages.SettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);
            AppState.LanguageName = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198126454), StringTable2.GetString(1198126407));
            lock (AppState.MapListLock) {
                foreach (string name in AppState.TertiaryMapList) {
                    MapCombo.Items.Add(name);
                }
            }
        }

        // The tier colours are repainted on every game switch, in the same order as the fields are
        // declared.
        TextColorRadio1.BackColor = BaseColor;
        TextColorRadio2.BackColor = AlertColor;
        TextColorRadio3.BackColor = InfoColor;
        TextColorRadio4.BackColor = SuccessColor;
        TextColorRadio5.BackColor = TierColorOrange;
        TextColorRadio6.BackColor = HighlightColor;
        TextColorRadio7.BackColor = MutedColor;
        TextColorRadio8.BackColor = FallbackColor;
        // The last size entry is selected as a starting value, index 9 for 10 items or 6 for 7.
        // With no matching game the list is empty and this sets -1, meaning no selection.
        // LoadGameOptions later replaces it.
        SizeCombo.SelectedIndex = SizeCombo.Items.Count - 1;
        section = string.Empty;
        // Unlike the filling branches above, this is an else-if chain, so the first matching
        // prefix alone names the settings section. With no match the section stays empty and keys
        // are read under the bare suffix.
        if (AppState.GameId.StartsWith(AppState.PrimaryGame)) {
            section = AppState.PrimaryGame;
        } else if (AppState.GameId.StartsWith(AppState.SecondaryGame)) {
            section = AppState.SecondaryGame;
        } else if (AppState.GameId.StartsWith(AppState.TertiaryGame)) {
            section = AppState.TertiaryGame;
        }

        try {
            // A saved index outside SideCombo's range throws, and the first entry is selected
            // instead. For example, an index of 5 saved under the first game fails once the second
            // game has only 3 sides.
            SideCombo.SelectedIndex = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070411), 0);
        } catch {
            SideCombo.SelectedIndex = 0;
        }

        try {
            // AppState.RandomColorIndex is the last index of PlayerColorCombo in every branch above: 8 of 9 items for the
            // first and third games, 6 of 7 for the second. The catch only handles a mismatch
            // between AppState.RandomColorIndex and the list length, and falls back to the last item.
            PlayerColorCombo.SelectedIndex = AppState.RandomColorIndex;
        } catch {
            PlayerColorCombo.SelectedIndex = PlayerColorCombo.Items.Count - 1;
        }

        // LastColorCode always follows the random entry's index, not the item actually selected
        // after any fallback.
        LastColorCode = AppState.RandomColorIndex.ToString();
        // The language file path joins the application path, the data and languages folders, the
        // language name and a fixed suffix. Controls are relocalized right after the language is
        // loaded, so the new texts show.
        Messages.LoadLanguage(AppState.AppPath + Path.Combine(Messages.DataFolder, Messages.LanguagesFolder) + Path.DirectorySeparatorChar + AppState.LanguageName + StringTable2.GetString(1198066686));
        LocalizeControls();
        // Options are applied last, once the lists and settings file for this game are in place.
        LoadGameOptions();
    }

    /// <summary>
    /// Applies one game's saved options to the controls. It needs LoadGame to have run first, so
    /// that AppState.Settings and the lists belong to the same game.
    /// </summary>
    public void LoadGameOptions() {
        int defaultSize;
        // The default size index is the last SizeCombo entry for each game: 6 of 7 items for the
        // second game and 9 of 10 for the others.
        if (AppState.GameId.StartsWith(AppState.SecondaryGame)) {
            defaultSize = 6;
        } else {
            defaultSize = 9;
        }

        try {
            // The section is chosen with the same first-match rule as in LoadGame, so both methods
            // read keys from the same section.
            string section = string.Empty;
            if (AppState.GameId.StartsWith(AppState.PrimaryGame)) {
                section = AppState.PrimaryGame;
            } else if (AppState.GameId.StartsWith(AppState.SecondaryGame)) {
                section = AppState.SecondaryGame;
            } else if (AppState.GameId.StartsWith(AppState.TertiaryGame)) {
                section = AppState.TertiaryGame;
            }

            string savedProfile = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198067962), Messages.bwo);
            // A saved profile is selected only if it is one of the names LoadGame added for this
            // game. Otherwise the first entry is chosen.
            if (ProfileCombo.Items.Contains(savedProfile)) {
                ProfileCombo.SelectedItem = savedProfile;
            } else {
                ProfileCombo.SelectedIndex = 0;
            }

            // Each map entry is a ';'-separated string, and its seventh field (index 6) is
            // compared with the saved key. For an entry "a;b;c;d;e;f;K" and a saved key "K", that
            // entry is selected and the search stops at the first match.
            string savedMapKey = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198067751), string.Empty);
            if (savedMapKey.Length > 0) {
                for (int i = 0; i < MapCombo.Items.Count; i++) {
                    string mapEntry = MapCombo.Items[i].ToString();
                    // An entry with fewer than seven fields throws here. Control then jumps to the
                    // catch, and no later option in this block is applied.
                    string field = mapEntry.Split(new char[] { ';' })[6];
                    if (savedMapKey == field) {
                        MapCombo.SelectedItem = MapCombo.Items[i];
                        break;
                    }
                }
            }

            // If the saved key is empty or matched nothing, the first map is selected, unless the
            // list is empty.
            if (MapCombo.SelectedIndex == -1 && MapCombo.Items.Count > 0) {
                MapCombo.SelectedIndex = 0;
            }

            // ListModeCombo defaults to index 2 and CategoryCombo to index 6. These match the
            // fallbacks in the catch below.
            ListModeCombo.SelectedIndex = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198067765), 2);
            BackupCheck.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070428), false);
            ArchiveCheck.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070638), false);
            CheckEleven.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070646), false);
            CheckTen.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070598), false);
            CheckNine.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070609), false);
            CheckEight.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070562), false);
            CheckFourteen.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070528), false);
            CheckSixteen.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070759), false);
            CheckFifteen.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070771), false);
            CheckNineteen.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070745), false);
            CheckTwentyOne.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198067718), false);
            // CheckEighteen is never read from settings. It is cleared on every load.
            CheckEighteen.Checked = false;
            CheckTwenty.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070668), false);
            CheckFive.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070446), false);
            CheckSix.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198068773), false);
            CheckFour.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070466), false);
            // AutoSaveCheck, CheckOne and CheckSeven default to checked when their keys are
            // missing. Every other check box here defaults to unchecked.
            AutoSaveCheck.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198069099), true);
            CheckOne.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070519), true);
            CheckTwo.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198068884), false);
            CheckThree.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070504), false);
            CheckSeven.Checked = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198067945), true);
            CategoryCombo.SelectedIndex = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198068821), 6);
            // ScaleCombo is always reset to its first entry and is not restored from settings.
            ScaleCombo.SelectedIndex = 0;
            // An out-of-range saved size index throws and sends control to the catch, which
            // applies defaultSize.
            SizeCombo.SelectedIndex = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070296), defaultSize);
            ExtraText.Text = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198069196), StringTable2.GetString(1198126355));
            PathTextBox.Text = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198069186), StringTable2.GetString(1198071444));
            // The side index is read again here, after LoadGame's own read. A bad saved value now
            // goes through the catch below rather than LoadGame's single fallback.
            SideCombo.SelectedIndex = AppState.Settings.GetValue(section + StringTable2.GetString(1198067799), StringTable2.GetString(1198070411), 0);
        } catch {
            // The catch resets only these seven controls. Check boxes set before the failing line
            // keep their loaded values, and those after it keep whatever they showed before this
            // call.
            ListModeCombo.SelectedIndex = 2;
            CategoryCombo.SelectedIndex = 6;
            ScaleCombo.SelectedIndex = 0;
            SizeCombo.SelectedIndex = defaultSize;
            ExtraText.Text = StringTable2.GetString(1198126355);
            PathTextBox.Text = StringTable2.GetString(1198071444);
            SideCombo.SelectedIndex = 0;
        }
    }
}
