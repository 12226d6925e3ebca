using System.Security.Cryptography;
using System.Windows.Forms;

public sealed partial class AboutForm : Form {
    public AboutForm() {
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = Resources2.GetIconResource();

        hu();

        // The title comes from the settings file with the current Text as fallback and is used as
        // a format string, so a value with stray braces makes string.Format throw.
        Text = string.Format(AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198095947), Text), Messages.bve);

        button1.Text = Messages.brp;
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.RichTextBox richTextBox1;
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }
}
