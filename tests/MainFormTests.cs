/*
 * Exercises the main window on its own: each test sets the static AppState fields it relies on,
 * builds a MainForm, drives its handlers directly or through clicks, and then checks controls,
 * AppState, files under a fresh temp folder, or lines sent over a local TCP connection. AppState
 * is static and outlives each test, so every test sets the flags it depends on before constructing
 * the form. A modal dialog opened by a click is answered by AnswerWhenOpen, which has to be armed
 * before the click because the click blocks until the dialog closes. Several tests read
 * form.Handle first so the controls have live handles before the calls that use them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one; HostName is given
    /// the same value as the lobby channel.
    /// </summary>
    public MainFormTests()
    {
        // Start-up sets the lobby channel and the player name before any window exists.
        AppState.MainChannel = StringTable2.GetString(1198064145) + "lobby";
        AppState.HostName = AppState.MainChannel;
        AppState.PlayerName = "Alice";
    }

    private static string NewFolder()
    {
        // The path ends with a directory separator so callers can append a file name directly, as
        // in folder + Messages.SettingsFile.
        string folder = Path.Combine(Path.GetTempPath(), "mainform-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void QuitWritesTheExitLineAfterTheSessionLogAndTheGeometryComesBackOnNextLoad()
    {
        string folder = NewFolder();
        // These flags persist in the static AppState into later tests, so this test sets every one
        // it relies on.
        AppState.OfflineMode = true;
        AppState.SkipExitPrompt = true;
        AppState.GameForced = true;
        AppState.GameDirectory = folder;
        AppState.AppPath = folder;
        // The settings file sits inside the temp folder, so the geometry saved on close is written
        // there and read back by the second form.
        AppState.Settings = new IniFile(folder + Messages.SettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);
        // A room (New game) has written to the session log before the quit.
        AppState.Logger.WriteLine("room");
        using (MainForm form = new MainForm())
        {
            // Bounds that differ from any default, so the equality check after reloading shows
            // they were saved and restored.
            form.Bounds = new Rectangle(50, 40, 1100, 700);
            // The closing handler is called directly with UserClosing to act as the user closing
            // the window.
            form.HandleFormClosing(form, new FormClosingEventArgs(CloseReason.UserClosing, false));
        }
        // Single throws unless exactly one log file exists under the data and logs folders, so the
        // exit line went into the same session log as the earlier line.
        string log = Directory.GetFiles(folder + Path.Combine(Messages.DataFolder, Messages.LogsFolder)).Single();
        string[] lines = File.ReadAllLines(log);
        Assert.Equal("room", lines[0]);
        Assert.StartsWith("Exiting", lines[1]);
        // The file ends with a newline, so the exit line is terminated like the lines before it.
        Assert.EndsWith(Environment.NewLine, File.ReadAllText(log));
        // A new IniFile re-reads the file from disk, so the second form sees only what the close
        // persisted.
        AppState.Settings = new IniFile(folder + Messages.SettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);
        using (MainForm form = new MainForm())
        {
            form.MainForm_Load(form, EventArgs.Empty);
            Assert.Equal(new Rectangle(50, 40, 1100, 700), form.Bounds);
        }
    }

    [Fact]
    public void GameButtonSwitchesToTheChosenGamesListsAndSettingsFile()
    {
        string first = NewFolder(), second = NewFolder();
        // Only the second game's settings file holds this value, saved to disk before the switch;
        // the LanguageName check later shows the form moved to that file.
        IniFile secondSettings = new IniFile(second + Messages.SettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);
        secondSettings.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198126454), "second");
        secondSettings.Save();
        AppState.GameForced = false;
        AppState.OfflineMode = true;
        AppState.SkipExitPrompt = true;
        // Starting on the primary game makes the Game button's choice a move to the secondary one.
        AppState.GameId = AppState.PrimaryGame;
        AppState.PrimaryGamePath = first;
        AppState.SecondaryGamePath = second;
        using (MainForm form = new MainForm())
        {
            // Load shows the start game.
            form.Show();
            Assert.Equal(first, AppState.GameDirectory);
            // The first game offers 10 sides and 9 colours, with the random entry last at index 8.
            Assert.Equal(10, form.SideCombo.Items.Count);
            Assert.Equal(9, form.PlayerColorCombo.Items.Count);
            Assert.Equal(Messages.RandomText, form.PlayerColorCombo.Items[8]);

            // The Game button's dialog answers No for the second game.
            AnswerWhenOpen<OptionsForm>(dialog => dialog.DialogResult = DialogResult.No);
            form.GameButton.PerformClick();
            Assert.Equal(AppState.SecondaryGame, AppState.GameId);
            Assert.Equal(second, AppState.GameDirectory);
            Assert.Equal("second", AppState.LanguageName);
            // The second game's lists are shorter, 3 sides and 7 colours, and the colour selection
            // lands on index 6, the last entry.
            Assert.Equal(3, form.SideCombo.Items.Count);
            Assert.Equal(7, form.PlayerColorCombo.Items.Count);
            Assert.Equal(6, form.PlayerColorCombo.SelectedIndex);
        }
    }

    /// <summary>Answers the next dialog of type T that opens (a modal dialog blocks the test's call).</summary>
    internal static void AnswerWhenOpen<T>(Action<T> answer) where T : Form
    {
        // A Windows Forms timer fires on the UI thread through the message loop, so it can reach a
        // dialog whose modal loop is blocking the caller; it checks every 100 ms.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            // Only a visible form of type T counts, so a created but not yet shown instance is
            // skipped.
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (dialog != null)
            {
                // Stopped before answering so the answer is given once, even if the form stays
                // open.
                timer.Stop();
                answer(dialog);
            }
        };
        timer.Start();
    }

    [Fact]
    public void NewGameStartHostsTheRoomAndJoinsItsChannelWithThePassword()
    {
        string folder = NewFolder();
        // Online mode, so showing the form signs in and connects to the local listener.
        AppState.OfflineMode = false;
        AppState.IsLocalGame = false;
        AppState.GameForced = true;
        AppState.GameId = AppState.PrimaryGame;
        AppState.GameDirectory = folder;
        AppState.Settings = new IniFile(folder + Messages.SettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);
        // The listener exists before Show, so the connection made at sign-in waits in its backlog
        // until AcceptTcpClient below takes it.
        TcpListener listener = ChatTests.ListenForTheConnection();
        try
        {
            using (MainForm form = new MainForm())
            {
                // MainWindow is reset in the finally block because AppState outlives this test.
                AppState.MainWindow = form;
                AppState.CreateGameWindow = new MainForm2();
                // Signing in at load connects to the stand-in server.
                form.Show();
                // A semicolon-separated listing row, selected so the new room has a map.
                form.MapCombo.Items.Add(";map1.map;GAME1;;;2020-01-01;sum");
                form.MapCombo.SelectedIndex = 0;
                using (TcpClient server = listener.AcceptTcpClient())
                {
                    // Reads time out after 5 seconds instead of hanging if an expected line never
                    // arrives.
                    server.ReceiveTimeout = 5000;
                    StreamReader reader = new StreamReader(server.GetStream());
                    // The dialog answer picks Basic, turns the password on, types it and presses
                    // Start, which closes the modal dialog and lets the New button's click return.
                    AnswerWhenOpen<MainForm2>(dialog =>
                    {
                        ((RadioButton)dialog.Controls.Find("radBasic", true)[0]).Checked = true;
                        ((CheckBox)dialog.Controls.Find("chkPassword", true)[0]).Checked = true;
                        dialog.Controls.Find("txtPassword", true)[0].Text = "secret";
                        ((Button)dialog.Controls.Find("btnStart", true)[0]).PerformClick();
                    });
                    form.NewButton.PerformClick();

                    // Only the prefix, game and player name are fixed in the channel name; the
                    // rest varies, hence StartsWith.
                    Assert.StartsWith(StringTable2.GetString(1198064145) + AppState.PrimaryGame + "_Alice_", AppState.ChannelName);
                    Assert.False(form.NewButton.Visible);
                    Assert.True(form.RoomChatList.Visible);
                    // ReadUntil consumes the server-side lines up to this join line, which carries
                    // the new channel and the password.
                    string join = StringTable2.GetString(1198064019) + AppState.ChannelName + StringTable2.GetString(1198096043) + "secret";
                    Assert.Equal(join, ChatTests.ReadUntil(reader, join));

                    // The server's member list of the new room: the host marks it as a direct
                    // game (Basic in the dialog) and sends the room settings, its seed first.
                    ChatMessageHandler.HandleLine(":stub 1198064163 Alice = " + AppState.ChannelName + " 1198066524Alice!Alice@127.0.0.1");
                    string mode = StringTable2.GetString(1198067785) + AppState.ChannelName + StringTable2.GetString(1198064140);
                    // Built after the member list is handled, since handling it is what sets
                    // SessionSeed; the settings line is checked only up to the seed and what
                    // follows it.
                    string settings = StringTable2.GetString(1198070389) + AppState.ChannelName + StringTable2.GetString(1198124216) + AppState.SessionSeed + StringTable2.GetString(1198096043);
                    Assert.Equal(mode, ChatTests.ReadUntil(reader, mode));
                    Assert.NotEmpty(AppState.SessionSeed);
                    Assert.StartsWith(settings, ChatTests.ReadUntil(reader, settings));
                }
            }
        }
        finally
        {
            listener.Stop();
            AppState.MainWindow = null;
        }
    }

    [Fact]
    public void AppendLineFromAnotherThreadLandsInTheList()
    {
        using (MainForm form = new MainForm())
        {
            // Reading Handle creates the window, so the worker thread's call can be marshalled
            // onto the UI thread.
            IntPtr handle = form.Handle;
            Thread worker = new Thread(delegate () { form.AppendLine(form.LobbyChatList, "from a worker", false); });
            worker.Start();
            worker.Join();
            // Join waits for the worker; DoEvents then runs any queued message, so an append
            // posted to the UI thread has happened before the check.
            Application.DoEvents();
            Assert.Contains("from a worker", form.LobbyChatList.Items.Cast<object>());
        }
    }

    [Fact]
    public void OwnerDrawnListMeasuresAWrappedLine()
    {
        using (MainForm form = new MainForm())
        using (Bitmap bitmap = new Bitmap(1, 1))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            // A 120-pixel width forces the long line to wrap.
            form.LobbyChatList.Width = 120;
            form.LobbyChatList.Items.Add("a line long enough to wrap several times in a narrow chat list");
            // Measures item 0, starting from a height of 1.
            MeasureItemEventArgs e = new MeasureItemEventArgs(graphics, 0, 1);
            form.MeasureListItem(form.LobbyChatList, e);
            // At least two font heights shows the height came from the wrapped text, not a single
            // line.
            Assert.True(e.ItemHeight >= 2 * form.LobbyChatList.Font.Height);
        }
    }

    [Fact]
    public void LeftClickOnALobbyLineListsItsLinkOnceForOpenLinks()
    {
        // LinkList is shared and static, so it is cleared under its lock to keep links from other
        // tests out.
        lock (AppState.LinkList)
            AppState.LinkList.Clear();
        using (MainForm form = new MainForm())
        {
            IntPtr handle = form.Handle;
            form.LobbyChatList.Items.Add("Bob: see http://127.0.0.1:8080/matches.txt now");
            // A point 2 pixels inside item 0's rectangle, so the click falls on that line.
            Point item = form.LobbyChatList.GetItemRectangle(0).Location + new Size(2, 2);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, item.X, item.Y, 0);
            form.HandleItemClick(form.LobbyChatList, click);
            // The same line clicked twice; the single expected entry shows a repeat click adds no
            // duplicate.
            form.HandleItemClick(form.LobbyChatList, click);
        }
        Assert.Equal(new[] { "http://127.0.0.1:8080/matches.txt" }, AppState.LinkList);
    }

    [Fact]
    public void KeysPressedOnAListAreTypedIntoTheInputBoxAndItsDeleteRemovesOnlyTheSelection()
    {
        using (MainForm form = new MainForm())
        {
            IntPtr handle = form.Handle;
            // A, D5, Shift+B and NumPad7 give "a5B7"; Ctrl+C adds nothing to the input box.
            foreach (Keys key in new[] { Keys.A, Keys.D5, Keys.B | Keys.Shift, Keys.NumPad7, Keys.C | Keys.Control })
            {
                form.HandleListKeyDown(form.LobbyChatList, new KeyEventArgs(key));
            }
            Assert.Equal("a5B7", form.InputBox.Text);

            form.InputBox.Text = "hello world";
            // "hello" is made bold, then " world" (start 5, length 6) is selected and the sixth
            // context-menu item deletes it.
            form.InputBox.Select(0, 5);
            form.InputBox.SelectionFont = new Font(form.InputBox.Font, FontStyle.Bold);
            form.InputBox.Select(5, 6);
            form.InputBox.ContextMenu.MenuItems[5].PerformClick();
            Assert.Equal("hello", form.InputBox.Text);
            // The caret is left where the deleted text began, and the remaining text keeps its
            // bold formatting.
            Assert.Equal(5, form.InputBox.SelectionStart);
            form.InputBox.Select(0, 1);
            Assert.True(form.InputBox.SelectionFont.Bold);
        }
    }
}
