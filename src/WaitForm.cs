/*
 * Shows a TopMost progress window while AppState.VerifyVersions runs on background threads, then
 * closes itself once AppState.VersionsToCheck is empty or the bar is full.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

public sealed class WaitForm : Form
{
	private IContainer components;
	private ProgressBar progressBar;

	public WaitForm()
	{
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		Icon = Resources2.GetIconResource();
		InitializeComponent();
		// InitializeComponent must run first, since the Text it sets is passed as the third
		// argument to GetValue.
		Text = AppState.Translations.GetValue(StringTable2.GetString(1198095989), StringTable2.GetString(1198116149), Text);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		progressBar = new ProgressBar();
		SuspendLayout();
		progressBar.Location = new System.Drawing.Point(12, 25);
		progressBar.Name = StringTable2.GetString(1198069911);
		progressBar.Size = new System.Drawing.Size(279, 23);
		progressBar.TabIndex = 0;
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(303, 76);
		Controls.Add(progressBar);
		MaximizeBox = false;
		MinimizeBox = false;
		Name = StringTable2.GetString(1198116100);
		StartPosition = FormStartPosition.CenterParent;
		Text = StringTable2.GetString(1198116112);
		TopMost = true;
		Shown += WaitForm_Shown;
		ResumeLayout(false);
	}

	private void WaitForm_Shown(object sender, EventArgs e)
	{
		progressBar.Minimum = 1;
		progressBar.Maximum = 10;
		progressBar.Value = 1;
		progressBar.Step = 1;
		Thread.Sleep(500);
		// With range 1 to 10 and step 1 the loop runs at most nine times, starting a new worker
		// each pass whether or not earlier ones finished; with the first sleep that caps the wait
		// near 5 seconds.
		while (progressBar.Value < progressBar.Maximum && AppState.VersionsToCheck.Count != 0)
		{
			Thread worker = new Thread(() => AppState.VerifyVersions());
			worker.IsBackground = true;
			worker.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
			worker.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
			worker.Start();
			progressBar.PerformStep();
			// The wait sleeps on the window's thread, so the bar is repainted before each sleep.
			progressBar.Refresh();
			Thread.Sleep(500);
		}
		progressBar.Value = progressBar.Maximum;
		Close();
	}
}
