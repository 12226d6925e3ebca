using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
    public MainFormTests()
    {
        // Start-up sets the lobby channel and the player name before any window exists.
        AppState.MainChannel = StringTable2.GetString(1198064145) + "lobby";
        AppState.HostName = AppState.MainChannel;
        AppState.PlayerName = "Alice";
    }

    private static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "mainform-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void GeometrySavedOnCloseComesBackOnNextLoad()
    {
        string folder = NewFolder();
        AppState.OfflineMode = true;
        AppState.SkipExitPrompt = true;
        AppState.pd = true;
        AppState.GameDirectory = folder;
        AppState.Settings = new IniFile(folder + Messages.bux, false, ConfigFileFormat.Standard, Encoding.Default);
        using (MainForm form = new MainForm())
        {
            form.Bounds = new Rectangle(50, 40, 1100, 700);
            form.HandleFormClosing(form, new FormClosingEventArgs(CloseReason.UserClosing, false));
        }
        AppState.Settings = new IniFile(folder + Messages.bux, false, ConfigFileFormat.Standard, Encoding.Default);
        using (MainForm form = new MainForm())
        {
            form.MainForm_Load(form, EventArgs.Empty);
            Assert.Equal(new Rectangle(50, 40, 1100, 700), form.Bounds);
        }
    }

    [Fact]
    public void LoadGameFillsEachGamesListsAndSwitchesItsSettingsFile()
    {
        string first = NewFolder(), second = NewFolder();
        IniFile secondSettings = new IniFile(second + Messages.bux, false, ConfigFileFormat.Standard, Encoding.Default);
        secondSettings.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198126454), "second");
        secondSettings.Save();
        AppState.pd = false;
        AppState.PrimaryGamePath = first;
        AppState.SecondaryGamePath = second;
        using (MainForm form = new MainForm())
        {
            form.LoadGame(AppState.PrimaryGame);
            Assert.Equal(first, AppState.GameDirectory);
            Assert.Equal(10, form.ModeCombo.Items.Count);
            Assert.Equal(9, form.LevelCombo.Items.Count);
            Assert.Equal(Messages.RandomText, form.LevelCombo.Items[8]);

            form.LoadGame(AppState.SecondaryGame);
            Assert.Equal(second, AppState.GameDirectory);
            Assert.Equal("second", AppState.lr);
            Assert.Equal(3, form.ModeCombo.Items.Count);
            Assert.Equal(7, form.LevelCombo.Items.Count);
            Assert.Equal(6, form.LevelCombo.SelectedIndex);
        }
    }

    [Fact]
    public void AppendLineFromAnotherThreadLandsInTheList()
    {
        using (MainForm form = new MainForm())
        {
            IntPtr handle = form.Handle;
            Thread worker = new Thread(delegate () { form.AppendLine(form.LogList, "from a worker", false); });
            worker.Start();
            worker.Join();
            Application.DoEvents();
            Assert.Contains("from a worker", form.LogList.Items.Cast<object>());
        }
    }

    [Fact]
    public void OwnerDrawnListMeasuresAWrappedLine()
    {
        using (MainForm form = new MainForm())
        using (Bitmap bitmap = new Bitmap(1, 1))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            form.LogList.Width = 120;
            form.LogList.Items.Add("a line long enough to wrap several times in a narrow chat list");
            MeasureItemEventArgs e = new MeasureItemEventArgs(graphics, 0, 1);
            form.MeasureListItem(form.LogList, e);
            Assert.True(e.ItemHeight >= 2 * form.LogList.Font.Height);
        }
    }
}
