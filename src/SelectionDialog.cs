/*
 * Lists the given addresses with the first one preselected; OK writes the selected one into
 * AppState.SelectedLanAddress, and Cancel closes without touching it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// LAN address choice: the caller ignores the result, so OK stores the chosen address in
/// AppState.me, the own address the chat handler takes in LAN mode.
/// </summary>
public sealed class SelectionDialog : Form
{
    private System.ComponentModel.IContainer components;
    private ListBox listBox1;
    private Button button1;
    private Button button2;

    public SelectionDialog(List<string> items)
    {
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = Resources2.GetIconResource();
        InitializeComponent();
        listBox1.Items.AddRange(items.ToArray());
        // An empty list makes this throw, because a ListBox rejects an index outside its items;
        // with a selection set, the OK handler always has an item to read.
        listBox1.SelectedIndex = 0;
    }

    private void button1_Click(object sender, EventArgs e)
    {
        AppState.SelectedLanAddress = listBox1.SelectedItem.ToString();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        listBox1 = new ListBox();
        button1 = new Button();
        button2 = new Button();
        SuspendLayout();
        listBox1.Location = new Point(12, 12);
        listBox1.Name = "listBox1";
        listBox1.Size = new Size(228, 95);
        listBox1.TabIndex = 0;
        button1.DialogResult = DialogResult.OK;
        button1.Location = new Point(84, 115);
        button1.Name = "button1";
        button1.Size = new Size(75, 23);
        button1.TabIndex = 1;
        button1.Text = "OK";
        button1.Click += new EventHandler(button1_Click);
        button2.DialogResult = DialogResult.Cancel;
        button2.Location = new Point(165, 115);
        button2.Name = "button2";
        button2.Size = new Size(75, 23);
        button2.TabIndex = 2;
        button2.Text = "Cancel";
        AcceptButton = button1;
        CancelButton = button2;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(252, 150);
        Controls.Add(listBox1);
        Controls.Add(button1);
        Controls.Add(button2);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SelectionDialog";
        StartPosition = FormStartPosition.CenterParent;
        Text = "LAN address";
        ResumeLayout(false);
    }
}
