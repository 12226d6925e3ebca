/*
 * Shows the startup dialog where the player picks a name, a connection mode and a numeric option
 * before the program goes on. The constructor fixes the thread culture, builds the controls,
 * applies translations and pre-fills the name from settings, the user name or the machine name.
 * Load restores the saved option and submits at once in offline or auto-login mode. OK claims a
 * per-game named mutex, normalizes and saves the nickname and option, sets the AppState mode flags
 * and closes with an OK result. Choosing LAN lists the machine's IPv4 addresses in a selection
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public sealed class ProfileForm : Form
{
    private IContainer components;
    private TextBox nameTextBox;
    private Label nameLabel;
    private Label detailLabel;
    private TextBox detailTextBox;
    private Button okButton;
    private Button quitButton;
    private RadioButton onlineRadioButton;
    private RadioButton lanRadioButton;
    private RadioButton offlineRadioButton;
    private Label optionLabel;
    private ComboBox optionComboBox;

    public ProfileForm()
    {
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = Resources2.GetIconResource();
        // Setting the culture on this thread also affects later parsing here, such as the
        // Convert.ToInt32 call in OK.
        Thread.CurrentThread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
        Thread.CurrentThread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
        InitializeComponent();
        // Each translation falls back to the control's current text, so this must run after
        // InitializeComponent.
        ApplyTranslations();

        string name = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198127370), string.Empty);
        // If reading the user name or the regex fails, name stays as it was.
        try
        {
            if (name == string.Empty)
            {
                name = Regex.Replace(Environment.UserName, StringTable2.GetString(1198127387), string.Empty);
            }
        }
        catch
        {
        }
        try
        {
            // Falls back again when the name is still empty or its lower-case form starts with
            // either of two stored prefixes.
            if (name == string.Empty || name.ToLower().StartsWith(StringTable2.GetString(1198127611)) || name.ToLower().StartsWith(StringTable2.GetString(1198127567)))
            {
                name = Regex.Replace(Environment.MachineName, StringTable2.GetString(1198127387), string.Empty);
            }
        }
        catch
        {
        }

        // Matches the box's MaxLength of 11, so a 15-character name keeps its first 11 characters.
        nameTextBox.Text = name.Length > 11 ? name.Substring(0, 11) : name;
        if (nameTextBox.Text.Length < 1)
        {
            // Next(1000, 9999) excludes its upper bound, giving 1000 to 9998. Select puts focus
            // here so the player can edit it.
            nameTextBox.Text = string.Format(Messages.DefaultNameFormat, AppState.Rng.Next(1000, 9999).ToString());
            nameTextBox.Select();
        }
        // Offline can be chosen only for the primary or tertiary game.
        offlineRadioButton.Enabled = AppState.GameId.StartsWith(AppState.PrimaryGame) || AppState.GameId.StartsWith(AppState.TertiaryGame);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        nameTextBox = new TextBox();
        nameLabel = new Label();
        detailLabel = new Label();
        detailTextBox = new TextBox();
        okButton = new Button();
        quitButton = new Button();
        onlineRadioButton = new RadioButton();
        lanRadioButton = new RadioButton();
        offlineRadioButton = new RadioButton();
        optionLabel = new Label();
        optionComboBox = new ComboBox();
        this.SuspendLayout();

        nameTextBox.Location = new Point(75, 12);
        nameTextBox.MaxLength = 11;
        nameTextBox.Name = StringTable2.GetString(1198127552);
        nameTextBox.Size = new Size(167, 20);
        nameTextBox.TabIndex = 0;
        nameTextBox.Text = StringTable2.GetString(1198127535);
        nameTextBox.KeyUp += new KeyEventHandler(NameTextBox_KeyUp);

        nameLabel.AutoSize = true;
        nameLabel.Location = new Point(-3, 15);
        nameLabel.MinimumSize = new Size(70, 0);
        nameLabel.Name = StringTable2.GetString(1198127157);
        nameLabel.Size = new Size(70, 13);
        nameLabel.TabIndex = 1;
        nameLabel.Text = StringTable2.GetString(1198127523);
        nameLabel.TextAlign = ContentAlignment.MiddleRight;

        detailLabel.AutoSize = true;
        detailLabel.Location = new Point(-3, 41);
        detailLabel.MinimumSize = new Size(70, 0);
        detailLabel.Name = StringTable2.GetString(1198127183);
        detailLabel.Size = new Size(70, 13);
        detailLabel.TabIndex = 3;
        detailLabel.Text = StringTable2.GetString(1198127170);
        detailLabel.TextAlign = ContentAlignment.MiddleRight;

        detailTextBox.Enabled = false;
        detailTextBox.Location = new Point(75, 38);
        detailTextBox.MaxLength = 12;
        detailTextBox.Name = StringTable2.GetString(1198127539);
        detailTextBox.Size = new Size(167, 20);
        detailTextBox.TabIndex = 2;
        detailTextBox.Text = StringTable2.GetString(1198127519);

        okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        okButton.Location = new Point(167, 122);
        okButton.Name = StringTable2.GetString(1198127722);
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 8;
        okButton.Text = StringTable2.GetString(1198067485);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += new EventHandler(OkButton_Click);

        quitButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        quitButton.DialogResult = DialogResult.Cancel;
        quitButton.Location = new Point(12, 122);
        quitButton.Name = StringTable2.GetString(1198127732);
        quitButton.Size = new Size(75, 23);
        quitButton.TabIndex = 9;
        quitButton.Text = StringTable2.GetString(1198127215);
        quitButton.UseVisualStyleBackColor = true;
        quitButton.Click += new EventHandler(QuitButton_Click);

        onlineRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        onlineRadioButton.AutoSize = true;
        onlineRadioButton.Checked = true;
        onlineRadioButton.Location = new Point(40, 95);
        onlineRadioButton.Name = StringTable2.GetString(1198127681);
        onlineRadioButton.Size = new Size(55, 17);
        onlineRadioButton.TabIndex = 10;
        onlineRadioButton.TabStop = true;
        onlineRadioButton.Text = StringTable2.GetString(1198127657);
        onlineRadioButton.UseVisualStyleBackColor = true;

        lanRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        lanRadioButton.AutoSize = true;
        lanRadioButton.Location = new Point(101, 95);
        lanRadioButton.Name = StringTable2.GetString(1198127676);
        lanRadioButton.Size = new Size(46, 17);
        lanRadioButton.TabIndex = 11;
        lanRadioButton.Text = StringTable2.GetString(1198127627);
        lanRadioButton.UseVisualStyleBackColor = true;
        lanRadioButton.CheckedChanged += new EventHandler(LanRadioButton_CheckedChanged);

        offlineRadioButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        offlineRadioButton.AutoSize = true;
        offlineRadioButton.Location = new Point(153, 95);
        offlineRadioButton.Name = StringTable2.GetString(1198127645);
        offlineRadioButton.Size = new Size(64, 17);
        offlineRadioButton.TabIndex = 12;
        offlineRadioButton.Text = StringTable2.GetString(1198069650);
        offlineRadioButton.UseVisualStyleBackColor = true;

        optionLabel.AutoSize = true;
        optionLabel.Location = new Point(-3, 66);
        optionLabel.MinimumSize = new Size(70, 0);
        optionLabel.Name = StringTable2.GetString(1198127847);
        optionLabel.Size = new Size(70, 13);
        optionLabel.TabIndex = 13;
        optionLabel.Text = StringTable2.GetString(1198127866);
        optionLabel.TextAlign = ContentAlignment.MiddleRight;

        optionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        optionComboBox.FormattingEnabled = true;
        optionComboBox.Items.AddRange(new object[]
        {
            StringTable2.GetString(1198127822),
            StringTable2.GetString(1198127811),
            StringTable2.GetString(1198127828)
        });
        optionComboBox.Location = new Point(75, 63);
        optionComboBox.Name = StringTable2.GetString(1198127790);
        optionComboBox.Size = new Size(85, 21);
        optionComboBox.TabIndex = 14;

        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        CancelButton = quitButton;
        ClientSize = new Size(254, 157);
        ControlBox = false;
        this.Controls.Add(optionComboBox);
        this.Controls.Add(optionLabel);
        this.Controls.Add(offlineRadioButton);
        this.Controls.Add(lanRadioButton);
        this.Controls.Add(onlineRadioButton);
        this.Controls.Add(quitButton);
        this.Controls.Add(okButton);
        this.Controls.Add(detailLabel);
        this.Controls.Add(detailTextBox);
        this.Controls.Add(nameLabel);
        this.Controls.Add(nameTextBox);
        MaximizeBox = false;
        MinimizeBox = false;
        this.Name = StringTable2.GetString(1198127803);
        StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable2.GetString(1198067485);
        TopMost = true;
        Load += new EventHandler(ProfileForm_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void ProfileForm_Load(object sender, EventArgs e)
    {
        try
        {
            // A stored index outside the three items throws, and the catch then falls back to the
            // first item.
            optionComboBox.SelectedIndex = AppState.Settings.GetValue(StringTable2.GetString(1198071094), StringTable2.GetString(1198127754), 0);
        }
        catch
        {
            optionComboBox.SelectedIndex = 0;
        }
        if (AppState.OfflineMode)
        {
            offlineRadioButton.Checked = true;
            // Offline mode skips the dialog: OK's handler runs directly (the button can't be
            // clicked before the form is visible), and the return keeps AutoLogin from running
            // it a second time.
            OkButton_Click(okButton, EventArgs.Empty);
            return;
        }
        if (AppState.AutoLogin)
        {
            // Auto-login submits the stored choices without waiting for a click.
            OkButton_Click(okButton, EventArgs.Empty);
        }
    }

    private void ApplyTranslations()
    {
        string section = StringTable2.GetString(1198095989);
        nameLabel.Text = AppState.Translations.GetValue(section, StringTable2.GetString(1198127760), nameLabel.Text);
        detailLabel.Text = AppState.Translations.GetValue(section, StringTable2.GetString(1198127995), detailLabel.Text);
        okButton.Text = AppState.Translations.GetValue(section, StringTable2.GetString(1198127938), okButton.Text);
        quitButton.Text = AppState.Translations.GetValue(section, StringTable2.GetString(1198127915), quitButton.Text);
        this.Text = AppState.Translations.GetValue(section, StringTable2.GetString(1198127923), this.Text);
        onlineRadioButton.Text = AppState.Translations.GetValue(section, StringTable2.GetString(1198127900), onlineRadioButton.Text);
        lanRadioButton.Text = AppState.Translations.GetValue(section, StringTable2.GetString(1198128126), lanRadioButton.Text);
        offlineRadioButton.Text = AppState.Translations.GetValue(section, StringTable2.GetString(1198128095), offlineRadioButton.Text);
        optionLabel.Text = AppState.Translations.GetValue(section, StringTable2.GetString(1198128059), optionLabel.Text);
    }

    private void OkButton_Click(object sender, EventArgs e)
    {
        try
        {
            // Under Mono a mutex this thread owns outlives Close(), so an earlier OK's is released first.
            UpdateLauncher.SingleInstanceMutex.ReleaseMutex();
        }
        catch
        {
        }
        try
        {
            UpdateLauncher.SingleInstanceMutex.Close();
        }
        catch
        {
        }
        try
        {
            bool createdNew;
            // The new mutex starts owned by this thread. If createdNew is false, another holder
            // already has this game's name, so the dialog stays open.
            UpdateLauncher.SingleInstanceMutex = new Mutex(true, StringTable2.GetString(1198128030) + AppState.GameId, out createdNew);
            if (!createdNew)
            {
                MessageBox.Show(Messages.AlreadyRunning);
                return;
            }
        }
        catch
        {
        }
        // This check runs after the mutex is taken, so an empty name returns with the mutex still
        // held.
        if (nameTextBox.Text.Length < 1)
        {
            MessageBox.Show(Messages.NameRequired, Messages.ErrorTitle);
            return;
        }

        AppState.Nickname = nameTextBox.Text.Replace(' ', '_');
        // A leading digit gets a prefix. Longer names are cut to 10 first, so "12345678901"
        // becomes the prefix plus "1234567890".
        if (char.IsNumber(AppState.Nickname[0]))
        {
            AppState.Nickname = AppState.Nickname.Length > 10
                ? StringTable2.GetString(1198064223) + AppState.Nickname.Substring(0, 10)
                : StringTable2.GetString(1198064223) + AppState.Nickname;
        }
        AppState.Settings.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198127370), AppState.Nickname);
        // Stores the index that Load reads back next time.
        AppState.Settings.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198127754), optionComboBox.SelectedIndex);
        try
        {
            AppState.Settings.Save();
            AppState.SaveGameSettings(AppState.GameId);
        }
        catch (Exception ex)
        {
            // The choices still hold for this session; the player is told they weren't stored.
            MessageBox.Show(ex.Message, Messages.ErrorTitle);
        }
        AppState.PlaySound(StringTable2.GetString(1198067485));
        AppState.LanMode = lanRadioButton.Checked;
        if (AppState.LanMode)
        {
            Messages.TitleText = StringTable2.GetString(1198126180) + Messages.TitleText;
        }
        AppState.OfflineMode = offlineRadioButton.Checked;
        AppState.PlayerName = AppState.Nickname;
        // The option is the chosen item's text parsed as an integer under the culture set in the
        // constructor.
        AppState.ProtocolVersion = Convert.ToInt32(optionComboBox.Items[optionComboBox.SelectedIndex]);
        // Setting DialogResult before Close lets the caller of ShowDialog see OK.
        DialogResult = DialogResult.OK;
        Close();
    }

    private void QuitButton_Click(object sender, EventArgs e)
    {
        // Quit ends the whole application, not just this dialog. As the CancelButton, it also runs
        // when Escape is pressed.
        Application.Exit();
    }

    private void LanRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        if (lanRadioButton.Checked)
        {
            List<string> addresses = new List<string>();
            // Only IPv4 addresses are offered. With none, the dialog switches back to online, and
            // that check change fires this handler again with LAN unchecked.
            foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    addresses.Add(address.ToString());
                }
            }
            if (addresses.Count < 1)
            {
                MessageBox.Show(Messages.NoNetworkAddress, Messages.ErrorTitle);
                onlineRadioButton.Checked = true;
                return;
            }
            // The selection dialog is modal and its result is not read here.
            using (SelectionDialog dialog = new SelectionDialog(addresses))
            {
                dialog.ShowDialog(this);
            }
        }
    }

    private void NameTextBox_KeyUp(object sender, KeyEventArgs e)
    {
        // Strips characters with the same pattern the constructor uses. The caret is moved to the
        // end because assigning Text resets it.
        nameTextBox.Text = Regex.Replace(nameTextBox.Text, StringTable2.GetString(1198127387), string.Empty);
        nameTextBox.SelectionStart = nameTextBox.Text.Length;
    }
}
