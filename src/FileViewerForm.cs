/*
 * Shows a text file read-only in a rich text box titled with the file name; if reading fails, the
 * box shows an error message instead. Clicked links are opened through Process.Start, and failures
 * are reported in a topmost message box.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public sealed class FileViewerForm : Form {
	public FileViewerForm(string path) {
		Icon = Resources2.GetIconResource();
		InitializeComponent();
		TopMost = (AppState.FullScreenWindowedMode || AppState.FullScreenWideMode);
		try {
			// This runs after InitializeComponent, so this title replaces the designer's default
			// text.
			Text = Path.GetFileName(path);
			contentBox.Text = File.ReadAllText(path);
		} catch(Exception e) {
			contentBox.Text = Messages.ErrorTitle
				+ StringTable2.GetString(1198073593)
				+ string.Format(Messages.FileReadError, path)
				+ Environment.NewLine + e.Message;
		}
	}
	void LinkClicked(object sender, LinkClickedEventArgs e) {
		try {
			Process.Start(e.LinkText);
		} catch (Exception error) {
			AppState.PlaySound(StringTable2.GetString(1198096087));
			// A temporary topmost owner keeps the message box in front; the using block disposes
			// it once the box closes.
			Form topMost = new Form();
			topMost.TopMost = true;
			using (topMost) {
				MessageBox.Show(
					topMost,
					error.Message + StringTable2.GetString(1198096043) + e.LinkText,
					Messages.ErrorTitle
					);
			}
		}
	}
	void OnTextChanged(object sender, EventArgs e) {
		Refresh();
	}
	void OnResized(object sender, EventArgs e) {
		Refresh();
	}
	System.ComponentModel.IContainer components = null;
	protected override void Dispose(bool disposing) {
		if(disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		this.contentBox = new RichTextBox();
		this.SuspendLayout();
		// 
		// contentBox
		// 
		this.contentBox.Dock = DockStyle.Fill;
		this.contentBox.Font = new System.Drawing.Font(StringTable2.GetString(1198123741), 12F,
                                                    System.Drawing.FontStyle.Regular,
                                                    GraphicsUnit.Point,
                                                    ((byte)(0)));
		this.contentBox.Location = new System.Drawing.Point(0, 0);
		this.contentBox.Name = StringTable2.GetString(1198095928);
		this.contentBox.ReadOnly = true;
		this.contentBox.Size = new System.Drawing.Size(663, 391);
		this.contentBox.TabIndex = 0;
		this.contentBox.Text = "";
		this.contentBox.LinkClicked += new LinkClickedEventHandler(this.LinkClicked);
		this.contentBox.TextChanged += new EventHandler(this.OnTextChanged);
		this.contentBox.Resize += new EventHandler(this.OnResized);
		// 
		// FileViewerForm
		// 
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(663, 391);
		this.Controls.Add(this.contentBox);
		this.Name = StringTable2.GetString(1198019391);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = StringTable2.GetString(1198096592);
		this.ResumeLayout(false);
	}
	System.Windows.Forms.RichTextBox contentBox;
}
