/*
 * Event handlers for the main window. The paint handlers draw outlines around visible controls.
 * The closing handler confirms exit and stores window geometry, list widths and text colour before
 * shutting down. Key and mouse handlers route typing into InputBox and let the user drag the right
 * edge of RoomList or LobbyChatList to resize the lists. The item handlers start external tools on
 * the MapCombo selection, and StartNewSession turns the window into a hosted room. IsDragging is
 * shared by the mouse handlers; the splitter mouse-up and list entry clear it.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
	/// <summary>
	/// Location is relative to the parent, so this only lines up when attached to the parent's
	/// Paint. Starting one pixel up-left with Width+1 puts the frame just outside the control.
	/// Example: a 100x50 control at (10,20) gets an outline from (9,19) to (110,70).
	/// </summary>
	public void DrawControlBorders(object o, PaintEventArgs pea)
	{
		Control[] controls = new Control[11]
		{
			RoomList,
			UserList,
			LobbyChatList,
			RoomChatList,
			HiddenPanel,
			PreviewBox,
			TopBarPanel,
			SlotsPanel,
			RoomSettingsPanel,
			RoomButtonsPanel,
			RoomOptionsPanel
		};
		foreach (Control c in controls)
		{
			// Hidden controls are skipped so no empty frame is left where they were.
			if (c.Visible)
			{
				pea.Graphics.DrawRectangle(BorderPen, c.Location.X - 1, c.Location.Y - 1, c.Width + 1, c.Height + 1);
			}
		}
	}

	/// <summary>
	/// Text boxes get a wider margin of 5 pixels left and 3 above, while the right and bottom edges
	/// still land at X+Width and Y+Height. Example: a 200x20 box at (40,10) gives a frame from
	/// (35,7) to (240,30).
	/// </summary>
	public void DrawTextBoxBorders(object o, PaintEventArgs pea)
	{
		TextBox[] textBoxes = new TextBox[2] { PathTextBox, ExtraText };
		foreach (TextBox textBox in textBoxes)
		{
			if (textBox.Visible)
			{
				pea.Graphics.DrawRectangle(BorderPen, textBox.Location.X - 5, textBox.Location.Y - 3, textBox.Width + 5, textBox.Height + 3);
			}
		}
		if (ScanTextBox.Visible)
		{
			pea.Graphics.DrawRectangle(BorderPen, ScanTextBox.Location.X - 1, ScanTextBox.Location.Y - 1, ScanTextBox.Width + 1, ScanTextBox.Height + 1);
		}
		// These panels get 3 pixels above and left and a bottom edge two pixels below the panel,
		// because Height+5 is measured from Y-3.
		Panel[] panels = new Panel[5] { ItemPanel08, ItemPanel11, ItemPanel10, ItemPanel09, ItemPanel12 };
		foreach (Panel panel in panels)
		{
			if (panel.Visible)
			{
				pea.Graphics.DrawRectangle(BorderPen, panel.Location.X - 3, panel.Location.Y - 3, panel.Width + 3, panel.Height + 5);
			}
		}
		if (ActivePanel.Visible)
		{
			pea.Graphics.DrawRectangle(BorderPen, ActivePanel.Location.X - 1, ActivePanel.Location.Y - 1, ActivePanel.Width + 1, ActivePanel.Height + 1);
		}
	}

	/// <summary>
	/// Draws a one-pixel frame around four of the item panels and a wider frame around ItemPanel07.
	/// It then frames ValueBox01 to ValueBox35 in two groups with different margins.
	/// </summary>
	public void DrawPanelBorders(object o, PaintEventArgs pea)
	{
		Panel[] panels = new Panel[4] { ItemPanel03, ItemPanel04, ItemPanel05, ItemPanel06 };
		foreach (Panel p in panels)
		{
			if (p.Visible)
			{
				pea.Graphics.DrawRectangle(BorderPen, p.Location.X - 1, p.Location.Y - 1, p.Width + 1, p.Height + 1);
			}
		}
		if (ItemPanel07.Visible)
		{
			pea.Graphics.DrawRectangle(BorderPen, ItemPanel07.Location.X - 3, ItemPanel07.Location.Y - 3, ItemPanel07.Width + 3, ItemPanel07.Height + 5);
		}
		// This list holds every ValueBox except those numbered 03, 08, 13 and so on in steps of
		// five. Together with middleBoxes below, all 35 boxes are covered exactly once.
		TextBox[] textBoxes = new TextBox[28]
		{
			ValueBox01,
			ValueBox02,
			ValueBox04,
			ValueBox05,
			ValueBox10,
			ValueBox09,
			ValueBox07,
			ValueBox06,
			ValueBox15,
			ValueBox14,
			ValueBox12,
			ValueBox11,
			ValueBox20,
			ValueBox19,
			ValueBox17,
			ValueBox16,
			ValueBox25,
			ValueBox24,
			ValueBox22,
			ValueBox21,
			ValueBox30,
			ValueBox29,
			ValueBox27,
			ValueBox26,
			ValueBox35,
			ValueBox34,
			ValueBox32,
			ValueBox31
		};
		foreach (TextBox textBox in textBoxes)
		{
			if (textBox.Visible)
			{
				pea.Graphics.DrawRectangle(BorderPen, textBox.Location.X - 5, textBox.Location.Y - 1, textBox.Width + 5, textBox.Height + 1);
			}
		}
		// Every fifth box, starting at ValueBox03, gets the tight one-pixel frame instead of the
		// 5-pixel left margin.
		TextBox[] middleBoxes = new TextBox[7] { ValueBox03, ValueBox08, ValueBox13, ValueBox18, ValueBox23, ValueBox28, ValueBox33 };
		foreach (TextBox textBox in middleBoxes)
		{
			if (textBox.Visible)
			{
				pea.Graphics.DrawRectangle(BorderPen, textBox.Location.X - 1, textBox.Location.Y - 1, textBox.Width + 1, textBox.Height + 1);
			}
		}
	}

	/// <summary>
	/// If the user answers No, closing is cancelled and nothing is saved. Otherwise settings are
	/// written, saved and AppState is shut down. The temporary TopMost owner keeps the prompt in
	/// front and is disposed once it closes.
	/// </summary>
	public void HandleFormClosing(object o, FormClosingEventArgs fcea)
	{
		using (Form owner = new Form
		{
			TopMost = true
		})
		{
			if (!AppState.SkipExitPrompt && DialogResult.No == MessageBox.Show(owner, Messages.ExitPrompt, Messages.ExitTitle, MessageBoxButtons.YesNo))
			{
				fcea.Cancel = true;
				return;
			}
		}
		// The maximized flag is always stored. Size and position are stored only when not
		// maximized, so the restored normal bounds survive a session that ended maximized.
		AppState.Settings.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198126165), base.WindowState == FormWindowState.Maximized);
		// In SafeMode, window bounds and the two list widths are left as they were in the
		// settings.
		if (!SafeMode)
		{
			if (base.WindowState != FormWindowState.Maximized)
			{
				AppState.Settings.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198126091), base.Width);
				AppState.Settings.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198126142), base.Height);
				AppState.Settings.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198126101), base.Top);
				AppState.Settings.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198126315), base.Left);
			}
			AppState.Settings.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198126329), RoomList.Width);
			AppState.Settings.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198126277), LobbyChatList.Width);
		}
		// The colour name saved here must match the names MainForm_Load reads; if no radio
		// button is checked, the previous SelectedTextColor is kept.
		if (TextColorRadio1.Checked)
		{
			SelectedTextColor = StringTable2.GetString(1198094423);
		}
		else if (TextColorRadio2.Checked)
		{
			SelectedTextColor = StringTable2.GetString(1198094378);
		}
		else if (TextColorRadio3.Checked)
		{
			SelectedTextColor = StringTable2.GetString(1198094399);
		}
		else if (TextColorRadio4.Checked)
		{
			SelectedTextColor = StringTable2.GetString(1198094385);
		}
		else if (TextColorRadio5.Checked)
		{
			SelectedTextColor = StringTable2.GetString(1198094341);
		}
		else if (TextColorRadio6.Checked)
		{
			SelectedTextColor = StringTable2.GetString(1198126240);
		}
		else if (TextColorRadio7.Checked)
		{
			SelectedTextColor = StringTable2.GetString(1198094573);
		}
		else if (TextColorRadio8.Checked)
		{
			SelectedTextColor = StringTable2.GetString(1198094566);
		}
		// The colour is stored under the same section key as the window values above.
		AppState.Settings.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198126294), SelectedTextColor);
		// Save failures are swallowed so Shutdown and the exit log line still run.
		try
		{
			AppState.Settings.Save();
			AppState.SaveGameSettings(AppState.GameId);
		}
		catch
		{
		}
		AppState.Shutdown();
		AppState.Logger.WriteLine("Exiting SyveRel version " + Messages.Version);
	}

	/// <summary>
	/// Every key is suppressed on the list so it never moves the list's selection. Ctrl+Space
	/// switches between the room and the lobby views, depending on which button is visible. Other
	/// keys are forwarded to InputBox.
	/// </summary>
	public void HandleListKeyDown(object o, KeyEventArgs kea)
	{
		kea.SuppressKeyPress = true;
		kea.Handled = true;
		if (kea.Control && kea.KeyCode == Keys.Space)
		{
			if (GameRoomButton.Visible)
			{
				SwitchToChannelTarget(null, null);
			}
			else if (LobbyButton.Visible)
			{
				SwitchToHomeTarget(null, null);
			}
		}
		else
		{
			// Single-character key names are letters, typed upper case with Shift; digit keys
			// (D0-D9, NumPad0-9) type their last character. Longer names such as "Space" or
			// "Return", and keys with Control or Alt, are not typed.
			string key = kea.KeyCode.ToString();
			// Example: D5 gives "D5", which is trimmed to "5". With Shift held it stays "D5", is
			// two characters long and is not typed. A gives "a", or "A" with Shift.
			if (!kea.Shift && (kea.KeyCode >= Keys.D0 && kea.KeyCode <= Keys.D9 || kea.KeyCode >= Keys.NumPad0 && kea.KeyCode <= Keys.NumPad9))
			{
				key = key.Substring(key.Length - 1);
			}
			if (key.Length == 1 && !kea.Control && !kea.Alt)
			{
				InputBox.Text += kea.Shift ? key : key.ToLower();
				AppState.PlaySound("PressingTextBox");
			}
			// KeyData includes modifiers, so Shift+Back becomes "Back, Shift" and does not delete.
			// An empty InputBox is left alone.
			if (kea.KeyData.ToString() == "Back" && InputBox.Text.Length > 0)
			{
				InputBox.Text = InputBox.Text.Substring(0, InputBox.Text.Length - 1);
			}
		}
		// Moving the caret to the end keeps later keystrokes appending, both here and in InputBox
		// itself.
		InputBox.Select();
		InputBox.SelectionStart = InputBox.Text.Length;
	}

	public void OnListBoxEnter(object o, EventArgs ea)
	{
		((ListBox)o).Select();
		// Clearing the flag stops a drag that ended outside the list from resizing it on the next
		// move.
		IsDragging = false;
	}

	/// <summary>
	/// There are three outcomes. With no session, an error sound plays and a notice goes to both
	/// chat lists. With 8 or more participants, only the refusal sound plays. Otherwise SetupForm
	/// opens modally.
	/// </summary>
	public void OnAddClick(object o, EventArgs ea)
	{
		InputBox.Select();
		if (!AppState.SessionActive)
		{
			AppState.PlaySound("UncheckAll");
			AppendLine(LobbyChatList, "[code]" + Messages.NoSessionMessage, false);
			AppendLine(RoomChatList, "[code]" + Messages.NoSessionMessage, false);
		}
		else if (AppState.Participants.Count > 7)
		{
			AppState.PlaySound("UncheckAll");
		}
		else
		{
			AppState.PlaySound("CheckAll");
			using (SetupForm setupForm = new SetupForm())
			{
				setupForm.ShowDialog(this);
			}
		}
	}

	/// <summary>
	/// The resize zone is the right strip as wide as a scroll bar plus 4 pixels. Example: a
	/// 200-wide list with a 17-pixel scroll bar shows the resize cursor from X=179. Outside the
	/// zone the cursor resets only when not dragging, so a drag that leaves the strip keeps
	/// resizing.
	/// </summary>
	public void OnListBoxMouseMove(object o, MouseEventArgs mea)
	{
		ListBox listBox = (ListBox)o;
		if (mea.X >= listBox.Width - (SystemInformation.VerticalScrollBarWidth + 4))
		{
			if (listBox.Cursor != Cursors.SizeWE)
			{
				listBox.Cursor = Cursors.SizeWE;
			}
		}
		else if (!IsDragging && listBox.Cursor != Cursors.Default)
		{
			listBox.Cursor = Cursors.Default;
		}
		// Resizing happens only while the resize cursor is shown and IsDragging marks a drag, which
		// the splitter mouse-up and list entry clear.
		if (listBox.Cursor == Cursors.SizeWE && IsDragging)
		{
			ResizeList(listBox, mea.X);
		}
	}

	public void OnSplitterMouseUp(object o, MouseEventArgs mea)
	{
		IsDragging = false;
	}

	/// <summary>
	/// Only RoomList and LobbyChatList are resized; for any other list only the reload and repaint
	/// run. Widths below 100, or any that would leave a neighbouring list under 100 pixels, are
	/// ignored.
	/// </summary>
	public void ResizeList(ListBox lb, int wNew)
	{
		if (lb == RoomList)
		{
			// Example: RoomList at X=6 and UserList at X=600 accept widths from 100 to 494,
			// leaving at least 100 pixels up to UserList.
			if (wNew + lb.Location.X + 100 > UserList.Location.X || wNew < 100)
			{
				return;
			}
			lb.Width = wNew;
			// LobbyChatList follows 6 pixels after RoomList's new edge and stretches to end 6
			// pixels before UserList.
			LobbyChatList.Location = new Point(lb.Bounds.X + lb.Width + 6, LobbyChatList.Location.Y);
			LobbyChatList.Width = UserList.Location.X - 6 - LobbyChatList.Location.X;
		}
		else if (lb == LobbyChatList)
		{
			Point rightListLocation = new Point(lb.Bounds.X + wNew + 6, UserList.Location.Y);
			// UserList takes the space left between LobbyChatList's new edge plus 6 and the form's
			// client edge, less two frame borders and a 10-pixel margin.
			int rightWidth = Width - SystemInformation.FrameBorderSize.Width * 2 - 10 - rightListLocation.X;
			if (rightWidth < 100 || wNew < 100)
			{
				return;
			}
			lb.Width = wNew;
			UserList.Location = rightListLocation;
			UserList.Width = rightWidth;
		}
		LobbyChatList.ReloadItems();
		// Repainting the form redraws the borders at the lists' new bounds.
		Refresh();
	}

	/// <summary>
	/// Only LobbyChatList has the resize strip. On other lists, and on the rest of LobbyChatList,
	/// the cursor becomes a hand over items whose formatting-stripped, lower-cased text mentions a
	/// .gif, .png, .jpg or .htm name.
	/// </summary>
	public void OnItemListMouseMove(object o, MouseEventArgs mea)
	{
		SortedListBox listBox = (SortedListBox)o;
		if (listBox == LobbyChatList && mea.X >= listBox.Width - (SystemInformation.VerticalScrollBarWidth + 4))
		{
			if (listBox.Cursor != Cursors.SizeWE)
			{
				listBox.Cursor = Cursors.SizeWE;
			}
		}
		else
		{
			int index = listBox.IndexFromPoint(mea.X, mea.Y);
			// IndexFromPoint returns -1 over empty space below the last item, so the item lookup
			// is skipped there.
			if (index >= listBox.Items.Count || index == -1 || listBox.Items[index] == null)
			{
				return;
			}
			string text = AppState.StripFormatting(listBox.Items[index].ToString().ToLower());
			if (text.Contains(".gif") || text.Contains(".png") || text.Contains(".jpg") || text.Contains(".htm"))
			{
				if (listBox.Cursor != Cursors.Hand && !IsDragging)
				{
					listBox.Cursor = Cursors.Hand;
				}
			}
			else if (listBox.Cursor != Cursors.Default && !IsDragging)
			{
				listBox.Cursor = Cursors.Default;
			}
		}
		if (listBox == LobbyChatList && listBox.Cursor == Cursors.SizeWE && IsDragging)
		{
			ResizeList(listBox, mea.X);
		}
	}

	public void UpdateCheckBoxImage(object o, EventArgs ea)
	{
		CheckBox checkBox = (CheckBox)o;
		if (checkBox.Checked)
		{
			checkBox.Image = Resources2.GetBitmapResource20();
		}
		else
		{
			checkBox.Image = Resources2.GetBitmapResource6();
		}
	}

	/// <summary>
	/// For a player who is not host of the current channel, Checked is flipped back; when the box
	/// checks itself on click, this undoes the user's change. The host only hears a sound, and the
	/// change the click made stands.
	/// </summary>
	public void ToggleCheckBox(object o, EventArgs ea)
	{
		if (AppState.IsHost(AppState.PlayerName, AppState.ChannelName))
		{
			AppState.PlaySound("CheckAll");
		}
		else
		{
			((CheckBox)o).Checked = !((CheckBox)o).Checked;
		}
		InputBox.Select();
	}

	public void FocusInputBox(object o, EventArgs ea)
	{
		InputBox.Select();
	}

	public void OnColorRadioChecked(object o, EventArgs ea)
	{
		RadioButton radioButton = (RadioButton)o;
		// Unchecking the previous radio also raises this event, so only the newly checked button
		// is handled.
		if (!radioButton.Checked)
		{
			return;
		}
		if (radioButton == TextColorRadio1)
		{
			InputBox.ForeColor = BaseColor;
			AppState.TextColorName = StringTable2.GetString(1198071444);
			return;
		}
		if (radioButton == TextColorRadio2)
		{
			InputBox.ForeColor = AlertColor;
			AppState.TextColorName = StringTable2.GetString(1198094539);
			return;
		}
		if (radioButton == TextColorRadio3)
		{
			InputBox.ForeColor = InfoColor;
			AppState.TextColorName = StringTable2.GetString(1198094531);
			return;
		}
		if (radioButton == TextColorRadio4)
		{
			InputBox.ForeColor = SuccessColor;
			AppState.TextColorName = StringTable2.GetString(1198094555);
			return;
		}
		if (radioButton == TextColorRadio5)
		{
			InputBox.ForeColor = TierColorOrange;
			AppState.TextColorName = StringTable2.GetString(1198094547);
			return;
		}
		if (radioButton == TextColorRadio6)
		{
			InputBox.ForeColor = HighlightColor;
			AppState.TextColorName = StringTable2.GetString(1198094507);
			return;
		}
		if (radioButton == TextColorRadio7)
		{
			InputBox.ForeColor = MutedColor;
			AppState.TextColorName = StringTable2.GetString(1198094499);
			return;
		}
		if (radioButton == TextColorRadio8)
		{
			InputBox.ForeColor = FallbackColor;
			AppState.TextColorName = StringTable2.GetString(1198094523);
		}
	}

	/// <summary>
	/// Builds the path of today's log file. The path is AppPath, the data and logs folders,
	/// LogPrefix, the date formatted with the table string, and ".txt". AppPath is concatenated
	/// directly, so it must end with a separator. A missing file does nothing, and a start error is
	/// shown in the list that raised the event.
	/// </summary>
	public void OpenLogFile(object o, EventArgs ea)
	{
		SortedListBox listBox = (SortedListBox)o;
		string logPath = AppState.AppPath + Path.Combine(Messages.DataFolder, Messages.LogsFolder) + Path.DirectorySeparatorChar + AppState.LogPrefix + DateTime.Now.ToString(StringTable2.GetString(1198124115)) + ".txt";
		if (File.Exists(logPath))
		{
			try
			{
				Process.Start(logPath);
			}
			catch (Exception ex)
			{
				AppendLine(listBox, "[code]" + Messages.ErrorTitle + " " + ex.Message, false);
			}
		}
	}

	public void OnReloadClick(object o, EventArgs ea)
	{
		if (AppState.IsHost(AppState.PlayerName, AppState.ChannelName))
		{
			AppState.Reload();
		}
	}

	public void OpenAllListed(object o, EventArgs ea)
	{
		AppState.PlaySound("CheckAll");
		// The lock keeps other threads from changing LinkList while it is enumerated. A link that
		// fails to open is skipped and the rest are still tried.
		lock (AppState.LinkList)
		{
			foreach (string link in AppState.LinkList)
			{
				Uri uri;
				if (!TryGetWebUri(link, out uri))
				{
					continue;
				}
				try
				{
					Process.Start(uri.AbsoluteUri);
				}
				catch
				{
				}
			}
		}
		InputBox.Select();
	}

	private static bool TryGetWebUri(string link, out Uri uri)
	{
		if (!Uri.TryCreate(link, UriKind.Absolute, out uri) && !Uri.TryCreate("http://" + link, UriKind.Absolute, out uri))
		{
			return false;
		}
		return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
	}

	public void SuppressEnterKey(object o, KeyPressEventArgs kpea)
	{
		// Marking Enter handled stops the control from acting on the key itself.
		if (kpea.KeyChar == '\r')
		{
			kpea.Handled = true;
		}
	}

	/// <summary>
	/// Acts only on a right click with a MapCombo entry of at least seven semicolon-separated
	/// fields. ListingItem supplies the folder and file name under GameDirectory.
	/// </summary>
	private void OnListItemRightClick(object o, MouseEventArgs mea)
	{
		if (mea.Button != MouseButtons.Right)
		{
			return;
		}
		if (MapCombo.SelectedIndex == -1 || MapCombo.SelectedItem == null || MapCombo.SelectedItem.ToString().Split(';').Length < 7)
		{
			return;
		}
		ListingItem item = new ListingItem(AppState.MainWindow.MapCombo.SelectedItem.ToString());
		string filePath = AppState.GameDirectory + item.FolderPath + item.FileName;
		if (AppState.GameId.StartsWith(AppState.PrimaryGame))
		{
			// Without the viewer executable in the game folder, a download is started and the item
			// is not opened this time.
			if (!File.Exists(AppState.GameDirectory + "MIX.NET"))
			{
				new DownloadForm(AppState.DownloadUrl + "MIX.NET", AppState.GameDirectory + "MIX.NET", true).Show();
				return;
			}
			string fileName = Path.GetFileName(filePath);
			string tempFolder = AppState.GameDirectory + "SyveRelMixTempFolder" + Path.DirectorySeparatorChar;
			string tempCopy = tempFolder + new Random().Next(10000000, 99999999) + ".mix";
			try
			{
				// The temp folder is removed on each call, so copies from earlier clicks do not
				// pile up. An error, such as the folder not existing, is ignored.
				Directory.Delete(tempFolder, recursive: true);
			}
			catch
			{
			}
			try
			{
				// File names longer than 20 characters are copied to an 8-digit random name with a
				// .mix extension, and the copy is opened. Example: "abc.mix" has 7 characters and
				// is opened in place.
				if (fileName.Length > 20)
				{
					if (!Directory.Exists(tempFolder))
					{
						Directory.CreateDirectory(tempFolder);
					}
					File.Copy(filePath, tempCopy);
					filePath = tempCopy;
				}
				ProcessStartInfo processStartInfo = new ProcessStartInfo();
				processStartInfo.FileName = AppState.GameDirectory + "MIX.NET";
				processStartInfo.WorkingDirectory = AppState.GameDirectory;
				processStartInfo.Arguments = "\"" + filePath + "\"";
				Process.Start(processStartInfo);
			}
			catch (Exception ex)
			{
				AppState.MainWindow.AppendLine(AppState.MainWindow.RoomChatList, "[code]" + ex.Message, false);
			}
		}
		else if (File.Exists(filePath))
		{
			FileViewerForm viewer = new FileViewerForm(filePath);
			viewer.Show();
		}
	}

	/// <summary>
	/// Opens the selected entry in the editing tool that matches GameId. The entry's file path is
	/// fields 0 and 1 of the entry, and nothing happens if that file is missing. A missing tool
	/// leads to a Yes/No prompt that can start its download.
	/// </summary>
	public void LaunchSelectedItem(object o, EventArgs ea)
	{
		if (MapCombo.SelectedIndex == -1 || MapCombo.SelectedItem == null || MapCombo.SelectedItem.ToString().Split(';').Length < 7)
		{
			return;
		}
		string itemName = AppState.GameDirectory + MapCombo.SelectedItem.ToString().Split(';')[0] + MapCombo.SelectedItem.ToString().Split(';')[1];
		if (File.Exists(itemName))
		{
			string mixToolFolder = AppState.AppPath + Path.Combine(Messages.DataFolder, Messages.ToolsFolder) + Path.DirectorySeparatorChar + Messages.MixToolFolder + Path.DirectorySeparatorChar;
			string mapEditorFolder = AppState.AppPath + Path.Combine(Messages.DataFolder, Messages.ToolsFolder) + Path.DirectorySeparatorChar + Messages.MapEditorFolder + Path.DirectorySeparatorChar;
			string scenarioToolFolder = AppState.AppPath + Path.Combine(Messages.DataFolder, Messages.ToolsFolder) + Path.DirectorySeparatorChar + Messages.ScenarioToolFolder + Path.DirectorySeparatorChar;
			if (AppState.GameId.StartsWith(AppState.PrimaryGame))
			{
				if (!File.Exists(mixToolFolder + Messages.MixToolExe))
				{
					using Form owner = new Form
					{
						TopMost = true
					};
					if (MessageBox.Show(owner, string.Format(Messages.MissingToolFormat, Messages.MissingToolArg), Messages.MissingToolTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						new DownloadForm(AppState.DownloadUrl + "XCC_Retro.exe", AppState.AppPath + "XCC_Retro.exe", true).Show();
					}
				}
				else
				{
					try
					{
						ProcessStartInfo processStartInfo = new ProcessStartInfo(mixToolFolder + Messages.MixToolExe);
						processStartInfo.WorkingDirectory = mixToolFolder;
						processStartInfo.Arguments = "\"" + itemName + "\"";
						Process.Start(processStartInfo);
					}
					catch (Exception ex)
					{
						using Form owner = new Form
						{
							TopMost = true
						};
						MessageBox.Show(owner, ex.Message, Messages.ErrorTitle);
					}
				}
				return;
			}
			if (AppState.GameId.StartsWith(AppState.SecondaryGame))
			{
				if (!File.Exists(mapEditorFolder + Messages.MapEditorExe))
				{
					using Form owner = new Form
					{
						TopMost = true
					};
					if (MessageBox.Show(owner, string.Format(Messages.MissingToolFormat, Messages.MissingToolArg), Messages.MissingToolTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						new DownloadForm(AppState.DownloadUrl + "FinalSun.exe", AppState.AppPath + "FinalSun.exe", true).Show();
					}
				}
				else
				{
					try
					{
						ProcessStartInfo processStartInfo = new ProcessStartInfo(mapEditorFolder + Messages.MapEditorExe);
						processStartInfo.WorkingDirectory = mapEditorFolder;
						processStartInfo.Arguments = "\"" + itemName + "\"";
						Process.Start(processStartInfo);
					}
					catch (Exception ex)
					{
						using Form owner = new Form
						{
							TopMost = true
						};
						MessageBox.Show(owner, ex.Message, Messages.ErrorTitle);
					}
				}
				return;
			}
			if (AppState.GameId.StartsWith(AppState.TertiaryGame))
			{
				if (!File.Exists(scenarioToolFolder + Messages.ScenarioToolExe))
				{
					using (Form owner = new Form
					{
						TopMost = true
					})
					{
						if (MessageBox.Show(owner, string.Format(Messages.MissingToolFormat, Messages.MissingToolArg), Messages.MissingToolTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							new DownloadForm(AppState.DownloadUrl + "SunUngulateWWIIStarter.exe", AppState.AppPath + "SunUngulateWWIIStarter.exe", true).Show();
						}
						return;
					}
				}
				// The third game's tool runs on a background thread with en-US culture, because
				// RunExtractionTool waits for the process to exit and would otherwise block the
				// window.
				ThreadStart start = delegate
				{
					RunExtractionTool(itemName);
				};
				Thread thread = new Thread(start);
				thread.IsBackground = true;
				thread.CurrentCulture = new CultureInfo("en-US");
				thread.CurrentUICulture = new CultureInfo("en-US");
				thread.Start();
			}
		}
	}

	/// <summary>
	/// Every .ini file beside the item is deleted first, with failures ignored. The tool is then
	/// run with the item path, the game folder and a project name, which is the item's base name
	/// plus ".mpj" (for example "a.map" gives "a.mpj"). After the tool exits, the file named by the
	/// project name plus a suffix in the item's folder is opened.
	/// </summary>
	public void RunExtractionTool(string path)
	{
		string directoryName = Path.GetDirectoryName(path);
		foreach (string iniFile in Directory.GetFiles(directoryName, "*.ini"))
		{
			try
			{
				File.Delete(iniFile);
			}
			catch
			{
			}
		}
		string toolFolder = AppState.AppPath + Path.Combine(Messages.DataFolder, Messages.ToolsFolder) + Path.DirectorySeparatorChar + Messages.ScenarioToolFolder + Path.DirectorySeparatorChar;
		string projectFileName = Path.GetFileNameWithoutExtension(Path.GetFileName(path)) + ".mpj";
		string gameFolder = AppState.GameDirectory;
		// A trailing backslash is removed because, before the closing quote, it would escape that
		// quote when the tool parses its command line.
		if (gameFolder.EndsWith("\\"))
		{
			gameFolder = gameFolder.Substring(0, gameFolder.Length - 1);
		}
		try
		{
			ProcessStartInfo processStartInfo = new ProcessStartInfo(toolFolder + Messages.ScenarioToolExe);
			processStartInfo.WorkingDirectory = toolFolder;
			processStartInfo.Arguments = "\"" + path + "\" \"" + gameFolder + "\" \"" + projectFileName + "\"";
			Process.Start(processStartInfo).WaitForExit();
			Process.Start(directoryName + Path.DirectorySeparatorChar + projectFileName + StringTable2.GetString(1198123240));
		}
		catch (Exception ex)
		{
			using Form owner = new Form
			{
				TopMost = true
			};
			MessageBox.Show(owner, ex.Message, Messages.ErrorTitle);
		}
	}

	/// <summary>
	/// AutoStartCheck is shown exactly while the sender is checked.
	/// </summary>
	public void OnOptionToggled(object o, EventArgs ea)
	{
		if (((CheckBox)o).Checked)
		{
			AutoStartCheck.Visible = true;
		}
		else
		{
			AutoStartCheck.Visible = false;
		}
	}

	public void OnSendSelectionClick(object o, EventArgs ea)
	{
		// The channel state is refreshed before the selection is saved for the same channel.
		AppState.Logger.Write(StringTable2.GetString(1198073541) + AppState.ChannelName + StringTable2.GetString(1198123261));
		RefreshChannelState(AppState.ChannelName);
		SaveSelection(AppState.ChannelName);
	}

	/// <summary>
	/// Marks a session active, adds the local player as a participant with random placeholder
	/// fields, and resets session state. It then takes checksums of two data files and the
	/// executable; the data file names depend on whether GameId starts with PrimaryGame. Finally it
	/// switches the UI from the lobby to a fresh room that this player hosts.
	/// </summary>
	public void StartNewSession()
	{
		AppState.SessionActive = true;
		lock (AppState.Participants)
		{
			AppState.Participants.Add(new RecordTypes.LineRecord(AppState.GetDisplayName(AppState.PlayerName), Messages.RandomText, Messages.RandomText, Messages.RandomText, Messages.RandomText));
		}
		ScanTextBox.Text = string.Empty;
		ResetSessionState();
		string firstFile = AppState.GameId.StartsWith(AppState.PrimaryGame) ? Messages.PrimaryDataFile1 : Messages.AlternateDataFile1;
		string secondFile = AppState.GameId.StartsWith(AppState.PrimaryGame) ? Messages.PrimaryDataFile2 : Messages.AlternateDataFile2;
		AppState.FirstDataChecksum = AppState.ComputeChecksum(new string[1] { AppState.GameDirectory + firstFile }, null);
		AppState.SecondDataChecksum = AppState.ComputeChecksum(new string[1] { AppState.GameDirectory + secondFile }, null);
		AppState.ExecutableChecksum = AppState.ComputeChecksum(new string[1] { AppState.GameDirectory + AppState.ExecutableName }, null);
		AutoStartCheck.Visible = false;
		PopulateColourList();
		StartPositionCombo.SelectedIndex = 8;
		TeamCombo.SelectedIndex = 4;
		SideCombo.SelectedIndex = 0;
		PlayerColorCombo.SelectedIndex = 0;
		// Rng.Next excludes its upper bound, so the seed ranges from int.MinValue to int.MaxValue
		// minus one.
		AppState.SessionSeed = AppState.Rng.Next(int.MinValue, int.MaxValue).ToString();
		// Example: GameId "X", PlayerName "P1" and a random 42 give the prefix followed by
		// "X_P1_42". The random part ranges from 0 to 99999998.
		AppState.ChannelName = $"{StringTable2.GetString(1198064145)}{AppState.GameId}_{AppState.PlayerName}_{AppState.Rng.Next(0, 99999999)}";
		AppState.HostName = AppState.ChannelName;
		lock (AppState.JoinedChannels)
		{
			// Both the new channel and the player's own name are recorded as joined.
			AppState.JoinedChannels.Add(AppState.ChannelName);
			AppState.JoinedChannels.Add(AppState.PlayerName);
		}
		RoomList.Visible = false;
		LaunchButton.Visible = true;
		NewButton.Visible = false;
		SettingsButton.Visible = false;
		JoinButton.Visible = false;
		OpenLinksButton.Visible = false;
		if (AppState.GameId.StartsWith(AppState.PrimaryGame))
		{
			MapButton.Visible = true;
		}
		if (AppState.GameId.StartsWith(AppState.PrimaryGame) || AppState.GameId.StartsWith(AppState.TertiaryGame))
		{
			AddComputerButton.Visible = true;
		}
		SetMenuVisibility(true);
		SetControlsEnabled(true);
		lock (AppState.Slots)
		{
			// Every slot is reset to its default value so the new room starts with empty slots.
			Array.Clear(AppState.Slots, 0, AppState.Slots.Length);
		}
		UserList.Visible = false;
		RoomChatList.Visible = true;
		LobbyChatList.Visible = false;
		Refresh();
	}
}
