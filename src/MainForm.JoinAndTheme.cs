/*
 * Joins a game room after checking the room's announced entry against local files, versions and
 * flags, then switches the form from lobby view to room view. The rest of the class handles list
 * clicks, focus, the options dialog, and the colour, background and font theme. Theme data flows
 * one way: ApplyTheme picks a scheme from saved settings and passes it to ApplyColorScheme, which
 * reloads the background, reapplies alpha and calls ApplyFont once for each of three target
 * strings. ApplyFont chooses a control group by that string and can persist the font and colour.
 * Threads share AppState collections, so PlayerRecords, VersionsToCheck, Slots, RoomListings and
 * SyncLock are locked around their use.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

public sealed partial class MainForm : Form
{
    /// <summary>
    /// When data is null, every check is skipped and the method goes straight to the form reset and
    /// join line, reusing whatever AppState.RoomPassword already holds. With data, each failed
    /// check plays a sound, writes to LobbyChatList or shows a box, and returns before anything is
    /// reset or the join line is sent.
    /// </summary>
    public void JoinChannel(string channel, string data)
    {
        if (!AppState.SessionActive)
            return;

        if (data != null)
        {
            RecordTypes.ConfigEntry entry = new RecordTypes.ConfigEntry(data);
            string[] parts = entry.Checksum.Split(' ');
            // The three checksum fields are taken only when Checksum splits into more than three
            // space-separated parts. For example, "v a b c" gives four parts, so the fields are a,
            // b and c. "v a b" gives three parts, so all three stay empty and are compared as
            // empty strings below.
            string firstChecksum = parts.Length > 3 ? parts[1] : string.Empty;
            string secondChecksum = parts.Length > 3 ? parts[2] : string.Empty;
            string thirdChecksum = parts.Length > 3 ? parts[3] : string.Empty;
            // Split on a non-null string always returns at least one element, so index 0 exists
            // even when the checksum parts above were left empty.
            string versionText = entry.Checksum.Split(' ')[0];

            // When the entry names a different path than the current one, settings for that path
            // are loaded first, so the prefix tests on AppState.GameId below see the new path.
            if (entry.Path != AppState.GameId)
            {
                // The old preview image is disposed before LoadGame switches the path, so its
                // resources are released rather than left on the box.
                if (PreviewBox.Image != null) { PreviewBox.Image.Dispose(); PreviewBox.Image = null; }
                LoadGame(entry.Path);
            }

            // Which two files get hashed depends on whether the current path starts with
            // AppState.PrimaryGame; all other paths use the second pair.
            string firstFile = AppState.GameId.StartsWith(AppState.PrimaryGame) ? Messages.PrimaryDataFile1 : Messages.AlternateDataFile1, secondFile = AppState.GameId.StartsWith(AppState.PrimaryGame) ? Messages.PrimaryDataFile2 : Messages.AlternateDataFile2;
            // The checksums are recomputed on every join with data and stored in AppState for the
            // comparisons below. Each path is built by plain concatenation, so
            // AppState.GameDirectory has to end with a separator for the file to be found.
            AppState.FirstDataChecksum = AppState.ComputeChecksum(new string[] { AppState.GameDirectory + firstFile }, null);
            AppState.SecondDataChecksum = AppState.ComputeChecksum(new string[] { AppState.GameDirectory + secondFile }, null);
            AppState.ExecutableChecksum = AppState.ComputeChecksum(new string[] { AppState.GameDirectory + AppState.ExecutableName }, null);

            // Only when AppState.LanMode is set, the version recorded for the host (first tag) must
            // equal our own recorded version; a name missing from AppState.PlayerRecords leaves its version
            // empty, so two missing names still pass.
            if (AppState.LanMode)
            {
                // Both versions start empty, so a name with no record compares as an empty string.
                string ownVersion = string.Empty, hostVersion = string.Empty;
                // AppState.PlayerRecords is locked because other threads also read and write it; the two
                // versions are copied out so the comparison happens after the lock is released.
                lock (AppState.PlayerRecords)
                {
                    for (int i = 0; i < AppState.PlayerRecords.Count; i++)
                    {
                        // Because of the else-if, a host tag equal to our own name sets only
                        // hostVersion. For example, with a record version of 1.2, hostVersion
                        // becomes 1.2 and ownVersion stays empty, so the check fails. When several
                        // records share a name, the last one wins.
                        if (AppState.PlayerRecords[i].Name == entry.Tags[0])
                            hostVersion = AppState.PlayerRecords[i].Version;
                        else if (AppState.PlayerRecords[i].Name == AppState.PlayerName)
                            ownVersion = AppState.PlayerRecords[i].Version;
                    }
                }
                if (ownVersion != hostVersion)
                {
                    AppState.PlaySound(StringTable2.GetString(1198096087));
                    AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.ErrorTitle + StringTable2.GetString(1198073593) + Messages.btb, false);
                    return;
                }
            }

            // The checks run in a fixed order: flag bit 4, then Argument equal to Date, then
            // version text, then executable checksum, then the two data checksums. Only the first
            // failure is reported.
            if ((entry.Count & 4) != 0)
            {
                AppState.PlaySound(StringTable2.GetString(1198096087));
                AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.bpw, false);
                return;
            }
            else if (entry.Argument == entry.Date)
            {
                AppState.PlaySound(StringTable2.GetString(1198096087));
                AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.bqf, false);
                return;
            }
            else if (versionText != Messages.Version)
            {
                AppState.PlaySound(StringTable2.GetString(1198096087));
                AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.bpy, false);
                // The second line formats Messages.bpz with our version, the entry owner and the
                // remote version text, so the user sees both versions.
                AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + string.Format(Messages.bpz, Messages.Version, entry.Owner, versionText), false);
                return;
            }
            else if (thirdChecksum != AppState.ExecutableChecksum)
            {
                AppState.PlaySound(StringTable2.GetString(1198096087));
                AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.bqc, false);
                return;
            }
            else if (firstChecksum != AppState.FirstDataChecksum)
            {
                AppState.PlaySound(StringTable2.GetString(1198096087));
                // Both data-file mismatches report the same Messages.bqb text, so the user is not
                // told which of the two files differs.
                AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.bqb, false);
                return;
            }
            else if (secondChecksum != AppState.SecondDataChecksum)
            {
                AppState.PlaySound(StringTable2.GetString(1198096087));
                AppendLine(LobbyChatList, StringTable2.GetString(1198073574) + Messages.bqb, false);
                return;
            }

            // Bit 8 of Count clears AppState.IsLocalGame; bit 64 only matters when bit 8 is set.
            AppState.IsLocalGame = (entry.Count & 8) == 0;

            if (AppState.IsLocalGame == false && (entry.Count & 64) != 0)
            {
                // Any dialog result other than Yes sends a line with the channel to the
                // connection, shows an error and abandons the join.
                using (ProgressDialog dialog = new ProgressDialog(string.Format(Messages.bxg, entry.Region), entry.Region, entry.Rank, 4))
                {
                    if (dialog.ShowDialog() != DialogResult.Yes)
                    {
                        AppState.Connection.WriteLine(StringTable2.GetString(1198073541) + channel + StringTable2.GetString(1198124541));

                        // A temporary TopMost form is used as the owner so the message box opens
                        // above other windows. The using block disposes it afterwards.
                        using (Form owner = new Form { TopMost = true })
                            MessageBox.Show(owner, Messages.bxi, Messages.ErrorTitle);
                        return;
                    }
                }
            }

            // The tag check runs only when AppState.IsLocalGame is set and AppState.LanMode is not. AppState.VersionsToCheck
            // is refilled with the recorded version of each tag in entry.Tags, at most one per
            // tag.
            if (AppState.IsLocalGame == true && AppState.LanMode == false)
            {

                // The list is emptied under its own lock before the refill, so versions from an
                // earlier join do not carry over.
                lock (AppState.VersionsToCheck)
                    AppState.VersionsToCheck.Clear();

                // VersionsToCheck is locked while PlayerRecords is already held, so here the two
                // locks are nested in that order. A tag with no matching record adds nothing.
                foreach (string tag in entry.Tags)
                    lock (AppState.PlayerRecords)
                    {
                        for (int i = 0; i < AppState.PlayerRecords.Count; i++)
                            if (AppState.PlayerRecords[i].Name == tag)
                                lock (AppState.VersionsToCheck)
                                {
                                    AppState.VersionsToCheck.Add(AppState.PlayerRecords[i].Version);
                                    // The break leaves the inner loop after the first matching
                                    // name, so duplicate names in AppState.PlayerRecords add only one
                                    // version.
                                    break;
                                }
                    }

                // Both workers run as background threads, so they do not keep the process alive on
                // exit. Each gets the same culture on both its culture properties. Neither thread
                // is joined here; the wait below is the only pause.
                Thread firstThread = new Thread(AppState.VerifyVersions); firstThread.IsBackground = true; firstThread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824)); firstThread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824)); firstThread.Start();
                // The ThreadStart for RunQuietTask is created once and cached in WorkerStartB for
                // later joins.
                if (WorkerStartB == null) { WorkerStartB = new ThreadStart(RunQuietTask); }
                Thread secondThread = new Thread(WorkerStartB); secondThread.IsBackground = true; secondThread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824)); secondThread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824)); secondThread.Start();

                // The modal wait form blocks here while the workers run; AppState.VersionsToCheck is read only
                // after it closes.
                using (WaitForm waitForm = new WaitForm()) waitForm.ShowDialog(this);

                // Anything left in AppState.VersionsToCheck after the wait is taken as a failed check:
                // AppState.CreateGameWindow is closed, a line with the channel and own name is sent, and the
                // user is offered a file to view.
                if (AppState.VersionsToCheck.Count > 0)
                {
                    AppState.CreateGameWindow.Close();
                    // The line sent carries the channel and our own name before the user is asked
                    // anything.
                    AppState.Connection.WriteLine(StringTable2.GetString(1198073541) + channel + StringTable2.GetString(1198124428) + AppState.PlayerName + StringTable2.GetString(1198124614));
                    using (Form owner = new Form { TopMost = true })
                    {
                        // Yes is the only answer that leads to the file viewer. Either answer ends
                        // the join through the return below.
                        if (MessageBox.Show(owner, string.Format(Messages.btc, entry.Owner) + StringTable2.GetString(1198096043) + string.Format(Messages.btd, entry.Owner) + StringTable2.GetString(1198096043) + Messages.bte + Environment.NewLine + Messages.btf, Messages.ErrorTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // The folder is GameDirectory plus the data and settings subfolders
                            // and a trailing separator. The viewer opens without blocking, and
                            // only if the file exists.
                            var folder = AppState.GameDirectory + Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + Path.DirectorySeparatorChar;
                            if (File.Exists(folder + StringTable2.GetString(1198124562)))
                            {
                                FileViewerForm viewer = new FileViewerForm(folder + StringTable2.GetString(1198124562));
                                viewer.Show();
                            }
                        }
                    }

                    return;
                }
            }

            // Bit 1 of Count means a password is needed: the value for the channel is added to
            // AppState.RoomPassword after the input dialog returns OK. Otherwise AppState.RoomPassword is replaced, so
            // an old password is not sent again.
            if ((entry.Count & 1) != 0)
            {
                using (InputDialog inputDialog = new InputDialog())
                {
                    if (inputDialog.ShowDialog(this) != DialogResult.OK)
                        return;

                    // The appended value comes from AppState.GetChannelKey for this channel, added
                    // onto whatever RoomPassword already held.
                    AppState.RoomPassword += AppState.GetChannelKey(channel);
                }
            }
            else
            {
                AppState.RoomPassword = AppState.GetChannelKey(channel);
            }
        }

        AutoStartCheck.Checked = false; AutoStartCheck.Visible = false;
        // Each of the seven preview boxes gets its own GetBitmapResource6 call, not one shared
        // reference.
        PreviewBox7.Image = Resources2.GetBitmapResource6(); PreviewBox6.Image = Resources2.GetBitmapResource6(); PreviewBox5.Image = Resources2.GetBitmapResource6(); PreviewBox4.Image = Resources2.GetBitmapResource6(); PreviewBox3.Image = Resources2.GetBitmapResource6(); PreviewBox2.Image = Resources2.GetBitmapResource6(); PreviewBox1.Image = Resources2.GetBitmapResource6();
        PopulateColourList();
        ScanTextBox.Text = string.Empty;
        // These fixed indices require StartPositionCombo to hold at least 9 items and TeamCombo at
        // least 5, otherwise SelectedIndex throws. An index of -1 leaves ProfileCombo with no
        // selection.
        StartPositionCombo.SelectedIndex = 8;
        TeamCombo.SelectedIndex = 4;
        ProfileCombo.SelectedIndex = -1;
        DonateButton.Text = Messages.bwp;

        // Which of three prefixes the path starts with picks the saved SideCombo key; with none of
        // them, the key has no prefix.
        string prefix = string.Empty;
        if (AppState.GameId.StartsWith(AppState.PrimaryGame)) prefix = AppState.PrimaryGame;
        else if (AppState.GameId.StartsWith(AppState.SecondaryGame)) prefix = AppState.SecondaryGame;
        else if (AppState.GameId.StartsWith(AppState.TertiaryGame)) prefix = AppState.TertiaryGame;
        // The saved index defaults to 0 when it is absent. Any exception, such as an index past
        // the item count, also falls back to 0.
        try { SideCombo.SelectedIndex = AppState.Settings.GetValue(prefix + StringTable2.GetString(1198067799), StringTable2.GetString(1198070411), 0); } catch { SideCombo.SelectedIndex = 0; }
        // If RandomColorIndex is out of range, the last item is chosen. With an empty list, Count
        // - 1 is -1, which clears the selection instead of throwing.
        try { PlayerColorCombo.SelectedIndex = AppState.RandomColorIndex; } catch { PlayerColorCombo.SelectedIndex = PlayerColorCombo.Items.Count - 1; }

        // The join line is sent only after the form state is reset and AppState.JoinedAsGuest is set, and it
        // carries AppState.RoomPassword.
        AppState.ChannelName = channel; AppState.HostName = AppState.ChannelName;
        // HostName is set to the channel name just above, and the room chat is emptied before the
        // new room's lines arrive.
        RoomChatList.Items.Clear();
        AppState.JoinedAsGuest = true;
        // When data was null, the password sent is the value left over from earlier, because
        // nothing above touched RoomPassword.
        AppState.Connection.WriteLine(StringTable2.GetString(1198064019) + AppState.ChannelName + StringTable2.GetString(1198096043) + AppState.RoomPassword);
        RoomList.Visible = false;

        SetMenuVisibility(true);
        // The menu is shown and the general controls are disabled before the per-button visibility
        // below is set.
        SetControlsEnabled(false);

        NewButton.Visible = false;
        SettingsButton.Visible = false;
        JoinButton.Visible = false;
        OpenLinksButton.Visible = false;

        // The map button is only ever made visible here. For other paths it keeps its earlier
        // visibility.
        if (AppState.GameId.StartsWith(AppState.PrimaryGame))
            MapButton.Visible = true;
        LeaveButton.Visible = true;

        // AppState.Slots is zeroed under its own lock because other threads read it.
        lock (AppState.Slots)
            Array.Clear(AppState.Slots, 0, AppState.Slots.Length);

        LobbyButton.Visible = true;
        UserList.Visible = false;
        RoomChatList.Visible = true;
        LobbyChatList.Visible = false;
        // SettingsReady is cleared so room settings count as not yet received for the new room.
        AppState.SettingsReady = false;
        RoomList.Items.Clear();

        // RoomListings is cleared under its lock after the visible RoomList, so the stored and
        // shown listings are emptied together.
        lock (AppState.RoomListings)
            AppState.RoomListings.Clear();

        // Refresh repaints right away, so the switch to room view shows before the next message is
        // handled.
        this.Refresh();
    }

    public void OnListMouseDown(object sender, MouseEventArgs e)
    {
        // Any mouse down on a list sets IsDragging; nothing here clears it.
        IsDragging = true;
    }

    public void HandleItemClick(object sender, MouseEventArgs e)
    {
        IsDragging = true;
        SortedListBox list = (SortedListBox)sender;
        // A SizeWE cursor means the pointer is over a resize edge, so the click is ignored.
        if (list.Cursor == Cursors.SizeWE) return;
        int index = list.IndexFromPoint(e.Location);
        // IndexFromPoint returns -1 below the last item; the extra bound and null tests guard
        // against items changing between events.
        if (index == -1 || index >= list.Items.Count || list.Items[index] == null) return;
        string text = AppState.StripFormatting(list.Items[index].ToString()); if (text.Length < 1) return;
        // A left click passes each space-separated word of the stripped text to OpenLinks.
        if (e.Button == MouseButtons.Left) { AppState.OpenLinks(text.Split(' ')); }
        // Clipboard access can throw when another process holds the clipboard, so a failed copy is
        // silently dropped.
        try { if (e.Button == MouseButtons.Right) { Clipboard.SetText(text); } } catch { }
    }

    public void HandleListDoubleClick(object sender, MouseEventArgs e)
    {
        if (!AppState.SessionActive)
            return;

        ListBox list = (ListBox)sender;
        int index = list.IndexFromPoint(e.Location);
        if (index == -1 || index >= list.Items.Count || list.Items[index] == null) return;
        string text = AppState.GetDisplayName(list.Items[index].ToString());
        // Double-clicking our own name or an empty display name sends nothing.
        if (text == AppState.PlayerName || text.Length < 1) return;
        // The line repeats the display name twice after the prefix.
        AppState.Connection.WriteLine(StringTable2.GetString(1198064055) + text + StringTable2.GetString(1198096043) + text);
    }

    /// <summary>
    /// Focus returns to the input box both when the form is first shown and on every activation.
    /// </summary>
    public void OnShownFocus(object sender, EventArgs e) { InputBox.Select(); }

    public void OnActivatedFocus(object sender, EventArgs e) { InputBox.Select(); }

    public void ShowOptionsDialog(object sender, EventArgs e)	// edit settings
    {
        // Options dialog: AppState.ConfirmedOptionsPage tells which page the user confirmed. 0 to 2 open a font
        // dialog, 3 applies colouring and language changes. It is reset to -1 at the end.
        AppState.PlaySound(StringTable2.GetString(1198096064));
        // The language and colouring flags are saved before the dialog opens, so changes can be
        // detected after it closes with OK.
        string previousLanguage = AppState.LanguageName;
        bool previousColoring = AppState.ColoringEnabled;
        using (SettingsForm settingsForm = new SettingsForm())
        {
            if (settingsForm.ShowDialog(this) == DialogResult.OK)
            {
                if (AppState.ConfirmedOptionsPage == 0)
                {
                    if (ListFontDialog.ShowDialog() == DialogResult.OK)
                    {
                        ApplyFont(ListFontDialog.Font, ListFontDialog.Color, StringTable2.GetString(1198124787), true);
                    }
                }
                else if (AppState.ConfirmedOptionsPage == 1)
                {
                    if (ControlFontDialog.ShowDialog() == DialogResult.OK)
                    {
                        ApplyFont(ControlFontDialog.Font, ControlFontDialog.Color, StringTable2.GetString(1198126234), true);
                    }
                }
                else if (AppState.ConfirmedOptionsPage == 2)
                {
                    if (ButtonFontDialog.ShowDialog() == DialogResult.OK)
                    {
                        ApplyFont(ButtonFontDialog.Font, ButtonFontDialog.Color, StringTable2.GetString(1198124739), true);
                    }
                }
                else if (AppState.ConfirmedOptionsPage == 3)
                {
                    // Colours are reapplied only when colouring was toggled. In the radio chain
                    // the first checked button wins, and with none checked BaseColor is used.
                    if (previousColoring != AppState.ColoringEnabled)
                    {
                        if (AppState.ColoringEnabled == true)
                        {
                            if (TextColorRadio1.Checked) { InputBox.ForeColor = BaseColor; }
                            else if (TextColorRadio2.Checked) { InputBox.ForeColor = AlertColor; }
                            else if (TextColorRadio3.Checked) { InputBox.ForeColor = InfoColor; }
                            else if (TextColorRadio4.Checked) { InputBox.ForeColor = SuccessColor; }
                            else if (TextColorRadio5.Checked) { InputBox.ForeColor = TierColorOrange; }
                            else if (TextColorRadio6.Checked) { InputBox.ForeColor = HighlightColor; }
                            else if (TextColorRadio7.Checked) { InputBox.ForeColor = MutedColor; }
                            else if (TextColorRadio8.Checked) { InputBox.ForeColor = FallbackColor; }
                            else { InputBox.ForeColor = BaseColor; }
                        }
                        else
                        {
                            // Turning colouring off makes the input text follow RoomList's fore
                            // colour.
                            InputBox.ForeColor = RoomList.ForeColor;
                        }
                        TextColorPanel.Visible = AppState.ColoringEnabled;
                        LobbyChatList.Refresh();
                        RoomChatList.Refresh();
                    }
                    if (previousLanguage != AppState.LanguageName)
                    {
                        // On a language change, OnStopClicked runs first. The language file path
                        // is AppPath, then the data and language subfolders, the language name and
                        // a fixed suffix, and the controls are relabelled after it loads.
                        OnStopClicked(null, null);
                        PopulateColourList();
                        Messages.LoadLanguage(AppState.AppPath + Path.Combine(Messages.DataFolder, Messages.LanguagesFolder) + Path.DirectorySeparatorChar + AppState.LanguageName + StringTable2.GetString(1198066686));
                        LocalizeControls();
                    }
                }
            }
            else
            {
                // Any result other than OK reapplies the stored ControlsAlpha to the panel group.
                SetControlsAlpha(AppState.ControlsAlpha);
            }
        }
        // The page is reset on every path, including cancel, so a value from this dialog cannot
        // select a page next time.
        AppState.ConfirmedOptionsPage = -1;
        InputBox.Select();
    }

    public void ApplyTheme()

    {
        // The theme used when none is saved depends on whether the current path starts with
        // AppState.PrimaryGame.
        string defaultTheme = StringTable2.GetString(1198124717); if (AppState.GameId.StartsWith(AppState.PrimaryGame) == false) { defaultTheme = StringTable2.GetString(1198124707); }
        // The saved name is read again for each comparison. A name matching none of the three
        // strings, including an unknown one, falls to the maroon scheme at the end.
        if (AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198124720), defaultTheme) == StringTable2.GetString(1198124676))
            ApplyColorScheme(null, SystemColors.Window, SystemColors.Control, SystemColors.ControlText, false, SystemColors.Control, SystemColors.ControlText);
        else if (AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198124720), defaultTheme) == StringTable2.GetString(1198124707))
            ApplyColorScheme(null, Color.Black, Color.FromArgb(43, 47, 55), Color.White, false, Color.FromArgb(43, 47, 55), Color.White);
        else if (AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198124720), defaultTheme) == StringTable2.GetString(1198124699))
            ApplyColorScheme(null, Color.Black, Color.FromArgb(43, 47, 55), Color.Green, false, Color.FromArgb(43, 47, 55), Color.Green);
        else
        {
            ApplyColorScheme(null, Color.Black, Color.Maroon, Color.FromArgb(214, 211, 214), false, Color.Maroon, Color.Red);
            // The maroon scheme then overrides the button colour with white, without saving, after
            // ApplyColorScheme has set it to the general fore colour.
            ApplyFont(LeaveButton.Font, Color.White, StringTable2.GetString(1198124739), false);
        }

        // Saved fonts and colours are applied after the scheme, so they override its colours. A
        // value of length 0 or 1 counts as not set.
        string logFont = AppState.Settings.GetValue(StringTable2.GetString(1198124900), StringTable2.GetString(1198124920), string.Empty);
        string controlFont = AppState.Settings.GetValue(StringTable2.GetString(1198124900), StringTable2.GetString(1198124873), string.Empty);
        string buttonFont = AppState.Settings.GetValue(StringTable2.GetString(1198124900), StringTable2.GetString(1198124890), string.Empty);
        string logColor = AppState.Settings.GetValue(StringTable2.GetString(1198124900), StringTable2.GetString(1198124837), string.Empty);
        string controlColor = AppState.Settings.GetValue(StringTable2.GetString(1198124900), StringTable2.GetString(1198124853), string.Empty);
        string buttonColor = AppState.Settings.GetValue(StringTable2.GetString(1198124900), StringTable2.GetString(1198124801), string.Empty);
        FontConverter converter = new FontConverter();

        try
        {
            if (logFont.Length > 1)
            {
                // Color.FromName gives a colour with an ARGB value of 0 for a name it does not
                // know.
                Color color = ((logColor.Length > 1)) ? Color.FromName(logColor) : LobbyChatList.ForeColor;
                // The three fonts share one try block, so an exception while parsing or applying
                // the list font also skips the control and button fonts.
                ApplyFont(converter.ConvertFromString(logFont) as Font, color, StringTable2.GetString(1198124787), false);
            }

            if (controlFont.Length > 1)
            {
                Color color = ((controlColor.Length > 1)) ? Color.FromName(controlColor) : ScaleCombo.ForeColor;
                ApplyFont(converter.ConvertFromString(controlFont) as Font, color, StringTable2.GetString(1198126234), false);
            }

            if (buttonFont.Length > 1)
            {
                Color color = ((buttonColor.Length > 1)) ? Color.FromName(buttonColor) : NewButton.ForeColor;
                ApplyFont(converter.ConvertFromString(buttonFont) as Font, color, StringTable2.GetString(1198124739), false);
            }
        }
        catch { }
    }

    public void SetControlsAlpha(int alpha)	// APPLY BACKCOLOR
    {
        // Only the alpha changes: each control keeps the RGB of its current back colour. Alpha has
        // to be between 0 and 255, or FromArgb throws.
        foreach (Control control in new Control[] { HiddenPanel, LobbyChatList, RoomChatList, RoomList, PreviewBox, UserList, RoomSettingsPanel, TopBarPanel, RoomButtonsPanel, RoomOptionsPanel, SlotsPanel })
        {
            control.BackColor = Color.FromArgb(alpha, control.BackColor);
            control.Refresh();
        }
    }

    public void LoadBackgroundImage(string path)	// back ground
    {
        // SyncLock serialises replacement of the background image.
        lock (SyncLock)
        {
            // The old image is disposed first, so turning the feature off, a missing file or a
            // zero client size all leave no background.
            if (BackgroundImage != null) { BackgroundImage.Dispose(); BackgroundImage = null; }
            if (AppState.BackgroundImageEnabled)
                if (File.Exists(path))
                {
                    // A minimised form has a zero client size, and a zero-sized Bitmap would
                    // throw, so the image is skipped.
                    if (ClientSize.Width > 0)
                        if (ClientSize.Height > 0)
                        {
                            try
                            {
                                // The file bitmap is disposed once it has been copied, so the file
                                // is not held open; only the new bitmap is kept.
                                using (System.Drawing.Image source = new Bitmap(path, false))
                                {
                                    Bitmap background = new Bitmap(ClientSize.Width, ClientSize.Height);
                                    using (Graphics graphics = Graphics.FromImage(background))
                                    {
                                        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                                        // The image is drawn at its own size and clipped to the
                                        // client area. A smaller image leaves the rest of the new
                                        // bitmap transparent.
                                        graphics.DrawImageUnscaledAndClipped(source, new Rectangle(0, 0, ClientSize.Width, ClientSize.Height));
                                    }
                                    BackgroundImage = background;
                                }
                            }
                            catch { }
                        }
                }
        }
    }

    public void ApplyColorScheme(Image image, Color controlBack, Color buttonBack, Color foreColor, bool save, Color formBack, Color borderColor)	// background
    {
        // The form colour is set before the background is reloaded at the current client size.
        this.BackColor = formBack; LoadBackgroundImage(AppState.BackgroundImagePath);
        // The old border pen is disposed before a pen in the new colour replaces it.
        AppState.ControlBackColor = controlBack; BorderPenColor = borderColor; BorderPen.Dispose(); BorderPen = new Pen(BorderPenColor);
        foreach (Control control in
            new Control[] {
                HiddenPanel, LobbyChatList, RoomChatList, RoomList, PreviewBox, UserList, RoomSettingsPanel, TopBarPanel, RoomButtonsPanel, RoomOptionsPanel, SlotsPanel,
                MapCombo, PathTextBox, SizeCombo,
                ExtraText, ScanTextBox, ScaleCombo, ListModeCombo, CategoryCombo, ColorCombo, SideCombo, PlayerColorCombo, StartPositionCombo, TeamCombo, ValueBox01, ValueBox02, ValueBox03, ValueBox04,
                ValueBox05, ValueBox10, ValueBox09, ValueBox08, ValueBox07, ValueBox06, ValueBox15, ValueBox14, ValueBox13, ValueBox12, ValueBox11, ValueBox20, ValueBox19, ValueBox18, ValueBox17,
                ValueBox16, ValueBox25, ValueBox24, ValueBox23, ValueBox22, ValueBox21, ValueBox30, ValueBox29, ValueBox28, ValueBox27, ValueBox26, ValueBox35, ValueBox34, ValueBox33, ValueBox32, ValueBox31,
                ProfileCombo,
	}) control.BackColor = controlBack;
        // Setting controlBack above overwrote the alpha of the first eleven controls, so
        // SetControlsAlpha reapplies it to them.
        SetControlsAlpha(AppState.ControlsAlpha);
        foreach (Button button in
            new Button[] {
                MapButton, LeaveButton, AddComputerButton,
                NewButton,
                SettingsButton, ReadyButton, LaunchButton, SendSelectionButton,
                GameButton, OpenLinksButton, ClearButton, LobbyButton, GameRoomButton, JoinButton,
                ReloadButton, DonateButton
	})
        {
            button.BackColor = buttonBack; button.FlatAppearance.BorderColor = borderColor;
        }
        // The current fonts are kept and only the colour changes; the save flag is passed on so
        // callers decide whether the scheme is persisted.
        ApplyFont(LobbyChatList.Font, foreColor, StringTable2.GetString(1198124787), save);
        ApplyFont(ColorCombo.Font, foreColor, StringTable2.GetString(1198126234), save);
        ApplyFont(ReloadButton.Font, foreColor, StringTable2.GetString(1198124739), save);

    }

    public void OnFirstFontClick(object sender, EventArgs e)
    {
        // Applies the list dialog's current font and colour and saves them; the next two handlers
        // do the same for controls and buttons.
        ApplyFont(ListFontDialog.Font, ListFontDialog.Color, StringTable2.GetString(1198124787), true);
    }

    public void OnSecondFontClick(object sender, EventArgs e)
    {
        ApplyFont(ControlFontDialog.Font, ControlFontDialog.Color, StringTable2.GetString(1198126234), true);
    }

    public void OnThirdFontClick(object sender, EventArgs e)
    {
        ApplyFont(ButtonFontDialog.Font, ButtonFontDialog.Color, StringTable2.GetString(1198124739), true);
    }

    public void ApplyFont(Font font, Color color, string target, bool save)
    {
        FontConverter converter = new FontConverter();
        // The list branch stores the font and colour in AppState and on every list. When save is
        // set, the font is written as a FontConverter string and the colour by name, and save
        // errors are ignored.
        if (target == StringTable2.GetString(1198124787))
        { AppState.ListFont = font; LobbyChatList.Font = font; UserList.Font = font; RoomChatList.Font = font; RoomList.Font = font; AppState.ListFontColor = color; LobbyChatList.ForeColor = color; if (AppState.ColoringEnabled) { if (TextColorRadio1.Checked) { InputBox.ForeColor = BaseColor; } else if (TextColorRadio2.Checked) { InputBox.ForeColor = AlertColor; } else if (TextColorRadio3.Checked) { InputBox.ForeColor = InfoColor; } else if (TextColorRadio4.Checked) { InputBox.ForeColor = SuccessColor; } else if (TextColorRadio5.Checked) { InputBox.ForeColor = TierColorOrange; } else if (TextColorRadio6.Checked) { InputBox.ForeColor = HighlightColor; } else if (TextColorRadio7.Checked) { InputBox.ForeColor = MutedColor; } else if (TextColorRadio8.Checked) { InputBox.ForeColor = FallbackColor; } else { InputBox.ForeColor = BaseColor; } } else { InputBox.ForeColor = color; } UserList.ForeColor = color; RoomChatList.ForeColor = color; RoomList.ForeColor = color; if (save) { AppState.Settings.SetString(StringTable2.GetString(1198124900), StringTable2.GetString(1198124920), converter.ConvertToString(font)); AppState.Settings.SetString(StringTable2.GetString(1198124900), StringTable2.GetString(1198124837), color.Name); try { AppState.Settings.Save(); AppState.SaveGameSettings(AppState.GameId); } catch { } } }
        // For paths starting with AppState.SecondaryGame some value boxes get their fore colour set to their
        // back colour, which hides their text.
        if (target == StringTable2.GetString(1198126234))
        { foreach (Control control in new Control[] { PlayerColorCombo, PlayerColorLabel, SideLabel, SideCombo, MapCombo, ModeLabel2, ExtraText, ScanTextBox, MapLabel, CategoryLabel, ScanLabel, PathTextBox, DetailLabel, SizeCombo, SizeLabel, ScaleCombo, ScaleLabel, ListModeCombo, CategoryCombo, ListModeLabel, ColorLabel, StartPositionLabel, TeamLabel, AutoSaveCheck, CheckOne, CheckTwo, CheckThree, CheckFour, CheckFive, CheckSix, CheckSeven, BackupCheck, ArchiveCheck, CheckEleven, CheckEight, CheckFourteen, CheckTen, CheckNine, CheckSixteen, CheckFifteen, CheckNineteen, CheckEighteen, CheckTwentyOne, CheckTwenty, ColorCombo, SideCombo, PlayerColorCombo, StartPositionCombo, TeamCombo, ValueBox01, ValueBox02, ValueBox03, ValueBox04, ValueBox05, ValueBox10, ValueBox09, ValueBox08, ValueBox07, ValueBox06, ValueBox15, ValueBox14, ValueBox13, ValueBox12, ValueBox11, ValueBox20, ValueBox19, ValueBox18, ValueBox17, ValueBox16, ValueBox25, ValueBox24, ValueBox23, ValueBox22, ValueBox21, ValueBox30, ValueBox29, ValueBox28, ValueBox27, ValueBox26, ValueBox35, ValueBox34, ValueBox33, ValueBox32, ValueBox31, CreditLabel, ProfileCombo }) { control.Font = font; control.ForeColor = color; } if (save) { AppState.Settings.SetString(StringTable2.GetString(1198124900), StringTable2.GetString(1198124873), converter.ConvertToString(font)); AppState.Settings.SetString(StringTable2.GetString(1198124900), StringTable2.GetString(1198124853), color.Name); try { AppState.Settings.Save(); AppState.SaveGameSettings(AppState.GameId); } catch { } } if (AppState.GameId.StartsWith(AppState.SecondaryGame)) { ValueBox04.ForeColor = ValueBox04.BackColor; ValueBox05.ForeColor = ValueBox05.BackColor; ValueBox07.ForeColor = ValueBox07.BackColor; ValueBox06.ForeColor = ValueBox06.BackColor; ValueBox12.ForeColor = ValueBox12.BackColor; ValueBox11.ForeColor = ValueBox11.BackColor; ValueBox17.ForeColor = ValueBox17.BackColor; ValueBox16.ForeColor = ValueBox16.BackColor; ValueBox22.ForeColor = ValueBox22.BackColor; ValueBox21.ForeColor = ValueBox21.BackColor; } }
        // The button branch covers the same sixteen buttons as ApplyColorScheme and saves under
        // the button keys.
        if (target == StringTable2.GetString(1198124739))
        { foreach (Button button in new Button[] { MapButton, LeaveButton, AddComputerButton, NewButton, SettingsButton, ReadyButton, LaunchButton, SendSelectionButton, GameButton, OpenLinksButton, ClearButton, LobbyButton, GameRoomButton, JoinButton, ReloadButton, DonateButton }) { button.Font = font; button.ForeColor = color; } if (save) { AppState.Settings.SetString(StringTable2.GetString(1198124900), StringTable2.GetString(1198124890), converter.ConvertToString(font)); AppState.Settings.SetString(StringTable2.GetString(1198124900), StringTable2.GetString(1198124801), color.Name); try { AppState.Settings.Save(); AppState.SaveGameSettings(AppState.GameId); } catch { } } }

        // A target string matching none of the three branches changes nothing, but the form is
        // still refreshed.
        this.Refresh();
        // AppendLine is called with null text and true on both chat lists after every call,
        // whatever the target.
        AppendLine(LobbyChatList, null, true);
        AppendLine(RoomChatList, null, true);
    }
}
