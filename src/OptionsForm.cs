/*
 * A small dialog with three game buttons, each closing it with a different DialogResult. The
 * constructor enables only the buttons whose game flag in AppState is set, after
 * InitializeComponent has created them.
 */
using System.Windows.Forms;

public sealed partial class OptionsForm : Form {
    public OptionsForm() {
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = Resources2.GetIconResource();

        InitializeComponent();

        // The title is read from settings after InitializeComponent() runs, so the designer-set
        // Text serves as the fallback.
        Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198073337), Text);

        // The button numbering is crossed: button2 is the first game (Yes) and button1 the second
        // (No). A disabled button cannot be clicked, and closing the window without choosing gives
        // Cancel.
        button2.Enabled = AppState.HasGameOne;
        button1.Enabled = AppState.HasGameTwo;
        button3.Enabled = AppState.HasGameThree;
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Button button3;
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// One button per game; each closes the dialog with its own result (first game Yes, second
    /// No, third Retry) so the caller can tell the choice.
    /// </summary>
    private void InitializeComponent()
    {
        button1 = new System.Windows.Forms.Button();
        button2 = new System.Windows.Forms.Button();
        button3 = new System.Windows.Forms.Button();
        SuspendLayout();
        button2.DialogResult = DialogResult.Yes;
        button2.Location = new System.Drawing.Point(12, 12);
        button2.Name = "button2";
        button2.Size = new System.Drawing.Size(200, 23);
        button2.TabIndex = 0;
        button2.Text = "Game 1";
        button2.UseVisualStyleBackColor = true;
        button1.DialogResult = DialogResult.No;
        button1.Location = new System.Drawing.Point(12, 41);
        button1.Name = "button1";
        button1.Size = new System.Drawing.Size(200, 23);
        button1.TabIndex = 1;
        button1.Text = "Game 2";
        button1.UseVisualStyleBackColor = true;
        button3.DialogResult = DialogResult.Retry;
        button3.Location = new System.Drawing.Point(12, 70);
        button3.Name = "button3";
        button3.Size = new System.Drawing.Size(200, 23);
        button3.TabIndex = 2;
        button3.Text = "Game 3";
        button3.UseVisualStyleBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(224, 105);
        Controls.Add(button2);
        Controls.Add(button1);
        Controls.Add(button3);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "OptionsForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Games";
        ResumeLayout(false);
    }
}
