/*
 * Tests drive the launch, update, download and profile paths against a temporary folder and
 * loopback HTTP listeners. Each test gets a new instance: the constructor makes its folder, points
 * Settings and Translations at files in it and starts a timer that closes modal forms, so message
 * boxes the code shows do not block the test thread; Dispose stops the timer, gives back the
 * instance mutex and deletes the folder. MakeRoom fills the shared AppState fields and the main
 * window for a room, Read reads back single spawn file values, and Serve with FreePort provides a
 * throwaway HTTP server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Launch, update, download and profile paths. One class, so its window tests run one after another.
/// </summary>
public class LaunchTests : IDisposable
{
    /// <summary>
    /// The main section of the spawn file, the same id GameStandIn reads as its main section.
    /// </summary>
    private const string Main = "1198071094";
    private readonly string dir;
    /// <summary>
    /// A Windows Forms timer ticks through the thread's message loop, so it fires while a modal
    /// dialog's loop or Application.DoEvents runs.
    /// </summary>
    private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();

    public LaunchTests()
    {
        dir = Path.Combine(Path.GetTempPath(), "launch" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(dir);
        AppState.Settings = new IniFile(dir + Messages.SettingsFile, false, ConfigFileFormat.Standard, Encoding.Default);
        AppState.Translations = new IniFile(dir + "none.ini", false, ConfigFileFormat.Standard, Encoding.Default);
        // Message boxes the code shows are closed as soon as they open.
        closer.Interval = 100;
        closer.Tick += (s, e) =>
        {
            // Copied first, since closing a form changes Application.OpenForms during the loop.
            foreach (Form form in new List<Form>(FormsOpen()))
            {
                // Only modal forms; forms a test opens with Show are left alone.
                if (form.Modal)
                {
                    form.Close();
                }
            }
        };
        closer.Start();
    }

    public void Dispose()
    {
        closer.Stop();
        // The profile dialog's OK claims the per-game instance mutex on this thread; a later
        // test's dialog runs on another thread, so it is given back here.
        try
        {
            // ReleaseMutex throws when this thread does not own the mutex, as after tests that
            // never pressed the profile OK; that is ignored.
            UpdateLauncher.SingleInstanceMutex.ReleaseMutex();
        }
        catch
        {
        }
        try
        {
            // Files still open in the folder can make the delete fail; that is ignored too.
            Directory.Delete(dir, true);
        }
        catch
        {
        }
    }

    private static IEnumerable<Form> FormsOpen()
    {
        foreach (Form form in Application.OpenForms)
        {
            yield return form;
        }
    }

    private static string Read(string path, string section, string key)
    {
        // Opens the file anew on each call; "missing" comes back for an absent section or key,
        // which lets tests check that one was not written.
        return new IniFile(path, false, ConfigFileFormat.Ini, Encoding.Default).GetValue(section, key, "missing");
    }

    /// <summary>A room of the host's game with Bob, an empty slot and Carol; nothing on the network.</summary>
    private RecordTypes.LineRecord[] MakeRoom(bool host)
    {
        AppState.GameDirectory = dir;
        AppState.CreateGameWindow = new Form();
        AppState.MainWindow = new MainForm();
        AppState.GameId = AppState.PrimaryGame;
        AppState.PlayerName = "Host";
        AppState.Nickname = "Host";
        // The flag only chooses which of two channel names becomes HostName.
        AppState.HostName = host ? "1198064145GAME1_Host_1" : "1198064145GAME1_Other_1";
        AppState.SideIndex = 1;
        AppState.SideCount = 9;
        AppState.ColorIndex = 2;
        AppState.LocalGameId = 8054;
        AppState.ExecutableName = "game";
        AppState.ExtraPlayers.Clear();
        MainForm window = AppState.MainWindow;
        // No start position and no group: index 8 and 4.
        window.StartPositionCombo.SelectedIndex = 8;
        window.TeamCombo.SelectedIndex = 4;
        window.CategoryCombo.SelectedIndex = 0;
        // Seven slots; only 0 and 2 are filled, so slot 1 stays null as the empty slot.
        RecordTypes.LineRecord[] room = new RecordTypes.LineRecord[7];
        // Name, side and color as the assertions read them: side 3 is written as 5, color 5 as it
        // is.
        room[0] = new RecordTypes.LineRecord("Bob", "3", "5", "1198094515", "1198094547");
        room[2] = new RecordTypes.LineRecord("Carol", "1", "4", "1198094515", "1198094547");
        return room;
    }

    [Fact]
    public void LaunchWritesSpawnSettingsOfTheRoom()
    {
        RecordTypes.LineRecord[] room = MakeRoom(false);
        AppState.IsLocalGame = true;
        // A local game, so no tunnel is asked and the local game id is written.
        GameLauncher.UpdateAndLaunch(room);
        string spawn = dir + Messages.SpawnIniFile;
        Assert.Equal("Host", Read(spawn, Main, "1198070284"));
        // First game: side 1 is written as 3, a record's side 3 as 5.
        Assert.Equal("3", Read(spawn, Main, "1198070411"));
        Assert.Equal("2", Read(spawn, Main, "1198069010"));
        Assert.Equal("8054", Read(spawn, Main, "1198069222"));
        // Other players' sections are the other-section id followed by slot index plus one: slot 0
        // gives "…1", slot 2 gives "…3".
        Assert.Equal("Bob", Read(spawn, "11980693411", "1198070284"));
        Assert.Equal("5", Read(spawn, "11980693411", "1198070411"));
        Assert.Equal("5", Read(spawn, "11980693411", "1198069010"));
        // The empty slot gets no section, and the later players keep their slot numbers instead of
        // moving up.
        Assert.Equal("missing", Read(spawn, "11980693412", "1198070284"));
        Assert.Equal("Carol", Read(spawn, "11980693413", "1198070284"));
        // Carol's side 1 is written as 3, the same plus two as for the player's own side.
        Assert.Equal("3", Read(spawn, "11980693413", "1198070411"));
        Assert.Equal("4", Read(spawn, "11980693413", "1198069010"));
        // No start position was chosen, so the start section is not written.
        Assert.DoesNotContain("[1198069621]", File.ReadAllText(spawn));
    }

    [Fact]
    public void TunnelReplyGivesEachFilledSlotItsNumber()
    {
        RecordTypes.LineRecord[] room = MakeRoom(true);
        // A network game outside LAN mode, so the launcher asks the tunnel at this address and
        // port for numbers for three players.
        AppState.IsLocalGame = false;
        AppState.LanMode = false;
        AppState.PlayerCount = 3;
        AppState.TunnelAddress = "127.0.0.1";
        AppState.TunnelPort = "8080";
        string current = Environment.CurrentDirectory;
        // The reply file below is found relative to the current folder; the previous folder is
        // restored afterwards.
        Environment.CurrentDirectory = dir;
        try
        {
            // Under the stand-in the request has no scheme, so the client reads it as a local file.
            File.WriteAllText(dir + "1198070110" + "127.0.0.1" + "1198070060" + "8080" + "1198070052" + "3", "17,5,9");
            GameLauncher.UpdateAndLaunch(room);
        }
        finally
        {
            Environment.CurrentDirectory = current;
        }
        string spawn = dir + Messages.SpawnIniFile;
        // The first number becomes ServerGameId and the main section's game id.
        Assert.Equal(17, AppState.ServerGameId);
        Assert.Equal("17", Read(spawn, Main, "1198069222"));
        Assert.Equal("5", Read(spawn, "11980693411", "1198069222"));
        // The empty slot takes no number, so Carol gets the second one.
        Assert.Equal("9", Read(spawn, "11980693413", "1198069222"));
        // The tunnel port is written into its own section under the same key.
        Assert.Equal("8080", Read(spawn, "1198069170", "1198069222"));
    }

    [Fact]
    public void ChecksumMismatchStopsTheLaunch()
    {
        RecordTypes.LineRecord[] room = MakeRoom(false);
        AppState.IsLocalGame = true;
        File.WriteAllText(dir + AppState.ExecutableName, "exe");
        File.WriteAllText(dir + "map1.map", "map");
        // A map entry whose last field is the checksum of the map file, so the map itself passes
        // the check.
        AppState.MainWindow.MapCombo.Items.Add(";map1.map;GAME1;;;2020-01-01;" + AppState.ComputeChecksum(new string[] { dir + "map1.map" }, null));
        AppState.MainWindow.MapCombo.SelectedIndex = 0;
        // The first data checksum cannot match, which makes the launch stop.
        AppState.FirstDataChecksum = "changed";
        AppState.SecondDataChecksum = AppState.ComputeChecksum(new string[] { dir + Messages.PrimaryDataFile2 }, null);
        AppState.ExecutableChecksum = AppState.ComputeChecksum(new string[] { dir + AppState.ExecutableName }, null);
        // False beforehand, so the true found after the launch shows the stop path set it.
        AppState.SkipExitPrompt = false;
        int started = AppState.GameProcessIds.Count;
        GameLauncher.UpdateAndLaunch(room);
        // Application.Exit posts a quit message; take it off the queue.
        Application.DoEvents();
        Assert.True(AppState.SkipExitPrompt);
        // No game process was added.
        Assert.Equal(started, AppState.GameProcessIds.Count);
        // The map file is written even though the launch stops.
        Assert.True(File.Exists(dir + Messages.MapFileName));
    }

    [Fact]
    public void UpdateFetchesNewAndChangedFilesOnly()
    {
        int port = FreePort();
        string files = "http://127.0.0.1:" + port + "/files/";
        // Remote list: A unchanged, B with a new checksum, C not in the local list.
        string remote = "a,fileA,,sum1,1198017702,0," + files + "\n"
            + "b,fileB,,sum2new,1198017702,0," + files + "\n"
            + "c,fileC,,sum3,1198017702,0," + files + "\n";
        string local = "a,fileA,,sum1,1198017702,0," + files + Environment.NewLine
            + "b,fileB,,sum2,1198017702,0," + files + Environment.NewLine;
        AppState.AppPath = dir;
        AppState.HasGameOne = true;
        AppState.PrimaryGamePath = dir;
        Directory.CreateDirectory(dir + Path.Combine(Messages.DataFolder, Messages.SettingsFolder));
        File.WriteAllText(dir + Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + Path.DirectorySeparatorChar + Messages.UpdateListFile, local);
        // The mirror the update reads is this loopback server.
        AppState.Settings.SetString(Main, "UpdateMirrors", "http://127.0.0.1:" + port + "/");
        List<string> probed = new List<string>();
        using (HttpListener listener = Serve(port, request =>
        {
            // Requests of this method are the per-file probes; their paths are recorded for the
            // final check.
            if (request.HttpMethod == "1198017734")
            {
                // Requests run on the server's thread, so the list is locked while adding.
                lock (probed)
                {
                    probed.Add(request.Url.AbsolutePath);
                }
            }
            // The update list is served at its file name; every other request gets an empty body.
            return request.Url.AbsolutePath == "/" + Messages.UpdateListFile ? Encoding.ASCII.GetBytes(remote) : new byte[0];
        }))
        {
            using (UpdateForm form = new UpdateForm())
            {
                // Without a window the run stops before the downloads start.
                form.RunUpdate();
            }
        }
        // Sorted because the probe order is not fixed.
        probed.Sort();
        // A is skipped as unchanged; B and C are probed.
        Assert.Equal(new string[] { "/files/fileB", "/files/fileC" }, probed.ToArray());
    }

    [Fact]
    public void DownloadedZipIsUnpackedIntoItsFolderAndARefusedOneIsNot()
    {
        int port = FreePort();
        byte[] zip;
        using (MemoryStream stream = new MemoryStream())
        {
            // leaveOpen is true so the stream can still be read after the archive is disposed,
            // which is when the archive writes its directory.
            using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                using (StreamWriter writer = new StreamWriter(archive.CreateEntry("tool/readme.txt").Open()))
                {
                    writer.Write("hello");
                }
            }
            zip = stream.ToArray();
        }
        string target = dir + "Tools" + Path.DirectorySeparatorChar + "tool.zip";
        // Shows a DownloadForm for the file and pumps messages until it closes or hides, or 20
        // seconds pass.
        void Download(string name)
        {
            DownloadForm form = new DownloadForm("http://127.0.0.1:" + port + "/" + name, dir + "Tools" + Path.DirectorySeparatorChar + name, true);
            form.Show();
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!form.IsDisposed && form.Visible && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
        AppState.AppPath = dir;
        // Only the zip is served; any other path gets 404.
        using (HttpListener listener = Serve(port, request => request.Url.AbsolutePath == "/tool.zip" ? zip : null))
        {
            Download("tool.zip");
            // A download the server refuses is not handed to the unpacking, which would log its failure.
            Download("missing.zip");
        }
        // The entry is unpacked under the Tools folder with its own path, tool/readme.txt.
        Assert.Equal("hello", File.ReadAllText(dir + "Tools" + Path.DirectorySeparatorChar + "tool" + Path.DirectorySeparatorChar + "readme.txt"));
        // The zip file itself is gone after unpacking.
        Assert.False(File.Exists(target));
        // The 404 download leaves no error log.
        Assert.False(File.Exists(dir + Path.Combine(Messages.DataFolder, Messages.LogsFolder, Messages.ErrorLogFile)));
    }

    [Theory]
    [InlineData("my name", "my_name")]
    [InlineData("12345678901", "1198064223" + "1234567890")]
    public void ProfileNameIsStoredInItsPlayableForm(string typed, string stored)
    {
        AppState.GameId = AppState.PrimaryGame;
        AppState.OfflineMode = false;
        // With AutoLogin on, the dialog is expected to accept the name stored in Settings and
        // close with OK without any click.
        AppState.AutoLogin = true;
        AppState.Settings.SetString(Main, "1198127370", typed);
        using (ProfileForm form = new ProfileForm())
        {
            Assert.Equal(DialogResult.OK, form.ShowDialog());
        }
        Assert.Equal(stored, AppState.Nickname);
        // The converted name is also written back to Settings.
        Assert.Equal(stored, AppState.Settings.GetValue(Main, "1198127370", string.Empty));
    }

    [Fact]
    public void EmptyProfileNameIsRefusedAndTheNextOkTakesTheTypedName()
    {
        AppState.GameId = AppState.PrimaryGame;
        AppState.OfflineMode = false;
        AppState.AutoLogin = false;
        AppState.Nickname = "before";
        using (ProfileForm form = new ProfileForm())
        {
            form.Show();
            // The controls are found by their names, which are id texts.
            Button ok = (Button)form.Controls["1198127722"];
            form.Controls["1198127552"].Text = string.Empty;
            // An empty name is refused, so Nickname keeps its earlier value.
            ok.PerformClick();
            Assert.Equal("before", AppState.Nickname);
            // The first OK claimed the instance mutex; the second must not find it as another's.
            form.Controls["1198127552"].Text = "Bob";
            ok.PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        Assert.Equal("Bob", AppState.Nickname);
    }

    [Fact]
    public void LanAddressPickedInTheProfileIsTheOwnAddressTheChatHandlerKeeps()
    {
        // Stopped so the timer cannot close the SelectionDialog before the handler below answers
        // it.
        closer.Stop();
        AppState.GameId = AppState.PrimaryGame;
        AppState.OfflineMode = false;
        AppState.AutoLogin = false;
        string picked = null;
        using (ProfileForm form = new ProfileForm())
        {
            form.Show();
            form.Controls["1198127552"].Text = "Lan";
            // When the SelectionDialog opens, its selected address is recorded and OK is pressed.
            MainFormTests.AnswerWhenOpen<SelectionDialog>(dialog =>
            {
                picked = dialog.Controls.OfType<ListBox>().Single().SelectedItem.ToString();
                dialog.AcceptButton.PerformClick();
            });
            ((RadioButton)form.Controls["1198127676"]).Checked = true;
            ((Button)form.Controls["1198127722"]).PerformClick();
        }
        Assert.NotNull(picked);
        // The server tells the address it sees; in LAN mode the picked one is kept.
        ChatMessageHandler.HandleLine(":stub 1198064249 Lan Lan * * * *@10.9.9.9 10.9.9.9");
        Assert.Equal(picked, AppState.LocalAddress);
        // Reset so later tests do not run in LAN mode.
        AppState.LanMode = false;
    }

    private static int FreePort()
    {
        // Port 0 makes the system pick a free port; it is stopped at once so Serve can bind the
        // same port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>A loopback HTTP server that answers every request with the body given (404 for null).</summary>
    private static HttpListener Serve(int port, Func<HttpListenerRequest, byte[]> answer)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        // Answers requests one at a time on its own thread until the listener stops.
        Thread thread = new Thread(() =>
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body = answer(context.Request);
                    // A null answer becomes an empty 404.
                    if (body == null)
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Close();
                        continue;
                    }
                    // The size header under the same id HttpHost uses, so code reading sizes from
                    // it finds the body length.
                    context.Response.Headers.Add("1198017755", body.Length.ToString());
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch
                {
                    // GetContext throws once the listener is disposed at the end of the using
                    // block, which ends the thread.
                    return;
                }
            }
        });
        // A background thread, so it cannot keep the test process alive.
        thread.IsBackground = true;
        thread.Start();
        return listener;
    }
}
