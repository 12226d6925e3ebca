/*
 * Runs a mod updater in a small progress window. On load, a background thread times each mirror's
 * file list and keeps the fastest. It compares that list's entries by name and checksum with the
 * list saved by the last successful run, and for each changed or new entry it probes the entry's
 * mirrors and queues one PendingFile per install directory. It then downloads the queue one file
 * at a time, extracts archives, saves the remote list as the new local one, swaps in an updated
 * executable if one arrived, and closes with OK, or Ignore when nothing was queued. The thread
 * touches the form's controls only through Invoke on small context objects, while the WebClient
 * runs on the UI thread and hands each result back through a volatile field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

/**
 * Basic double-progressbar downloader.
 */ 
public sealed partial class UpdateForm : Form
{
    /// <summary>
    /// totalSize is the sum of the queued sizes and completedSize the sum for files already
    /// finished; the progress handler adds the current file's bytes to completedSize to fill the
    /// total bar.
    /// </summary>
    int totalSize, completedSize;
    /// <summary>
    /// Lines of the fastest mirror's list; after a complete install they are written out as the
    /// local list that the next run compares against.
    /// </summary>
    string[] urlList;
    /// <summary>
    /// Filled by TryDownloadFile while RunUpdate walks the list and drained in order by
    /// InstallPendingFiles, so no download starts until every entry has been checked.
    /// </summary>
    System.Collections.Generic.List<UpdateForm.PendingFile> pendingFiles = new System.Collections.Generic.List<UpdateForm.PendingFile>();
    /// <summary>
    /// Runs only while one file downloads and is reset after it, so the speed shown is for the
    /// current file.
    /// </summary>
    System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
    /// <summary>
    /// Its downloads are started on the UI thread by FileCopyContext, so its progress and
    /// completion events are raised there and can set controls directly.
    /// </summary>
    TimeoutWebClient webClient = new TimeoutWebClient();
    string currentFileName = string.Empty;
    System.Threading.Thread downloadThread;
    /// <summary>
    /// Written by the completion handler on the UI thread and polled by the download thread;
    /// volatile keeps the polling loop from reading a stale null.
    /// </summary>
    volatile AsyncCompletedEventArgs downloadResult;

    public UpdateForm()
	{
		FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = Resources2.GetIconResource();
        InitializeComponent();
        // A null proxy makes the client connect directly; TryDownloadFile does the same for its
        // probes.
        webClient.Proxy = null;
        // Handlers are attached once and serve every file downloaded through this client.
        webClient.DownloadProgressChanged += OnDownloadProgressChanged;
        webClient.DownloadFileCompleted += OnDownloadFileCompleted;
        // These texts replace the string-table texts that InitializeComponent has just set.
        this.Text = Messages.bwh;
        fileLabel.Text = Messages.bwi;
        totalLabel.Text = Messages.bwg;
    }
	/// <summary>
	/// Init download thread
	/// </summary>
	void UpdateForm_Load(Object sender, EventArgs e)
	{
	    downloadThread = new System.Threading.Thread(RunUpdate);
	    // A background thread does not keep the process running once the form and its message loop
	    // are gone.
	    downloadThread.IsBackground = true;
        // Formatting and parsing done on the download thread follow this fixed culture; the
        // progress handler runs on the UI thread and keeps that thread's culture.
        downloadThread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
        downloadThread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
	    downloadThread.Start();
	}
	/// <summary>
	/// download thread 
	/// </summary>
	public void RunUpdate()
	{
	    // Each invoker is made on first use and reused. The context object it is bound to gets new
	    // field values before each Invoke, which is synchronous, so the UI reads the value of that
	    // moment.
	    System.Windows.Forms.MethodInvoker mirrorInvoker = null;
	    UpdateForm.MirrorContext mirrorContext;
		// Download primary mirror URL list
	    int bestTime = int.MaxValue;
	    System.Windows.Forms.MethodInvoker changedInvoker = null;
	    System.Windows.Forms.MethodInvoker newInvoker = null;
	    System.Windows.Forms.MethodInvoker mirrorFailInvoker = null, updateFailInvoker = null;
	    System.Windows.Forms.MethodInvoker newFileFailInvoker = null;
	    System.Windows.Forms.MethodInvoker noUpdatesInvoker = null;
	    UpdateForm.ItemContext itemContext;
	    mirrorContext = new UpdateForm.MirrorContext();
	    mirrorContext.owner = this;
		// Every mirror is read and the one answering fastest with a list wins; for example, lists
		// taking 300 ms and 120 ms leave the second. On a tie the earlier mirror stays, since the
		// test is strictly less.
		foreach (string mirrorsURL in Messages.MirrorUrls)
		{
            mirrorContext.currentMirror = mirrorsURL;
            // Invoke needs a window handle, so before the form has one, or after it is destroyed,
            // the label update is skipped.
            if (this.IsHandleCreated)
            {
                if (mirrorInvoker == null) {
                    mirrorInvoker = new System.Windows.Forms.MethodInvoker(mirrorContext.ShowMirror);
                }
                this.Invoke(mirrorInvoker);
            }
			int startTime = System.Environment.TickCount;
			string[] tempList = AppState.ReadFile(mirrorContext.currentMirror + Messages.UpdateListFile, System.Environment.NewLine.ToCharArray());
			int elapsedTime = System.Environment.TickCount - startTime;
			// A null result counts as a failed mirror and leaves the best time unchanged.
			if (tempList != null && elapsedTime < bestTime)
			{
				urlList = tempList;
				bestTime = elapsedTime;
			}
		}
		// With no list from any mirror there is nothing to compare, so the run ends before any
		// local file is read.
		if (urlList == null)
		{
			System.Windows.Forms.MessageBox.Show(Messages.bwj, Messages.ErrorTitle);
		    if (this.IsHandleCreated)
		    {
		        if (mirrorFailInvoker == null) {
                    mirrorFailInvoker = new System.Windows.Forms.MethodInvoker(CloseOnMirrorFailure);
                }
		        this.Invoke(mirrorFailInvoker);
		    }
			return;
		}
		// Parse URL list and add to list
		System.Collections.Generic.List<UpdateForm.RemoteFileInfo> fileInfos = new System.Collections.Generic.List<UpdateForm.RemoteFileInfo>();
		foreach (string line in urlList)
		{
			// Empty lines are skipped and lines with fewer than seven fields are dropped, since
			// RemoteFileInfo reads fields 0 to 5 and takes the rest as mirrors.
			if (line.Length > 0)
			{
				string[] split = AppState.SplitUpdateLine(line);
				if (split.Length >= 7)
				{
				    fileInfos.Add(new UpdateForm.RemoteFileInfo(split));
				}
			}
		}
		// Load local URL list if one exists
		string[] localList = null;
	    string localPath = AppState.AppPath + System.IO.Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + System.IO.Path.DirectorySeparatorChar +
	           Messages.UpdateListFile;
        if (System.IO.File.Exists(localPath))
        {
			try
			{
			    // Splitting on both newline characters leaves an empty string between the two
			    // characters of each line break; the Length check below skips them. A read failure
			    // is shown and the local list stays null, so every remote entry then counts as
			    // new.
			    localList = System.IO.File.ReadAllText(localPath).Split(System.Environment.NewLine.ToCharArray());
			} catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message, Messages.ErrorTitle);
			}
        }
		// Parse local URL list and add to list
		System.Collections.Generic.List<UpdateForm.RemoteFileInfo> files = new System.Collections.Generic.List<UpdateForm.RemoteFileInfo>();
		if (localList != null)
		{
			foreach (string line in localList)
			{
				if (line.Length > 0)
				{
					string[] split = AppState.SplitUpdateLine(line);
					if (split.Length >= 7)
					{
					    files.Add(new UpdateForm.RemoteFileInfo(split));
					}
				}
			}
		}
	    itemContext = new UpdateForm.ItemContext();
	    itemContext.owner = this;
		// Each remote entry is matched by name against the first local entry with that name. A
		// different checksum queues it as changed, an equal one queues nothing, and no match
		// queues it as new.
		foreach (UpdateForm.RemoteFileInfo file in fileInfos)
		{
		    // Set before the Invoke calls below so ShowChangedFile or ShowNewFile shows this
		    // entry.
		    itemContext.item = file;
			bool inLocalList = false;
			// Check if file is in list.
			foreach (UpdateForm.RemoteFileInfo localFile in files)
			{
				// Check if name is the same
				if (file.name == localFile.name)
				{
					// Check if the file has changed
					if (file.checksum != localFile.checksum)
					{
					    if (this.IsHandleCreated)
					    {
					        if (changedInvoker == null){
                                changedInvoker = new System.Windows.Forms.MethodInvoker(itemContext.ShowChangedFile);
                            }
					        this.Invoke(changedInvoker);
					    }
					    // TryDownloadFile has already shown its error, so here the form is only
					    // closed; files queued so far are dropped because InstallPendingFiles is
					    // not reached.
					    if (!TryDownloadFile(file.mirrors, file.path, file.fileName, file.isArchive, file.targets))
						{
						    if (this.IsHandleCreated)
						    {
						        if (updateFailInvoker == null) {
                                    updateFailInvoker = new System.Windows.Forms.MethodInvoker(CloseOnUpdateFailure);
                                }
						        this.Invoke(updateFailInvoker);
						    }
						    return;
						}
					}
					// A matching name ends the search even when the checksum matched, so later
					// local entries with the same name are not looked at.
					inLocalList = true;
					break;
				}
			}
			// File is new, download it
			if (!inLocalList)
			{
			    if (this.IsHandleCreated)
			    {
			        if (newInvoker == null){
                        newInvoker = new System.Windows.Forms.MethodInvoker(itemContext.ShowNewFile);
                    }
			        this.Invoke(newInvoker);
			    }
				if (!TryDownloadFile(file.mirrors, file.path, file.fileName, file.isArchive, file.targets))
				{
				    if (this.IsHandleCreated)
				    {
				        if (newFileFailInvoker == null) {
                            newFileFailInvoker = new System.Windows.Forms.MethodInvoker(CloseOnNewFileFailure);
                        }
				        this.Invoke(newFileFailInvoker);
				    }
					return;
				}
			}
		}
		// An empty queue closes with Ignore and leaves the local list as it was. This also happens
		// when every changed file had no installed target.
		if (pendingFiles.Count > 0)
		{
		    InstallPendingFiles();
		}
		else
		{
		    if (this.IsHandleCreated)
		    {
		        if (noUpdatesInvoker == null) {
                    noUpdatesInvoker = new System.Windows.Forms.MethodInvoker(CloseNoUpdates);
                }
		        this.Invoke(noUpdatesInvoker);
		    }
		}
	}
	/**
	 * Connect to URL to test and see if it's active.
	 * If it is active, add it to a temporary list that will
	 * be used to download the actual package.
	 */ 
	public bool TryDownloadFile(System.Collections.Generic.List<string> mirrors, string directory, string fileName, bool isZip, System.Collections.Generic.List<string> targets)
	{
		bool mirrorFound = false;
		// The path check runs before any request, and a rejected path shows the same error as a
		// run with no working mirror.
		if (!StaysInsideBase(directory, fileName))
		{
			System.Windows.Forms.MessageBox.Show(Messages.bwj, Messages.ErrorTitle);
			return false;
		}
		// Mirrors are tried in listed order, and the first one answering 200 is used for all
		// targets; the rest are not contacted.
		foreach (string mirror in mirrors)
		{
			WebRequest webRequest = WebRequest.Create(mirror + fileName);
            webRequest.Method = StringTable2.GetString(1198017734);
			webRequest.Proxy = null;
			// 7000 ms per mirror, so a file with three dead mirrors can hold the thread for about
			// 21 seconds before failing.
			webRequest.Timeout = 7000;
			// GetResponse throws for error statuses and timeouts, and the empty catch sends each
			// of those on to the next mirror.
			try {
				using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
				{
					if (webResponse.StatusCode == HttpStatusCode.OK)
					{
						int length = 0;
					    // A missing or unreadable header leaves length at 0, so this file adds
					    // nothing to the total bar's maximum.
					    int.TryParse(webResponse.Headers.Get(StringTable2.GetString(1198017755)), out length);
					    // The separator is added only for a non-empty directory, so an empty one
					    // installs straight into the game path.
					    if (directory.Length > 0)
					    {
					        directory = directory + System.IO.Path.DirectorySeparatorChar;
					    }
						// A target list holding this string-table entry sends the file to every
						// installed game. It also sends it to GameDirectory when the current game
						// is none of the three.
						if (targets.Contains(StringTable2.GetString(1198017702)))
						{
							if (AppState.HasGameOne) {
                                pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.PrimaryGamePath + directory, fileName, isZip, length));
							}
							if (AppState.HasGameTwo) {
                                pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.SecondaryGamePath + directory, fileName, isZip, length));
							}
							if (AppState.HasGameThree) {
                                pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.TertiaryGamePath + directory, fileName, isZip, length));
							}
							if (AppState.GameId != AppState.PrimaryGame && AppState.GameId != AppState.TertiaryGame && AppState.GameId != AppState.SecondaryGame) {
                                pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.GameDirectory + directory, fileName, isZip, length));
							}
						}
						else 
						{
							// Otherwise each game is checked separately. Its name with the
							// string-table suffix adds its path, plus GameDirectory for a current
							// game whose id starts with that name but equals none of the three.
							// The bare name adds only its path. For example, a target list holding
							// just the primary name, with the first game installed, queues one
							// entry.
							if (targets.Contains(AppState.PrimaryGame + StringTable2.GetString(1198071847)))
							{
								if (AppState.HasGameOne) {
                                    pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.PrimaryGamePath + directory, fileName, isZip, length));
								}
								if (AppState.GameId != AppState.PrimaryGame && AppState.GameId != AppState.SecondaryGame && AppState.GameId != AppState.TertiaryGame && AppState.GameId.StartsWith(AppState.PrimaryGame)) {
                                    pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.GameDirectory + directory, fileName, isZip, length));
								}
							}
							else if (targets.Contains(AppState.PrimaryGame)) {
                                if (AppState.HasGameOne) {
                                    pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.PrimaryGamePath + directory, fileName, isZip, length));
                                }
							}
							if (targets.Contains(AppState.SecondaryGame + StringTable2.GetString(1198071847)))
							{
								if (AppState.HasGameTwo) {
                                    pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.SecondaryGamePath + directory, fileName, isZip, length));
								}
								if (AppState.GameId != AppState.PrimaryGame && AppState.GameId != AppState.SecondaryGame && AppState.GameId != AppState.TertiaryGame && AppState.GameId.StartsWith(AppState.SecondaryGame)) {
                                    pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.GameDirectory + directory, fileName, isZip, length));
								}
							}
                            else if (targets.Contains(AppState.SecondaryGame))
                            {
                                if (AppState.HasGameTwo)
                                {
                                    pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.SecondaryGamePath + directory, fileName, isZip, length));
                                }
                            }
							if (targets.Contains(AppState.TertiaryGame + StringTable2.GetString(1198071847)))
							{
								if (AppState.HasGameThree) {
                                    pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.TertiaryGamePath + directory, fileName, isZip, length));
								}
								if (AppState.GameId != AppState.PrimaryGame && AppState.GameId != AppState.SecondaryGame && AppState.GameId != AppState.TertiaryGame && AppState.GameId.StartsWith(AppState.TertiaryGame)) {
                                    pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.GameDirectory + directory, fileName, isZip, length));
								}
							}
                            else if (targets.Contains(AppState.TertiaryGame))
                            {
                                if (AppState.HasGameThree)
                                {
                                    pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.TertiaryGamePath + directory, fileName, isZip, length));
                                }
							}
							// A forced game listed by its id also gets a copy in GameDirectory, on
							// top of any entry added above.
							if (AppState.GameForced == true &&	targets.Contains(AppState.GameId))
							{
                                pendingFiles.Add(new UpdateForm.PendingFile(mirror + fileName, AppState.GameDirectory + directory, fileName, isZip, length));
							}
						}
						// The probe counts as found even when nothing was queued because no target
						// game is installed.
						mirrorFound = true;
						break; // For for-loop
					}
				}
			} catch {} // Just try the next mirror
		}
		// The error is shown here, so callers only need to close the form.
		if (!mirrorFound)
		{
			System.Windows.Forms.MessageBox.Show(Messages.bwj, Messages.ErrorTitle);
		}
		return mirrorFound;
	}
	/**
	 * Download mod package.
	 * Save it to the drive first.
	 * After the package has been downloaded entirely,
	 * extract it.
	 */ 
	public void InstallPendingFiles()
	{
	    System.Windows.Forms.MethodInvoker copyInvoker = null;
	    UpdateForm.FileCopyContext copyContext;
	    System.Windows.Forms.MethodInvoker deleteInvoker = null;
	    UpdateForm.FileDeleteContext deleteContext;
	    System.Windows.Forms.MethodInvoker downloadErrorInvoker = null;
	    System.Windows.Forms.MethodInvoker extractErrorInvoker = null;
	    System.Windows.Forms.MethodInvoker saveErrorInvoker = null;
		// Calculate max progressbar value
		foreach (UpdateForm.PendingFile file in pendingFiles) {
			// Sizes come from the probe's length header; entries whose header was missing add 0.
			totalSize += file.size;
		}
		// Begin download
	    copyContext = new UpdateForm.FileCopyContext();
	    copyContext.owner = this;
		// Files are downloaded one at a time. The same URL is queued once per target directory, so
		// a file for two games is downloaded twice.
		foreach (UpdateForm.PendingFile file in pendingFiles)
		{
		    copyContext.file = file;
			currentFileName = file.fileName;
            stopwatch.Start();
			try
			{
				// The target directory is created first because the client writes the file
				// straight into it.
				if (!System.IO.Directory.Exists(file.directory)) {
					System.IO.Directory.CreateDirectory(file.directory);
				}
                // Cleared before each start so the wait below cannot see the previous file's
                // result.
                downloadResult = null;
                if (this.IsHandleCreated)
                {
                    if (copyInvoker == null){
                            copyInvoker = new System.Windows.Forms.MethodInvoker(copyContext.StartDownload);
                        }
                    this.Invoke(copyInvoker);
                }
                else
                {
                    // Without a handle the download cannot be started on the UI thread, so the run
                    // stops silently with nothing extracted.
                    return;
                }
				// The wait lasts until the download's end is known; a failed one goes to the catch.
				while (webClient.IsBusy || downloadResult == null)
				{
					// Polls every 50 ms until the client is idle and the completion handler has
					// stored a result.
					System.Threading.Thread.Sleep(50);
				}
				if (downloadResult.Error != null)
				{
					// Rethrowing the stored error sends a failed download through the same log,
					// message and close path as a local exception.
					throw downloadResult.Error;
				}
			}
			catch (Exception ex)
			{
			    string[] logInfo = new string[1];
			    logInfo[0] = StringTable2.GetString(1198017720);
			    AppState.LogException(ex, logInfo);
				System.Windows.Forms.MessageBox.Show(ex.Message, Messages.ErrorTitle);
			    if (this.IsHandleCreated)
			    {
			        if (downloadErrorInvoker == null) {
                        downloadErrorInvoker = new System.Windows.Forms.MethodInvoker(CloseOnDownloadError);
                    }
			        this.Invoke(downloadErrorInvoker);
			    }
			    // The form is closing: nothing is extracted and the list is not saved.
			    return;
			}
            stopwatch.Reset();
			// Added only after success, so the total bar carries on from the files already
			// finished.
			completedSize += file.size;
		}
		// Extract package
	    deleteContext = new UpdateForm.FileDeleteContext();
	    deleteContext.owner = this;
		// Extraction starts only after every download has succeeded; files that are not archives
		// are already in place.
		foreach (UpdateForm.PendingFile file in pendingFiles)
		{
		    deleteContext.file = file;
			if (file.isArchive)
			{
			    if (this.IsHandleCreated)
			    {
			        if (deleteInvoker == null) {
                        deleteInvoker = new System.Windows.Forms.MethodInvoker(deleteContext.ShowExtracting);
                    }
			        this.Invoke(deleteInvoker);
			    }
				// An extraction failure closes the form before the list is saved, so the next run
				// still sees the old checksums and queues these files again.
				if (!AppState.InstallFile(file.directory + file.fileName, file.directory, true))
				{
				    if (this.IsHandleCreated)
				    {
				        if (extractErrorInvoker == null) {
                            extractErrorInvoker = new System.Windows.Forms.MethodInvoker(CloseOnExtractError);
                        }
				        this.Invoke(extractErrorInvoker);
				    }
					return;
				}
				try {
					// The archive is removed after extraction; if deletion fails, it is left in
					// place and the run goes on.
					System.IO.File.Delete(file.directory + file.fileName);
				} catch {}
			}
		}
		// Save URLs
		try
		{
			// Overwriting the local list with the remote one makes it the baseline for the next
			// run's checksum comparison.
			string folder = AppState.AppPath + System.IO.Path.Combine(Messages.DataFolder, Messages.SettingsFolder) + System.IO.Path.DirectorySeparatorChar;
			if (!System.IO.Directory.Exists(folder)) {
				System.IO.Directory.CreateDirectory(folder);
			}
			using (System.IO.StreamWriter writeUrlList = new System.IO.StreamWriter(folder + Messages.UpdateListFile))
			{
				foreach (string line in urlList) {
					writeUrlList.WriteLine(line);
				}
			}
		}
		catch (Exception ex)
		{
			System.Windows.Forms.MessageBox.Show(ex.Message, Messages.ErrorTitle);
		    if (this.IsHandleCreated)
		    {
		        if (saveErrorInvoker == null) {
                    saveErrorInvoker = new System.Windows.Forms.MethodInvoker(CloseOnSaveError);
                }
		        this.Invoke(saveErrorInvoker);
		    }
			return;
		}
        // The executable swap comes last, after the new list is saved.
        InvertFileNamesIfNecessary();
        this.Invoke(new MethodInvoker(CloseUpdated));
	}
    /// <summary>
    /// Resolves the directory and file name against the application base and accepts them only if
    /// the result still lies under it.
    /// </summary>
    private static bool StaysInsideBase(string directory, string fileName)
    {
        try
        {
            char sep = Path.DirectorySeparatorChar;
            // Exactly one trailing separator on the root keeps a sibling folder such as App2 from
            // passing a prefix test for App.
            string root = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory).TrimEnd(sep) + sep;
            // GetFullPath resolves .. segments, so directory .. with file x.dll lands in the
            // parent folder and fails the test. A rooted file name replaces the root in
            // Path.Combine and fails as well.
            string full = Path.GetFullPath(Path.Combine(root, directory ?? string.Empty, fileName ?? string.Empty));
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        catch
        {
            // Any exception, such as invalid path characters, counts as outside.
            return false;
        }
    }
    private void InvertFileNamesIfNecessary()
    {
        // The swap runs only when an update file for the executable is present in GameDirectory.
        if (File.Exists(AppState.GameDirectory + Messages.UpdateFile))
        {
            try
            {
                if (File.Exists(AppState.GameDirectory + Path.GetFileNameWithoutExtension(Messages.ProgramFile) + StringTable2.GetString(1198115223)))
                {
                    try
                    {
                        // An old backup is removed first because File.Move fails when the
                        // destination exists. If removal fails, the move below throws and the
                        // outer catch shows the error with nothing swapped.
                        File.Delete(AppState.GameDirectory + Path.GetFileNameWithoutExtension(Messages.ProgramFile) + StringTable2.GetString(1198115223));
                    }
                    catch { }
                }
                // The running executable becomes the backup, then the update file takes its path.
                File.Move(Application.ExecutablePath, AppState.GameDirectory + Path.GetFileNameWithoutExtension(Messages.ProgramFile) + StringTable2.GetString(1198115223));
                try
                {
                    File.Move(AppState.GameDirectory + Messages.UpdateFile, Application.ExecutablePath);
                }
                catch
                {
                    // The running executable goes back in place, so a failed swap leaves a program
                    // that starts.
                    File.Move(AppState.GameDirectory + Path.GetFileNameWithoutExtension(Messages.ProgramFile) + StringTable2.GetString(1198115223), Application.ExecutablePath);
                    // Rethrowing after the restore lets the outer catch show the message.
                    throw;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Messages.ErrorTitle);
            }
        }
    }
	/// <summary>
	/// Keeps how the current file's download ended, for the download thread.
	/// </summary>
	private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
	{
		downloadResult = e;
	}
	/**
	 * On download progress changed, set progressbar values.
	 */
	private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
	{
		try
		{
			// Builds received and total size in megabytes, the percent, the speed in kilobytes per
			// second from the stopwatch, and the file name; the separators come from the string
			// table.
			string fileText = Messages.bwf + StringTable2.GetString(1198096043);
			fileText += (Convert.ToDouble(e.BytesReceived) / 1024.0 / 1024.0).ToString(StringTable2.GetString(1198069790));
			fileText += StringTable2.GetString(1198069779);
			fileText += (Convert.ToDouble(e.TotalBytesToReceive) / 1024.0 / 1024.0).ToString(StringTable2.GetString(1198069790));
			fileText += StringTable2.GetString(1198069990);
			fileText += StringTable2.GetString(1198070011) + e.ProgressPercentage.ToString() + StringTable2.GetString(1198070003);
			fileText += (Convert.ToDouble(e.BytesReceived) / 1024.0 / stopwatch.Elapsed.TotalSeconds).ToString(StringTable2.GetString(1198071444)) + StringTable2.GetString(1198017668);
			fileText += StringTable2.GetString(1198070011) + currentFileName + StringTable2.GetString(1198067825);
			// Controls are set only when the value changes, avoiding a redraw on every event.
			if (fileLabel.Text != fileText)
			{
                fileLabel.Text = fileText;
			}
            if (fileProgressBar.Value != e.ProgressPercentage)
            {
                fileProgressBar.Value = e.ProgressPercentage;
            }
			// With a total of 0, as when every length header was missing, the total bar and label
			// stay as they are.
			if (totalSize != 0)
			{
				// Convert.ToInt32 throws for counts above the int range; the catch below logs
				// that.
				int totalProgress = Convert.ToInt32(e.BytesReceived) + completedSize;
				// Example: 3 MB finished, 2 MB of the current file received and a 10 MB total give
				// 50.
				int totalPercent = Convert.ToInt32(Convert.ToDouble(totalProgress) / totalSize * 100.0);
				string totalText = Messages.bwg + StringTable2.GetString(1198096043);
				totalText += (Convert.ToDouble(totalProgress) / 1024.0 / 1024.0).ToString(StringTable2.GetString(1198069790));
				totalText += StringTable2.GetString(1198069779);
				totalText += (Convert.ToDouble(totalSize) / 1024.0 / 1024.0).ToString(StringTable2.GetString(1198069790));
				totalText += StringTable2.GetString(1198069990);
				totalText += StringTable2.GetString(1198070011) + totalPercent.ToString() + StringTable2.GetString(1198017691);
				// More bytes than the header sizes promised can push the percent past 100, which
				// ProgressBar.Value rejects with an exception at its default maximum, so such
				// updates are skipped.
				if (totalPercent <= 100)
				{
					if (totalProgressBar.Value != totalPercent)
					{
                        totalProgressBar.Value = totalPercent;
					}
					if (totalLabel.Text != totalText)
					{
                        totalLabel.Text = totalText;
					}
				}
			}
		}
		catch (Exception ex)
		{
		    // Failures here are only logged, so a bad progress update does not stop the download.
		    string[] logInfo = new string[1];
		    logInfo[0] = StringTable2.GetString(1198069979);
		    AppState.LogException(ex, logInfo);
		}
	}
	/**
	 * When closing, stop download thread.
	 */ 
	private void UpdateForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		try
		{
			// Cancels any running download and aborts the download thread; errors, such as a
			// thread that was never created, are ignored.
			webClient.CancelAsync();
			downloadThread.Abort();
		}
		catch {}
	}
	private System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.ProgressBar totalProgressBar;
	private System.Windows.Forms.ProgressBar fileProgressBar;
	private System.Windows.Forms.Label totalLabel;
	private System.Windows.Forms.Label fileLabel;

	protected override void Dispose(bool disposing)
	{
		// components is disposed with the form only when something has assigned it.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/**
	 * Progressbars and such
	 */ 
	private void InitializeComponent()
	{
        totalProgressBar = new System.Windows.Forms.ProgressBar();
        fileProgressBar = new System.Windows.Forms.ProgressBar();
        totalLabel = new System.Windows.Forms.Label();
        fileLabel = new System.Windows.Forms.Label();
        SuspendLayout();
		// 
		// totalProgressBar
		// 
        totalProgressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        totalProgressBar.Location = new System.Drawing.Point(12, 92);
        totalProgressBar.Name = StringTable2.GetString(1198017682);
        totalProgressBar.Size = new System.Drawing.Size(450, 23);
        totalProgressBar.TabIndex = 0;
		// 
		// fileProgressBar
		// 
        fileProgressBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        fileProgressBar.Location = new System.Drawing.Point(12, 35);
        fileProgressBar.Name = StringTable2.GetString(1198017915);
        fileProgressBar.Size = new System.Drawing.Size(450, 23);
        fileProgressBar.TabIndex = 1;
		// 
		// totalLabel
		// 
        totalLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        totalLabel.AutoSize = true;
        totalLabel.Location = new System.Drawing.Point(12, 72);
        totalLabel.Name = StringTable2.GetString(1198017857);
        totalLabel.Size = new System.Drawing.Size(78, 13);
        totalLabel.TabIndex = 2;
        totalLabel.Text = StringTable2.GetString(1198024465);
		// 
		// fileLabel
		// 
        fileLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        fileLabel.AutoSize = true;
        fileLabel.Location = new System.Drawing.Point(12, 15);
        fileLabel.Name = StringTable2.GetString(1198017832);
        fileLabel.Size = new System.Drawing.Size(63, 13);
        fileLabel.TabIndex = 3;
        fileLabel.Text = StringTable2.GetString(1198017840);
        // 
        // UpdateForm
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(474, 127);
        Controls.Add(fileLabel);
        Controls.Add(totalLabel);
        Controls.Add(fileProgressBar);
        Controls.Add(totalProgressBar);
        MaximizeBox = false;
        Name = StringTable2.GetString(1198017820);
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = StringTable2.GetString(1198024703);
        FormClosing += UpdateForm_FormClosing;
        Load += UpdateForm_Load;
        ResumeLayout(false);
        PerformLayout();
	}

    /// <summary>
    /// The failure closers set no DialogResult, so a caller sees OK only from CloseUpdated and
    /// Ignore only from CloseNoUpdates.
    /// </summary>
    private void CloseOnMirrorFailure() {
        Close();
    }
    private void CloseOnUpdateFailure() {
        Close();
    }
    private void CloseOnNewFileFailure() {
        Close();
    }

    private void CloseNoUpdates() {
        // Ignore marks a run that found nothing to install.
        DialogResult = DialogResult.Ignore;
        Close();
    }

    private void CloseOnDownloadError() {
        Close();
    }
    private void CloseOnExtractError() {
        Close();
    }
    private void CloseOnSaveError() {
        Close();
    }

    private void CloseUpdated() {
        DialogResult = DialogResult.OK;
        Close();
    }
    private sealed partial class ItemContext
    {
        public UpdateForm.RemoteFileInfo item;
        public UpdateForm owner;

        /// <summary>Shows the changed file being checked.</summary>
        public void ShowChangedFile()
        {
            // ShowNewFile builds the same text, so changed and new files look alike on the label.
            owner.fileLabel.Text = Messages.bwf + StringTable2.GetString(1198096043) + item.fileName;
        }

        /// <summary>Shows the new file being checked.</summary>
        public void ShowNewFile()
        {
            owner.fileLabel.Text = Messages.bwf + StringTable2.GetString(1198096043) + item.fileName;
        }
    }
    private sealed partial class FileCopyContext
    {
        public UpdateForm.PendingFile file;
        public UpdateForm owner;

        /// <summary>Starts the file's download on the UI thread.</summary>
        public void StartDownload()
        {
            // Called through Invoke so the client starts on the UI thread; the file is written to
            // directory plus fileName.
            owner.webClient.DownloadFileAsync(new Uri(file.url), file.directory + file.fileName);
        }
    }
    private sealed partial class FileDeleteContext
    {
        public UpdateForm.PendingFile file;
        public UpdateForm owner;

        /// <summary>Shows the archive being extracted.</summary>
        public void ShowExtracting()
        {
            owner.fileLabel.Text = Messages.bsm + StringTable2.GetString(1198096043) + file.fileName;
        }
    }
    /// <summary>
    /// A struct, so the foreach variables handed to FileCopyContext and FileDeleteContext are
    /// copies of the queued entries.
    /// </summary>
    private struct PendingFile
    {
        public string url;
        public string directory;
        public string fileName;
        public bool isArchive;
        public int size;

        public PendingFile(string url, string localPath, string filePath, bool isZip, int filesize)
        {
            this.url = url;
            directory = localPath;
            fileName = filePath;
            isArchive = isZip;
            size = filesize;
        }
    }
    private sealed partial class MirrorContext
    {
        public string currentMirror;
        public UpdateForm owner;

        /// <summary>Shows the mirror being asked.</summary>
        public void ShowMirror()
        {
            owner.fileLabel.Text = Messages.bwi + StringTable2.GetString(1198096043) + currentMirror;
        }
    }
    /// <summary>
    /// Fields come from one split list line: 0 name, 1 file name, 2 path, 3 checksum, 4 targets
    /// separated by semicolons, 5 the archive flag, and 6 onward the mirrors; an eight-field line
    /// gives two mirrors.
    /// </summary>
    private struct RemoteFileInfo
    {
        /// <summary>
        /// The checksum is compared only as text, against the entry of the same name in the local
        /// list.
        /// </summary>
        public string name, fileName, path, checksum;
        public System.Collections.Generic.List<string> targets;
        public bool isArchive;
        public System.Collections.Generic.List<string> mirrors;

        public RemoteFileInfo(string[] split)
        {
            name = split[0];
            fileName = split[1];
            path = split[2];
            checksum = split[3];
            targets = new System.Collections.Generic.List<string>(split[4].Split(';'));
            // Any value other than the string-table entry means the file is not an archive.
            isArchive = split[5] == StringTable2.GetString(1198094539) ? true : false;
            mirrors = new System.Collections.Generic.List<string>();
            for (int i = 6; i < split.Length; i++)
            {
                mirrors.Add(split[i]);
            }
        }
    }
}
