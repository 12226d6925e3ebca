/*
 * Synchronises room settings between this form's controls and the network, and owner-draws the
 * user and room lists. BuildSettingsString flattens the controls into one separator-joined line,
 * which SaveSelection sends when this player is host. ApplySettings puts a received field array,
 * shifted by four, back onto the controls and starts a background request when the map key is
 * unknown. OnSelectionChanged is the shared change handler: it restarts the map preview thread,
 * stores the combo state and calls SaveSelection, which a non-host reaches only when its four
 * tracked values differ from LastSnapshot. BeginLoadPreview and TryGetThumbnail build a preview
 * image and status text and queue the results onto the UI thread through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
	/// <summary>
	/// Builds the full settings line from the controls in a fixed field order, joined by the
	/// string-table separator. ApplySettings reads each field back at its position plus four, so
	/// adding, removing or reordering a field here means changing every index there. After joining,
	/// two string-table substitutions are applied to the whole line, and ApplySettings maps them
	/// back on its boolean fields only.
	/// </summary>
	public string BuildSettingsString()
	{
		// When no colour is selected, the random text is encoded in its place.
		string colorName = (this.PlayerColorCombo.SelectedItem != null) ? this.PlayerColorCombo.SelectedItem.ToString() : Messages.RandomText;
		// The map key is the seventh ';'-separated field (index 6) of the selected entry, or of a
		// string-table fallback when nothing is selected; any entry with fewer than seven fields
		// makes the index throw IndexOutOfRangeException.
		string mapEntry = (this.MapCombo.SelectedItem != null) ? this.MapCombo.SelectedItem.ToString() : StringTable2.GetString(1198124202);
		// Field 0 is the session seed, 1 the protocol version, 2 the side index, 3 the map key and
		// 4 the colour code; fields 17 to 20 are start position, team, LastColorCode and category.
		// PathTextBox and ExtraText are inserted as raw text, so a separator inside them would
		// shift every later field.
		return string.Concat(new string[]
		{
			AppState.SessionSeed,
			StringTable2.GetString(1198096043),
			AppState.ProtocolVersion.ToString(),
			StringTable2.GetString(1198096043),
			this.SideCombo.SelectedIndex.ToString(),
			StringTable2.GetString(1198096043),
			mapEntry.Split(new char[]
			{
				';'
			})[6],
			StringTable2.GetString(1198096043),
			StringMapper.ToFallbackCode(colorName),
			StringTable2.GetString(1198096043),
			this.AutoSaveCheck.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckOne.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckTwo.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckThree.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckFour.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckFive.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckSix.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.PathTextBox.Text,
			StringTable2.GetString(1198096043),
			this.SizeCombo.SelectedIndex.ToString(),
			StringTable2.GetString(1198096043),
			this.ExtraText.Text,
			StringTable2.GetString(1198096043),
			this.ScaleCombo.SelectedIndex.ToString(),
			StringTable2.GetString(1198096043),
			this.ListModeCombo.SelectedIndex.ToString(),
			StringTable2.GetString(1198096043),
			this.StartPositionCombo.SelectedIndex.ToString(),
			StringTable2.GetString(1198096043),
			this.TeamCombo.SelectedIndex.ToString(),
			StringTable2.GetString(1198096043),
			this.LastColorCode,
			StringTable2.GetString(1198096043),
			this.CategoryCombo.SelectedIndex.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckSeven.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.BackupCheck.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.ArchiveCheck.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckEleven.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckTen.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckNine.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckEight.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckFourteen.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckSixteen.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckFifteen.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckNineteen.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckEighteen.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckTwentyOne.Checked.ToString(),
			StringTable2.GetString(1198096043),
			this.CheckTwenty.Checked.ToString()
		}).Replace(StringTable2.GetString(1198068789), StringTable2.GetString(1198094539)).Replace(StringTable2.GetString(1198068750), StringTable2.GetString(1198071444));
	}

	/// <summary>
	/// Applies a received settings array to the controls. It publishes the array under SettingsLock
	/// first, then selects the map by key, then sets the boolean, text and index controls. Not
	/// every field is applied: protocol, side and colour (settings[5], [6] and [8]) are not read
	/// here.
	/// </summary>
	public void ApplySettings(string[] settings)
	{
		// NameContext carries the map key into the RequestMissing thread, so mapChecksum must be
		// set on it before that thread starts.
		MainForm.NameContext nameContext = new MainForm.NameContext();
		lock (AppState.SettingsLock)
		{
			AppState.CurrentSettings = settings;
		}
		// Incoming arrays carry four leading fields before the seed, so every index here is the
		// BuildSettingsString position plus 4. For example, the seed is field 0 there and
		// settings[4] here; the name key is field 3 there and settings[7] here.
		AppState.SessionSeed = settings[4];
		nameContext.mapChecksum = settings[7];
		// Linear search of MapCombo for the entry whose seventh field equals the received key; the
		// first match wins and ends the loop.
		bool found = false;
		System.Collections.IEnumerator enumerator = this.MapCombo.Items.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				object item = enumerator.Current;
				string key = item.ToString().Split(new char[]
				{
					';'
				})[6];
				if (key == nameContext.mapChecksum)
				{
					this.MapCombo.SelectedItem = item;
					found = true;
					break;
				}
			}
		}
		finally
		{
			// Disposes the enumerator if it implements IDisposable, as a foreach loop would.
			System.IDisposable disposable;
			if ((disposable = (enumerator as System.IDisposable)) != null)
			{
				disposable.Dispose();
			}
		}
		// For an unknown map, each key is requested at most once while it stays in RequestedMaps,
		// and one string-table sentinel key is never requested; the selection is cleared in either
		// case.
		if (!found)
		{
			bool alreadyRequested = false;
			lock (AppState.RequestedMaps)
			{
				alreadyRequested = AppState.RequestedMaps.Contains(nameContext.mapChecksum);
			}
			if (nameContext.mapChecksum != StringTable2.GetString(1198095434) && !alreadyRequested)
			{
				lock (AppState.RequestedMaps)
				{
					AppState.RequestedMaps.Add(nameContext.mapChecksum);
				}
				// RequestMissing runs as a background thread, so it does not keep the process
				// alive, and it uses a string-table culture for both formatting and UI resources.
				Thread thread = new Thread(new ThreadStart(nameContext.RequestMissing));
				thread.IsBackground = true;
				thread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
				thread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
				thread.Start();
			}
			// With the selection cleared to -1, a later BuildSettingsString on this side falls
			// back to its default map entry.
			this.MapCombo.SelectedIndex = -1;
		}
		// Each boolean field has the two substitutions from BuildSettingsString mapped back before
		// Convert.ToBoolean, which throws FormatException unless the result reads as true or
		// false.
		this.AutoSaveCheck.Checked = Convert.ToBoolean(settings[9].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckOne.Checked = Convert.ToBoolean(settings[10].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckTwo.Checked = Convert.ToBoolean(settings[11].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckThree.Checked = Convert.ToBoolean(settings[12].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckFour.Checked = Convert.ToBoolean(settings[13].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckFive.Checked = Convert.ToBoolean(settings[14].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckSix.Checked = Convert.ToBoolean(settings[15].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.PathTextBox.Text = settings[16];
		// Convert.ToInt32 throws on non-numeric text. Setting SelectedIndex to a value outside
		// -1..Count-1 throws ArgumentOutOfRangeException. Indices 21 to 23 (format, column, colour
		// code) are not applied in this method.
		this.SizeCombo.SelectedIndex = System.Convert.ToInt32(settings[17]);
		this.ExtraText.Text = settings[18];
		this.ScaleCombo.SelectedIndex = System.Convert.ToInt32(settings[19]);
		this.ListModeCombo.SelectedIndex = System.Convert.ToInt32(settings[20]);
		this.CategoryCombo.SelectedIndex = System.Convert.ToInt32(settings[24]);
		// settings[25] to [38] match fields 21 to 34 in the same order as BuildSettingsString,
		// including its non-sequential checkbox order (Seven, Backup, Archive, Eleven, Ten, Nine,
		// Eight, and so on).
		this.CheckSeven.Checked = Convert.ToBoolean(settings[25].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.BackupCheck.Checked = Convert.ToBoolean(settings[26].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.ArchiveCheck.Checked = Convert.ToBoolean(settings[27].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckEleven.Checked = Convert.ToBoolean(settings[28].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckTen.Checked = Convert.ToBoolean(settings[29].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckNine.Checked = Convert.ToBoolean(settings[30].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckEight.Checked = Convert.ToBoolean(settings[31].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckFourteen.Checked = Convert.ToBoolean(settings[32].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckSixteen.Checked = Convert.ToBoolean(settings[33].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckFifteen.Checked = Convert.ToBoolean(settings[34].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckNineteen.Checked = Convert.ToBoolean(settings[35].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckEighteen.Checked = Convert.ToBoolean(settings[36].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckTwentyOne.Checked = Convert.ToBoolean(settings[37].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
		this.CheckTwenty.Checked = Convert.ToBoolean(settings[38].Replace(StringTable2.GetString(1198094539), StringTable2.GetString(1198068789)).Replace(StringTable2.GetString(1198071444), StringTable2.GetString(1198068750)));
	}

	/// <summary>
	/// KeyPress filter that lets only digits and control keys such as Backspace through. Enter is
	/// also a control character, so the first check suppresses it separately. For example, '7'
	/// passes, while 'a' and '\r' are suppressed.
	/// </summary>
	public void FilterDigitKeys(object sender, KeyPressEventArgs e)
	{
		if (e.KeyChar == '\r')
		{
			e.Handled = true;
		}
		if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
		{
			e.Handled = true;
		}
	}

	/// <summary>
	/// Builds a preview image for mapPath according to which game prefix GameId starts with, then
	/// queues ImageContext.ShowImage on the UI thread. For the primary game it also computes a
	/// remedy string from entryText and queues ShowStatus. StatusContext holds detail, remedy and
	/// owner, and ImageContext points back to it.
	/// </summary>
	public void BeginLoadPreview(string mapPath, string detail, string entryText)
	{
		MainForm.StatusContext statusContext = new MainForm.StatusContext();
		statusContext.statusDetail = detail;
		statusContext.owner = this;
		// The remedy starts empty, so the context does not hold null if the ScanReport step fails.
		statusContext.statusRemedy = string.Empty;
		// Any exception while rendering or loading is swallowed; in that case ShowImage is not
		// queued at all, and the status step below still runs.
		try
		{
			MainForm.ImageContext imageContext = new MainForm.ImageContext();
			imageContext.statusInfo = statusContext;
			imageContext.previewImage = null;
			// When no game prefix matches, previewImage stays null and ShowImage is still queued
			// with null.
			if (AppState.GameId.StartsWith(AppState.PrimaryGame))
			{
				MapRenderer renderer = new MapRenderer(mapPath);
				imageContext.previewImage = renderer.RenderBitmap(2);
			}
			else if (AppState.GameId.StartsWith(AppState.SecondaryGame))
			{
				MapLoader loader = new MapLoader(mapPath);
				imageContext.previewImage = loader.GetPreview();
			}
			else if (AppState.GameId.StartsWith(AppState.TertiaryGame))
			{
				imageContext.previewImage = this.TryGetThumbnail(mapPath);
			}
			this.BeginInvoke(new MethodInvoker(imageContext.ShowImage));
		}
		catch
		{
		}
		// This is a second, independent try: a failure in ListingItem or ScanReport skips only
		// ShowStatus.
		try
		{
			if (AppState.GameId.StartsWith(AppState.PrimaryGame))
			{
				statusContext.statusRemedy = new ScanReport(new ListingItem(entryText)).Remedy;
				this.BeginInvoke(new MethodInvoker(statusContext.ShowStatus));
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Returns the extracted thumbnail for path, or null when extraction throws for any reason.
	/// </summary>
	public Bitmap TryGetThumbnail(string path)
	{
		Bitmap result;
		try
		{
			result = ThumbnailExtractor.ThumbnailExtractor.Get_Bitmap(path);
		}
		catch
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Guards apply in order. Nothing happens before SettingsReady. StartPositionCombo enablement
	/// is refreshed next, so it updates even for events that are then dropped. Checkbox changes
	/// from a non-host stop there, and nothing is stored or sent while no colour is selected.
	/// </summary>
	public void OnSelectionChanged(object sender, EventArgs e)
	{
		if (!AppState.SettingsReady)
		{
			return;
		}
		// Enabled when CheckSeven is clear, and always for the tertiary game.
		this.StartPositionCombo.Enabled = (!this.CheckSeven.Checked || AppState.GameId.StartsWith(AppState.TertiaryGame));
		if (sender != null && sender is CheckBox && !AppState.IsHost(AppState.PlayerName, AppState.HostName))
		{
			return;
		}
		if (this.PlayerColorCombo.SelectedIndex == -1 || this.PlayerColorCombo.SelectedItem == null)
		{
			return;
		}
		// A null sender skips the focus and preview handling but still stores and sends the
		// selection below.
		if (sender != null)
		{
			// Controls other than text boxes and MapCombo hand focus back to InputBox. For text
			// boxes and MapCombo, an empty PathTextBox or ExtraText gets a string-table
			// placeholder, so these fields are not left empty for the next settings line.
			if (!(sender is TextBox) && (!(sender is ComboBox) || sender != this.MapCombo))
			{
				this.InputBox.Select();
			}
			else
			{
				if (this.PathTextBox.Text.Length < 1)
				{
					this.PathTextBox.Text = StringTable2.GetString(1198071444);
				}
				if (this.ExtraText.Text.Length < 1)
				{
					this.ExtraText.Text = StringTable2.GetString(1198071444);
				}
			}
			// On a map change the old preview image is disposed before a new job starts. The job's
			// file path is GameDirectory + FolderPath + FileName from the listing line,
			// concatenated without added separators.
			if (sender is ComboBox && sender == this.MapCombo)
			{
				MainForm.ThumbnailJob job = new MainForm.ThumbnailJob();
				job.previewOwner = this;
				this.MapButton.Text = Messages.PreviewButtonText;
				if (this.PreviewBox.Image != null)
				{
					this.PreviewBox.Image.Dispose();
					this.PreviewBox.Image = null;
				}
				job.listingLine = ((this.MapCombo.SelectedItem != null) ? this.MapCombo.SelectedItem.ToString() : StringTable2.GetString(1198126201));
				job.mapListing = new ListingItem(job.listingLine);
				job.mapFilePath = AppState.GameDirectory + job.mapListing.FolderPath + job.mapListing.FileName;
				// Each game branch starts a preview only if the file exists, and for the first two
				// branches only if that game's flag is also set. Any previous PreviewThread is
				// aborted first, so only the newest preview thread is kept in PreviewThread.
				if (AppState.GameId.StartsWith(AppState.PrimaryGame))
				{
					if (AppState.TheaterDataAvailable && File.Exists(job.mapFilePath))
					{
						if (this.PreviewThread != null)
						{
							this.PreviewThread.Abort();
						}
						this.PreviewThread = new Thread(job.RenderPreview);
						this.PreviewThread.IsBackground = true;
						this.PreviewThread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
						this.PreviewThread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
						this.PreviewThread.Start();
					}
				}
				else if (AppState.GameId.StartsWith(AppState.SecondaryGame))
				{
					if (AppState.PreviewEnabledTwo && File.Exists(job.mapFilePath))
					{
						if (this.PreviewThread != null)
						{
							this.PreviewThread.Abort();
						}
						this.PreviewThread = new Thread(job.LoadPreview);
						this.PreviewThread.IsBackground = true;
						this.PreviewThread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
						this.PreviewThread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
						this.PreviewThread.Start();
					}
				}
				else if (AppState.GameId.StartsWith(AppState.TertiaryGame) && File.Exists(job.mapFilePath))
				{
					if (this.PreviewThread != null)
					{
						this.PreviewThread.Abort();
					}
					this.PreviewThread = new Thread(job.ExtractThumbnail);
					this.PreviewThread.IsBackground = true;
					this.PreviewThread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
					this.PreviewThread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
					this.PreviewThread.Start();
				}
			}
		}
		// Stores this player's four combo values, refreshes the host channel state, then decides
		// whether to send.
		string colorName = (this.PlayerColorCombo.SelectedItem != null) ? this.PlayerColorCombo.SelectedItem.ToString() : Messages.RandomText;
		AppState.SaveComboState(AppState.PlayerName, this.SideCombo.SelectedIndex.ToString(), StringMapper.ToFallbackCode(colorName), this.StartPositionCombo.SelectedIndex.ToString(), this.TeamCombo.SelectedIndex.ToString());
		this.RefreshChannelState(AppState.HostName);
		// The host always sends the full settings line. A non-host sends only when side, colour
		// code, start position or team differs from LastSnapshot, then records the new values, so
		// repeated events with unchanged values send nothing. For example, if the snapshot
		// modeIndex is "1" and SideCombo index is 2, the message goes out and modeIndex becomes
		// "2".
		if (AppState.IsHost(AppState.PlayerName, AppState.HostName))
		{
			this.SaveSelection(AppState.HostName);
			return;
		}
		if (this.LastSnapshot.modeIndex != this.SideCombo.SelectedIndex.ToString() || this.LastSnapshot.levelCode != StringMapper.ToFallbackCode(colorName) || this.LastSnapshot.formatIndex != this.StartPositionCombo.SelectedIndex.ToString() || this.LastSnapshot.columnIndex != this.TeamCombo.SelectedIndex.ToString())
		{
			this.SaveSelection(AppState.HostName);
			this.LastSnapshot.modeIndex = this.SideCombo.SelectedIndex.ToString();
			this.LastSnapshot.levelCode = StringMapper.ToFallbackCode(colorName);
			this.LastSnapshot.formatIndex = this.StartPositionCombo.SelectedIndex.ToString();
			this.LastSnapshot.columnIndex = this.TeamCombo.SelectedIndex.ToString();
		}
	}

	/// <summary>
	/// Sends this player's selection to channel; for the main channel, compared case-insensitively,
	/// nothing is sent or updated. The host sends the full BuildSettingsString line after its own
	/// prefix. Other players send the short form (side, colour code, start position, team and the
	/// previous LastColorCode), except to one string-table channel name, which gets no message.
	/// </summary>
	public void SaveSelection(string channel)
	{
		if (channel.ToLower() == AppState.MainChannel.ToLower())
		{
			return;
		}
		string colorName = (this.PlayerColorCombo.SelectedItem != null) ? this.PlayerColorCombo.SelectedItem.ToString() : Messages.RandomText;
		if (AppState.IsHost(AppState.PlayerName, channel))
		{
			AppState.Connection.WriteLine(StringTable2.GetString(1198070389) + channel + StringTable2.GetString(1198124216) + this.BuildSettingsString());
		}
		else if (channel != StringTable2.GetString(1198071366))
		{
			ServerConnection connection = AppState.Connection;
			string[] parts = new string[12];
			parts[0] = StringTable2.GetString(1198070389);
			parts[1] = channel;
			parts[2] = StringTable2.GetString(1198124164);
			parts[3] = this.SideCombo.SelectedIndex.ToString();
			parts[4] = StringTable2.GetString(1198096043);
			parts[5] = StringMapper.ToFallbackCode(colorName);
			parts[6] = StringTable2.GetString(1198096043);
			parts[7] = this.StartPositionCombo.SelectedIndex.ToString();
			parts[8] = StringTable2.GetString(1198096043);
			parts[9] = this.TeamCombo.SelectedIndex.ToString();
			parts[10] = StringTable2.GetString(1198096043);
			// This is the colour code from before this call, because LastColorCode is updated
			// only afterwards, at the end of this method. The message therefore pairs the new
			// colour with the previous code.
			parts[11] = this.LastColorCode;
			connection.WriteLine(string.Concat(parts));
		}
		// Updated whenever the main-channel check passed, including when no message was sent for
		// the excluded channel.
		this.LastColorCode = StringMapper.ToFallbackCode(colorName);
	}

	/// <summary>
	/// Owner-draw handler for the user list. Drawing goes ahead only when the state carries both
	/// Grayed and ComboBoxEdit; otherwise this handler leaves the row undrawn.
	/// </summary>
	public void DrawUserListItem(object sender, DrawItemEventArgs e)
	{
		ListBox listBox = (ListBox)sender;
		if (e.Index == -1 || e.Index >= listBox.Items.Count || listBox.Items[e.Index] == null)
		{
			return;
		}
		if ((e.State & DrawItemState.Grayed) != DrawItemState.Grayed || (e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
		{
			return;
		}
		// Version and icon key come from the first PlayerRecords entry whose Name equals the
		// display name. With no match, version stays empty and the icon key keeps its string-table
		// default.
		string name = AppState.GetDisplayName(listBox.Items[e.Index].ToString());
		string iconKey = StringTable2.GetString(1198064933);
		Font font = new Font(e.Font, e.Font.Style);
		string version = string.Empty;
		lock (AppState.PlayerRecords)
		{
			foreach (RecordTypes.PairRecord record in AppState.PlayerRecords)
			{
				if (record.Name == name)
				{
					version = record.Version;
					iconKey = record.Url;
					break;
				}
			}
		}
		// Outdated versions get a struck-out copy of the font; if creating it throws, a plain copy
		// of the row font is used instead.
		if (AppState.IsOutdated(version))
		{
			try
			{
				font.Dispose();
				font = new Font(font, FontStyle.Strikeout);
			}
			catch
			{
				font = new Font(e.Font, e.Font.Style);
			}
		}
		Bitmap icon = AppState.GetIcon(iconKey);
		// The text sits to the right of the icon with a one-pixel gap. With a 16-pixel icon and
		// bounds at X=0 and width 200, the text box starts at X=17 and is 183 wide.
		Rectangle layoutRectangle = default(Rectangle);
		layoutRectangle.X = e.Bounds.X + (icon.Width + 1);
		layoutRectangle.Y = e.Bounds.Y;
		layoutRectangle.Width = e.Bounds.Width - (icon.Width + 1);
		layoutRectangle.Height = e.Bounds.Height;
		if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
		{
			// Selected rows get a solid dark red background (RGB 64,0,0) before the text is drawn
			// over it.
			SolidBrush selectionBrush = new SolidBrush(Color.FromArgb(64, 0, 0));
			e.Graphics.FillRectangle(selectionBrush, e.Bounds);
			selectionBrush.Dispose();
		}
		SolidBrush textBrush = new SolidBrush(e.ForeColor);
		e.Graphics.DrawString(name, font, textBrush, layoutRectangle);
		textBrush.Dispose();
		font.Dispose();
		// The icon is drawn 2 pixels below the row top, and its height is clipped to the row
		// height.
		e.Graphics.DrawImageUnscaledAndClipped(icon, new Rectangle(new Point(e.Bounds.Left, e.Bounds.Top + 2), new Size(icon.Width, (e.Bounds.Height > icon.Height) ? icon.Height : e.Bounds.Height)));
		// Markers are placed right to left: the first at Right-16, and each further one shifted
		// left by the previous marker's width. For example, two 16-pixel markers land at Right-16
		// and Right-32. Each list is locked only while it is checked and drawn.
		int markerOffset = 16;
		lock (AppState.MarkListOne)
		{
			if (AppState.MarkListOne.Contains(name))
			{
				Bitmap marker = Resources2.GetBitmapResource2();
				e.Graphics.DrawImageUnscaledAndClipped(marker, new Rectangle(new Point(e.Bounds.Right - markerOffset, e.Bounds.Top), new Size(marker.Width, (e.Bounds.Height > marker.Height) ? marker.Height : e.Bounds.Height)));
				markerOffset += marker.Width;
			}
		}
		lock (AppState.MarkListTwo)
		{
			if (AppState.MarkListTwo.Contains(name))
			{
				Bitmap marker = Resources2.GetBitmapResource4();
				e.Graphics.DrawImageUnscaledAndClipped(marker, new Rectangle(new Point(e.Bounds.Right - markerOffset, e.Bounds.Top), new Size(marker.Width, (e.Bounds.Height > marker.Height) ? marker.Height : e.Bounds.Height)));
				markerOffset += marker.Width;
			}
		}
		lock (AppState.MarkListThree)
		{
			if (AppState.MarkListThree.Contains(name))
			{
				Bitmap marker = Resources2.GetBitmapResource5();
				e.Graphics.DrawImageUnscaledAndClipped(marker, new Rectangle(new Point(e.Bounds.Right - markerOffset, e.Bounds.Top), new Size(marker.Width, (e.Bounds.Height > marker.Height) ? marker.Height : e.Bounds.Height)));
				markerOffset += marker.Width;
			}
		}
	}

	/// <summary>
	/// Owner-draw handler for the room list, with the same Grayed and ComboBoxEdit gate as the user
	/// list. Each item is parsed into a ConfigEntry whose Count is used as bit flags: 4 strikes out
	/// the text, 1 and 64 each add an icon, and another icon is added when 8 is clear.
	/// </summary>
	public void DrawRoomListItem(object sender, DrawItemEventArgs e)
	{
		ListBox listBox = (ListBox)sender;
		if (e.Index == -1 || e.Index >= listBox.Items.Count || listBox.Items[e.Index] == null)
		{
			return;
		}
		if ((e.State & DrawItemState.Grayed) != DrawItemState.Grayed || (e.State & DrawItemState.ComboBoxEdit) != DrawItemState.ComboBoxEdit)
		{
			return;
		}
		Font font = new Font(e.Font, e.Font.Style);
		RecordTypes.ConfigEntry entry = new RecordTypes.ConfigEntry(listBox.Items[e.Index].ToString());
		if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
		{
			SolidBrush selectionBrush = new SolidBrush(Color.FromArgb(64, 0, 0));
			e.Graphics.FillRectangle(selectionBrush, e.Bounds);
			selectionBrush.Dispose();
		}
		if ((entry.Count & 4) != 0)
		{
			try
			{
				font.Dispose();
				font = new Font(font, FontStyle.Strikeout);
			}
			catch
			{
				font = new Font(e.Font, e.Font.Style);
			}
		}
		SolidBrush textBrush = new SolidBrush(e.ForeColor);
		try
		{
			// A failure in DrawString is logged and skipped, so the icons below are still drawn.
			e.Graphics.DrawString(entry.Owner + StringTable2.GetString(1198096043) + entry.Argument + StringTable2.GetString(1198067221) + entry.Date, font, textBrush, e.Bounds);
		}
		catch (System.Exception ex)
		{
			AppState.LogException(ex, new string[]
			{
				StringTable2.GetString(1198124176),
				StringTable2.GetString(1198124408)
			});
		}
		textBrush.Dispose();
		font.Dispose();
		// A per-game icon is drawn only when more than one of the three games is available; with a
		// single game, no game icon appears.
		int gameCount = 0;
		if (AppState.HasGameOne)
		{
			gameCount++;
		}
		if (AppState.HasGameTwo)
		{
			gameCount++;
		}
		if (AppState.HasGameThree)
		{
			gameCount++;
		}
		// Example with 16-pixel icons: Count 5 (bits 1 and 4), two games, and Path equal to
		// PrimaryGame. The game icon lands at Right-16 and the bit-1 icon at Right-32; bit 8 is
		// clear, so another icon lands at Right-48. The text was struck out because bit 4 is set,
		// and bit 64 adds nothing.
		int iconOffset = 16;
		if (entry.Path == AppState.PrimaryGame && gameCount > 1)
		{
			Bitmap icon = Resources2.GetBitmapResource8();
			e.Graphics.DrawImageUnscaledAndClipped(icon, new Rectangle(new Point(e.Bounds.Right - iconOffset, e.Bounds.Top), new Size(icon.Width, (e.Bounds.Height > icon.Height) ? icon.Height : e.Bounds.Height)));
			iconOffset += icon.Width;
		}
		else if (entry.Path == AppState.SecondaryGame && gameCount > 1)
		{
			Bitmap icon = Resources2.GetBitmapResource18();
			e.Graphics.DrawImageUnscaledAndClipped(icon, new Rectangle(new Point(e.Bounds.Right - iconOffset, e.Bounds.Top), new Size(icon.Width, (e.Bounds.Height > icon.Height) ? icon.Height : e.Bounds.Height)));
			iconOffset += icon.Width;
		}
		else if (entry.Path == AppState.TertiaryGame && gameCount > 1)
		{
			Bitmap icon = Resources2.GetBitmapResource19();
			e.Graphics.DrawImageUnscaledAndClipped(icon, new Rectangle(new Point(e.Bounds.Right - iconOffset, e.Bounds.Top), new Size(icon.Width, (e.Bounds.Height > icon.Height) ? icon.Height : e.Bounds.Height)));
			iconOffset += icon.Width;
		}
		if ((entry.Count & 1) != 0)
		{
			Bitmap icon = Resources2.GetBitmapResource1();
			e.Graphics.DrawImageUnscaledAndClipped(icon, new Rectangle(new Point(e.Bounds.Right - iconOffset, e.Bounds.Top), new Size(icon.Width, (e.Bounds.Height > icon.Height) ? icon.Height : e.Bounds.Height)));
			iconOffset += icon.Width;
		}
		if ((entry.Count & 8) == 0)
		{
			Bitmap icon = Resources2.GetBitmapResource7();
			e.Graphics.DrawImageUnscaledAndClipped(icon, new Rectangle(new Point(e.Bounds.Right - iconOffset, e.Bounds.Top), new Size(icon.Width, (e.Bounds.Height > icon.Height) ? icon.Height : e.Bounds.Height)));
			iconOffset += icon.Width;
		}
		if ((entry.Count & 64) != 0)
		{
			Bitmap icon = Resources2.GetBitmapResource17();
			e.Graphics.DrawImageUnscaledAndClipped(icon, new Rectangle(new Point(e.Bounds.Right - iconOffset, e.Bounds.Top), new Size(icon.Width, (e.Bounds.Height > icon.Height) ? icon.Height : e.Bounds.Height)));
			iconOffset += icon.Width;
		}
	}
}
