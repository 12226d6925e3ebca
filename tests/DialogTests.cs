/*
 * Tests build the program's dialogs and controls on the test thread and drive them by code:
 * GridForm reading a results file, SetupForm adding computer players and sending the command over
 * a loopback connection, ProgressDialog judging ping times, InputDialog, SortedListBox ordering
 * and MainForm2 filtering saved games. The static constructor gives an empty translation table
 * once, so forms can be built without a translation file. TempFolder gives a test its own folder,
 * and PumpUntil processes window messages so work finished off the test thread reaches the form.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class DialogTests
{
    static DialogTests()
    {
        // Only when no earlier test has set a table; one set there is kept.
        if (AppState.Translations == null)
        {
            // An IniFile built from no bytes, so every lookup finds nothing.
            AppState.Translations = new IniFile(new byte[0]);
        }
    }

    private static string TempFolder()
    {
        // A new GUID per call keeps runs apart; the trailing separator is there because callers
        // append file names by plain concatenation.
        string folder = Path.Combine(Path.GetTempPath(), "dialogtests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        return folder;
    }

    private static void PumpUntil(Func<bool> done)
    {
        // The ten-second cap ends the wait when the condition never holds; the assertion after it
        // then fails.
        DateTime end = DateTime.Now.AddSeconds(10);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    [Fact]
    public void GridFormShowsTheRowsOfTheResultsFile()
    {
        AppState.GameDirectory = TempFolder();
        // The file name is the same id GameStandIn uses for its results file; an empty line sits
        // between a full row and a row with one value.
        File.WriteAllLines(AppState.GameDirectory + StringTable2.GetString(1198073504), new[] { "Alice;1;2;3;4;5;6;7;8", "", "Bob;9" });
        using (GridForm form = new GridForm())
        {
            form.Show();
            Application.DoEvents();
            // The grid is looked up by its name among the form's direct children only.
            DataGridView grid = (DataGridView)form.Controls.Find(StringTable2.GetString(1198111262), false)[0];
            // Skips the placeholder row an editable grid adds at its end.
            DataGridViewRow[] rows = grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).ToArray();
            // The empty line yields no row, so two rows remain.
            Assert.Equal(2, rows.Length);
            Assert.Equal("Alice", rows[0].HeaderCell.Value);
            Assert.Equal("8", rows[0].Cells[7].Value);
            Assert.Equal("Bob", rows[1].HeaderCell.Value);
            Assert.Equal("9", rows[1].Cells[0].Value);
            // A short row fills its leading cells only; the rest stay null.
            Assert.Null(rows[1].Cells[1].Value);
        }
    }

    [Fact]
    public void SetupFormOkAddsTheComputerPlayerUnderTheLowestFreeIdAndTellsTheRoom()
    {
        // A fresh window, since its ListModeCombo is read and the test clears MainWindow at the
        // end.
        AppState.MainWindow = new MainForm();
        AppState.GameId = AppState.PrimaryGame;
        AppState.ChannelName = "1198064145GAME1_Host_1";
        lock (AppState.ExtraPlayers)
        {
            // Emptied under its lock so the ids handed out start at 1, giving 1 and then 2 in the
            // loop.
            AppState.ExtraPlayers.Clear();
        }
        string level = AppState.MainWindow.ListModeCombo.Items[1].ToString();
        // The expected key of an added player is prefix, id, suffix, e.g. prefix + "1" + suffix
        // for the first one.
        string prefix = StringTable2.GetString(1198094883) + level + StringTable2.GetString(1198094907);
        string suffix = StringTable2.GetString(1198094860);
        TcpListener listener = ChatTests.ListenForTheConnection();
        try
        {
            AppState.Connection.Connect();
            using (TcpClient server = listener.AcceptTcpClient())
            {
                server.ReceiveTimeout = 5000;
                StreamReader reader = new StreamReader(server.GetStream());
                // Drops the sign-in line the connection sends first.
                reader.ReadLine();
                for (int i = 1; i <= 2; i++)
                {
                    using (SetupForm form = new SetupForm())
                    {
                        // The level defaults to the second list mode.
                        form.Show();
                        // Runs the OK handler, which adds the player under the lowest free id and
                        // sends the add line read below.
                        form.AcceptButton.PerformClick();
                    }
                    // The add command: channel, the room command word, the id, then the level's code.
                    string space = StringTable2.GetString(1198096043);
                    // StartsWith, because the line goes on with the level's code, which is not
                    // checked.
                    Assert.StartsWith(StringTable2.GetString(1198070389) + AppState.ChannelName + space + StringTable2.GetString(1198070060) + StringTable2.GetString(1198064626)
                        + space + i + space + StringTable2.GetString(1198094539) + space, reader.ReadLine());
                }
            }
        }
        finally
        {
            listener.Stop();
        }
        Assert.Equal(2, AppState.ExtraPlayers.Count);
        RecordTypes.LineRecord first = AppState.ExtraPlayers[0];
        Assert.Equal(prefix + "1" + suffix, first.Key);
        // The four other fields of an added player all hold Messages.RandomText.
        Assert.Equal(Messages.RandomText, first.Category);
        Assert.Equal(Messages.RandomText, first.Value);
        Assert.Equal(Messages.RandomText, first.Detail);
        Assert.Equal(Messages.RandomText, first.Owner);
        Assert.Equal(prefix + "2" + suffix, AppState.ExtraPlayers[1].Key);
        // Cleared so later tests see neither the added players nor this window.
        AppState.ExtraPlayers.Clear();
        AppState.MainWindow = null;
    }

    [Fact]
    public void ProgressDialogAcceptsSteadyLoopbackTimes()
    {
        // A real loopback ping gives times steady enough for Yes.
        using (ProgressDialog dialog = new ProgressDialog("t", "127.0.0.1", 1000, 2))
        {
            Assert.Equal(DialogResult.Yes, dialog.ShowDialog());
        }
    }

    [Fact]
    public void ProgressDialogRejectsUnsteadyTimesBelowTheLimit()
    {
        using (ProgressDialog dialog = new ProgressDialog("t", "127.0.0.1", 1000, 2))
        {
            int calls = 0;
            // The ping is replaced so the times are fixed: 40 on the first call, 56 on every later
            // one.
            dialog.PingTime = host =>
            {
                Assert.Equal("127.0.0.1", host);
                return calls++ == 0 ? 40 : 56;
            };
            Assert.Equal(DialogResult.No, dialog.ShowDialog());
            // With the last constructor argument 2, the dialog pings twice before it decides.
            Assert.Equal(2, calls);
        }
    }

    [Fact]
    public void InputDialogOkPutsTheTypedTextInRoomPassword()
    {
        AppState.RoomPassword = "old";
        using (InputDialog dialog = new InputDialog())
        {
            dialog.Show();
            dialog.Controls.OfType<TextBox>().Single().Text = "secret";
            // OK copies the single text box into RoomPassword.
            dialog.AcceptButton.PerformClick();
        }
        Assert.Equal("secret", AppState.RoomPassword);
    }

    [Fact]
    public void SortedListBoxPinsBothPrefixesThenOrdersByFirstCharacter()
    {
        SortedListBox list = new SortedListBox();
        string first = StringTable2.GetString(1198066524);
        string second = StringTable2.GetString(1198067229);
        foreach (string item in new[] { "zeta", "alpha", second + "x", first + "y", "mu" })
        {
            list.AddSorted(item);
        }
        // Items with either prefix come first, the first prefix ahead of the second whatever the
        // order added, then the rest by their first character.
        Assert.Equal(new[] { first + "y", second + "x", "alpha", "mu", "zeta" }, list.Items.Cast<string>().ToArray());
    }

    [Fact]
    public void MainForm2ListsOnlyTheMatchingSavedGames()
    {
        // Under the program folder the dialog lists the games by name; the filter keeps the first.
        string folder = AppState.AppPath + "mainform2-" + Guid.NewGuid().ToString("N") + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        AppState.GameDirectory = folder;
        // Given as a file URI, so the dialog reads the list from this folder the way it reads one
        // from a host.
        AppState.MatchesFileName = new Uri(folder + "matches.txt").AbsoluteUri;
        AppState.LoadSavedGames = false;
        string game;
        // A first dialog only to learn the game name at the top of cmbGame, which the rows below
        // must carry to pass the filter.
        using (MainForm2 probe = new MainForm2())
        {
            probe.Show();
            game = ((ComboBox)probe.Controls.Find("cmbGame", true)[0]).Items[0].ToString();
        }
        // Each row's third field names its picture in the game folder.
        using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(4, 4))
        {
            // The picture each row names in its third field must exist in the game folder.
            picture.Save(folder + "pic.png");
        }
        // Twelve semicolon fields; only the fifth, sixth, seventh and eleventh vary between rows.
        string Row(string c5, string c6, string c7, string game) => "host:1;2;pic.png;4;" + c5 + ";" + c6 + ";" + c7 + ";8;9;10;" + game + ";12.5";
        string match = Row("x", "2", "10", game);
        // Each rejected row differs from the match in one field, and the last has too few fields.
        File.WriteAllLines(folder + "matches.txt", new[]
        {
            Row("x", "0", "50", game),
            match,
            Row("x", "3", "10", game),
            Row(StringTable2.GetString(1198094539), "2", "10", game),
            Row("x", "2", "10", "other"),
            "a;b;c",
        });
        using (MainForm2 form = new MainForm2())
        {
            form.Show();
            ListBox list = (ListBox)form.Controls.Find("lstSavedGames", false)[0];
            // Waits until more than the first entry is listed, then pumps once more after a pause
            // so any late rows would show too.
            PumpUntil(() => list.Items.Count > 1);
            Thread.Sleep(200);
            Application.DoEvents();
            // The hosting method entry stays first, followed only by the matching row.
            Assert.Equal(new[] { AppState.HostingMethod, match }, list.Items.Cast<string>().ToArray());
        }
    }
}
