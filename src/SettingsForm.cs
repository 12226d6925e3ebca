/*
 * Offers three font buttons and an OK button, each recording its page number for the caller, but
 * only OK changes and saves settings itself, while the font pages are left to the caller. The
 * language list is built from the files in the language folder. The current language is added when
 * no file matches it, so it can still be shown as selected.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Options dialog of the main window: AppState.ConfirmedOptionsPage tells the caller which page was confirmed
/// (0 main font, 1 chat font, 2 title font, 3 colouring and language).
/// </summary>
public sealed class SettingsForm : Form
{
    private System.ComponentModel.IContainer components;
    private Button button1;
    private Button button2;
    private Button button3;
    private CheckBox checkBox1;
    private Label label1;
    private ComboBox comboBox1;
    private Button button4;
    private Button button5;

    public SettingsForm()
    {
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = Resources2.GetIconResource();
        InitializeComponent();
        checkBox1.Checked = AppState.ColoringEnabled;
        // The languages are the files of the language folder, named without their extension.
        string folder = AppState.AppPath + Path.Combine(Messages.DataFolder, Messages.LanguagesFolder) + Path.DirectorySeparatorChar;
        string extension = StringTable2.GetString(1198066686);
        if (Directory.Exists(folder))
        {
            foreach (string file in Directory.GetFiles(folder, "*" + extension))
            {
                string name = Path.GetFileName(file);
                // Cuts the extension off by its length, so a file named after a language plus the
                // extension is listed as just that language name.
                comboBox1.Items.Add(name.Substring(0, name.Length - extension.Length));
            }
        }
        if (!string.IsNullOrEmpty(AppState.LanguageName) && !comboBox1.Items.Contains(AppState.LanguageName))
        {
            comboBox1.Items.Add(AppState.LanguageName);
        }
        // A null or empty name matches no item and leaves nothing selected; OK then keeps the
        // current language unchanged.
        comboBox1.SelectedItem = AppState.LanguageName;
    }

    private void button1_Click(object sender, EventArgs e)
    {
        AppState.ConfirmedOptionsPage = 0;
    }

    private void button2_Click(object sender, EventArgs e)
    {
        AppState.ConfirmedOptionsPage = 1;
    }

    private void button3_Click(object sender, EventArgs e)
    {
        AppState.ConfirmedOptionsPage = 2;
    }

    /// <summary>
    /// Takes the colouring and language choices and saves them under the keys the start reads.
    /// </summary>
    private void button4_Click(object sender, EventArgs e)
    {
        // Set before saving, so the caller sees page 3 even when the save below fails.
        AppState.ConfirmedOptionsPage = 3;
        AppState.ColoringEnabled = checkBox1.Checked;
        if (comboBox1.SelectedItem != null)
        {
            AppState.LanguageName = comboBox1.SelectedItem.ToString();
        }
        // Errors while saving are swallowed, so the choices stay applied in memory even when they
        // could not be written.
        try
        {
            AppState.Settings.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198114213), AppState.ColoringEnabled);
            AppState.Settings.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198126454), AppState.LanguageName);
            AppState.Settings.Save();
            AppState.SaveGameSettings(AppState.GameId);
        }
        catch
        {
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        button1 = new Button();
        button2 = new Button();
        button3 = new Button();
        checkBox1 = new CheckBox();
        label1 = new Label();
        comboBox1 = new ComboBox();
        button4 = new Button();
        button5 = new Button();
        SuspendLayout();
        button1.DialogResult = DialogResult.OK;
        button1.Location = new Point(12, 12);
        button1.Name = "button1";
        button1.Size = new Size(228, 23);
        button1.TabIndex = 0;
        button1.Text = "Main font...";
        button1.Click += new EventHandler(button1_Click);
        button2.DialogResult = DialogResult.OK;
        button2.Location = new Point(12, 41);
        button2.Name = "button2";
        button2.Size = new Size(228, 23);
        button2.TabIndex = 1;
        button2.Text = "Chat font...";
        button2.Click += new EventHandler(button2_Click);
        button3.DialogResult = DialogResult.OK;
        button3.Location = new Point(12, 70);
        button3.Name = "button3";
        button3.Size = new Size(228, 23);
        button3.TabIndex = 2;
        button3.Text = "Title font...";
        button3.Click += new EventHandler(button3_Click);
        checkBox1.AutoSize = true;
        checkBox1.Location = new Point(12, 105);
        checkBox1.Name = "checkBox1";
        checkBox1.TabIndex = 3;
        checkBox1.Text = "Coloured text";
        label1.AutoSize = true;
        label1.Location = new Point(12, 135);
        label1.Name = "label1";
        label1.Text = "Language:";
        comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBox1.Location = new Point(90, 132);
        comboBox1.Name = "comboBox1";
        comboBox1.Size = new Size(150, 21);
        comboBox1.TabIndex = 4;
        button4.DialogResult = DialogResult.OK;
        button4.Location = new Point(84, 165);
        button4.Name = "button4";
        button4.Size = new Size(75, 23);
        button4.TabIndex = 5;
        button4.Text = "OK";
        button4.Click += new EventHandler(button4_Click);
        button5.DialogResult = DialogResult.Cancel;
        button5.Location = new Point(165, 165);
        button5.Name = "button5";
        button5.Size = new Size(75, 23);
        button5.TabIndex = 6;
        button5.Text = "Cancel";
        AcceptButton = button4;
        CancelButton = button5;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(252, 200);
        Controls.Add(button1);
        Controls.Add(button2);
        Controls.Add(button3);
        Controls.Add(checkBox1);
        Controls.Add(label1);
        Controls.Add(comboBox1);
        Controls.Add(button4);
        Controls.Add(button5);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SettingsForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Options";
        ResumeLayout(false);
        PerformLayout();
    }
}
