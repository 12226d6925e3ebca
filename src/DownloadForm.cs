/*
 * Downloads one file from a URL to a local path behind a small progress window, then either
 * reports success or hands the file to AppState.InstallFile. When the file is the update package,
 * it also swaps the updater files and restarts the program. The constructor stores the target and
 * wires the WebClient events, Load starts the asynchronous download, the progress handler
 * refreshes label and bar, and the completion handler picks the outcome. Installing runs on a
 * background thread that reaches the window only through Invoke.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

public sealed class DownloadForm : Form
{
	private bool extractAfterDownload;
	private IContainer components;
	private ProgressBar progressBar;
	private Label statusLabel;
	private Stopwatch stopwatch = new Stopwatch();
	private TimeoutWebClient webClient = new TimeoutWebClient();
	private string fileTitle = string.Empty;
	private string targetPath = string.Empty;
	private string sourceUrl = string.Empty;

	public DownloadForm(string url, string filePath, bool extract)
	{
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		Icon = Resources2.GetIconResource();
		InitializeComponent();
		// The bare name, e.g. a path ending in pkg.zip gives pkg, serves as caption and is
		// compared with the update package name in ExtractDownload.
		fileTitle = Path.GetFileNameWithoutExtension(Path.GetFileName(filePath));
		targetPath = filePath;
		extractAfterDownload = extract;
		sourceUrl = url;
		Text = Messages.bsh + StringTable2.GetString(1198096043) + fileTitle;
		webClient.DownloadProgressChanged += DownloadForm_ProgressChanged;
		webClient.DownloadFileCompleted += DownloadForm_DownloadCompleted;
		// A null proxy makes WebClient connect directly instead of through the system proxy
		// settings.
		webClient.Proxy = null;
		TopMost = AppState.FullScreenWindowedMode || AppState.FullScreenWideMode;
	}

	private void DownloadForm_Load(object sender, EventArgs e)
	{
		stopwatch.Start();
		try
		{
			string directory = Path.GetDirectoryName(targetPath);
			if (!Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}
			// Returns at once; progress and completion arrive later through the handlers wired in
			// the constructor. A malformed URL or a folder that cannot be created throws into the
			// catch below, which logs, reports and closes.
			webClient.DownloadFileAsync(new Uri(sourceUrl), targetPath);
		}
		catch (Exception ex)
		{
			AppState.LogException(ex, new string[] { StringTable2.GetString(1198069808) });
			// A hidden TopMost owner keeps the message box above other windows and is disposed
			// right after; every message box here uses this pattern.
			using (Form owner = new Form())
			{
				owner.TopMost = true;
				MessageBox.Show(owner, Messages.bsi + StringTable2.GetString(1198073593) + ex.Message, fileTitle);
			}
			Close();
		}
	}

	private void DownloadForm_ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
	{
		try
		{
			string status = string.Empty;
			// Sizes are shown in megabytes: 5,242,880 bytes / 1024 / 1024 = 5, then formatted with
			// the table's format string.
			status = status + (Convert.ToDouble(e.BytesReceived) / 1024d / 1024d).ToString(StringTable2.GetString(1198069790)) + StringTable2.GetString(1198069779);
			status = status + (Convert.ToDouble(e.TotalBytesToReceive) / 1024d / 1024d).ToString(StringTable2.GetString(1198069790)) + StringTable2.GetString(1198069990);
			status = status + StringTable2.GetString(1198070011) + e.ProgressPercentage.ToString() + StringTable2.GetString(1198070003);
			// Speed is kilobytes per second from the stopwatch: 2,048,000 bytes after 4 seconds
			// gives 2000 / 4 = 500. With zero elapsed time the double division yields infinity
			// rather than throwing.
			status = status + (Convert.ToDouble(e.BytesReceived) / 1024d / stopwatch.Elapsed.TotalSeconds).ToString(StringTable2.GetString(1198071444)) + StringTable2.GetString(1198069959);
			if (statusLabel.Text != status)
			{
				statusLabel.Text = status;
			}
			if (progressBar.Value != e.ProgressPercentage)
			{
				progressBar.Value = e.ProgressPercentage;
			}
		}
		catch (Exception ex)
		{
			AppState.LogException(ex, new string[] { StringTable2.GetString(1198069979) });
		}
	}

	private void DownloadForm_DownloadCompleted(object sender, AsyncCompletedEventArgs e)
	{
		stopwatch.Reset();
		// Cancellation, which FormClosing triggers through CancelAsync, shows the bsj message and
		// removes the partial file, ignoring any error from File.Delete.
		if (e.Cancelled)
		{
			using (Form owner = new Form())
			{
				owner.TopMost = true;
				MessageBox.Show(owner, Messages.bsj, fileTitle);
			}
			try
			{
				File.Delete(targetPath);
			}
			catch
			{
			}
			return;
		}
		// A failed download is reported and its partial file deleted; nothing is extracted.
		if (e.Error != null)
		{
			using (Form owner = new Form())
			{
				owner.TopMost = true;
				MessageBox.Show(owner, Messages.bsi + StringTable2.GetString(1198073593) + e.Error.Message, fileTitle);
			}
			try
			{
				File.Delete(targetPath);
			}
			catch
			{
			}
			Close();
			return;
		}
		// With installation requested, the window stays open with a new caption while a background
		// thread installs the file; that thread closes the window when done.
		if (extractAfterDownload)
		{
			Text = Messages.bsm + StringTable2.GetString(1198096043) + fileTitle;
			statusLabel.Text = Messages.bsm + StringTable2.GetString(1198069945);
			Thread worker = new Thread(ExtractDownload);
			worker.IsBackground = true;
			worker.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
			worker.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
			worker.Start();
			return;
		}
		using (Form owner = new Form())
		{
			owner.TopMost = true;
			MessageBox.Show(owner, Messages.bsk, fileTitle);
		}
		Close();
	}

	/// <summary>
	/// Runs on the worker thread. Invoke waits until the message box on the UI thread is dismissed,
	/// so the downloaded file is deleted only afterwards, whether InstallFile succeeded or not.
	/// </summary>
	private void ExtractDownload()
	{
		string directory = Path.GetDirectoryName(targetPath);
		if (AppState.InstallFile(targetPath, directory, true))
		{
			try
			{
				Invoke(new MethodInvoker(ShowSuccess));
			}
			catch
			{
			}
		}
		else
		{
			try
			{
				Invoke(new MethodInvoker(ShowFailure));
			}
			catch
			{
			}
		}
		try
		{
			File.Delete(targetPath);
		}
		catch
		{
		}
		string packageName = Path.GetFileNameWithoutExtension(Messages.UpdateFile);
		string updaterName = Path.GetFileNameWithoutExtension(Messages.ProgramFile);
		// Only when the downloaded file's bare name equals that of Messages.UpdateFile are the
		// files swapped and the program restarted.
		if (fileTitle == packageName)
		{
			Exception renameError = null;
			try
			{
				// The file at updaterBase with the 1198069917 suffix is moved to the 1198069899
				// suffix after any file already there is deleted, because File.Move throws when
				// its target exists; Messages.UpdateFile then takes the freed name.
				string updaterBase = directory + Path.DirectorySeparatorChar + updaterName + StringTable2.GetString(1198069939);
				if (File.Exists(updaterBase + StringTable2.GetString(1198069899)))
				{
					File.Delete(updaterBase + StringTable2.GetString(1198069899));
				}
				File.Move(updaterBase + StringTable2.GetString(1198069917), updaterBase + StringTable2.GetString(1198069899));
				File.Move(directory + Path.DirectorySeparatorChar + Messages.UpdateFile, updaterBase + StringTable2.GetString(1198069917));
			}
			catch (Exception ex)
			{
				// Keeping the error lets the next try report it through the same message box as a
				// failed launch.
				renameError = ex;
			}
			try
			{
				// Without the new updater in place nothing is launched: the failure is shown below
				// and the program stays open.
				if (renameError != null)
				{
					throw renameError;
				}
				// Starts Messages.ProgramFile from the install folder with
				// Messages.NoUpdateSwitch, then disconnects and sets SkipExitPrompt before
				// Application.Exit.
				ProcessStartInfo startInfo = new ProcessStartInfo(directory + Path.DirectorySeparatorChar + Messages.ProgramFile);
				startInfo.WorkingDirectory = directory;
				startInfo.Arguments = Messages.NoUpdateSwitch;
				Process.Start(startInfo);
				AppState.Connection.Disconnect(StringTable2.GetString(1198073473));
				AppState.SkipExitPrompt = true;
				Application.Exit();
			}
			catch (Exception ex)
			{
				using (Form owner = new Form())
				{
					owner.TopMost = true;
					MessageBox.Show(owner, ex.Message, Messages.ErrorTitle);
				}
			}
		}
		try
		{
			// Closing is marshalled to the UI thread; failures, such as the window already being
			// gone, are ignored.
			Invoke(new MethodInvoker(CloseForm));
		}
		catch
		{
		}
	}

	private void DownloadForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		webClient.CancelAsync();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		if (disposing)
		{
			webClient.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Subscribes Load here, so the download begins only when the window first loads, after the
	/// constructor has set the target.
	/// </summary>
	private void InitializeComponent()
	{
		progressBar = new ProgressBar();
		statusLabel = new Label();
		SuspendLayout();
		progressBar.Location = new System.Drawing.Point(12, 41);
		progressBar.Name = StringTable2.GetString(1198069911);
		progressBar.Size = new System.Drawing.Size(279, 23);
		progressBar.TabIndex = 0;
		statusLabel.AutoSize = true;
		statusLabel.Location = new System.Drawing.Point(12, 9);
		statusLabel.Name = StringTable2.GetString(1198070112);
		statusLabel.Size = new System.Drawing.Size(0, 13);
		statusLabel.TabIndex = 1;
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(303, 76);
		Controls.Add(statusLabel);
		Controls.Add(progressBar);
		MaximizeBox = false;
		Name = StringTable2.GetString(1198069808);
		StartPosition = FormStartPosition.CenterScreen;
		Text = StringTable2.GetString(1198070090);
		FormClosing += DownloadForm_FormClosing;
		Load += DownloadForm_Load;
		ResumeLayout(false);
		PerformLayout();
	}

	private void ShowSuccess()
	{
		using (Form owner = new Form())
		{
			owner.TopMost = true;
			MessageBox.Show(owner, Messages.bsk, fileTitle);
		}
	}

	private void ShowFailure()
	{
		using (Form owner = new Form())
		{
			owner.TopMost = true;
			MessageBox.Show(owner, Messages.bsi, fileTitle);
		}
	}

	private void CloseForm()
	{
		Close();
	}
}
