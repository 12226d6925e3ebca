/*
 * Prepares and starts one game session from the lobby state held in AppState and the per-player
 * records passed in. When the game is networked, IsHost is true and there are several players, it
 * first gets a list of numbers, either from a local UdpKeepAlive or from a tunnel web request with
 * one retry and a fallback address, and writes them into the records. It then writes a spawn INI
 * that holds the player, the game-family options, the other players, the extra players, the
 * alliances and the start positions. Next it copies the chosen map, compares file checksums,
 * starts the game executable and records its process id. Last, it saves the lobby settings and
 * starts a background thread that waits for the games to exit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Stateless holder for the launch routine; everything it reads or changes lives in AppState and
/// the main window.
/// </summary>
public static class GameLauncher
{
	/// <summary>
	/// Runs on the lobby's launch action and returns early after reporting on any step that cannot
	/// be recovered from. gameOptions holds one record per lobby slot, and slots whose Key is null
	/// are empty and skipped throughout. Record fields are used by position: Category holds the
	/// side, Value the color, Note an address, Remark the number taken from the reply, Detail the
	/// start position and Owner the team.
	/// </summary>
	public static void UpdateAndLaunch(RecordTypes.LineRecord[] gameOptions)
	{
		// The create-game window is closed before any network or file work, so it is gone even
		// when a later step fails and returns.
		AppState.CreateGameWindow.Close();
		// Only the networked case where IsHost is true and more than one player is present fetches
		// numbers; local games and solo hosts skip straight to file preparation.
		if (!AppState.IsLocalGame && AppState.IsHost(AppState.PlayerName, AppState.HostName) && AppState.PlayerCount > 1)
		{
			string[] seeds = null;
			if (AppState.UseLocalRandom)
			{
				// In the local mode the tunnel is replaced by the local address and the port
				// becomes 50000, the same value given to UdpKeepAlive, so the INI later points at
				// this machine.
				int maximumValue = 50000;
				UdpKeepAlive udpKeepAlive = new UdpKeepAlive(maximumValue);
				// One value is requested for each player, and each is turned into text so that
				// both branches fill seeds in the same string form.
				List<short> values = udpKeepAlive.NextValues(AppState.PlayerCount);
				AppState.TunnelAddress = AppState.LocalAddress;
				AppState.TunnelPort = maximumValue.ToString();
				seeds = new string[values.Count];
				for (int i = 0; i < values.Count; i++)
				{
					seeds[i] = values[i].ToString();
				}
			}
			else
			{
				// The request address is built from the current tunnel address, the tunnel port
				// and the player count. It is rebuilt further down after the fallback address and
				// port are put in place.
				string url = StringTable2.GetString(1198070110) + AppState.TunnelAddress + StringTable2.GetString(1198070060) + AppState.TunnelPort + StringTable2.GetString(1198070052) + AppState.PlayerCount;
				try
				{
					using (TimeoutWebClient client = new TimeoutWebClient())
					{
						using (Stream stream = client.OpenRead(url))
						{
							using (StreamReader streamReader = new StreamReader(stream))
							{
								// The reply body has two table strings removed and is split on
								// commas. The first part becomes the server game id and the rest
								// are handed out to the players.
								seeds = streamReader.ReadToEnd().Replace(StringTable2.GetString(1198070028), string.Empty).Replace(StringTable2.GetString(1198070020), string.Empty).Split(new char[] { ',' });
							}
						}
					}
				}
				catch
				{
					// The first failure waits one second and repeats the same request unchanged,
					// before the fallback tunnel is tried.
					Thread.Sleep(1000);
					try
					{
						using (TimeoutWebClient client = new TimeoutWebClient())
						{
							using (Stream stream = client.OpenRead(url))
							{
								using (StreamReader streamReader = new StreamReader(stream))
								{
									seeds = streamReader.ReadToEnd().Replace(StringTable2.GetString(1198070028), string.Empty).Replace(StringTable2.GetString(1198070020), string.Empty).Split(new char[] { ',' });
								}
							}
						}
					}
					catch
					{
						// A throwaway top-most form is used as the owner so the notice appears
						// above the game and lobby windows.
						using (Form form = new Form())
						{
							form.TopMost = true;
							MessageBox.Show(form, Messages.TunnelFallbackNotice);
						}
						// The fallback address and port are written back into AppState, so both
						// the INI and the later host summary use them.
						AppState.TunnelAddress = AppState.FallbackTunnelAddress;
						AppState.TunnelPort = AppState.FallbackTunnelPort;
						url = StringTable2.GetString(1198070110) + AppState.TunnelAddress + StringTable2.GetString(1198070060) + AppState.TunnelPort + StringTable2.GetString(1198070052) + AppState.PlayerCount;
						try
						{
							using (TimeoutWebClient client = new TimeoutWebClient())
							{
								using (Stream stream = client.OpenRead(url))
								{
									using (StreamReader streamReader = new StreamReader(stream))
									{
										seeds = streamReader.ReadToEnd().Replace(StringTable2.GetString(1198070028), string.Empty).Replace(StringTable2.GetString(1198070020), string.Empty).Split(new char[] { ',' });
									}
								}
							}
						}
						catch (Exception ex)
						{
							// When all three attempts fail, the error goes out on the connection
							// and into lobby chat, the lobby stops, a sound plays and launch ends
							// before any file is touched.
							AppState.Connection.WriteLine(StringTable2.GetString(1198073541) + AppState.ChannelName + StringTable2.GetString(1198070044) + ex.Message + StringTable2.GetString(1198096043) + AppState.TunnelAddress);
							AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198070256) + ex.Message, false);
							AppState.MainWindow.OnStopClicked(null, null);
							AppState.PlaySound(StringTable2.GetString(1198096087));
							return;
						}
					}
				}
			}
			// seeds[0] must parse as an integer, or this throws. The loop also assumes gameOptions
			// has at least seeds.Length - 1 filled entries. For example, a reply of "17,a,b" gives
			// game id 17 and sets the first two filled records.
			AppState.ServerGameId = Convert.ToInt32(seeds[0]);
			// slot walks gameOptions apart from j, so that reply values land only in filled slots,
			// in array order.
			int slot = 0;
			for (int j = 1; j < seeds.Length; j++)
			{
				// Empty slots take no value, so each player keeps the next number in order.
				while (gameOptions[slot].Key == null)
				{
					slot++;
				}
				// Every filled slot that gets a reply value also has its Note set to the same
				// table string. That string is written later as the player's address entry.
				gameOptions[slot].Note = StringTable2.GetString(1198070180);
				gameOptions[slot++].Remark = seeds[j];
			}
		}
		// Any old spawn INI is removed first. A failed delete is treated as fatal: it is reported
		// with the game directory removed from the message, the lobby stops and the error is
		// shown.
		try
		{
			if (File.Exists(AppState.GameDirectory + Messages.SpawnIniFile))
			{
				File.Delete(AppState.GameDirectory + Messages.SpawnIniFile);
			}
		}
		catch (Exception ex)
		{
			AppState.Connection.WriteLine(StringTable2.GetString(1198073541) + AppState.ChannelName + StringTable2.GetString(1198070202) + ex.Message.Replace(AppState.GameDirectory, string.Empty));
			AppState.MainWindow.OnStopClicked(null, null);
			AppState.PlaySound(StringTable2.GetString(1198096087));
			using (Form form = new Form())
			{
				form.TopMost = true;
				MessageBox.Show(form, ex.Message);
			}
			return;
		}
		// When IsHost is true, a summary of the local player and every filled record is sent to
		// the other players. It uses the same format string for each entry and is prefixed with
		// the tunnel address and port.
		if (AppState.IsHost(AppState.PlayerName, AppState.HostName))
		{
			string summary = AppState.TunnelAddress + StringTable2.GetString(1198070060) + AppState.TunnelPort + string.Format(StringTable2.GetString(1198070168), new object[]
			{
				AppState.PlayerName,
				AppState.SideIndex,
				AppState.ColorIndex,
				AppState.IsLocalGame ? AppState.LocalAddress : StringTable2.GetString(1198070180),
				AppState.IsLocalGame ? AppState.LocalGameId : AppState.ServerGameId,
				AppState.MainWindow.StartPositionCombo.SelectedIndex,
				AppState.MainWindow.TeamCombo.SelectedIndex
			});
			for (int k = 0; k < gameOptions.Length; k++)
			{
				if (gameOptions[k].Key != null)
				{
					summary += string.Format(StringTable2.GetString(1198070168), new object[]
					{
						gameOptions[k].Key,
						gameOptions[k].Category,
						gameOptions[k].Value,
						gameOptions[k].Note,
						gameOptions[k].Remark,
						gameOptions[k].Detail,
						gameOptions[k].Owner
					});
				}
			}
			AppState.Connection.WriteLine(StringTable2.GetString(1198070389) + AppState.HostName + StringTable2.GetString(1198070347) + summary);
		}
		// The section that receives extra players' Value entries depends on the game family: one
		// table string for PrimaryGame ids and another for every other id.
		string extraValueSection = AppState.GameId.StartsWith(AppState.PrimaryGame) ? StringTable2.GetString(1198070307) : StringTable2.GetString(1198070353);
		// The INI is built in memory and written only by the Save call further down, so an early
		// return before that point leaves no spawn file on disk.
		IniFile iniFile = new IniFile(AppState.GameDirectory + Messages.SpawnIniFile, false, ConfigFileFormat.Ini, Encoding.Default);
		iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198070284), AppState.PlayerName);
		// These six key names are the defaults. Only the SecondaryGame branch replaces them, and
		// they are used later for the address entries, the size entry and four of the check-box
		// entries.
		string addressKey = StringTable2.GetString(1198070273);
		string sizeKey = StringTable2.GetString(1198070296);
		string checkThreeKey = StringTable2.GetString(1198070504);
		string checkOneKey = StringTable2.GetString(1198070519);
		string checkFourKey = StringTable2.GetString(1198070466);
		string checkFiveKey = StringTable2.GetString(1198070446);
		if (AppState.GameId.StartsWith(AppState.PrimaryGame))
		{
			iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198070458), Messages.MapFileName);
			// Side remapping for PrimaryGame: SideCount + 1 gives 0, values above 5 drop by 6, and
			// others rise by 2. For example, if SideCount + 1 is not 7, side 7 becomes 1 and side
			// 3 becomes 5.
			if (AppState.SideIndex == AppState.SideCount + 1)
			{
				iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198070411), 0);
			}
			else if (AppState.SideIndex > 5)
			{
				iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198070411), AppState.SideIndex - 6);
			}
			else
			{
				iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198070411), AppState.SideIndex + 2);
			}
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070428), AppState.MainWindow.BackupCheck.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070638), AppState.MainWindow.ArchiveCheck.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070646), AppState.MainWindow.CheckEleven.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070598), AppState.MainWindow.CheckTen.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070609), AppState.MainWindow.CheckNine.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070562), AppState.MainWindow.CheckEight.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070528), AppState.MainWindow.CheckFourteen.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070759), AppState.MainWindow.CheckSixteen.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070771), AppState.MainWindow.CheckFifteen.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070745), AppState.MainWindow.CheckNineteen.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070695), AppState.MainWindow.CheckEighteen.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070668), AppState.MainWindow.CheckTwenty.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070684), AppState.ExtraOptionOne);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198068840), AppState.ExtraOptionTwo);
			// This entry is written as true on every PrimaryGame launch, whatever the window
			// state.
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198068812), true);
			int level = 0;
			// The combo index is reversed into a level: index 0 gives 6 and index 6 gives 0. Any
			// index outside 0 to 6, including -1 when nothing is selected, leaves level at 0.
			switch (AppState.MainWindow.CategoryCombo.SelectedIndex)
			{
			case 0:
				level = 6;
				break;
			case 1:
				level = 5;
				break;
			case 2:
				level = 4;
				break;
			case 3:
				level = 3;
				break;
			case 4:
				level = 2;
				break;
			case 5:
				level = 1;
				break;
			case 6:
				level = 0;
				break;
			}
			// A solo game where IsHost is true, or the ForceNonZeroLevel flag, lifts level 0 to 1.
			// So index 6 in a one-player game writes 1, while other levels pass through unchanged.
			if ((AppState.IsHost(AppState.PlayerName, AppState.HostName) && AppState.PlayerCount == 1) || AppState.ForceNonZeroLevel)
			{
				if (level == 0)
				{
					level = 1;
				}
			}
			iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198068821), level);
			iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198068773), AppState.MainWindow.CheckSix.Checked.ToString().Replace(StringTable2.GetString(1198068789), StringTable2.GetString(1198094539)).Replace(StringTable2.GetString(1198068750), StringTable2.GetString(1198071444)));
			// When this box is checked, the entry is set to 6. Otherwise nothing is written here.
			if (AppState.MainWindow.CheckTwentyOne.Checked)
			{
				iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198068738), 6);
			}
		}
		else if (AppState.GameId.StartsWith(AppState.SecondaryGame))
		{
			// SecondaryGame swaps in its own key names for address, size and three of the check
			// entries, and reuses two PrimaryGame names for the others. The side is written
			// without remapping, and the map name is written without its extension.
			addressKey = StringTable2.GetString(1198068974);
			sizeKey = StringTable2.GetString(1198068988);
			checkThreeKey = StringTable2.GetString(1198068943);
			checkOneKey = StringTable2.GetString(1198095524);
			checkFourKey = StringTable2.GetString(1198070504);
			checkFiveKey = StringTable2.GetString(1198070428);
			iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198070411), AppState.SideIndex);
			iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198070458), Path.GetFileNameWithoutExtension(Messages.MapFileName));
			iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198068959), AppState.PlayerCount);
		}
		else if (AppState.GameId.StartsWith(AppState.TertiaryGame))
		{
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198068910), AppState.MainWindow.CheckSix.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198070668), AppState.MainWindow.ArchiveCheck.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198068926), AppState.MainWindow.CheckEleven.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198068874), AppState.MainWindow.BackupCheck.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198068884), AppState.MainWindow.CheckTwo.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198069099), AppState.MainWindow.AutoSaveCheck.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198069119), AppState.MainWindow.CheckThree.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198069066), AppState.MainWindow.CheckOne.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198069078), AppState.MainWindow.CheckFive.Checked);
			iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198069026), AppState.MainWindow.CheckFour.Checked);
			iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198069043), AppState.MainWindow.CheckSeven.Checked ? StringTable2.GetString(1198069017) : StringTable2.GetString(1198071444));
			// TertiaryGame maps only SideCount + 1 to 0 and writes every other side as is, with no
			// shift by 2 or 6.
			if (AppState.SideIndex == AppState.SideCount + 1)
			{
				iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198070411), 0);
			}
			else
			{
				iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198070411), AppState.SideIndex);
			}
			iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198070458), Messages.MapFileName);
			// Same reversed level mapping and solo lift as the PrimaryGame branch. A game id that
			// matches none of the three families writes no level at all.
			int level = 0;
			switch (AppState.MainWindow.CategoryCombo.SelectedIndex)
			{
			case 0:
				level = 6;
				break;
			case 1:
				level = 5;
				break;
			case 2:
				level = 4;
				break;
			case 3:
				level = 3;
				break;
			case 4:
				level = 2;
				break;
			case 5:
				level = 1;
				break;
			case 6:
				level = 0;
				break;
			}
			if ((AppState.IsHost(AppState.PlayerName, AppState.HostName) && AppState.PlayerCount == 1) || AppState.ForceNonZeroLevel)
			{
				if (level == 0)
				{
					level = 1;
				}
			}
			iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198068821), level);
		}
		// These entries are written for every game family. SizeCombo's index is shifted by one, so
		// the first item writes 1 and no selection writes 0.
		iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198069010), AppState.ColorIndex);
		iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198069222), AppState.IsLocalGame ? AppState.LocalGameId : AppState.ServerGameId);
		iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198069243), AppState.Nickname);
		iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198069196), AppState.MainWindow.ExtraText.Text);
		iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198069186), AppState.MainWindow.PathTextBox.Text);
		iniFile.SetInt(StringTable2.GetString(1198071094), sizeKey, AppState.MainWindow.SizeCombo.SelectedIndex + 1);
		iniFile.SetBool(StringTable2.GetString(1198071094), StringTable2.GetString(1198069202), AppState.IsHost(AppState.PlayerName, AppState.HostName));
		iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198069159), AppState.Nickname.Replace(StringTable2.GetString(1198069178), string.Empty));
		// TertiaryGame already wrote these six check states as booleans in its branch; the other
		// families write them here as converted text under the family's key names.
		if (!AppState.GameId.StartsWith(AppState.TertiaryGame))
		{
			iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198068884), AppState.MainWindow.CheckTwo.Checked.ToString().Replace(StringTable2.GetString(1198068789), StringTable2.GetString(1198094539)).Replace(StringTable2.GetString(1198068750), StringTable2.GetString(1198071444)));
			iniFile.SetString(StringTable2.GetString(1198071094), StringTable2.GetString(1198069099), AppState.MainWindow.AutoSaveCheck.Checked.ToString().Replace(StringTable2.GetString(1198068789), StringTable2.GetString(1198094539)).Replace(StringTable2.GetString(1198068750), StringTable2.GetString(1198071444)));
			iniFile.SetString(StringTable2.GetString(1198071094), checkThreeKey, AppState.MainWindow.CheckThree.Checked.ToString().Replace(StringTable2.GetString(1198068789), StringTable2.GetString(1198094539)).Replace(StringTable2.GetString(1198068750), StringTable2.GetString(1198071444)));
			iniFile.SetString(StringTable2.GetString(1198071094), checkOneKey, AppState.MainWindow.CheckOne.Checked.ToString().Replace(StringTable2.GetString(1198068789), StringTable2.GetString(1198094539)).Replace(StringTable2.GetString(1198068750), StringTable2.GetString(1198071444)));
			iniFile.SetString(StringTable2.GetString(1198071094), checkFiveKey, AppState.MainWindow.CheckFive.Checked.ToString().Replace(StringTable2.GetString(1198068789), StringTable2.GetString(1198094539)).Replace(StringTable2.GetString(1198068750), StringTable2.GetString(1198071444)));
			iniFile.SetString(StringTable2.GetString(1198071094), checkFourKey, AppState.MainWindow.CheckFour.Checked.ToString().Replace(StringTable2.GetString(1198068789), StringTable2.GetString(1198094539)).Replace(StringTable2.GetString(1198068750), StringTable2.GetString(1198071444)));
		}
		// Address and port entries go to a separate section only for networked games. In
		// local-random mode a fixed table string replaces the tunnel address.
		if (!AppState.IsLocalGame)
		{
			iniFile.SetString(StringTable2.GetString(1198069170), addressKey, AppState.UseLocalRandom ? StringTable2.GetString(1198069121) : AppState.TunnelAddress);
			iniFile.SetString(StringTable2.GetString(1198069170), StringTable2.GetString(1198069222), AppState.TunnelPort);
		}
		// initialNames keeps the initial value so the code can later detect whether any player name was
		// appended.
		string playerNames = StringTable2.GetString(1198069137);
		string initialNames = playerNames;
		// Four team groups start as null. C# string concatenation treats null as empty, so the
		// first += turns a group into a separator followed by a member token, and later lines
		// split these strings on spaces.
		Dictionary<string, string> alliances = new Dictionary<string, string>();
		alliances.Add(StringTable2.GetString(1198069373), null);
		alliances.Add(StringTable2.GetString(1198069365), null);
		alliances.Add(StringTable2.GetString(1198069325), null);
		alliances.Add(StringTable2.GetString(1198069317), null);
		// participantCount counts the local player as 1 and gains one for each filled record and
		// each extra player added below. The extra players' numbering and the eight-participant
		// cap depend on it.
		int participantCount = 1;
		int localColor = AppState.ColorIndex;
		// Slot 0 belongs to the local player, slot l + 1 to record l, and extra players take the
		// first free slot. Each entry is a color or participant token, a separator, then a start
		// position.
		string[] startPositions = new string[8];
		// Index 8 means no start position was chosen, which leaves slot 0 empty so an extra player
		// can use it.
		if (AppState.MainWindow.StartPositionCombo.SelectedIndex != 8)
		{
			startPositions[0] = localColor.ToString() + StringTable2.GetString(1198096043) + AppState.MainWindow.StartPositionCombo.SelectedIndex.ToString();
		}
		// Indexes 0 to 3 pick one of the four groups; index 4 means no team. The local player
		// joins by color for now, and the color is renumbered further down.
		if (AppState.MainWindow.TeamCombo.SelectedIndex != 4)
		{
			if (AppState.MainWindow.TeamCombo.SelectedIndex == 0)
			{
				alliances[StringTable2.GetString(1198069373)] += StringTable2.GetString(1198096043) + localColor.ToString();
			}
			else if (AppState.MainWindow.TeamCombo.SelectedIndex == 1)
			{
				alliances[StringTable2.GetString(1198069365)] += StringTable2.GetString(1198096043) + localColor.ToString();
			}
			else if (AppState.MainWindow.TeamCombo.SelectedIndex == 2)
			{
				alliances[StringTable2.GetString(1198069325)] += StringTable2.GetString(1198096043) + localColor.ToString();
			}
			else if (AppState.MainWindow.TeamCombo.SelectedIndex == 3)
			{
				alliances[StringTable2.GetString(1198069317)] += StringTable2.GetString(1198096043) + localColor.ToString();
			}
		}
		// Sections are numbered from the array position plus one, so an empty slot leaves a gap.
		// Filled slots 0 and 2, for example, write sections 1 and 3.
		for (int l = 0; l < gameOptions.Length; l++)
		{
			if (gameOptions[l].Key != null)
			{
				iniFile.SetString(StringTable2.GetString(1198069341) + (l + 1).ToString(), StringTable2.GetString(1198070284), gameOptions[l].Key);
				if (AppState.GameId.StartsWith(AppState.PrimaryGame))
				{
					// Category must parse as an integer or Convert.ToInt32 throws. PrimaryGame
					// applies the same side shift as for the local player.
					int side = Convert.ToInt32(gameOptions[l].Category);
					if (side == AppState.SideCount + 1)
					{
						iniFile.SetInt(StringTable2.GetString(1198069341) + (l + 1), StringTable2.GetString(1198070411), 0);
					}
					else if (side > 5)
					{
						iniFile.SetInt(StringTable2.GetString(1198069341) + (l + 1), StringTable2.GetString(1198070411), side - 6);
					}
					else
					{
						iniFile.SetInt(StringTable2.GetString(1198069341) + (l + 1), StringTable2.GetString(1198070411), side + 2);
					}
				}
				else
				{
					int side = Convert.ToInt32(gameOptions[l].Category);
					if (side == AppState.SideCount + 1)
					{
						iniFile.SetInt(StringTable2.GetString(1198069341) + (l + 1), StringTable2.GetString(1198070411), 0);
					}
					else
					{
						iniFile.SetString(StringTable2.GetString(1198069341) + (l + 1), StringTable2.GetString(1198070411), gameOptions[l].Category);
					}
				}
				// Value, Note and Remark are copied as text. Note and Remark carry whatever the
				// seed loop above set, or their earlier contents when that loop did not run.
				iniFile.SetString(StringTable2.GetString(1198069341) + (l + 1), StringTable2.GetString(1198069010), gameOptions[l].Value);
				iniFile.SetString(StringTable2.GetString(1198069341) + (l + 1), addressKey, gameOptions[l].Note);
				iniFile.SetString(StringTable2.GetString(1198069341) + (l + 1), StringTable2.GetString(1198069222), gameOptions[l].Remark);
				// playerNames collects the names of the other players to announce once the game starts.
				playerNames = playerNames + StringTable2.GetString(1198096043) + gameOptions[l].Key;
				// A record adds a start position only when its Detail differs from a table string,
				// and its slot is its own index plus one.
				if (gameOptions[l].Detail != StringTable2.GetString(1198094515))
				{
					startPositions[l + 1] = gameOptions[l].Value + StringTable2.GetString(1198096043) + gameOptions[l].Detail;
				}
				// An Owner equal to this table string, or null, puts the record in no team; any of
				// the four other table strings adds its color to the matching group.
				if (gameOptions[l].Owner != StringTable2.GetString(1198094547))
				{
					string owner = gameOptions[l].Owner;
					if (owner != null)
					{
						if (owner == StringTable2.GetString(1198071444))
						{
							alliances[StringTable2.GetString(1198069373)] += StringTable2.GetString(1198096043) + gameOptions[l].Value;
						}
						else if (owner == StringTable2.GetString(1198094539))
						{
							alliances[StringTable2.GetString(1198069365)] += StringTable2.GetString(1198096043) + gameOptions[l].Value;
						}
						else if (owner == StringTable2.GetString(1198094531))
						{
							alliances[StringTable2.GetString(1198069325)] += StringTable2.GetString(1198096043) + gameOptions[l].Value;
						}
						else if (owner == StringTable2.GetString(1198094555))
						{
							alliances[StringTable2.GetString(1198069317)] += StringTable2.GetString(1198096043) + gameOptions[l].Value;
						}
					}
				}
				participantCount++;
			}
		}
		int extraPlayerCount = 0;
		// The list is locked for the whole loop so that other code locking the same object cannot
		// change it while it is read.
		lock (AppState.ExtraPlayers)
		{
			foreach (RecordTypes.LineRecord player in AppState.ExtraPlayers)
			{
				// Extra players are appended only while fewer than eight total participants are
				// counted, so extras beyond that are silently dropped. participantCount continues numbering
				// after the human players.
				if (participantCount >= 8)
				{
					break;
				}
				participantCount++;
				extraPlayerCount++;
				int value;
				// The kind of an extra player is found by checking whether its Key starts with a
				// table string plus the text of ListModeCombo item 0 or item 1. These give 2 and
				// 1; anything else gives 0.
				if (player.Key.StartsWith(StringTable2.GetString(1198094883) + AppState.MainWindow.ListModeCombo.Items[0].ToString()))
				{
					value = 2;
				}
				else if (player.Key.StartsWith(StringTable2.GetString(1198094883) + AppState.MainWindow.ListModeCombo.Items[1].ToString()))
				{
					value = 1;
				}
				else
				{
					value = 0;
				}
				iniFile.SetInt(StringTable2.GetString(1198069329), StringTable2.GetString(1198069308) + participantCount.ToString(), value);
				// A value equal to RandomText leaves the entry unwritten. Otherwise the mapped
				// code must parse as an integer, and PrimaryGame shifts it by the same minus 6 or
				// plus 2 rule but has no SideCount + 1 case.
				if (player.Category != Messages.RandomText)
				{
					int side = Convert.ToInt32(StringMapper.ToCultureCode(player.Category));
					if (AppState.GameId.StartsWith(AppState.PrimaryGame))
					{
						if (side > 5)
						{
							side -= 6;
						}
						else
						{
							side += 2;
						}
					}
					iniFile.SetInt(StringTable2.GetString(1198069296), StringTable2.GetString(1198069308) + participantCount.ToString(), side);
				}
				if (player.Value != Messages.RandomText)
				{
					iniFile.SetString(extraValueSection, StringTable2.GetString(1198069308) + participantCount.ToString(), StringMapper.ToFallbackCode(player.Value));
				}
				// Detail is stored 1-based and written 0-based, so Detail 3 gives position 2. When
				// all eight slots are taken, the position is dropped without any error.
				if (player.Detail != Messages.RandomText)
				{
					int start = Convert.ToInt32(player.Detail) - 1;
					for (int m = 0; m < startPositions.Length; m++)
					{
						if (startPositions[m] == null)
						{
							startPositions[m] = StringTable2.GetString(1198069308) + participantCount.ToString() + StringTable2.GetString(1198096043) + start.ToString();
							break;
						}
					}
				}
				string owner = player.Owner;
				if (owner != null)
				{
					// Extra players join groups by participant number rather than by color. They
					// use a different prefix and different Owner table strings than the human
					// records use.
					if (owner == StringTable2.GetString(1198094488))
					{
						alliances[StringTable2.GetString(1198069373)] += StringTable2.GetString(1198069279) + participantCount.ToString();
					}
					else if (owner == StringTable2.GetString(1198094480))
					{
						alliances[StringTable2.GetString(1198069365)] += StringTable2.GetString(1198069279) + participantCount.ToString();
					}
					else if (owner == StringTable2.GetString(1198094696))
					{
						alliances[StringTable2.GetString(1198069325)] += StringTable2.GetString(1198069279) + participantCount.ToString();
					}
					else if (owner == StringTable2.GetString(1198094688))
					{
						alliances[StringTable2.GetString(1198069317)] += StringTable2.GetString(1198069279) + participantCount.ToString();
					}
				}
			}
		}
		// Only the extra players that were actually added are counted; players cut off by the
		// eight-participant cap are not included.
		iniFile.SetInt(StringTable2.GetString(1198071094), StringTable2.GetString(1198069266), extraPlayerCount);
		// Colors 0 to 7 are walked in order, and each color held by the local player or a record
		// gets the next participant number. With the local color 2 and one record on color 5, for
		// example, 2 becomes participant 1 and 5 becomes participant 2.
		int participantNumber = 1;
		for (int color = 0; color < 8; color++)
		{
			bool usedByRecord = false;
			for (int recordIndex = 0; recordIndex < gameOptions.Length; recordIndex++)
			{
				if (gameOptions[recordIndex].Value == color.ToString())
				{
					usedByRecord = true;
					break;
				}
			}
			if (AppState.ColorIndex == color || usedByRecord)
			{
				for (int entryIndex = 0; entryIndex < startPositions.Length; entryIndex++)
				{
					// Entries that already start with the participant prefix, which are the extra
					// players' entries, are skipped. Only color-based entries have this color
					// replaced by the participant token.
					if (startPositions[entryIndex] != null && !startPositions[entryIndex].StartsWith(StringTable2.GetString(1198069308)))
					{
						startPositions[entryIndex] = startPositions[entryIndex].Split(' ')[0].Replace(color.ToString(), StringTable2.GetString(1198069308) + participantNumber.ToString()) + StringTable2.GetString(1198096043) + startPositions[entryIndex].Split(' ')[1];
					}
				}
				// Group members added by color are rewritten to participant tokens here, after
				// which every group lists members in one form for the key-writing loop below.
				if (alliances[StringTable2.GetString(1198069373)] != null)
				{
					alliances[StringTable2.GetString(1198069373)] = alliances[StringTable2.GetString(1198069373)].Replace(StringTable2.GetString(1198096043) + color.ToString(), StringTable2.GetString(1198069279) + participantNumber.ToString());
				}
				if (alliances[StringTable2.GetString(1198069365)] != null)
				{
					alliances[StringTable2.GetString(1198069365)] = alliances[StringTable2.GetString(1198069365)].Replace(StringTable2.GetString(1198096043) + color.ToString(), StringTable2.GetString(1198069279) + participantNumber.ToString());
				}
				if (alliances[StringTable2.GetString(1198069325)] != null)
				{
					alliances[StringTable2.GetString(1198069325)] = alliances[StringTable2.GetString(1198069325)].Replace(StringTable2.GetString(1198096043) + color.ToString(), StringTable2.GetString(1198069279) + participantNumber.ToString());
				}
				if (alliances[StringTable2.GetString(1198069317)] != null)
				{
					alliances[StringTable2.GetString(1198069317)] = alliances[StringTable2.GetString(1198069317)].Replace(StringTable2.GetString(1198096043) + color.ToString(), StringTable2.GetString(1198069279) + participantNumber.ToString());
				}
				// A local SideIndex of 9, or 3 in a TertiaryGame, writes a fixed value for this
				// participant in a separate section.
				if (AppState.SideIndex == 9 && AppState.ColorIndex == color)
				{
					iniFile.SetString(StringTable2.GetString(1198069474), StringTable2.GetString(1198069308) + participantNumber.ToString(), StringTable2.GetString(1198069452));
				}
				else if (AppState.GameId.StartsWith(AppState.TertiaryGame) && AppState.SideIndex == 3 && AppState.ColorIndex == color)
				{
					iniFile.SetString(StringTable2.GetString(1198069474), StringTable2.GetString(1198069308) + participantNumber.ToString(), StringTable2.GetString(1198069452));
				}
				// Records on this color get the same entry when their Category equals one of two
				// table strings, the second one checked only for TertiaryGame.
				for (int recordIndex = 0; recordIndex < gameOptions.Length; recordIndex++)
				{
					if (gameOptions[recordIndex].Category == StringTable2.GetString(1198071660) && gameOptions[recordIndex].Value == color.ToString())
					{
						iniFile.SetString(StringTable2.GetString(1198069474), StringTable2.GetString(1198069308) + participantNumber.ToString(), StringTable2.GetString(1198069452));
					}
					else if (AppState.GameId.StartsWith(AppState.TertiaryGame) && gameOptions[recordIndex].Category == StringTable2.GetString(1198094555) && gameOptions[recordIndex].Value == color.ToString())
					{
						iniFile.SetString(StringTable2.GetString(1198069474), StringTable2.GetString(1198069308) + participantNumber.ToString(), StringTable2.GetString(1198069452));
					}
				}
				participantNumber++;
			}
		}
		string[] keySuffixes = new string[]
		{
			string.Empty,
			StringTable2.GetString(1198069446),
			StringTable2.GetString(1198069464),
			StringTable2.GetString(1198069458),
			StringTable2.GetString(1198069414),
			StringTable2.GetString(1198069435),
			StringTable2.GetString(1198069388),
			StringTable2.GetString(1198069382)
		};
		// Only groups with at least two members, meaning more than two tokens after the leading
		// separator, produce entries. Each member gets a numbered key for every other member.
		// keySuffixes supplies the key suffixes and keyCounts tracks how many keys each member already
		// has, so it can hold at most seven partners.
		foreach (KeyValuePair<string, string> group in alliances)
		{
			if (group.Value != null && group.Value.Split(' ').Length > 2)
			{
				// Index 0 of keyCounts is never used because memberIndex starts at 1. Every
				// member's first key therefore takes keySuffixes[1], not the empty suffix at index
				// 0.
				int[] keyCounts = new int[]
				{
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1,
					1
				};
				for (int partnerIndex = 1; partnerIndex < group.Value.Split(' ').Length; partnerIndex++)
				{
					for (int memberIndex = 1; memberIndex < 9; memberIndex++)
					{
						// A member is skipped when its token equals the partner's. For example,
						// tokens "", A, B, C give A the keys for B and C, in that order.
						if (group.Value.Split(' ').Length > memberIndex && group.Value.Split(' ')[memberIndex] != group.Value.Split(' ')[partnerIndex])
						{
							iniFile.SetString(group.Value.Split(' ')[memberIndex] + StringTable2.GetString(1198069402), StringTable2.GetString(1198069605) + keySuffixes[keyCounts[memberIndex]], StringMapper.ToDisplayName(group.Value.Split(' ')[partnerIndex]));
							keyCounts[memberIndex]++;
						}
					}
				}
			}
		}
		// Start positions are written when CheckSeven is clear, or always for TertiaryGame. Each
		// entry is split on a space into a key and its value.
		if (!AppState.MainWindow.CheckSeven.Checked || AppState.GameId.StartsWith(AppState.TertiaryGame))
		{
			for (int positionIndex = 0; positionIndex < startPositions.Length; positionIndex++)
			{
				if (startPositions[positionIndex] != null)
				{
					iniFile.SetString(StringTable2.GetString(1198069621), startPositions[positionIndex].Split(' ')[0], startPositions[positionIndex].Split(' ')[1]);
				}
			}
		}
		// If the version lookup throws, systemDetails stays empty and launch continues.
		string systemDetails = string.Empty;
		try
		{
			OperatingSystem os = Environment.OSVersion;
			systemDetails = os.VersionString;
			systemDetails = systemDetails + StringTable2.GetString(1198069568) + os.Version.Revision.ToString();
		}
		catch
		{
		}
		try
		{
			// These entries are optional: any failure, such as the executable missing when its
			// write time is read, is ignored and the spawn file is saved without them.
			iniFile.SetString(StringTable2.GetString(1198069586), StringTable2.GetString(1198069542), AppState.ExecutableChecksum);
			iniFile.SetString(StringTable2.GetString(1198069586), StringTable2.GetString(1198069556), File.GetLastWriteTimeUtc(AppState.GameDirectory + AppState.ExecutableName).ToString(StringTable2.GetString(1198071930)));
			iniFile.SetString(StringTable2.GetString(1198069586), StringTable2.GetString(1198069533), systemDetails);
		}
		catch
		{
		}
		try
		{
			// Only here is the spawn file written to disk. A failure is reported the same way as
			// the earlier delete failure, and launch stops.
			iniFile.Save();
		}
		catch (Exception ex)
		{
			AppState.Connection.WriteLine(StringTable2.GetString(1198073541) + AppState.ChannelName + StringTable2.GetString(1198070202) + ex.Message.Replace(AppState.GameDirectory, string.Empty));
			AppState.PlaySound(StringTable2.GetString(1198096087));
			using (Form form = new Form())
			{
				form.TopMost = true;
				MessageBox.Show(form, ex.Message);
			}
			AppState.MainWindow.OnStopClicked(null, null);
			return;
		}
		// A missing executable ends launch with a sound and a room-chat line, after the spawn file
		// has already been saved.
		if (!File.Exists(AppState.GameDirectory + AppState.ExecutableName))
		{
			AppState.PlaySound(StringTable2.GetString(1198096087));
			AppState.MainWindow.AppendLine(AppState.MainWindow.RoomChatList, StringTable2.GetString(1198073574) + Messages.FileNotFoundText + StringTable2.GetString(1198096043) + AppState.ExecutableName, false);
			return;
		}
		// The map's folder, file name and checksum come from the text of the selected map item.
		ListingItem listingItem = new ListingItem(AppState.MainWindow.MapCombo.SelectedItem.ToString());
		string mapPath = AppState.GameDirectory + listingItem.FolderPath + listingItem.FileName;
		try
		{
			// The old copies are deleted first because File.Copy without overwrite throws when the
			// target already exists.
			if (File.Exists(AppState.GameDirectory + Messages.MapFileName))
			{
				File.Delete(AppState.GameDirectory + Messages.MapFileName);
			}
			if (File.Exists(AppState.GameDirectory + Messages.MapExtraFileName))
			{
				File.Delete(AppState.GameDirectory + Messages.MapExtraFileName);
			}
			File.Copy(mapPath, AppState.GameDirectory + Messages.MapFileName);
			// The companion file path replaces the last three characters of the map path with a
			// table string. It is copied only if it exists.
			string path = mapPath.Substring(0, mapPath.Length - 3) + StringTable2.GetString(1198095642);
			if (File.Exists(path))
			{
				File.Copy(path, AppState.GameDirectory + Messages.MapExtraFileName);
			}
		}
		catch (Exception ex)
		{
			AppState.Connection.WriteLine(StringTable2.GetString(1198073541) + AppState.ChannelName + StringTable2.GetString(1198070202) + ex.Message.Replace(AppState.GameDirectory, string.Empty));
			AppState.PlaySound(StringTable2.GetString(1198096087));
			using (Form form = new Form())
			{
				form.TopMost = true;
				MessageBox.Show(form, ex.Message);
			}
			AppState.MainWindow.OnStopClicked(null, null);
			return;
		}
		string firstDataFile = AppState.GameId.StartsWith(AppState.PrimaryGame) ? Messages.PrimaryDataFile1 : Messages.AlternateDataFile1;
		string secondDataFile = AppState.GameId.StartsWith(AppState.PrimaryGame) ? Messages.PrimaryDataFile2 : Messages.AlternateDataFile2;
		// Four checks must all match: two family-specific data files, the executable, and the map
		// together with its companion. Any mismatch shows a message, sets SkipExitPrompt and exits
		// the application instead of launching.
		if (AppState.ComputeChecksum(new string[]
		{
			AppState.GameDirectory + firstDataFile
		}, null) != AppState.FirstDataChecksum || AppState.ComputeChecksum(new string[]
		{
			AppState.GameDirectory + secondDataFile
		}, null) != AppState.SecondDataChecksum || AppState.ComputeChecksum(new string[]
		{
			AppState.GameDirectory + AppState.ExecutableName
		}, null) != AppState.ExecutableChecksum || AppState.ComputeChecksum(new string[]
		{
			mapPath,
			mapPath.Substring(0, mapPath.Length - 3) + StringTable2.GetString(1198095642)
		}, null) != listingItem.Checksum)
		{
			AppState.PlaySound(StringTable2.GetString(1198096087));
			using (Form form = new Form())
			{
				form.TopMost = true;
				MessageBox.Show(form, Messages.ModifiedFilesText, Messages.ModifiedFilesCaption);
			}
			AppState.SkipExitPrompt = true;
			Application.Exit();
		}
		else
		{
			// These three files are removed before each start; failures are ignored, so a locked
			// file does not stop the launch.
			try
			{
				if (File.Exists(AppState.GameDirectory + StringTable2.GetString(1198073504)))
				{
					File.Delete(AppState.GameDirectory + StringTable2.GetString(1198073504));
				}
				if (File.Exists(AppState.GameDirectory + StringTable2.GetString(1198069741)))
				{
					File.Delete(AppState.GameDirectory + StringTable2.GetString(1198069741));
				}
				if (File.Exists(AppState.GameDirectory + StringTable2.GetString(1198069753)))
				{
					File.Delete(AppState.GameDirectory + StringTable2.GetString(1198069753));
				}
			}
			catch
			{
			}
			// The maximized state is stored before minimizing so the window can be restored to it
			// later.
			AppState.MainWindow.WasMaximized = (AppState.MainWindow.WindowState == FormWindowState.Maximized);
			AppState.MainWindow.WindowState = FormWindowState.Minimized;
			if (AppState.GameId.StartsWith(AppState.TertiaryGame))
			{
				string sourceFile = AppState.GameDirectory + StringTable2.GetString(1198069704);
				string targetFile = AppState.GameDirectory + StringTable2.GetString(1198069722);
				try
				{
					if (File.Exists(sourceFile))
					{
						if (File.Exists(targetFile))
						{
							// File.Move throws when the target exists, so the target is deleted
							// first. Any failure leaves both files as they are.
							File.Delete(targetFile);
						}
						File.Move(sourceFile, targetFile);
					}
				}
				catch
				{
				}
			}
			try
			{
				ProcessStartInfo startInfo = new ProcessStartInfo(AppState.GameDirectory + AppState.ExecutableName);
				startInfo.WorkingDirectory = AppState.GameDirectory;
				startInfo.Arguments = StringTable2.GetString(1198069693);
				// The process id is added under a lock because the list is shared through AppState
				// and may be read by other threads, such as the waiting thread started below.
				lock (AppState.GameProcessIds)
				{
					AppState.GameProcessIds.Add(Process.Start(startInfo).Id);
				}
			}
			catch (Exception ex)
			{
				// The first start failure is shown in lobby chat and retried once after one
				// second; a second failure is sent on the connection and the lobby stops.
				AppState.MainWindow.AppendLine(AppState.MainWindow.LobbyChatList, StringTable2.GetString(1198069680) + ex.Message + StringTable2.GetString(1198096043) + AppState.GameDirectory + AppState.ExecutableName + StringTable2.GetString(1198069660), false);
				Thread.Sleep(1000);
				try
				{
					ProcessStartInfo startInfo = new ProcessStartInfo(AppState.GameDirectory + AppState.ExecutableName);
					startInfo.WorkingDirectory = AppState.GameDirectory;
					startInfo.Arguments = StringTable2.GetString(1198069693);
					lock (AppState.GameProcessIds)
					{
						AppState.GameProcessIds.Add(Process.Start(startInfo).Id);
					}
				}
				catch (Exception retryEx)
				{
					AppState.Connection.WriteLine(StringTable2.GetString(1198073541) + AppState.ChannelName + StringTable2.GetString(1198070202) + retryEx.Message.Replace(AppState.GameDirectory, string.Empty) + StringTable2.GetString(1198096043) + AppState.ExecutableName);
					AppState.MainWindow.OnStopClicked(null, null);
					return;
				}
			}
			// When no filled record added a name, the announced text becomes a table string
			// instead of an empty list.
			if (initialNames == playerNames)
			{
				playerNames = StringTable2.GetString(1198069650);
			}
			AppState.Connection.WriteLine(StringTable2.GetString(1198067811) + playerNames + StringTable2.GetString(1198067825));
			// The lobby and game flags switch only after the process has started; every failure
			// above returns before this point.
			AppState.InLobby = false;
			AppState.InGame = true;
			AppState.MainWindow.InputBox.Clear();
			// gameFamily names the settings section. When the id matches no family it stays empty,
			// and the section name is only the table suffix.
			string gameFamily = string.Empty;
			if (AppState.GameId.StartsWith(AppState.PrimaryGame))
			{
				gameFamily = AppState.PrimaryGame;
			}
			else if (AppState.GameId.StartsWith(AppState.SecondaryGame))
			{
				gameFamily = AppState.SecondaryGame;
			}
			else if (AppState.GameId.StartsWith(AppState.TertiaryGame))
			{
				gameFamily = AppState.TertiaryGame;
			}
			if (AppState.IsHost(AppState.PlayerName, AppState.HostName))
			{
				// This check compares the id exactly, unlike the StartsWith checks elsewhere, and
				// is skipped when AnnouncementDisabled is set.
				if (AppState.GameId == AppState.PrimaryGame && !AppState.AnnouncementDisabled)
				{
					AppState.Connection.WriteLine(StringTable2.GetString(1198067785) + AppState.HostName + StringTable2.GetString(1198067805));
				}
				// The map checksum and the lobby controls are saved under the family's section
				// only when IsHost is true, so the next session of this family can restore them.
				AppState.Settings.SetString(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198067751), listingItem.Checksum);
				AppState.Settings.SetInt(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198067765), AppState.MainWindow.ListModeCombo.SelectedIndex);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070428), AppState.MainWindow.BackupCheck.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070638), AppState.MainWindow.ArchiveCheck.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070646), AppState.MainWindow.CheckEleven.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070598), AppState.MainWindow.CheckTen.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070609), AppState.MainWindow.CheckNine.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070562), AppState.MainWindow.CheckEight.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070528), AppState.MainWindow.CheckFourteen.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070759), AppState.MainWindow.CheckSixteen.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070771), AppState.MainWindow.CheckFifteen.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070745), AppState.MainWindow.CheckNineteen.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070695), AppState.MainWindow.CheckEighteen.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198067718), AppState.MainWindow.CheckTwentyOne.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070668), AppState.MainWindow.CheckTwenty.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070446), AppState.MainWindow.CheckFive.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198068773), AppState.MainWindow.CheckSix.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070466), AppState.MainWindow.CheckFour.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198069099), AppState.MainWindow.AutoSaveCheck.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070519), AppState.MainWindow.CheckOne.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198068884), AppState.MainWindow.CheckTwo.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070504), AppState.MainWindow.CheckThree.Checked);
				AppState.Settings.SetBool(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198067945), AppState.MainWindow.CheckSeven.Checked);
				AppState.Settings.SetInt(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198068821), AppState.MainWindow.CategoryCombo.SelectedIndex);
				AppState.Settings.SetInt(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198069266), AppState.MainWindow.ScaleCombo.SelectedIndex);
				AppState.Settings.SetInt(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070296), AppState.MainWindow.SizeCombo.SelectedIndex);
				AppState.Settings.SetString(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198069196), AppState.MainWindow.ExtraText.Text);
				AppState.Settings.SetString(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198069186), AppState.MainWindow.PathTextBox.Text);
				AppState.Settings.SetString(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198067962), AppState.MainWindow.ProfileCombo.SelectedItem.ToString());
			}
			// The side selection is saved for every player, whether IsHost or not.
			AppState.Settings.SetInt(gameFamily + StringTable2.GetString(1198067799), StringTable2.GetString(1198070411), AppState.MainWindow.SideCombo.SelectedIndex);
			// Saving failures are ignored, because the game is already running by this point.
			try
			{
				AppState.Settings.Save();
				AppState.SaveGameSettings(AppState.GameId);
			}
			catch
			{
			}
			// The waiter runs as a background thread, so it does not keep the application alive on
			// exit. Its culture and UI culture are both set from one table string.
			Thread thread = new Thread(new ThreadStart(AppState.MainWindow.WaitForGamesToExit));
			thread.IsBackground = true;
			thread.CurrentCulture = new CultureInfo(StringTable2.GetString(1198073824));
			thread.CurrentUICulture = new CultureInfo(StringTable2.GetString(1198073824));
			thread.Start();
		}
	}
}
