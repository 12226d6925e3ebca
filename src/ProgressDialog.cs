/*
 * Shows a small always-on-top dialog with a progress bar that samples ping times to a server once
 * the form appears, then closes with Yes or No. InitializeComponent builds the bar and hooks
 * SamplePings to the Shown event, so sampling starts only after the form is visible. The result is
 * Yes only when the slowest sample is within a limit and the gap between the fastest and slowest
 * samples is at most maxPingSpread.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

public sealed class ProgressDialog : Form
{
    string serverAddress;
    int gamePing;
    int sampleLength;

    /// <summary>
    /// Ping time of a host in ms; tests put a stand-in here.
    /// </summary>
    internal Func<string, int> PingTime = AppState.GetPingTime;

    // Components
    System.ComponentModel.IContainer components;
    ProgressBar progressBar;

    int maxPingSpread = 15; // Tweakable value, if ping difference between fastest and slowest ping exceeds maxPingSpread, the latency is deemed too big

    /// <summary>
    /// The title is assigned after InitializeComponent, so it replaces the text set there; a
    /// gamePing of 0 selects the public-server branch, and any other value is the private server's
    /// ping limit.
    /// </summary>
    public ProgressDialog(string title, string ip, int gamePing, int sampleLength)
    {
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = Resources2.GetIconResource();

        InitializeComponent();

        this.Text = title;
        serverAddress = ip;
        this.gamePing = gamePing;
        this.sampleLength = sampleLength;
    }

    void SamplePings(object sender, EventArgs eventArgs)
    {
        int max = 0;
        int min = 999;
        this.progressBar.Minimum = 1;
        this.progressBar.Maximum = 4;
        this.progressBar.Value = 1;
        this.progressBar.Step = 1;

        // gamePing 0 = public DrasaNia server
        if (gamePing == 0) 
        {
            // Each sample advances the bar one step, with a 500 ms pause between samples and none
            // after the last.
            for (int i = 0; i < sampleLength; i++)
            {
                int ping = AppState.GetPingTime(StringTable2.GetString(1198066476));
                if (ping > max)
                {
                    max = ping;
                }
                if (ping < min)
                {
                    min = ping;
                }
                this.progressBar.PerformStep();

                if (i != sampleLength - 1)
                {
                    System.Threading.Thread.Sleep(500);
                }
            }

            // For example, samples of 40, 52 and 48 give a max of 52 and a spread of 12, which is
            // within 15, so the result is Yes.
            if (max < 200 && max - min <= maxPingSpread)
            {
                DialogResult = DialogResult.Yes;
            }
            else
            {
                DialogResult = DialogResult.No;
            }
        }

        // Private server

        else
        {
            for (int i = 0; i < sampleLength; i++)
            {
                int ping = PingTime(serverAddress);
                if (ping > max)
                {
                    max = ping;
                }
                if (ping < min)
                {
                    min = ping;
                }

                this.progressBar.PerformStep();

                if (i != sampleLength - 1)
                {
                    System.Threading.Thread.Sleep(500);
                }
            }

            // The private-server limit is inclusive, so a max equal to gamePing still passes.
            if (max <= gamePing && max - min <= maxPingSpread)
            {
                DialogResult = DialogResult.Yes;
            }
            else
            {
                DialogResult = DialogResult.No;
            }
        }

        // Closing ends the dialog so the caller can read DialogResult.
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.progressBar = new ProgressBar();
        this.SuspendLayout();
        // 
        // progressBar
        // 

        this.progressBar.Location = new System.Drawing.Point(12, 25);
        this.progressBar.Name = StringTable2.GetString(1198069911);
        this.progressBar.Size = new System.Drawing.Size(279, 23);
        this.progressBar.TabIndex = 1;
        // 
        // ProgressDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(303, 76);
        this.Controls.Add(this.progressBar);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable2.GetString(1198116289);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringTable2.GetString(1198116268);
        this.TopMost = true;

        this.Shown += SamplePings;

        this.ResumeLayout(false);
    }
}
