/*
 * Shows a small fixed, topmost box with '*'-masked input; Enter or OK returns DialogResult.OK,
 * while Escape or Cancel returns DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Password prompt of a game room: OK puts the typed text into AppState.RoomPassword, to which the caller
/// then appends the room's key.
/// </summary>
public sealed class InputDialog : Form
{
    private System.ComponentModel.IContainer components;
    private Label label1;
    private TextBox textBox1;
    private Button button1;
    private Button button2;

    public InputDialog()
    {
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = Resources2.GetIconResource();
        InitializeComponent();
    }

    private void button1_Click(object sender, EventArgs e)
    {
        // Runs before the form closes, since a button's DialogResult closes the dialog only after
        // its Click; Enter also reaches here through AcceptButton.
        AppState.RoomPassword = textBox1.Text;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        label1 = new Label();
        textBox1 = new TextBox();
        button1 = new Button();
        button2 = new Button();
        SuspendLayout();
        label1.AutoSize = true;
        label1.Location = new Point(12, 15);
        label1.Name = "label1";
        label1.Text = "Password:";
        textBox1.Location = new Point(80, 12);
        textBox1.Name = "textBox1";
        textBox1.PasswordChar = '*';
        textBox1.Size = new Size(160, 20);
        textBox1.TabIndex = 0;
        button1.DialogResult = DialogResult.OK;
        button1.Location = new Point(84, 44);
        button1.Name = "button1";
        button1.Size = new Size(75, 23);
        button1.TabIndex = 1;
        button1.Text = "OK";
        button1.Click += new EventHandler(button1_Click);
        button2.DialogResult = DialogResult.Cancel;
        button2.Location = new Point(165, 44);
        button2.Name = "button2";
        button2.Size = new Size(75, 23);
        button2.TabIndex = 2;
        button2.Text = "Cancel";
        AcceptButton = button1;
        CancelButton = button2;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(252, 79);
        Controls.Add(label1);
        Controls.Add(textBox1);
        Controls.Add(button1);
        Controls.Add(button2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "InputDialog";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Password";
        TopMost = true;
        ResumeLayout(false);
        PerformLayout();
    }
}
