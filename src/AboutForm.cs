/*
 * A fixed-size about dialog: a read-only, resizable-anchored text box above one button that closes
 * the form, titled with a looked-up pattern that is filled with a message value.
 */
using System.Security.Cryptography;
using System.Windows.Forms;

public sealed partial class AboutForm : Form {
    public AboutForm() {
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = Resources2.GetIconResource();

        InitializeComponent();

        // The designer title "About {0}" is passed as the lookup's last argument, and
        // string.Format puts Messages.bve in place of {0} in whichever pattern comes back.
        Text = string.Format(AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198095947), Text), Messages.bve);

        button1.Text = Messages.brp;
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.RichTextBox richTextBox1;
    protected override void Dispose(bool disposing)
    {
        // Only the designer container is disposed here; the controls go with the form's base
        // disposal.
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        button1 = new System.Windows.Forms.Button();
        richTextBox1 = new System.Windows.Forms.RichTextBox();
        SuspendLayout();
        button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        button1.Location = new System.Drawing.Point(297, 227);
        button1.Name = "button1";
        button1.Size = new System.Drawing.Size(75, 23);
        button1.TabIndex = 0;
        button1.UseVisualStyleBackColor = true;
        button1.Click += new System.EventHandler(button1_Click);
        richTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        richTextBox1.Location = new System.Drawing.Point(12, 12);
        richTextBox1.Name = "richTextBox1";
        richTextBox1.ReadOnly = true;
        richTextBox1.Size = new System.Drawing.Size(360, 209);
        richTextBox1.TabIndex = 1;
        richTextBox1.Text = "";
        AcceptButton = button1;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(384, 262);
        Controls.Add(richTextBox1);
        Controls.Add(button1);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AboutForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "About {0}";
        ResumeLayout(false);
    }

    private void button1_Click(object sender, System.EventArgs e)
    {
        Close();
    }
}
