public sealed partial class MainForm2 : System.Windows.Forms.Form
{
    /// <summary>
    /// Holds the scan thread started by the most recent switch to Advanced mode. A new thread is
    /// assigned on every such switch, and no code in this class reads the field afterwards.
    /// </summary>
    private System.Threading.Thread whoIsPlayingThread = null;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnStart;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label lblGame;
    private System.Windows.Forms.ComboBox cmbGame;
    private System.Windows.Forms.CheckBox chkPassword;
    private System.Windows.Forms.TextBox txtPassword;
    private System.Windows.Forms.Label lblPassword;
    private System.Windows.Forms.CheckBox chkIgnoreMinimumPlayerCount;
    private System.Windows.Forms.RadioButton radBasic;
    private System.Windows.Forms.GroupBox grpLoadOptions;
    private System.Windows.Forms.RadioButton radAdvanced;
    private System.Windows.Forms.ListBox lstSavedGames;
    private System.Windows.Forms.TextBox txtCustomGameName;
    private System.Windows.Forms.Label lblCustomGameName;
    private System.Windows.Forms.Label lblGameChatSoft;
    private System.Windows.Forms.CheckBox chkGameChatChoose;
    private System.Windows.Forms.ComboBox cmbGameChatDelay;
    private System.Windows.Forms.Label lblGameChatDelay;

    /// <summary>
    /// The constructor sets the border style, the culture and the icon before InitializeComponent
    /// runs. The culture change applies to the calling thread from then on, not just to this form.
    /// </summary>
    public MainForm2()
    {
        // With a fixed border the user cannot drag the dialog's size, so its height changes only
        // through the radio handler.
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        // Fixing the thread culture to en-US keeps number parsing and formatting on this thread
        // the same on every machine.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
        this.Icon = Resources2.GetIconResource();

        InitializeComponent();
    }

    /// <summary>
    /// Starts at 1×1, so the heights 175 and 326 in the radio handler are used unscaled until the
    /// Resize handler records an AutoScaleFactor other than 1.
    /// </summary>
    private System.Drawing.SizeF currentScaleFactor = new System.Drawing.SizeF(1.0f, 1.0f);

    /// <summary>
    /// Runs once when the form loads. Labels are translated first, then the game list, public name,
    /// load mode and delay are set. The order of the mode steps matters because each radio change
    /// runs HandleRadBasicCheckedChanged.
    /// </summary>
    private void HandleLoad(object sender, System.EventArgs e)
    {
        SetLabels();

        // The password box stays disabled until chkPassword is checked, and
        // HandleChkPasswordCheckedChanged keeps the two in step.
        txtPassword.Enabled = false;

        if (AppState.GameDirectory.StartsWith(AppState.AppPath))
        {
            // The seven designer entries are replaced by four. For example, the final selection is
            // then index 3, "Red Alert 2 + Yuri's Revenge", instead of index 6, "Mental Omega ".
            cmbGame.Items.Clear();
            cmbGame.Items.Add("Tiberian Sun");
            cmbGame.Items.Add("Yuri's Revenge");
            cmbGame.Items.Add("Red Alert 2");
            cmbGame.Items.Add("Red Alert 2 + Yuri's Revenge");
        }

        // An empty stored name is replaced by Messages.CustomGame formatted with the player name.
        // A stored name of at least one character is shown as it is.
        txtCustomGameName.Text = AppState.CustomGameName.Length < 1 ? string.Format(Messages.CustomGame, AppState.PlayerName) : AppState.CustomGameName;

        // Selects the last game in the list, which depends on whether the list was rebuilt above.
        cmbGame.SelectedIndex = cmbGame.Items.Count - 1;
        // radBasic starts unchecked in the designer, so this raises CheckedChanged and collapses
        // the dialog to the basic height before any scan exists.
        radBasic.Checked = true;

        // When saved games are not loaded, the dialog opens in advanced mode. Otherwise advanced
        // mode is disabled and Basic stays checked.
        if (!AppState.LoadSavedGames)
        {
            // Checking radAdvanced unchecks radBasic in the same group box, so the radio handler
            // runs again with Basic unchecked. It expands the dialog, fills the list with the
            // hosting method and starts the background scan.
            radAdvanced.Checked = true;
        }
        else
        {
            // With Advanced disabled the dialog stays collapsed, and no scan thread is started
            // from here.
            radAdvanced.Enabled = false;
        }

        // Under OwnerDrawFixed every row gets this height. A thumbnail taller than the font is
        // clipped by the drawing code in lstSavedGames_DrawItem.
        lstSavedGames.ItemHeight = lstSavedGames.Font.Height;
        // Index 1 is the item 150. Setting it raises SelectedIndexChanged, which, with
        // chkGameChatChoose unchecked, converts that item and stores 150.
        cmbGameChatDelay.SelectedIndex = 1;
        // The stored delay is set directly to 150. It is not taken from the combo entry selected
        // on the line before.
        AppState.GameChatDelay = 150;
    }

    /// <summary>
    /// Runs on whoIsPlayingThread. It reads the matches file, filters the lines and hands the
    /// matches to the UI thread. Any exception, including one from Invoke after the form is gone,
    /// is swallowed at the end, and the list then keeps only the hosting-method entry.
    /// </summary>
    private void FetchSavedGames()
    {
        try
        {
            string[] matchesFile;

            // A null result from ReadFile ends the method with the list unchanged.
            if ((matchesFile = AppState.ReadFile(AppState.MatchesFileName, System.Environment.NewLine.ToCharArray())) != null)
            {
                // MethodInvoker takes no arguments, so the results and the form reference travel
                // to the UI thread inside this object.
                ScanState state = new ScanState();
                state.Owner = this;

                // The worker can start before the window handle exists. It polls up to 30 times at
                // 100 ms, about 3 seconds, because Invoke below needs a handle. If the handle
                // never appears, the scan is dropped without showing anything.
                for (int i = 0; i < 30 && !this.IsHandleCreated; i++)
                {
                    System.Threading.Thread.Sleep(100);
                }

                if (!this.IsHandleCreated)
                {
                    return;
                }

                state.MatchingLines = new System.Collections.Generic.List<string>();

                // Index starts at 1, so the first line of the matches file is never treated as a
                // match.
                for (int i = 1; i < matchesFile.Length; i++)
                {
                    // A line needs at least 12 ';'-separated fields, because the list drawing
                    // reads up to Column12.
                    if (matchesFile[i].Split(';').Length > 11)
                    {
                        // The line is split a second time to build the record. The raw line is
                        // what gets stored, so later code splits it again.
                        RecordTypes.RowRecord stats = new RecordTypes.RowRecord(matchesFile[i].Split(';'));

                        // Keeps Tiberian Sun rows where Column7 is at least Column6 + 8. For
                        // example, 2 and 10 pass, but 3 and 10 do not. A row whose numbers do not
                        // parse is skipped.
                        int low, high;
                        // Rows whose Column5 equals the table string are excluded. Column11 must
                        // be exactly "Tiberian Sun", because == compares case-sensitively.
                        if (stats.Column5 != StringTable2.GetString(1198094539) && stats.Column11 == "Tiberian Sun" && int.TryParse(stats.Column6, out low) && int.TryParse(stats.Column7, out high) && low + 8 <= high)
                        {
                            state.MatchingLines.Add(matchesFile[i]);
                        }
                    }
                }

                // The scan runs on a background thread, so the results are handed to the UI thread
                // through Invoke.
                this.Invoke(new System.Windows.Forms.MethodInvoker(state.ShowMatchingLines));
            }
        }
        catch (System.Exception) { }
    }

    /// <summary>
    /// Each text is looked up under one shared section key plus a key for that control. The
    /// control's current designer text is passed as the default value for the lookup.
    /// </summary>
    private void SetLabels()
    {
        btnStart.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117156), btnStart.Text);
        btnCancel.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117134), btnCancel.Text);
        lblGame.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117136), lblGame.Text);
        chkPassword.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117367), chkPassword.Text);
        lblPassword.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117338), lblPassword.Text);
        chkIgnoreMinimumPlayerCount.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117311), chkIgnoreMinimumPlayerCount.Text);
        this.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117251), this.Text);
        lblCustomGameName.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117486), lblCustomGameName.Text);
        grpLoadOptions.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117454), grpLoadOptions.Text);
        radBasic.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117419), radBasic.Text);
        radAdvanced.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117390), radAdvanced.Text);
        lblGameChatSoft.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117395), lblGameChatSoft.Text);
        chkGameChatChoose.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117577), chkGameChatChoose.Text);
        cmbGameChatDelay.Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198117550), cmbGameChatDelay.Text);
    }

    private void HandleChkPasswordCheckedChanged(object sender, System.EventArgs e)
    {
        txtPassword.Enabled = chkPassword.Checked;

        if (chkPassword.Checked)
        {
            // Focus moves to the password box as soon as it becomes usable.
            txtPassword.Select();
        }
    }

    /// <summary>
    /// Copies the dialog's choices into AppState. Because btnStart.DialogResult is OK, a click also
    /// sets the form's DialogResult, which closes the form when it was shown with ShowDialog.
    /// </summary>
    private void HandleBtnStartClick(object sender, System.EventArgs e)
    {
        AppState.LogStatusText("FINALIZING...");

        string password = string.Empty;

        // Cleared on every click, so a value from an earlier click does not carry over when
        // chkPassword is unchecked.
        AppState.LoadSavedGame = string.Empty;

        if (chkPassword.Checked)
        {
            AppState.LoadSavedGame = StringTable2.GetString(1198064903);
            password = txtPassword.Text;
        }

        // Falls back to "Tiberian Sun" when the combo has no selected item.
        string selectedGame = cmbGame.SelectedItem == null ? "Tiberian Sun" : cmbGame.SelectedItem.ToString();

        // The value joins a table string, the game name, a second table string and the password.
        // Without a password it ends right after the second table string.
        AppState.IRCServerParameters = StringTable2.GetString(1198117552) + selectedGame + StringTable2.GetString(1198096043) + password;

        // The room is joined with the password as its key (MainForm's New game).
        AppState.RoomPassword = password;

        // This holds radBasic's state, so it is true in Basic mode whether or not chkPassword is
        // checked.
        AppState.CreateGamePassword = radBasic.Checked;

        // The stored name is the selected game, not the public name typed by the user.
        AppState.CreatedGameName = selectedGame;

        // Fields elsewhere are separated by ';', so a ';' in the public name becomes ':' to keep
        // records splittable.
        txtCustomGameName.Text = txtCustomGameName.Text.Replace(';', ':');

        // An empty name falls back to the formatted default built from the client name, as in the
        // load handler.
        AppState.CustomGameName = txtCustomGameName.Text.Length < 1 ? string.Format(Messages.CustomGame, AppState.PlayerName) : txtCustomGameName.Text;

        // This can be true only in Advanced mode. The Basic branch of the radio handler also
        // unchecks chkGameChatChoose.
        AppState.UseGameChatSelection = !radBasic.Checked && chkGameChatChoose.Checked;

        if (!radBasic.Checked)
        {
            // With nothing selected, the hosting method string is parsed as a record. Column1 must
            // hold "name:ip", because index [1] throws when there is no ':'.
            string gameChatWithInformation = lstSavedGames.SelectedItem == null ? AppState.HostingMethod : lstSavedGames.SelectedItem.ToString();

            RecordTypes.RowRecord stats = new RecordTypes.RowRecord(gameChatWithInformation.Split(';'));

            // Column1 "srv:50000" gives TunnelAddress "srv" and TunnelPort "50000". The port stays
            // a string, and any text after a second ':' is dropped.
            AppState.TunnelAddress = stats.Column1.Split(':')[0];

            AppState.TunnelPort = stats.Column1.Split(':')[1];

            // The second partner is the first other list item whose Column1 splits into name and
            // IP. Items that fail to parse are skipped by continue.
            for (int i = 0; i < lstSavedGames.Items.Count; i++)
            {
                // When nothing is selected, SelectedIndex is -1, so item 0 can also become the
                // fallback. If no other item parses, the fallback values are not assigned during
                // this click.
                if (i != lstSavedGames.SelectedIndex)
                {
                    try
                    {
                        stats = new RecordTypes.RowRecord(lstSavedGames.Items[i].ToString().Split(';'));

                        AppState.FallbackTunnelAddress = stats.Column1.Split(':')[0];

                        AppState.FallbackTunnelPort = stats.Column1.Split(':')[1];
                    }
                    catch { continue; }

                    // Reached only after a successful parse, so at most one second partner is
                    // taken.
                    break;
                }
            }
        }
        else
        {
            // Only the address is cleared. The port and fallback values keep whatever they held
            // before.
            AppState.TunnelAddress = string.Empty;
        }
    }

    /// <summary>
    /// Runs whenever radBasic is checked or unchecked, including when the user checks radAdvanced,
    /// which unchecks radBasic.
    /// </summary>
    private void HandleRadBasicCheckedChanged(object sender, System.EventArgs e)
    {
        if (radBasic.Checked)
        {
            // 175 and 326 are the design heights of the collapsed and expanded dialog, multiplied
            // by the scale factor recorded on resize.
            ClientSize = new System.Drawing.Size(ClientSize.Width, (int)(175 * currentScaleFactor.Height));
            lstSavedGames.Visible = false;
            lblGameChatSoft.Visible = false;
            chkGameChatChoose.Visible = false;
            // Unchecking from code raises CheckedChanged, which does nothing when unchecked. It
            // does not raise Click, so the rebuild in chkGameChatChoose_Click is not triggered
            // here.
            chkGameChatChoose.Checked = false;
        }
        else
        {
            // With a scale factor of 1.25, the height becomes (int)407.5 = 407, and the collapsed
            // height becomes (int)218.75 = 218.
            ClientSize = new System.Drawing.Size(ClientSize.Width, (int)(326 * currentScaleFactor.Height));
            lstSavedGames.Visible = true;
            lblGameChatSoft.Visible = true;
            chkGameChatChoose.Visible = true;
            // The list is reset to a single entry for the hosting method, so index 0 always exists
            // when the fetch starts.
            lstSavedGames.Items.Clear();
            // The hosting method string is both the first list row and what HandleBtnStartClick
            // parses when nothing is selected. It is drawn like any other record.
            lstSavedGames.Items.Add(AppState.HostingMethod);
            lstSavedGames.SelectedIndex = 0;

            // A background thread does not keep the process alive if the dialog closes mid-scan.
            // It gets en-US culture for the same parsing reasons as the constructor.
            whoIsPlayingThread = new System.Threading.Thread(FetchSavedGames);
            // Each switch to Advanced starts a new thread. An earlier one that is still running
            // can add its own matches to the refreshed list.
            whoIsPlayingThread.IsBackground = true;
            whoIsPlayingThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            whoIsPlayingThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            whoIsPlayingThread.Start();
        }
    }

    /// <summary>
    /// Each row shows Column3's thumbnail on the left. To its right is one line built from Column6,
    /// Column7, Column4 and the part of Column12 before the first '.', joined by table strings.
    /// </summary>
    private void lstSavedGames_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
    {
        System.Windows.Forms.ListBox listBox = (System.Windows.Forms.ListBox)sender;

        // Owner-draw can be asked for index -1 or a stale index while items change, so those
        // requests draw nothing.
        if(e.Index == -1 || e.Index >= listBox.Items.Count || listBox.Items[e.Index] == null)
        {
            return;
        }

        e.DrawBackground();

        RecordTypes.RowRecord stats = new RecordTypes.RowRecord(listBox.Items[e.Index].ToString().Split(';'));

        string thumbnailName = stats.Column3;

        // For example, Column12 "12.5" contributes "12", and a value without '.' is used whole.
        string bottomLine = stats.Column6 + StringTable2.GetString(1198067221) + stats.Column7 + StringTable2.GetString(1198071426) + stats.Column4 + StringTable2.GetString(1198071426) + stats.Column12.Split('.')[0] + StringTable2.GetString(1198117508);

        // The bitmap's width decides where the text starts, so the thumbnail and the text never
        // overlap.
        System.Drawing.Bitmap bitmap = AppState.GetThumbnail(thumbnailName);

        System.Drawing.Rectangle textBounds = new System.Drawing.Rectangle();

        // Text starts one pixel to the right of the thumbnail's width.
        textBounds.X = e.Bounds.X + (bitmap.Width + 1);

        textBounds.Y = e.Bounds.Y;

        textBounds.Width = e.Bounds.Width;

        textBounds.Height = e.Bounds.Height;

        // e.ForeColor already reflects the row's selection state. The brush is made per draw and
        // disposed right after use.
        System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(e.ForeColor);

        e.Graphics.DrawString(bottomLine, e.Font, brush, textBounds);

        brush.Dispose();

        // The thumbnail is drawn at its own width, one pixel down, and its height is clipped to
        // the item height.
        e.Graphics.DrawImageUnscaledAndClipped(bitmap, new System.Drawing.Rectangle(new System.Drawing.Point(e.Bounds.Left, e.Bounds.Top + 1), new System.Drawing.Size(bitmap.Width, e.Bounds.Height > bitmap.Height ? bitmap.Height : e.Bounds.Height)));
    }

    /// <summary>
    /// Attached to txtPassword. Enter starts the game, and every other key, space included, logs
    /// the reminder message.
    /// </summary>
    private void HandleGenericKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        // Marking a space as handled keeps it out of the text box.
        if (e.KeyChar == ' ')
        {
            e.Handled = true;
        }

        if (e.KeyChar == '\r')
        {
            // PerformClick runs HandleBtnStartClick and applies btnStart's DialogResult, just as a
            // mouse click does.
            btnStart.PerformClick();
        }
        else
        {
            AppState.LogStatusText("Please insert a game password!");
        }
    }

    /// <summary>
    /// Only logs the status text. btnCancel's DialogResult of Cancel closes a modal dialog, and no
    /// AppState value is changed here.
    /// </summary>
    private void HandleBtnCancelClick(object sender, System.EventArgs e)
    {
        AppState.LogStatusText("FINALIZING...");
    }

    /// <summary>
    /// Attached to txtCustomGameName. Unlike HandleGenericKeyPress, spaces are not blocked, so
    /// public names may contain them.
    /// </summary>
    private void HandleTextBoxKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            btnStart.PerformClick();
        }
        else
        {
            AppState.LogStatusText("Please insert a game password!");
        }
    }

    /// <summary>
    /// AutoScaleFactor compares the current font size with AutoScaleDimensions of 6×13. A font
    /// measuring 7.5×16.25 gives a factor of 1.25.
    /// </summary>
    private void CreateTunnelForm_Resize(object sender, System.EventArgs e)
    {
        // The factor is stored only when it differs from 1, so a later unscaled resize keeps the
        // last real scaling.
        if (this.AutoScaleFactor.Height != 1f || this.AutoScaleFactor.Width != 1f)
        {
            currentScaleFactor = this.AutoScaleFactor;
        }
    }

    /// <summary>
    /// Opens AppState.GameLink with Process.Start. A failure is shown in a message box owned by a
    /// temporary topmost form, so it appears above this topmost dialog.
    /// </summary>
    private void lblGameChatSoft_Click(object sender, System.EventArgs e)
    {
        try
        {
            System.Diagnostics.Process.Start(AppState.GameLink);
        }
        catch (System.Exception ex)
        {
            using (System.Windows.Forms.Form topMost = new System.Windows.Forms.Form { TopMost = true })
                System.Windows.Forms.MessageBox.Show(topMost, ex.Message);
        }
    }

    /// <summary>
    /// Checking the box asks about every list entry in turn through one ProgressDialog each. The
    /// dialog gets a message naming Column4, the host part of Column1, the current delay and 1.
    /// Entries not answered with Yes are removed.
    /// </summary>
    private void chkGameChatChoose_CheckedChanged(object sender, System.EventArgs e)
    {
        if (chkGameChatChoose.Checked)
        {
            System.Collections.Generic.List<string> toRemove = new System.Collections.Generic.List<string>();

            for (int i = 0; i < lstSavedGames.Items.Count; i++)
            {
                RecordTypes.RowRecord stats = new RecordTypes.RowRecord(lstSavedGames.Items[i].ToString().Split(';'));
                using (ProgressDialog dlg = new ProgressDialog(string.Format(Messages.CancelGameChatWith, stats.Column4), stats.Column1.Split(':')[0], AppState.GameChatDelay, 1))
                {
                    // Any answer other than Yes marks the entry for removal. Removal happens after
                    // the loop so the indexes stay valid while iterating.
                    if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                    {
                        toRemove.Add(lstSavedGames.Items[i].ToString());
                    }
                }
            }

            foreach (string s in toRemove)
            {
                // Items.Remove deletes the first matching string. Two identical rows both land in
                // toRemove, so both are removed.
                lstSavedGames.Items.Remove(s);
            }

            // If every entry was removed, the user is told, and the advanced view is rebuilt from
            // scratch.
            if (lstSavedGames.Items.Count < 1)
            {
                using (System.Windows.Forms.Form topMost = new System.Windows.Forms.Form { TopMost = true })
                    System.Windows.Forms.MessageBox.Show(topMost, Messages.NoGameSelected, Messages.ErrorTitle);

                // Checking Basic and then Advanced fires the radio handler twice. The dialog
                // collapses, then expands, refills the list and starts a new scan.
                radBasic.Checked = true;
                // The Basic step has already unchecked chkGameChatChoose. This handler then runs
                // again with Checked false, which does nothing.
                radAdvanced.Checked = true;

                return;
            }

            // The first remaining entry becomes the selection, so HandleBtnStartClick uses it as
            // the tunnel.
            lstSavedGames.SelectedIndex = 0;
        }
    }

    /// <summary>
    /// With AutoCheck, Checked already holds the new value when Click runs. Only a user click that
    /// unchecks the box reaches the rebuild.
    /// </summary>
    private void chkGameChatChoose_Click(object sender, System.EventArgs e)
    {
        // Unchecking by click also rebuilds the advanced list through the two radio toggles.
        if (!chkGameChatChoose.Checked)
        {
            radBasic.Checked = true;
            radAdvanced.Checked = true;
        }
    }

    private void cmbGameChatDelay_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Clearing the selection gives an index of -1, which would fail the item lookup below.
        if (cmbGameChatDelay.SelectedIndex < 0)
            return;

        // Both branches store the chosen delay. Only the confirmed-partner case also resets the
        // list.
        if (chkGameChatChoose.Checked)
        {
            try
            {
                // Each item is the highest allowed ping in ms, as the partner check takes it; 250
                // is the fallback.
                AppState.GameChatDelay = System.Convert.ToInt32(cmbGameChatDelay.Items[cmbGameChatDelay.SelectedIndex]);
            }
            catch
            {
                // The designer items are the integers 100, 150, 200 and 250, so this fallback is
                // used only if conversion fails.
                AppState.GameChatDelay = 250;
            }

            // Changing the delay while partners are confirmed rebuilds the list and unchecks the
            // box, so confirmation has to be repeated.
            radBasic.Checked = true;
            radAdvanced.Checked = true;
            chkGameChatChoose.Checked = false;
        }
        else
        {
            try
            {
                AppState.GameChatDelay = System.Convert.ToInt32(cmbGameChatDelay.Items[cmbGameChatDelay.SelectedIndex]);
            }
            catch
            {
                AppState.GameChatDelay = 250;
            }
        }
    }

    /// <summary>
    /// components is disposed only when it is non-null. The base Dispose then releases the form and
    /// its child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls, places them and wires every event handler. ClientSize 326 matches the
    /// expanded height in the radio handler. Load and Resize are attached last, after all controls
    /// are set up.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnStart = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.lblGame = new System.Windows.Forms.Label();
        this.cmbGame = new System.Windows.Forms.ComboBox();
        this.chkPassword = new System.Windows.Forms.CheckBox();
        this.txtPassword = new System.Windows.Forms.TextBox();
        this.lblPassword = new System.Windows.Forms.Label();
        this.chkIgnoreMinimumPlayerCount = new System.Windows.Forms.CheckBox();
        this.radBasic = new System.Windows.Forms.RadioButton();
        this.grpLoadOptions = new System.Windows.Forms.GroupBox();
        this.radAdvanced = new System.Windows.Forms.RadioButton();
        this.lstSavedGames = new System.Windows.Forms.ListBox();
        this.txtCustomGameName = new System.Windows.Forms.TextBox();
        this.lblCustomGameName = new System.Windows.Forms.Label();
        this.lblGameChatSoft = new System.Windows.Forms.Label();
        this.chkGameChatChoose = new System.Windows.Forms.CheckBox();
        this.cmbGameChatDelay = new System.Windows.Forms.ComboBox();
        this.lblGameChatDelay = new System.Windows.Forms.Label();
        this.grpLoadOptions.SuspendLayout();
        this.SuspendLayout();
        // 
        // btnStart
        // 
        this.btnStart.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnStart.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnStart.Location = new System.Drawing.Point(205, 291);
        this.btnStart.Name = "btnStart";
        this.btnStart.Size = new System.Drawing.Size(75, 23);
        this.btnStart.TabIndex = 0;
        this.btnStart.Text = "&Start";
        this.btnStart.UseVisualStyleBackColor = true;
        this.btnStart.Click += new System.EventHandler(this.HandleBtnStartClick);
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(12, 291);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 1;
        this.btnCancel.Text = "&Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.HandleBtnCancelClick);
        // 
        // lblGame
        // 
        this.lblGame.AutoSize = true;
        this.lblGame.Location = new System.Drawing.Point(124, 38);
        this.lblGame.MinimumSize = new System.Drawing.Size(100, 0);
        this.lblGame.Name = "lblGame";
        this.lblGame.Size = new System.Drawing.Size(100, 13);
        this.lblGame.TabIndex = 2;
        this.lblGame.Text = "Selected game: ";
        this.lblGame.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // cmbGame
        // 
        this.cmbGame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbGame.FormattingEnabled = true;
        this.cmbGame.Items.AddRange(new object[] {
            "Tiberian Sun",
            "Yuri\'s Revenge",
            "Red Alert 2",
            "Red Alert 2 + Yuri\'s Revenge",
            "Counterstrike",
            "Blitz",
            "Mental Omega "});
        this.cmbGame.Location = new System.Drawing.Point(230, 35);
        this.cmbGame.Name = "cmbGame";
        this.cmbGame.Size = new System.Drawing.Size(50, 21);
        this.cmbGame.TabIndex = 3;
        // 
        // chkPassword
        // 
        this.chkPassword.AutoSize = true;
        this.chkPassword.Location = new System.Drawing.Point(0, 12);
        this.chkPassword.MinimumSize = new System.Drawing.Size(105, 0);
        this.chkPassword.Name = "chkPassword";
        this.chkPassword.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.chkPassword.Size = new System.Drawing.Size(105, 17);
        this.chkPassword.TabIndex = 5;
        this.chkPassword.Text = "Use password:  ";
        this.chkPassword.TextAlign = System.Drawing.ContentAlignment.TopLeft;
        this.chkPassword.UseVisualStyleBackColor = true;
        this.chkPassword.CheckedChanged += new System.EventHandler(this.HandleChkPasswordCheckedChanged);
        // 
        // txtPassword
        // 
        this.txtPassword.Location = new System.Drawing.Point(193, 9);
        this.txtPassword.MaxLength = 10;
        this.txtPassword.Name = "txtPassword";
        this.txtPassword.Size = new System.Drawing.Size(87, 20);
        this.txtPassword.TabIndex = 6;
        this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleGenericKeyPress);
        // 
        // lblPassword
        // 
        this.lblPassword.AutoSize = true;
        this.lblPassword.Location = new System.Drawing.Point(107, 12);
        this.lblPassword.MinimumSize = new System.Drawing.Size(80, 0);
        this.lblPassword.Name = "lblPassword";
        this.lblPassword.Size = new System.Drawing.Size(80, 13);
        this.lblPassword.TabIndex = 7;
        this.lblPassword.Text = "Password:    ";
        this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // chkIgnoreMinimumPlayerCount
        // 
        this.chkIgnoreMinimumPlayerCount.AutoSize = true;
        this.chkIgnoreMinimumPlayerCount.Enabled = false;
        this.chkIgnoreMinimumPlayerCount.Location = new System.Drawing.Point(0, 34);
        this.chkIgnoreMinimumPlayerCount.MinimumSize = new System.Drawing.Size(105, 0);
        this.chkIgnoreMinimumPlayerCount.Name = "chkIgnoreMinimumPlayerCount";
        this.chkIgnoreMinimumPlayerCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.chkIgnoreMinimumPlayerCount.Size = new System.Drawing.Size(105, 17);
        this.chkIgnoreMinimumPlayerCount.TabIndex = 9;
        this.chkIgnoreMinimumPlayerCount.Text = "Ignore min count:  ";
        this.chkIgnoreMinimumPlayerCount.TextAlign = System.Drawing.ContentAlignment.TopLeft;
        this.chkIgnoreMinimumPlayerCount.UseVisualStyleBackColor = true;
        // 
        // radBasic
        // 
        this.radBasic.AutoSize = true;
        this.radBasic.Location = new System.Drawing.Point(16, 17);
        this.radBasic.Name = "radBasic";
        this.radBasic.Size = new System.Drawing.Size(117, 17);
        this.radBasic.TabIndex = 11;
        this.radBasic.Text = "Basic Information:  ";
        this.radBasic.UseVisualStyleBackColor = true;
        this.radBasic.CheckedChanged += new System.EventHandler(this.HandleRadBasicCheckedChanged);
        // 
        // grpLoadOptions
        // 
        this.grpLoadOptions.Controls.Add(this.radAdvanced);
        this.grpLoadOptions.Controls.Add(this.radBasic);
        this.grpLoadOptions.Location = new System.Drawing.Point(12, 90);
        this.grpLoadOptions.Name = "grpLoadOptions";
        this.grpLoadOptions.Size = new System.Drawing.Size(268, 40);
        this.grpLoadOptions.TabIndex = 12;
        this.grpLoadOptions.TabStop = false;
        this.grpLoadOptions.Text = "Loading options";
        // 
        // radAdvanced
        // 
        this.radAdvanced.AutoSize = true;
        this.radAdvanced.Location = new System.Drawing.Point(150, 17);
        this.radAdvanced.Name = "radAdvanced";
        this.radAdvanced.Size = new System.Drawing.Size(102, 17);
        this.radAdvanced.TabIndex = 12;
        this.radAdvanced.Text = "Advanced Load:";
        this.radAdvanced.UseVisualStyleBackColor = true;
        // 
        // lstSavedGames
        // 
        this.lstSavedGames.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.lstSavedGames.FormattingEnabled = true;
        this.lstSavedGames.Location = new System.Drawing.Point(12, 136);
        this.lstSavedGames.Name = "lstSavedGames";
        this.lstSavedGames.Size = new System.Drawing.Size(268, 108);
        this.lstSavedGames.TabIndex = 13;
        this.lstSavedGames.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstSavedGames_DrawItem);
        // 
        // txtCustomGameName
        // 
        this.txtCustomGameName.Location = new System.Drawing.Point(119, 62);
        this.txtCustomGameName.MaxLength = 20;
        this.txtCustomGameName.Name = "txtCustomGameName";
        this.txtCustomGameName.Size = new System.Drawing.Size(161, 20);
        this.txtCustomGameName.TabIndex = 15;
        this.txtCustomGameName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleTextBoxKeyPress);
        // 
        // lblCustomGameName
        // 
        this.lblCustomGameName.AutoSize = true;
        this.lblCustomGameName.Location = new System.Drawing.Point(13, 65);
        this.lblCustomGameName.MinimumSize = new System.Drawing.Size(65, 0);
        this.lblCustomGameName.Name = "lblCustomGameName";
        this.lblCustomGameName.Size = new System.Drawing.Size(100, 13);
        this.lblCustomGameName.TabIndex = 16;
        this.lblCustomGameName.Text = "Game's public name:";
        this.lblCustomGameName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // lblGameChatSoft
        // 
        this.lblGameChatSoft.AutoSize = true;
        this.lblGameChatSoft.Cursor = System.Windows.Forms.Cursors.Hand;
        this.lblGameChatSoft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblGameChatSoft.ForeColor = System.Drawing.Color.Blue;
        this.lblGameChatSoft.Location = new System.Drawing.Point(9, 271);
        this.lblGameChatSoft.Name = "lblGameChatSoft";
        this.lblGameChatSoft.Size = new System.Drawing.Size(139, 13);
        this.lblGameChatSoft.TabIndex = 17;
        this.lblGameChatSoft.Text = "Get game and chat software";
        this.lblGameChatSoft.Click += new System.EventHandler(this.lblGameChatSoft_Click);
        // 
        // chkGameChatChoose
        // 
        this.chkGameChatChoose.AutoSize = true;
        this.chkGameChatChoose.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.chkGameChatChoose.Location = new System.Drawing.Point(12, 250);
        this.chkGameChatChoose.Name = "chkGameChatChoose";
        this.chkGameChatChoose.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.chkGameChatChoose.Size = new System.Drawing.Size(148, 17);
        this.chkGameChatChoose.TabIndex = 18;
        this.chkGameChatChoose.Text = "Choose my GameChat:   ";
        this.chkGameChatChoose.TextAlign = System.Drawing.ContentAlignment.TopLeft;
        this.chkGameChatChoose.UseVisualStyleBackColor = true;
        this.chkGameChatChoose.CheckedChanged += new System.EventHandler(this.chkGameChatChoose_CheckedChanged);
        this.chkGameChatChoose.Click += new System.EventHandler(this.chkGameChatChoose_Click);
        // 
        // cmbGameChatDelay
        // 
        this.cmbGameChatDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbGameChatDelay.FormattingEnabled = true;
        this.cmbGameChatDelay.Items.AddRange(new object[] {
            100,
            150,
            200,
            250});
        this.cmbGameChatDelay.Location = new System.Drawing.Point(230, 249);
        this.cmbGameChatDelay.Name = "cmbGameChatDelay";
        this.cmbGameChatDelay.Size = new System.Drawing.Size(53, 21);
        this.cmbGameChatDelay.TabIndex = 19;
        this.cmbGameChatDelay.SelectedIndexChanged += new System.EventHandler(this.cmbGameChatDelay_SelectedIndexChanged);
        // 
        // lblGameChatDelay
        // 
        this.lblGameChatDelay.AutoSize = true;
        this.lblGameChatDelay.Location = new System.Drawing.Point(159, 252);
        this.lblGameChatDelay.MinimumSize = new System.Drawing.Size(65, 0);
        this.lblGameChatDelay.Name = "lblGameChatDelay";
        this.lblGameChatDelay.Size = new System.Drawing.Size(65, 13);
        this.lblGameChatDelay.TabIndex = 20;
        this.lblGameChatDelay.Text = "Allow delay: ";
        this.lblGameChatDelay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // MainForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 326);
        this.ControlBox = false;
        this.Controls.Add(this.lblGameChatDelay);
        this.Controls.Add(this.cmbGameChatDelay);
        this.Controls.Add(this.chkGameChatChoose);
        this.Controls.Add(this.lblGameChatSoft);
        this.Controls.Add(this.lblCustomGameName);
        this.Controls.Add(this.txtCustomGameName);
        this.Controls.Add(this.lstSavedGames);
        this.Controls.Add(this.grpLoadOptions);
        this.Controls.Add(this.chkIgnoreMinimumPlayerCount);
        this.Controls.Add(this.lblPassword);
        this.Controls.Add(this.txtPassword);
        this.Controls.Add(this.chkPassword);
        this.Controls.Add(this.cmbGame);
        this.Controls.Add(this.lblGame);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnStart);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CreateTunnelForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Tunnel Server Creation:";
        this.TopMost = true;
        this.Load += new System.EventHandler(this.HandleLoad);
        this.Resize += new System.EventHandler(this.CreateTunnelForm_Resize);
        this.grpLoadOptions.ResumeLayout(false);
        this.grpLoadOptions.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private sealed partial class ScanState
    {
        /// <summary>
        /// Filled entirely on the scan thread before Invoke and read only inside it. Invoke blocks
        /// until ShowMatchingLines returns, so the two threads never use the list at the same time.
        /// </summary>
        public System.Collections.Generic.List<string> MatchingLines;
        /// <summary>
        /// As a nested class, ScanState can reach the form's private lstSavedGames through this
        /// reference.
        /// </summary>
        public MainForm2 Owner;

        /// <summary>
        /// Runs on the UI thread (through Invoke): adds the matching rows to the saved-games list.
        /// </summary>
        public void ShowMatchingLines()
        {
            // Lines are appended in file order after the rows already in the list, such as the
            // hosting-method entry at index 0.
            foreach (string line in MatchingLines)
            {
                Owner.lstSavedGames.Items.Add(line);
            }
        }
    }
}
