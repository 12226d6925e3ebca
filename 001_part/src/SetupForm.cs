using System;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class SetupForm : Form
{
    public SetupForm() : base()
    {
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = Resources2.GetIconResource();

        hp();
        // When the prefix matches, the first combo box gets exactly three fixed items, replacing
        // whatever hp() put in it.
        if (AppState.ls.StartsWith(AppState.na))
        {
            comboBox1.Items.Clear();
            comboBox1.Items.Add(Messages.btj);
            comboBox1.Items.Add(Messages.btk);
            comboBox1.Items.Add(Messages.btz);
        }
        hq();

        // Each default picks an item counted from the end, so every box must hold at least one
        // item (comboBox2 at least two) or setting SelectedIndex throws.
        comboBox1.SelectedIndex = comboBox1.Items.Count - 1;
        // comboBox2 defaults to the second-to-last item rather than the last.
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
}
