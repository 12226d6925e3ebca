/*
 * A dialog for configuring a computer player through five drop-down lists and OK or Cancel. Which
 * sides and colours are offered depends on the prefix of AppState.GameId. The constructor runs
 * InitializeComponent, may replace the side list, then fills the other lists and picks defaults.
 * Clicking OK adds a new player record to AppState.ExtraPlayers under a free numeric id and
 * notifies the main window and the room. Cancel changes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class SetupForm : Form
{
    public SetupForm() : base()
    {
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = Resources2.GetIconResource();

        InitializeComponent();
        // When the prefix matches, the first combo box gets exactly three fixed items, replacing
        // whatever InitializeComponent() put in it.
        if (AppState.GameId.StartsWith(AppState.TertiaryGame))
        {
            comboBox1.Items.Clear();
            comboBox1.Items.Add(Messages.btj);
            comboBox1.Items.Add(Messages.btk);
            comboBox1.Items.Add(Messages.RandomText);
        }
        // Must follow InitializeComponent, which creates the combo boxes this fills.
        FillCombos();

        // Selecting the last item picks Random in lists 1, 3, 4 and 5.
        comboBox1.SelectedIndex = comboBox1.Items.Count - 1;
        // The level list gets no Random item, so this picks the second-to-last level. It needs at
        // least two levels: with one, -1 leaves nothing selected, and with none, -2 throws.
        comboBox2.SelectedIndex = comboBox2.Items.Count - 2;
        comboBox3.SelectedIndex = comboBox3.Items.Count - 1;
        comboBox4.SelectedIndex = comboBox4.Items.Count - 1;
        comboBox5.SelectedIndex = comboBox5.Items.Count - 1;
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.ComboBox comboBox1;
    private System.Windows.Forms.ComboBox comboBox2;
    private System.Windows.Forms.ComboBox comboBox3;
    private System.Windows.Forms.ComboBox comboBox4;
    private System.Windows.Forms.ComboBox comboBox5;
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls and fills comboBox1 with the sides of the game.
    /// </summary>
    private void InitializeComponent()
    {
        button1 = new System.Windows.Forms.Button();
        button2 = new System.Windows.Forms.Button();
        label1 = new System.Windows.Forms.Label();
        label2 = new System.Windows.Forms.Label();
        label3 = new System.Windows.Forms.Label();
        label4 = new System.Windows.Forms.Label();
        label5 = new System.Windows.Forms.Label();
        comboBox1 = new System.Windows.Forms.ComboBox();
        comboBox2 = new System.Windows.Forms.ComboBox();
        comboBox3 = new System.Windows.Forms.ComboBox();
        comboBox4 = new System.Windows.Forms.ComboBox();
        comboBox5 = new System.Windows.Forms.ComboBox();
        SuspendLayout();
        Label[] labels = { label1, label2, label3, label4, label5 };
        ComboBox[] combos = { comboBox1, comboBox2, comboBox3, comboBox4, comboBox5 };
        string[] texts = { "Side:", "Level:", "Colour:", "Start:", "Team:" };
        for (int i = 0; i < combos.Length; i++)
        {
            labels[i].Location = new Point(12, 15 + i * 27);
            labels[i].Size = new Size(60, 13);
            labels[i].Text = texts[i];
            combos[i].DropDownStyle = ComboBoxStyle.DropDownList;
            combos[i].Location = new Point(78, 12 + i * 27);
            combos[i].Size = new Size(140, 21);
            combos[i].TabIndex = i;
            Controls.Add(labels[i]);
            Controls.Add(combos[i]);
        }
        if (AppState.GameId.StartsWith(AppState.PrimaryGame))
        {
            comboBox1.Items.AddRange(new object[] { Messages.btj, Messages.btk, Messages.btl, Messages.btm, Messages.btn, Messages.bto, Messages.btp, Messages.btq });
        }
        else
        {
            comboBox1.Items.AddRange(new object[] { Messages.btj, Messages.btk });
        }
        comboBox1.Items.Add(Messages.RandomText);
        button1.DialogResult = DialogResult.OK;
        button1.Location = new Point(62, 150);
        button1.Size = new Size(75, 23);
        button1.TabIndex = 5;
        button1.Text = "OK";
        button1.Click += new EventHandler(button1_Click);
        button2.DialogResult = DialogResult.Cancel;
        button2.Location = new Point(143, 150);
        button2.Size = new Size(75, 23);
        button2.TabIndex = 6;
        button2.Text = "Cancel";
        Controls.Add(button1);
        Controls.Add(button2);
        AcceptButton = button1;
        CancelButton = button2;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(230, 185);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SetupForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Computer player";
        ResumeLayout(false);
    }

    /// <summary>
    /// Fills the level (the main window's list modes), colour, start and team combos; each ends
    /// with Random.
    /// </summary>
    private void FillCombos()
    {
        // Copies item text, so later changes to the main window's list do not appear here.
        foreach (object level in AppState.MainWindow.ListModeCombo.Items)
        {
            comboBox2.Items.Add(level.ToString());
        }
        comboBox3.Items.AddRange(new object[] { Messages.btr, Messages.bts, Messages.btt, Messages.btu, Messages.btv, Messages.btw });
        // Two extra colours are offered only for the primary and tertiary games.
        if (AppState.GameId.StartsWith(AppState.PrimaryGame) || AppState.GameId.StartsWith(AppState.TertiaryGame))
        {
            comboBox3.Items.AddRange(new object[] { Messages.btx, Messages.bty });
        }
        comboBox3.Items.Add(Messages.RandomText);
        // Start positions 1 to 8, then Random.
        for (int i = 1; i <= 8; i++)
        {
            comboBox4.Items.Add(i.ToString());
        }
        comboBox4.Items.Add(Messages.RandomText);
        comboBox5.Items.AddRange(new object[] { StringTable2.GetString(1198094488), StringTable2.GetString(1198094480), StringTable2.GetString(1198094696), StringTable2.GetString(1198094688), Messages.RandomText });
    }

    /// <summary>
    /// OK adds the computer player to the room itself (the caller ignores the result): under the
    /// lowest free id, with the key the room handler builds, then tells the room.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        string separator = StringTable2.GetString(1198094907);
        string suffix = StringTable2.GetString(1198094860);
        RecordTypes.LineRecord slot;
        // The search and the add happen under one lock, so two concurrent OK clicks cannot pick
        // the same id.
        lock (AppState.ExtraPlayers)
        {
            int id = 1;
            // Finds the lowest id from 1 up that no existing key ends with; keys ending in ids 1
            // and 2 give 3.
            while (AppState.ExtraPlayers.Exists(player => player.Key.EndsWith(separator + id + suffix)))
            {
                id++;
            }
            // The key joins a prefix, the level text, the separator, the id and the suffix; the
            // other fields are the side, colour, start and team texts.
            slot = new RecordTypes.LineRecord(StringTable2.GetString(1198094883) + comboBox2.Text + separator + id + suffix, comboBox1.Text, comboBox3.Text, comboBox4.Text, comboBox5.Text);
            AppState.ExtraPlayers.Add(slot);
        }
        // Runs after the lock is released, so the main window and room see the new record. The
        // form then closes through button1's OK result.
        AppState.MainWindow.AddComputerPlayers();
        AppState.MainWindow.RefreshChannelState(AppState.ChannelName);
        AppState.AnnounceComputerPlayer(slot);
    }
}
