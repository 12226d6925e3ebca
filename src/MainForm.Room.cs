using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// Adds a line to a chat list, or with redrawOnly only measures and draws the list again.
    /// Other threads call it, so the work is handed to the UI thread.
    /// </summary>
    public void AppendLine(SortedListBox list, string line, bool redrawOnly)
    {
        if (InvokeRequired)
        {
            BeginInvoke(new MethodInvoker(delegate { AppendLine(list, line, redrawOnly); }));
            return;
        }
        if (!redrawOnly)
        {
            list.Items.Add(line);
        }
        // ReloadItems measures every line again and scrolls to the end.
        list.ReloadItems();
    }

    /// <summary>
    /// Texts of the controls come from the language file's form section, keyed by control name;
    /// a control the file does not name keeps its text. The colour list is refilled with the
    /// colour names of the current language.
    /// </summary>
    public void LocalizeControls()
    {
        if (AppState.Translations != null)
        {
            List<Control> controls = new List<Control>();
            controls.Add(this);
            for (int i = 0; i < controls.Count; i++)
            {
                controls[i].Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), controls[i].Name, controls[i].Text);
                foreach (Control child in controls[i].Controls)
                {
                    if (!(child is TextBoxBase) && !(child is ListControl))
                    {
                        controls.Add(child);
                    }
                }
            }
        }
        InputBox.BuildContextMenu();
        string[] colourNames = ColourNames();
        int selected = PlayerColorCombo.SelectedIndex;
        for (int i = 0; i < PlayerColorCombo.Items.Count; i++)
        {
            // The last entry is always the random choice.
            PlayerColorCombo.Items[i] = (i == PlayerColorCombo.Items.Count - 1 || i >= colourNames.Length) ? Messages.RandomText : colourNames[i];
        }
        PlayerColorCombo.SelectedIndex = selected;
    }

    // The colour names of the current language (a language file may replace them).
    private static string[] ColourNames()
    {
        return new string[] { Messages.btr, Messages.bts, Messages.btt, Messages.btu, Messages.btv, Messages.btw, Messages.btx, Messages.bty };
    }

    /// <summary>
    /// Refills the colour list with every colour of the current game, the random choice last.
    /// </summary>
    public void PopulateColourList()
    {
        string[] colourNames = ColourNames();
        PlayerColorCombo.Items.Clear();
        // AppState.RandomColorIndex is the index of the random entry, so it is also the number of colours.
        for (int i = 0; i < AppState.RandomColorIndex && i < colourNames.Length; i++)
        {
            PlayerColorCombo.Items.Add(colourNames[i]);
        }
        PlayerColorCombo.Items.Add(Messages.RandomText);
    }

    /// <summary>
    /// Another player took a colour: when it is the local player's own colour, the local choice
    /// goes back to random.
    /// </summary>
    public void ResetTakenColour(string colourCode, string nick)
    {
        if (nick == AppState.PlayerName || PlayerColorCombo.SelectedItem == null || PlayerColorCombo.SelectedItem.ToString() == Messages.RandomText)
        {
            return;
        }
        if (StringMapper.ToFallbackCode(PlayerColorCombo.SelectedItem.ToString()) == colourCode)
        {
            PlayerColorCombo.SelectedItem = Messages.RandomText;
        }
    }

    /// <summary>
    /// Computer players join the room's player list; a removed one was already taken out of it by
    /// the caller.
    /// </summary>
    public void AddComputerPlayers()
    {
        lock (AppState.ExtraPlayers)
        {
            lock (AppState.Participants)
            {
                foreach (RecordTypes.LineRecord computer in AppState.ExtraPlayers)
                {
                    if (!AppState.Participants.Exists(delegate (RecordTypes.LineRecord player) { return player.Key == computer.Key; }))
                    {
                        AppState.Participants.Add(computer);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the room's players in the seven slot rows: side, two choices, colour and name of
    /// each, in the order of the player list.
    /// </summary>
    public void RefreshChannelState(string channel)
    {
        TextBox[] boxes = new TextBox[] { ValueBox01, ValueBox02, ValueBox03, ValueBox04, ValueBox05, ValueBox06, ValueBox07, ValueBox08, ValueBox09, ValueBox10, ValueBox11, ValueBox12, ValueBox13, ValueBox14, ValueBox15, ValueBox16, ValueBox17, ValueBox18, ValueBox19, ValueBox20, ValueBox21, ValueBox22, ValueBox23, ValueBox24, ValueBox25, ValueBox26, ValueBox27, ValueBox28, ValueBox29, ValueBox30, ValueBox31, ValueBox32, ValueBox33, ValueBox34, ValueBox35 };
        lock (AppState.Participants)
        {
            for (int row = 0; row < 7; row++)
            {
                RecordTypes.LineRecord player = row < AppState.Participants.Count ? AppState.Participants[row] : new RecordTypes.LineRecord(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                boxes[row * 5].Text = player.Category;
                boxes[row * 5 + 1].Text = player.Detail;
                boxes[row * 5 + 2].Text = player.Value;
                boxes[row * 5 + 3].Text = player.Owner;
                boxes[row * 5 + 4].Text = player.Key;
            }
        }
    }

    /// <summary>
    /// Clears what one game room collected, so the next room starts empty. The local player's
    /// own entry in the player list stays.
    /// </summary>
    public void ResetSessionState()
    {
        lock (AppState.ExtraPlayers)
        {
            AppState.ExtraPlayers.Clear();
        }
        lock (AppState.TakenColors)
        {
            AppState.TakenColors.Clear();
        }
        lock (AppState.qu)
        {
            AppState.qu.Clear();
        }
        lock (AppState.sa)
        {
            AppState.sa.Clear();
        }
        // The channel keys sent with a room's mode line belong to that room only.
        AppState.RoomModeKeys = string.Empty;
        AppState.InLobby = false;
        IsPaused = false;
        PreviewBox7.Image = Resources2.GetBitmapResource6(); PreviewBox6.Image = Resources2.GetBitmapResource6(); PreviewBox5.Image = Resources2.GetBitmapResource6(); PreviewBox4.Image = Resources2.GetBitmapResource6(); PreviewBox3.Image = Resources2.GetBitmapResource6(); PreviewBox2.Image = Resources2.GetBitmapResource6(); PreviewBox1.Image = Resources2.GetBitmapResource6();
    }

    /// <summary>
    /// Shows the room panels (slots, settings, options and room buttons) or hides them.
    /// </summary>
    public void SetMenuVisibility(bool visible)
    {
        SlotsPanel.Visible = visible;
        RoomSettingsPanel.Visible = visible;
        RoomButtonsPanel.Visible = visible;
        RoomOptionsPanel.Visible = visible;
        PreviewBox.Visible = visible;
    }

    /// <summary>
    /// Enables the room settings only the host may change; the per-player choices stay enabled.
    /// </summary>
    public void SetControlsEnabled(bool enabled)
    {
        foreach (Control control in new Control[] { MapCombo, SizeCombo, ScaleCombo, ListModeCombo, CategoryCombo, ProfileCombo, PathTextBox, ExtraText })
        {
            control.Enabled = enabled;
        }
    }

    /// <summary>
    /// Leaves the game room, if one is open, and returns the window to the lobby view.
    /// </summary>
    public void OnStopClicked(object sender, EventArgs e)
    {
        if (!AppState.OfflineMode && AppState.ChannelName != StringTable2.GetString(1198071366))
        {
            AppState.Connection.WriteLine(StringTable2.GetString(1198128185) + StringTable2.GetString(1198096043) + AppState.ChannelName);
        }
        AppState.ChannelName = StringTable2.GetString(1198071366);
        AppState.HostName = AppState.MainChannel;
        AppState.JoinedAsGuest = false;
        AppState.SettingsReady = true;
        lock (AppState.Participants)
        {
            AppState.Participants.Clear();
        }
        lock (AppState.JoinedChannels)
        {
            AppState.JoinedChannels.Clear();
        }
        lock (AppState.Slots)
        {
            Array.Clear(AppState.Slots, 0, AppState.Slots.Length);
        }
        ResetSessionState();
        SetMenuVisibility(false);
        SetControlsEnabled(true);
        foreach (Control control in new Control[] { LeaveButton, LaunchButton, MapButton, AddComputerButton, LobbyButton, GameRoomButton, AutoStartCheck, RoomChatList })
        {
            control.Visible = false;
        }
        foreach (Control control in new Control[] { NewButton, SettingsButton, JoinButton, OpenLinksButton, ReadyButton, LobbyChatList, UserList, RoomList })
        {
            control.Visible = true;
        }
        RoomChatList.Items.Clear();
        FirstRun = true;
        Refresh();
    }

    /// <summary>
    /// Shows the lobby while the room stays open; the room comes back with SwitchToChannelTarget.
    /// </summary>
    public void SwitchToHomeTarget(object sender, EventArgs e)
    {
        LobbyButton.Visible = false;
        GameRoomButton.Visible = true;
        RoomChatList.Visible = false;
        SetMenuVisibility(false);
        LobbyChatList.Visible = true;
        UserList.Visible = true;
        RoomList.Visible = true;
        InputBox.Select();
        Refresh();
    }

    /// <summary>
    /// Returns from the lobby to the open game room.
    /// </summary>
    public void SwitchToChannelTarget(object sender, EventArgs e)
    {
        GameRoomButton.Visible = false;
        LobbyButton.Visible = true;
        LobbyChatList.Visible = false;
        UserList.Visible = false;
        RoomList.Visible = false;
        SetMenuVisibility(true);
        RoomChatList.Visible = true;
        InputBox.Select();
        Refresh();
    }

    /// <summary>
    /// Enter in the input box sends the typed line to the room when the room is shown, else to
    /// the lobby, and shows it the way a received line is shown.
    /// </summary>
    public void SendTypedLine(object sender, KeyEventArgs e)
    {
        if (e.KeyCode != Keys.Return || InputBox.Text.Length == 0)
        {
            return;
        }
        e.SuppressKeyPress = true;
        bool inRoom = RoomChatList.Visible;
        AppState.Connection.WriteLine(StringTable2.GetString(1198073541) + (inRoom ? AppState.ChannelName : AppState.MainChannel) + StringTable2.GetString(1198073562) + InputBox.Text);
        AppendLine(inRoom ? RoomChatList : LobbyChatList, StringTable2.GetString(1198094883) + AppState.PlayerName + StringTable2.GetString(1198094860) + StringTable2.GetString(1198096043) + InputBox.Text, false);
        InputBox.Clear();
    }

    /// <summary>
    /// Runs on its own thread after a game start: waits until every started game process has
    /// ended, then brings the window back on the UI thread.
    /// </summary>
    public void WaitForGamesToExit()
    {
        List<int> processIds;
        lock (AppState.GameProcessIds)
        {
            processIds = new List<int>(AppState.GameProcessIds);
            AppState.GameProcessIds.Clear();
        }
        foreach (int processId in processIds)
        {
            // A process that already ended cannot be found, which counts as ended.
            try
            {
                Process.GetProcessById(processId).WaitForExit();
            }
            catch
            {
            }
        }
        Invoke(new MethodInvoker(RestoreAfterGame));
    }

    /// <summary>Worker of a chosen map's preview: one method per game kind.</summary>
    public sealed class ThumbnailJob
    {
        public MainForm previewOwner;
        public string listingLine;
        public ListingItem mapListing;
        public string mapFilePath;

        public void RenderPreview()
        {
            previewOwner.BeginLoadPreview(mapFilePath, mapListing.Comment, listingLine);
        }

        public void LoadPreview()
        {
            previewOwner.BeginLoadPreview(mapFilePath, mapListing.Comment, listingLine);
        }

        public void ExtractThumbnail()
        {
            previewOwner.BeginLoadPreview(mapFilePath, mapListing.Comment, listingLine);
        }
    }

    /// <summary>Result of a map's rule scan, shown on the UI thread.</summary>
    public sealed class StatusContext
    {
        public MainForm owner;
        public string statusDetail;
        public string statusRemedy;

        /// <summary>
        /// A flagged map shows the not-verified text, which OnReadyClick asks about before a start.
        /// </summary>
        public void ShowStatus()
        {
            owner.MapButton.Text = statusRemedy == ScanReport.FlaggedRemedy ? Messages.bxo : statusRemedy;
            owner.HelpTips.SetToolTip(owner.MapButton, statusDetail);
        }
    }

    /// <summary>A map's preview image, shown on the UI thread.</summary>
    public sealed class ImageContext
    {
        public StatusContext statusInfo;
        public Bitmap previewImage;

        public void ShowImage()
        {
            if (statusInfo.owner.PreviewBox.Image != null)
            {
                statusInfo.owner.PreviewBox.Image.Dispose();
            }
            statusInfo.owner.PreviewBox.Image = previewImage;
        }
    }

    /// <summary>A host's map that is not here: fetched by its hash, as a map announcement is.</summary>
    public sealed class NameContext
    {
        public string mapChecksum;

        public void RequestMissing()
        {
            ChatMessageHandler.FetchJob job = new ChatMessageHandler.FetchJob();
            job.Name = mapChecksum;
            job.Run();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
