/*
 * Shows one ScanReport in read-only boxes built by InitializeComponent. The constructor stores the
 * report and builds the controls. OnFormLoad is wired to Load, so the report must be non-null by
 * the time the form is shown. Text changes and resizes force a full repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Read-only view of one ScanReport, filled on Load rather than in the constructor.
/// </summary>
public sealed class ReportForm : Form {
	private ScanReport report;

	public ReportForm(ScanReport report) {
		this.report = report;
		Icon = Resources2.GetIconResource();
		InitializeComponent();
	}
	void OnFormLoad(object sender, EventArgs e) {
		// Each finding becomes its own line, with a newline after the last one too; an empty
		// Findings list leaves the box blank.
		foreach(string finding in report.Findings) {
			findingsBox.AppendText(finding + Environment.NewLine);
		}
		summaryBox.Text = report.Summary;
		targetBox.Text = report.Target;
		locationBox.Text = report.Location;
		verdictBox.Text = report.Verdict;
	}
	/// <summary>
	/// Focusing the findings box on hover lets the mouse wheel scroll it without a click.
	/// </summary>
	void OnFindingsMouseEnter(object sender, EventArgs e) {
		findingsBox.Select();
	}
	void OnTextChanged(object sender, EventArgs e) {
		Refresh();
	}
	void OnResized(object sender, EventArgs e) {
		Refresh();
	}
	/// <summary>
	/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
	/// </summary>
	System.ComponentModel.IContainer components = null;
	protected override void Dispose(bool disposing) {
		if(disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		this.findingsBox = new RichTextBox();
		this.findingsLabel = new Label();
		this.summaryLabel = new Label();
		this.targetLabel = new Label();
		this.locationLabel = new Label();
		this.verdictLabel = new Label();
		this.summaryBox = new TextBox();
		this.targetBox = new TextBox();
		this.locationBox = new TextBox();
		this.verdictBox = new TextBox();
		this.SuspendLayout();
		// 
		// findingsBox
		// 
		this.findingsBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.findingsBox.BackColor = Color.White;
		this.findingsBox.ForeColor = Color.Black;
		this.findingsBox.Location = new Point(0, 132);
		this.findingsBox.Name = StringTable2.GetString(1198116919);
		this.findingsBox.ReadOnly = true;
		this.findingsBox.Size = new Size(628, 184);
		this.findingsBox.TabIndex = 0;
		this.findingsBox.Text = "";
		this.findingsBox.MouseEnter += new EventHandler(this.OnFindingsMouseEnter);
		// 
		// findingsLabel
		// 
		this.findingsLabel.Anchor = AnchorStyles.Top;
		this.findingsLabel.AutoSize = true;
		this.findingsLabel.BorderStyle = BorderStyle.FixedSingle;
		this.findingsLabel.Location = new Point(268, 109);
		this.findingsLabel.Margin = new Padding(5);
		this.findingsLabel.Name = StringTable2.GetString(1198127157);
		this.findingsLabel.Size = new Size(74, 15);
		this.findingsLabel.TabIndex = 1;
		this.findingsLabel.Text = StringTable2.GetString(1198116865);
		// 
		// summaryLabel
		// 
		this.summaryLabel.AutoSize = true;
		this.summaryLabel.BorderStyle = BorderStyle.FixedSingle;
		this.summaryLabel.Location = new Point(36, 9);
		this.summaryLabel.Margin = new Padding(5);
		this.summaryLabel.Name = StringTable2.GetString(1198127183);
		this.summaryLabel.Size = new Size(40, 15);
		this.summaryLabel.TabIndex = 2;
		this.summaryLabel.Text = StringTable2.GetString(1198117100);
		// 
		// targetLabel
		// 
		this.targetLabel.AutoSize = true;
		this.targetLabel.BorderStyle = BorderStyle.FixedSingle;
		this.targetLabel.Location = new Point(14, 34);
		this.targetLabel.Margin = new Padding(5);
		this.targetLabel.Name = StringTable2.GetString(1198127847);
		this.targetLabel.Size = new Size(62, 15);
		this.targetLabel.TabIndex = 3;
		this.targetLabel.Text = StringTable2.GetString(1198117088);
		// 
		// locationLabel
		// 
		this.locationLabel.AutoSize = true;
		this.locationLabel.BorderStyle = BorderStyle.FixedSingle;
		this.locationLabel.Location = new Point(42, 59);
		this.locationLabel.Margin = new Padding(5);
		this.locationLabel.Name = StringTable2.GetString(1198117104);
		this.locationLabel.Size = new Size(34, 15);
		this.locationLabel.TabIndex = 4;
		this.locationLabel.Text = StringTable2.GetString(1198117063);
		// 
		// verdictLabel
		// 
		this.verdictLabel.AutoSize = true;
		this.verdictLabel.BorderStyle = BorderStyle.FixedSingle;
		this.verdictLabel.Location = new Point(34, 84);
		this.verdictLabel.Margin = new Padding(5);
		this.verdictLabel.Name = StringTable2.GetString(1198117083);
		this.verdictLabel.Size = new Size(42, 15);
		this.verdictLabel.TabIndex = 5;
		this.verdictLabel.Text = StringTable2.GetString(1198117038);
		// 
		// summaryBox
		// 
		this.summaryBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.summaryBox.BackColor = Color.White;
		this.summaryBox.BorderStyle = BorderStyle.FixedSingle;
		this.summaryBox.ForeColor = Color.Black;
		this.summaryBox.Location = new Point(84, 7);
		this.summaryBox.Name = StringTable2.GetString(1198117052);
		this.summaryBox.ReadOnly = true;
		this.summaryBox.Size = new Size(532, 20);
		this.summaryBox.TabIndex = 7;
		// 
		// targetBox
		// 
		this.targetBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.targetBox.BackColor = Color.White;
		this.targetBox.BorderStyle = BorderStyle.FixedSingle;
		this.targetBox.ForeColor = Color.Black;
		this.targetBox.Location = new Point(84, 32);
		this.targetBox.Name = StringTable2.GetString(1198117006);
		this.targetBox.ReadOnly = true;
		this.targetBox.Size = new Size(532, 20);
		this.targetBox.TabIndex = 8;
		// 
		// locationBox
		// 
		this.locationBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.locationBox.BackColor = Color.White;
		this.locationBox.BorderStyle = BorderStyle.FixedSingle;
		this.locationBox.ForeColor = Color.Black;
		this.locationBox.Location = new Point(84, 57);
		this.locationBox.Name = StringTable2.GetString(1198117012);
		this.locationBox.ReadOnly = true;
		this.locationBox.Size = new Size(532, 20);
		this.locationBox.TabIndex = 9;
		// 
		// verdictBox
		// 
		this.verdictBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.verdictBox.BackColor = Color.White;
		this.verdictBox.BorderStyle = BorderStyle.FixedSingle;
		this.verdictBox.ForeColor = Color.Black;
		this.verdictBox.Location = new Point(84, 82);
		this.verdictBox.Name = StringTable2.GetString(1198117222);
		this.verdictBox.ReadOnly = true;
		this.verdictBox.Size = new Size(532, 20);
		this.verdictBox.TabIndex = 10;
		// 
		// ReportForm
		// 
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(628, 316);
		this.Controls.Add(this.verdictBox);
		this.Controls.Add(this.locationBox);
		this.Controls.Add(this.targetBox);
		this.Controls.Add(this.summaryBox);
		this.Controls.Add(this.verdictLabel);
		this.Controls.Add(this.locationLabel);
		this.Controls.Add(this.targetLabel);
		this.Controls.Add(this.summaryLabel);
		this.Controls.Add(this.findingsLabel);
		this.Controls.Add(this.findingsBox);
		this.Name = StringTable2.GetString(1198117234);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = StringTable2.GetString(1198117215);
		this.Load += new EventHandler(this.OnFormLoad);
		this.TextChanged += new EventHandler(this.OnTextChanged);
		this.Resize += new EventHandler(this.OnResized);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	RichTextBox findingsBox;
	Label findingsLabel;
	Label summaryLabel;
	Label targetLabel;
	Label locationLabel;
	Label verdictLabel;
	TextBox summaryBox;
	TextBox targetBox;
	TextBox locationBox;
	TextBox verdictBox;
}
