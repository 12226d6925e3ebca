/*
 * Restores the main window after a game ends, and starts a background sync once the player
 * confirms a prompt. When not offline, RestoreAfterGame clears the room list, runs the stop
 * handler and sends one line over the connection. It then marks startup complete, reapplies the
 * saved window state, may open a grid window and restores the other windows. ComboSelections holds
 * four strings, one per combo choice.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    private void RestoreAfterGame()
    {
        // Offline mode has no connection, so the room reset and the outgoing line are skipped.
        if (!AppState.OfflineMode)
        {
            RoomList.Items.Clear();
            OnStopClicked(null, null);
            AppState.Connection.WriteLine(StringTable2.GetString(1198124255));
        }
        AppState.StartupComplete = true;
        // When WasMaximized is set the window opens maximized; otherwise it is restored to normal
        // size.
        if (WasMaximized)
        {
            WindowState = FormWindowState.Maximized;
        }
        else
        {
            WindowState = FormWindowState.Normal;
        }
        // The grid window opens only for the primary game with the grid enabled and a file
        // present. The file path is built by plain string joining onto GameDirectory, with no
        // separator added.
        if (AppState.GameId.StartsWith(AppState.PrimaryGame) && AppState.GridEnabled && File.Exists(AppState.GameDirectory + StringTable2.GetString(1198073504)))
        {
            new GridForm().Show();
        }
        WindowManager.RestoreAll();
    }

    private static void PromptAndStartWorker()
    {
        // A hidden top-most owner keeps the confirmation box above other windows, and the using
        // block disposes it once the player answers.
        using (Form owner = new Form())
        {
            owner.TopMost = true;
            if (MessageBox.Show(owner, Messages.ConfirmPrompt, StringTable2.GetString(1198118235), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Thread worker = new Thread(RunSyncWorker);
                // As a background thread, an unfinished sync does not keep the process alive at
                // exit.
                worker.IsBackground = true;
                worker.Start();
            }
        }
    }

    private static void RunSyncWorker()
    {
        AppState.Sync();
    }

    private static void RunQuietTask()
    {
        AppState.QuietTask();
    }

    public struct ComboSelections
    {
        public string modeIndex;
        public string levelCode;
        public string formatIndex;
        public string columnIndex;
    }
}
