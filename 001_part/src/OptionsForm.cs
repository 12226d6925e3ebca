using System.Windows.Forms;

public sealed partial class OptionsForm : Form {
    public OptionsForm() {
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = Resources2.GetIconResource();

        ic();

        // The title is read from settings after ic() runs, so the designer-set Text serves as the
        // fallback.
        Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198073337), Text);

        // Each button's enabled state mirrors one application flag, read once when the form is
        // built.
        button2.Enabled = AppState.np;
        button1.Enabled = AppState.nq;
        button3.Enabled = AppState.pn;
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
}
