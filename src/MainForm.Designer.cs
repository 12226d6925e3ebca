using System;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    private void InitializeComponent()
    {
        // A language file keys each control's text on its Name, so a Name may differ from its field's name.
        this.components = new System.ComponentModel.Container();
        this.TopBarPanel = new SafePanel();
        this.NewButton = new System.Windows.Forms.Button();
        this.JoinButton = new System.Windows.Forms.Button();
        this.SettingsButton = new System.Windows.Forms.Button();
        this.OpenLinksButton = new System.Windows.Forms.Button();
        this.LeaveButton = new System.Windows.Forms.Button();
        this.LobbyButton = new System.Windows.Forms.Button();
        this.GameRoomButton = new System.Windows.Forms.Button();
        this.ClearButton = new System.Windows.Forms.Button();
        this.AboutButton = new System.Windows.Forms.Button();
        this.GameButton = new System.Windows.Forms.Button();
        this.SyncButton = new System.Windows.Forms.Button();
        this.CloseButton = new System.Windows.Forms.Button();
        this.CreditLabel = new System.Windows.Forms.Label();
        this.CopyButton = new System.Windows.Forms.Button();
        this.PasteButton = new System.Windows.Forms.Button();
        this.UndoButton = new System.Windows.Forms.Button();
        this.RedoButton = new System.Windows.Forms.Button();
        this.RoomList = new SortedListBox();
        this.LobbyChatList = new SortedListBox();
        this.UserList = new SortedListBox();
        this.RoomChatList = new SortedListBox();
        this.PreviewBox = new SafePictureBox();
        this.InputBox = new ClipboardRichTextBox();
        this.HiddenPanel = new SafePanel();
        this.TextColorPanel = new SafePanel();
        this.TextColorRadio1 = new System.Windows.Forms.RadioButton();
        this.TextColorRadio2 = new System.Windows.Forms.RadioButton();
        this.TextColorRadio3 = new System.Windows.Forms.RadioButton();
        this.TextColorRadio4 = new System.Windows.Forms.RadioButton();
        this.TextColorRadio5 = new System.Windows.Forms.RadioButton();
        this.TextColorRadio6 = new System.Windows.Forms.RadioButton();
        this.TextColorRadio7 = new System.Windows.Forms.RadioButton();
        this.TextColorRadio8 = new System.Windows.Forms.RadioButton();
        this.SlotsPanel = new SafePanel();
        this.ItemPanel03 = new SafePanel();
        this.ItemPanel04 = new SafePanel();
        this.ItemPanel05 = new SafePanel();
        this.ItemPanel06 = new SafePanel();
        this.ItemPanel07 = new SafePanel();
        this.ValueBox01 = new System.Windows.Forms.TextBox();
        this.ValueBox02 = new System.Windows.Forms.TextBox();
        this.ValueBox03 = new System.Windows.Forms.TextBox();
        this.ValueBox04 = new System.Windows.Forms.TextBox();
        this.ValueBox05 = new System.Windows.Forms.TextBox();
        this.PreviewBox7 = new System.Windows.Forms.PictureBox();
        this.ValueBox06 = new System.Windows.Forms.TextBox();
        this.ValueBox07 = new System.Windows.Forms.TextBox();
        this.ValueBox08 = new System.Windows.Forms.TextBox();
        this.ValueBox09 = new System.Windows.Forms.TextBox();
        this.ValueBox10 = new System.Windows.Forms.TextBox();
        this.PreviewBox6 = new System.Windows.Forms.PictureBox();
        this.ValueBox11 = new System.Windows.Forms.TextBox();
        this.ValueBox12 = new System.Windows.Forms.TextBox();
        this.ValueBox13 = new System.Windows.Forms.TextBox();
        this.ValueBox14 = new System.Windows.Forms.TextBox();
        this.ValueBox15 = new System.Windows.Forms.TextBox();
        this.PreviewBox5 = new System.Windows.Forms.PictureBox();
        this.ValueBox16 = new System.Windows.Forms.TextBox();
        this.ValueBox17 = new System.Windows.Forms.TextBox();
        this.ValueBox18 = new System.Windows.Forms.TextBox();
        this.ValueBox19 = new System.Windows.Forms.TextBox();
        this.ValueBox20 = new System.Windows.Forms.TextBox();
        this.PreviewBox4 = new System.Windows.Forms.PictureBox();
        this.ValueBox21 = new System.Windows.Forms.TextBox();
        this.ValueBox22 = new System.Windows.Forms.TextBox();
        this.ValueBox23 = new System.Windows.Forms.TextBox();
        this.ValueBox24 = new System.Windows.Forms.TextBox();
        this.ValueBox25 = new System.Windows.Forms.TextBox();
        this.PreviewBox3 = new System.Windows.Forms.PictureBox();
        this.ValueBox26 = new System.Windows.Forms.TextBox();
        this.ValueBox27 = new System.Windows.Forms.TextBox();
        this.ValueBox28 = new System.Windows.Forms.TextBox();
        this.ValueBox29 = new System.Windows.Forms.TextBox();
        this.ValueBox30 = new System.Windows.Forms.TextBox();
        this.PreviewBox2 = new System.Windows.Forms.PictureBox();
        this.ValueBox31 = new System.Windows.Forms.TextBox();
        this.ValueBox32 = new System.Windows.Forms.TextBox();
        this.ValueBox33 = new System.Windows.Forms.TextBox();
        this.ValueBox34 = new System.Windows.Forms.TextBox();
        this.ValueBox35 = new System.Windows.Forms.TextBox();
        this.PreviewBox1 = new System.Windows.Forms.PictureBox();
        this.RoomSettingsPanel = new SafePanel();
        this.MapLabel = new System.Windows.Forms.Label();
        this.MapCombo = new System.Windows.Forms.ComboBox();
        this.SideLabel = new System.Windows.Forms.Label();
        this.SideCombo = new System.Windows.Forms.ComboBox();
        this.PlayerColorLabel = new System.Windows.Forms.Label();
        this.PlayerColorCombo = new System.Windows.Forms.ComboBox();
        this.StartPositionLabel = new System.Windows.Forms.Label();
        this.StartPositionCombo = new System.Windows.Forms.ComboBox();
        this.TeamLabel = new System.Windows.Forms.Label();
        this.TeamCombo = new System.Windows.Forms.ComboBox();
        this.SizeLabel = new System.Windows.Forms.Label();
        this.SizeCombo = new System.Windows.Forms.ComboBox();
        this.ScaleLabel = new System.Windows.Forms.Label();
        this.ScaleCombo = new System.Windows.Forms.ComboBox();
        this.ListModeLabel = new System.Windows.Forms.Label();
        this.ListModeCombo = new System.Windows.Forms.ComboBox();
        this.CategoryLabel = new System.Windows.Forms.Label();
        this.CategoryCombo = new System.Windows.Forms.ComboBox();
        this.ColorLabel = new System.Windows.Forms.Label();
        this.ColorCombo = new System.Windows.Forms.ComboBox();
        this.ProfileCombo = new System.Windows.Forms.ComboBox();
        this.DetailLabel = new System.Windows.Forms.Label();
        this.PathTextBox = new System.Windows.Forms.TextBox();
        this.ModeLabel2 = new System.Windows.Forms.Label();
        this.ExtraText = new System.Windows.Forms.TextBox();
        this.ScanLabel = new System.Windows.Forms.Label();
        this.ScanTextBox = new System.Windows.Forms.TextBox();
        this.AutoStartCheck = new System.Windows.Forms.CheckBox();
        this.ItemPanel08 = new SafePanel();
        this.ItemPanel09 = new SafePanel();
        this.ItemPanel10 = new SafePanel();
        this.ItemPanel11 = new SafePanel();
        this.ItemPanel12 = new SafePanel();
        this.ActivePanel = new SafePanel();
        this.RoomOptionsPanel = new SafePanel();
        this.RoomButtonsPanel = new SafePanel();
        this.AutoSaveCheck = new System.Windows.Forms.CheckBox();
        this.CheckOne = new System.Windows.Forms.CheckBox();
        this.CheckTwo = new System.Windows.Forms.CheckBox();
        this.CheckThree = new System.Windows.Forms.CheckBox();
        this.CheckFour = new System.Windows.Forms.CheckBox();
        this.CheckFive = new System.Windows.Forms.CheckBox();
        this.CheckSix = new System.Windows.Forms.CheckBox();
        this.CheckSeven = new System.Windows.Forms.CheckBox();
        this.BackupCheck = new System.Windows.Forms.CheckBox();
        this.ArchiveCheck = new System.Windows.Forms.CheckBox();
        this.CheckEleven = new System.Windows.Forms.CheckBox();
        this.CheckTen = new System.Windows.Forms.CheckBox();
        this.CheckNine = new System.Windows.Forms.CheckBox();
        this.CheckEight = new System.Windows.Forms.CheckBox();
        this.CheckFourteen = new System.Windows.Forms.CheckBox();
        this.CheckSixteen = new System.Windows.Forms.CheckBox();
        this.CheckFifteen = new System.Windows.Forms.CheckBox();
        this.CheckNineteen = new System.Windows.Forms.CheckBox();
        this.CheckEighteen = new System.Windows.Forms.CheckBox();
        this.CheckTwentyOne = new System.Windows.Forms.CheckBox();
        this.CheckTwenty = new System.Windows.Forms.CheckBox();
        this.ReadyButton = new System.Windows.Forms.Button();
        this.LaunchButton = new System.Windows.Forms.Button();
        this.SendSelectionButton = new System.Windows.Forms.Button();
        this.AddComputerButton = new System.Windows.Forms.Button();
        this.MapButton = new System.Windows.Forms.Button();
        this.ScanButton = new System.Windows.Forms.Button();
        this.ReloadButton = new System.Windows.Forms.Button();
        this.DonateButton = new System.Windows.Forms.Button();
        this.ListFontDialog = new System.Windows.Forms.FontDialog();
        this.ControlFontDialog = new System.Windows.Forms.FontDialog();
        this.ButtonFontDialog = new System.Windows.Forms.FontDialog();
        this.HelpTips = new System.Windows.Forms.ToolTip(this.components);
        this.TopBarPanel.SuspendLayout();
        this.HiddenPanel.SuspendLayout();
        this.TextColorPanel.SuspendLayout();
        this.SlotsPanel.SuspendLayout();
        this.ItemPanel03.SuspendLayout();
        this.ItemPanel04.SuspendLayout();
        this.ItemPanel05.SuspendLayout();
        this.ItemPanel06.SuspendLayout();
        this.ItemPanel07.SuspendLayout();
        this.RoomSettingsPanel.SuspendLayout();
        this.ItemPanel08.SuspendLayout();
        this.ItemPanel09.SuspendLayout();
        this.ItemPanel10.SuspendLayout();
        this.ItemPanel11.SuspendLayout();
        this.ItemPanel12.SuspendLayout();
        this.ActivePanel.SuspendLayout();
        this.RoomOptionsPanel.SuspendLayout();
        this.RoomButtonsPanel.SuspendLayout();
        this.SuspendLayout();
        // TopBarPanel
        this.TopBarPanel.Location = new System.Drawing.Point(10, 6);
        this.TopBarPanel.Name = "ItemPanelA";
        this.TopBarPanel.Size = new System.Drawing.Size(996, 28);
        this.TopBarPanel.Controls.Add(this.AboutButton);
        this.TopBarPanel.Controls.Add(this.GameButton);
        this.TopBarPanel.Controls.Add(this.SyncButton);
        this.TopBarPanel.Controls.Add(this.CloseButton);
        this.TopBarPanel.Controls.Add(this.CreditLabel);
        this.TopBarPanel.Controls.Add(this.CopyButton);
        this.TopBarPanel.Controls.Add(this.PasteButton);
        this.TopBarPanel.Controls.Add(this.UndoButton);
        this.TopBarPanel.Controls.Add(this.RedoButton);
        // NewButton
        this.NewButton.Location = new System.Drawing.Point(10, 618);
        this.NewButton.Name = "NewButton";
        this.NewButton.Size = new System.Drawing.Size(90, 23);
        this.NewButton.Text = "New game";
        this.NewButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        // JoinButton
        this.JoinButton.Location = new System.Drawing.Point(106, 618);
        this.JoinButton.Name = "LoadButton";
        this.JoinButton.Size = new System.Drawing.Size(90, 23);
        this.JoinButton.Text = "Join";
        this.JoinButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.JoinButton.Click += new System.EventHandler(this.OnJoinClick);
        // SettingsButton
        this.SettingsButton.Location = new System.Drawing.Point(202, 618);
        this.SettingsButton.Name = "LogButton";
        this.SettingsButton.Size = new System.Drawing.Size(90, 23);
        this.SettingsButton.Text = "Options";
        this.SettingsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.SettingsButton.Click += new System.EventHandler(this.ShowOptionsDialog);
        // OpenLinksButton
        this.OpenLinksButton.Location = new System.Drawing.Point(298, 618);
        this.OpenLinksButton.Name = "ExportButton";
        this.OpenLinksButton.Size = new System.Drawing.Size(90, 23);
        this.OpenLinksButton.Text = "Open links";
        this.OpenLinksButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.OpenLinksButton.Click += new System.EventHandler(this.OpenAllListed);
        // LeaveButton
        this.LeaveButton.Location = new System.Drawing.Point(394, 618);
        this.LeaveButton.Name = "StartButton";
        this.LeaveButton.Size = new System.Drawing.Size(90, 23);
        this.LeaveButton.Text = "Leave";
        this.LeaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.LeaveButton.Visible = false;
        this.LeaveButton.Click += new System.EventHandler(this.OnStopClicked);
        // LobbyButton
        this.LobbyButton.Location = new System.Drawing.Point(490, 618);
        this.LobbyButton.Name = "ClearButton2";
        this.LobbyButton.Size = new System.Drawing.Size(90, 23);
        this.LobbyButton.Text = "Lobby";
        this.LobbyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.LobbyButton.Visible = false;
        this.LobbyButton.Click += new System.EventHandler(this.SwitchToHomeTarget);
        // GameRoomButton
        this.GameRoomButton.Location = new System.Drawing.Point(490, 618);
        this.GameRoomButton.Name = "SaveButton";
        this.GameRoomButton.Size = new System.Drawing.Size(90, 23);
        this.GameRoomButton.Text = "Game room";
        this.GameRoomButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.GameRoomButton.Visible = false;
        this.GameRoomButton.Click += new System.EventHandler(this.SwitchToChannelTarget);
        // ClearButton
        this.ClearButton.Location = new System.Drawing.Point(490, 618);
        this.ClearButton.Name = "ClearButton";
        this.ClearButton.Size = new System.Drawing.Size(90, 23);
        this.ClearButton.Text = "Clear";
        this.ClearButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ClearButton.Visible = false;
        // AboutButton
        this.AboutButton.Location = new System.Drawing.Point(4, 2);
        this.AboutButton.Name = "HelpButton";
        this.AboutButton.Size = new System.Drawing.Size(80, 23);
        this.AboutButton.Text = "About";
        this.AboutButton.BackColor = System.Drawing.SystemColors.Control;
        this.AboutButton.ForeColor = System.Drawing.SystemColors.ControlText;
        // GameButton
        this.GameButton.Location = new System.Drawing.Point(88, 2);
        this.GameButton.Name = "ContactButton";
        this.GameButton.Size = new System.Drawing.Size(80, 23);
        this.GameButton.Text = "Game";
        // SyncButton
        this.SyncButton.Location = new System.Drawing.Point(172, 2);
        this.SyncButton.Name = "RefreshButton";
        this.SyncButton.Size = new System.Drawing.Size(80, 23);
        this.SyncButton.Text = "Sync";
        this.SyncButton.BackColor = System.Drawing.SystemColors.Control;
        this.SyncButton.ForeColor = System.Drawing.SystemColors.ControlText;
        // CloseButton
        this.CloseButton.Location = new System.Drawing.Point(256, 2);
        this.CloseButton.Name = "CloseButton";
        this.CloseButton.Size = new System.Drawing.Size(80, 23);
        this.CloseButton.Text = "Quit";
        this.CloseButton.BackColor = System.Drawing.SystemColors.Control;
        this.CloseButton.ForeColor = System.Drawing.SystemColors.ControlText;
        // CreditLabel
        this.CreditLabel.Location = new System.Drawing.Point(344, 6);
        this.CreditLabel.Name = "CreditLabel";
        this.CreditLabel.Size = new System.Drawing.Size(80, 16);
        this.CreditLabel.Text = "Credits";
        // CopyButton
        this.CopyButton.Location = new System.Drawing.Point(430, 2);
        this.CopyButton.Name = "CopyButton";
        this.CopyButton.Size = new System.Drawing.Size(60, 23);
        this.CopyButton.Text = "Copy";
        this.CopyButton.Visible = false;
        // PasteButton
        this.PasteButton.Location = new System.Drawing.Point(494, 2);
        this.PasteButton.Name = "PasteButton";
        this.PasteButton.Size = new System.Drawing.Size(60, 23);
        this.PasteButton.Text = "Paste";
        this.PasteButton.Visible = false;
        // UndoButton
        this.UndoButton.Location = new System.Drawing.Point(558, 2);
        this.UndoButton.Name = "UndoButton";
        this.UndoButton.Size = new System.Drawing.Size(60, 23);
        this.UndoButton.Text = "Undo";
        this.UndoButton.Visible = false;
        // RedoButton
        this.RedoButton.Location = new System.Drawing.Point(622, 2);
        this.RedoButton.Name = "RedoButton";
        this.RedoButton.Size = new System.Drawing.Size(60, 23);
        this.RedoButton.Text = "Redo";
        this.RedoButton.Visible = false;
        // RoomList
        this.RoomList.Location = new System.Drawing.Point(10, 40);
        this.RoomList.Name = "EntryList";
        this.RoomList.Size = new System.Drawing.Size(300, 540);
        this.RoomList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.RoomList.IntegralHeight = false;
        this.RoomList.FormattingEnabled = true;
        this.RoomList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawRoomListItem);
        this.RoomList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureItemHeight);
        this.RoomList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowRoomDetails);
        this.RoomList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.JoinClickedRoom);
        this.RoomList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListMouseDown);
        this.RoomList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseMove);
        this.RoomList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnSplitterMouseUp);
        this.RoomList.MouseEnter += new System.EventHandler(this.OnListBoxEnter);
        this.RoomList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleListKeyDown);
        // LobbyChatList
        this.LobbyChatList.Location = new System.Drawing.Point(316, 40);
        this.LobbyChatList.Name = "LogList";
        this.LobbyChatList.Size = new System.Drawing.Size(500, 540);
        this.LobbyChatList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.LobbyChatList.IntegralHeight = false;
        this.LobbyChatList.FormattingEnabled = true;
        this.LobbyChatList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawChatLine);
        this.LobbyChatList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureListItem);
        this.LobbyChatList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleItemClick);
        this.LobbyChatList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnItemListMouseMove);
        this.LobbyChatList.DoubleClick += new System.EventHandler(this.OpenLogFile);
        this.LobbyChatList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnSplitterMouseUp);
        this.LobbyChatList.MouseEnter += new System.EventHandler(this.OnListBoxEnter);
        this.LobbyChatList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleListKeyDown);
        // UserList
        this.UserList.Location = new System.Drawing.Point(822, 40);
        this.UserList.Name = "ResultList";
        this.UserList.Size = new System.Drawing.Size(184, 540);
        this.UserList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.UserList.IntegralHeight = false;
        this.UserList.FormattingEnabled = true;
        this.UserList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawUserListItem);
        this.UserList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureItemHeight);
        this.UserList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OpenPrivateChat);
        this.UserList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListMouseDown);
        this.UserList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnSplitterMouseUp);
        this.UserList.MouseEnter += new System.EventHandler(this.OnListBoxEnter);
        this.UserList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleListKeyDown);
        // RoomChatList
        this.RoomChatList.Location = new System.Drawing.Point(10, 376);
        this.RoomChatList.Name = "ActiveList";
        this.RoomChatList.Size = new System.Drawing.Size(734, 204);
        this.RoomChatList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.RoomChatList.IntegralHeight = false;
        this.RoomChatList.FormattingEnabled = true;
        this.RoomChatList.Visible = false;
        this.RoomChatList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawChatLine);
        this.RoomChatList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureListItem);
        this.RoomChatList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleItemClick);
        this.RoomChatList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnItemListMouseMove);
        this.RoomChatList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleListDoubleClick);
        this.RoomChatList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnSplitterMouseUp);
        this.RoomChatList.MouseEnter += new System.EventHandler(this.OnListBoxEnter);
        this.RoomChatList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleListKeyDown);
        // PreviewBox
        this.PreviewBox.Location = new System.Drawing.Point(750, 376);
        this.PreviewBox.Name = "PreviewBox";
        this.PreviewBox.Size = new System.Drawing.Size(204, 204);
        this.PreviewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.PreviewBox.Visible = false;
        // InputBox
        this.InputBox.Location = new System.Drawing.Point(10, 588);
        this.InputBox.Name = "Focuser";
        this.InputBox.Size = new System.Drawing.Size(796, 26);
        this.InputBox.Multiline = false;
        this.InputBox.DetectUrls = false;
        this.InputBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SendTypedLine);
        // HiddenPanel
        this.HiddenPanel.Location = new System.Drawing.Point(0, 0);
        this.HiddenPanel.Name = "HiddenPanel";
        this.HiddenPanel.Size = new System.Drawing.Size(1, 1);
        this.HiddenPanel.Visible = false;
        // TextColorPanel
        this.TextColorPanel.Location = new System.Drawing.Point(812, 588);
        this.TextColorPanel.Name = "PreviewPanel";
        this.TextColorPanel.Size = new System.Drawing.Size(194, 26);
        this.TextColorPanel.Controls.Add(this.TextColorRadio1);
        this.TextColorPanel.Controls.Add(this.TextColorRadio2);
        this.TextColorPanel.Controls.Add(this.TextColorRadio3);
        this.TextColorPanel.Controls.Add(this.TextColorRadio4);
        this.TextColorPanel.Controls.Add(this.TextColorRadio5);
        this.TextColorPanel.Controls.Add(this.TextColorRadio6);
        this.TextColorPanel.Controls.Add(this.TextColorRadio7);
        this.TextColorPanel.Controls.Add(this.TextColorRadio8);
        // TextColorRadio1
        this.TextColorRadio1.Location = new System.Drawing.Point(2, 4);
        this.TextColorRadio1.Name = "RadioLevel1";
        this.TextColorRadio1.Size = new System.Drawing.Size(20, 18);
        this.TextColorRadio1.Appearance = System.Windows.Forms.Appearance.Button;
        this.TextColorRadio1.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.TextColorRadio1.Click += new System.EventHandler(this.FocusInputBox);
        // TextColorRadio2
        this.TextColorRadio2.Location = new System.Drawing.Point(26, 4);
        this.TextColorRadio2.Name = "RadioLevel2";
        this.TextColorRadio2.Size = new System.Drawing.Size(20, 18);
        this.TextColorRadio2.Appearance = System.Windows.Forms.Appearance.Button;
        this.TextColorRadio2.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.TextColorRadio2.Click += new System.EventHandler(this.FocusInputBox);
        // TextColorRadio3
        this.TextColorRadio3.Location = new System.Drawing.Point(50, 4);
        this.TextColorRadio3.Name = "RadioLevel3";
        this.TextColorRadio3.Size = new System.Drawing.Size(20, 18);
        this.TextColorRadio3.Appearance = System.Windows.Forms.Appearance.Button;
        this.TextColorRadio3.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.TextColorRadio3.Click += new System.EventHandler(this.FocusInputBox);
        // TextColorRadio4
        this.TextColorRadio4.Location = new System.Drawing.Point(74, 4);
        this.TextColorRadio4.Name = "RadioLevel4";
        this.TextColorRadio4.Size = new System.Drawing.Size(20, 18);
        this.TextColorRadio4.Appearance = System.Windows.Forms.Appearance.Button;
        this.TextColorRadio4.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.TextColorRadio4.Click += new System.EventHandler(this.FocusInputBox);
        // TextColorRadio5
        this.TextColorRadio5.Location = new System.Drawing.Point(98, 4);
        this.TextColorRadio5.Name = "RadioLevel5";
        this.TextColorRadio5.Size = new System.Drawing.Size(20, 18);
        this.TextColorRadio5.Appearance = System.Windows.Forms.Appearance.Button;
        this.TextColorRadio5.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.TextColorRadio5.Click += new System.EventHandler(this.FocusInputBox);
        // TextColorRadio6
        this.TextColorRadio6.Location = new System.Drawing.Point(122, 4);
        this.TextColorRadio6.Name = "RadioLevel6";
        this.TextColorRadio6.Size = new System.Drawing.Size(20, 18);
        this.TextColorRadio6.Appearance = System.Windows.Forms.Appearance.Button;
        this.TextColorRadio6.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.TextColorRadio6.Click += new System.EventHandler(this.FocusInputBox);
        // TextColorRadio7
        this.TextColorRadio7.Location = new System.Drawing.Point(146, 4);
        this.TextColorRadio7.Name = "RadioLevel7";
        this.TextColorRadio7.Size = new System.Drawing.Size(20, 18);
        this.TextColorRadio7.Appearance = System.Windows.Forms.Appearance.Button;
        this.TextColorRadio7.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.TextColorRadio7.Click += new System.EventHandler(this.FocusInputBox);
        // TextColorRadio8
        this.TextColorRadio8.Location = new System.Drawing.Point(170, 4);
        this.TextColorRadio8.Name = "RadioLevel8";
        this.TextColorRadio8.Size = new System.Drawing.Size(20, 18);
        this.TextColorRadio8.Appearance = System.Windows.Forms.Appearance.Button;
        this.TextColorRadio8.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.TextColorRadio8.Click += new System.EventHandler(this.FocusInputBox);
        // SlotsPanel
        this.SlotsPanel.Location = new System.Drawing.Point(10, 40);
        this.SlotsPanel.Name = "ItemPanel01";
        this.SlotsPanel.Size = new System.Drawing.Size(450, 330);
        this.SlotsPanel.Visible = false;
        this.SlotsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanelBorders);
        this.SlotsPanel.Click += new System.EventHandler(this.FocusInputBox);
        this.SlotsPanel.Controls.Add(this.ItemPanel03);
        this.SlotsPanel.Controls.Add(this.ItemPanel04);
        this.SlotsPanel.Controls.Add(this.ItemPanel05);
        this.SlotsPanel.Controls.Add(this.ItemPanel06);
        this.SlotsPanel.Controls.Add(this.ItemPanel07);
        this.SlotsPanel.Controls.Add(this.ValueBox01);
        this.SlotsPanel.Controls.Add(this.ValueBox02);
        this.SlotsPanel.Controls.Add(this.ValueBox03);
        this.SlotsPanel.Controls.Add(this.ValueBox04);
        this.SlotsPanel.Controls.Add(this.ValueBox05);
        this.SlotsPanel.Controls.Add(this.PreviewBox7);
        this.SlotsPanel.Controls.Add(this.ValueBox06);
        this.SlotsPanel.Controls.Add(this.ValueBox07);
        this.SlotsPanel.Controls.Add(this.ValueBox08);
        this.SlotsPanel.Controls.Add(this.ValueBox09);
        this.SlotsPanel.Controls.Add(this.ValueBox10);
        this.SlotsPanel.Controls.Add(this.PreviewBox6);
        this.SlotsPanel.Controls.Add(this.ValueBox11);
        this.SlotsPanel.Controls.Add(this.ValueBox12);
        this.SlotsPanel.Controls.Add(this.ValueBox13);
        this.SlotsPanel.Controls.Add(this.ValueBox14);
        this.SlotsPanel.Controls.Add(this.ValueBox15);
        this.SlotsPanel.Controls.Add(this.PreviewBox5);
        this.SlotsPanel.Controls.Add(this.ValueBox16);
        this.SlotsPanel.Controls.Add(this.ValueBox17);
        this.SlotsPanel.Controls.Add(this.ValueBox18);
        this.SlotsPanel.Controls.Add(this.ValueBox19);
        this.SlotsPanel.Controls.Add(this.ValueBox20);
        this.SlotsPanel.Controls.Add(this.PreviewBox4);
        this.SlotsPanel.Controls.Add(this.ValueBox21);
        this.SlotsPanel.Controls.Add(this.ValueBox22);
        this.SlotsPanel.Controls.Add(this.ValueBox23);
        this.SlotsPanel.Controls.Add(this.ValueBox24);
        this.SlotsPanel.Controls.Add(this.ValueBox25);
        this.SlotsPanel.Controls.Add(this.PreviewBox3);
        this.SlotsPanel.Controls.Add(this.ValueBox26);
        this.SlotsPanel.Controls.Add(this.ValueBox27);
        this.SlotsPanel.Controls.Add(this.ValueBox28);
        this.SlotsPanel.Controls.Add(this.ValueBox29);
        this.SlotsPanel.Controls.Add(this.ValueBox30);
        this.SlotsPanel.Controls.Add(this.PreviewBox2);
        this.SlotsPanel.Controls.Add(this.ValueBox31);
        this.SlotsPanel.Controls.Add(this.ValueBox32);
        this.SlotsPanel.Controls.Add(this.ValueBox33);
        this.SlotsPanel.Controls.Add(this.ValueBox34);
        this.SlotsPanel.Controls.Add(this.ValueBox35);
        this.SlotsPanel.Controls.Add(this.PreviewBox1);
        // ItemPanel03
        this.ItemPanel03.Location = new System.Drawing.Point(8, 8);
        this.ItemPanel03.Name = "ItemPanel03";
        this.ItemPanel03.Size = new System.Drawing.Size(100, 6);
        // ItemPanel04
        this.ItemPanel04.Location = new System.Drawing.Point(116, 8);
        this.ItemPanel04.Name = "ItemPanel04";
        this.ItemPanel04.Size = new System.Drawing.Size(60, 6);
        // ItemPanel05
        this.ItemPanel05.Location = new System.Drawing.Point(184, 8);
        this.ItemPanel05.Name = "ItemPanel05";
        this.ItemPanel05.Size = new System.Drawing.Size(80, 6);
        // ItemPanel06
        this.ItemPanel06.Location = new System.Drawing.Point(272, 8);
        this.ItemPanel06.Name = "ItemPanel06";
        this.ItemPanel06.Size = new System.Drawing.Size(60, 6);
        // ItemPanel07
        this.ItemPanel07.Location = new System.Drawing.Point(340, 8);
        this.ItemPanel07.Name = "ItemPanel07";
        this.ItemPanel07.Size = new System.Drawing.Size(100, 6);
        // ValueBox01
        this.ValueBox01.Location = new System.Drawing.Point(8, 24);
        this.ValueBox01.Name = "ValueBox01";
        this.ValueBox01.Size = new System.Drawing.Size(100, 20);
        this.ValueBox01.ReadOnly = true;
        this.ValueBox01.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox01.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox02
        this.ValueBox02.Location = new System.Drawing.Point(116, 24);
        this.ValueBox02.Name = "ValueBox02";
        this.ValueBox02.Size = new System.Drawing.Size(60, 20);
        this.ValueBox02.ReadOnly = true;
        this.ValueBox02.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox02.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox03
        this.ValueBox03.Location = new System.Drawing.Point(184, 24);
        this.ValueBox03.Name = "ValueBox03";
        this.ValueBox03.Size = new System.Drawing.Size(80, 20);
        this.ValueBox03.ReadOnly = true;
        this.ValueBox03.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox03.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        this.ValueBox03.TextChanged += new System.EventHandler(this.ApplyTextColors);
        // ValueBox04
        this.ValueBox04.Location = new System.Drawing.Point(272, 24);
        this.ValueBox04.Name = "ValueBox04";
        this.ValueBox04.Size = new System.Drawing.Size(60, 20);
        this.ValueBox04.ReadOnly = true;
        this.ValueBox04.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox04.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox05
        this.ValueBox05.Location = new System.Drawing.Point(340, 24);
        this.ValueBox05.Name = "ValueBox05";
        this.ValueBox05.Size = new System.Drawing.Size(100, 20);
        this.ValueBox05.ReadOnly = true;
        this.ValueBox05.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox05.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // PreviewBox7
        this.PreviewBox7.Location = new System.Drawing.Point(448, 24);
        this.PreviewBox7.Name = "PreviewBox7";
        this.PreviewBox7.Size = new System.Drawing.Size(20, 20);
        this.PreviewBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        // ValueBox06
        this.ValueBox06.Location = new System.Drawing.Point(8, 66);
        this.ValueBox06.Name = "ValueBox06";
        this.ValueBox06.Size = new System.Drawing.Size(100, 20);
        this.ValueBox06.ReadOnly = true;
        this.ValueBox06.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox06.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox07
        this.ValueBox07.Location = new System.Drawing.Point(116, 66);
        this.ValueBox07.Name = "ValueBox07";
        this.ValueBox07.Size = new System.Drawing.Size(60, 20);
        this.ValueBox07.ReadOnly = true;
        this.ValueBox07.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox07.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox08
        this.ValueBox08.Location = new System.Drawing.Point(184, 66);
        this.ValueBox08.Name = "ValueBox08";
        this.ValueBox08.Size = new System.Drawing.Size(80, 20);
        this.ValueBox08.ReadOnly = true;
        this.ValueBox08.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox08.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        this.ValueBox08.TextChanged += new System.EventHandler(this.ApplyTextColors);
        // ValueBox09
        this.ValueBox09.Location = new System.Drawing.Point(272, 66);
        this.ValueBox09.Name = "ValueBox09";
        this.ValueBox09.Size = new System.Drawing.Size(60, 20);
        this.ValueBox09.ReadOnly = true;
        this.ValueBox09.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox09.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox10
        this.ValueBox10.Location = new System.Drawing.Point(340, 66);
        this.ValueBox10.Name = "ValueBox10";
        this.ValueBox10.Size = new System.Drawing.Size(100, 20);
        this.ValueBox10.ReadOnly = true;
        this.ValueBox10.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // PreviewBox6
        this.PreviewBox6.Location = new System.Drawing.Point(448, 66);
        this.PreviewBox6.Name = "PreviewBox6";
        this.PreviewBox6.Size = new System.Drawing.Size(20, 20);
        this.PreviewBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        // ValueBox11
        this.ValueBox11.Location = new System.Drawing.Point(8, 108);
        this.ValueBox11.Name = "ValueBox11";
        this.ValueBox11.Size = new System.Drawing.Size(100, 20);
        this.ValueBox11.ReadOnly = true;
        this.ValueBox11.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox11.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox12
        this.ValueBox12.Location = new System.Drawing.Point(116, 108);
        this.ValueBox12.Name = "ValueBox12";
        this.ValueBox12.Size = new System.Drawing.Size(60, 20);
        this.ValueBox12.ReadOnly = true;
        this.ValueBox12.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox12.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox13
        this.ValueBox13.Location = new System.Drawing.Point(184, 108);
        this.ValueBox13.Name = "ValueBox13";
        this.ValueBox13.Size = new System.Drawing.Size(80, 20);
        this.ValueBox13.ReadOnly = true;
        this.ValueBox13.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox13.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        this.ValueBox13.TextChanged += new System.EventHandler(this.ApplyTextColors);
        // ValueBox14
        this.ValueBox14.Location = new System.Drawing.Point(272, 108);
        this.ValueBox14.Name = "ValueBox14";
        this.ValueBox14.Size = new System.Drawing.Size(60, 20);
        this.ValueBox14.ReadOnly = true;
        this.ValueBox14.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox14.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox15
        this.ValueBox15.Location = new System.Drawing.Point(340, 108);
        this.ValueBox15.Name = "ValueBox15";
        this.ValueBox15.Size = new System.Drawing.Size(100, 20);
        this.ValueBox15.ReadOnly = true;
        this.ValueBox15.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox15.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // PreviewBox5
        this.PreviewBox5.Location = new System.Drawing.Point(448, 108);
        this.PreviewBox5.Name = "PreviewBox5";
        this.PreviewBox5.Size = new System.Drawing.Size(20, 20);
        this.PreviewBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        // ValueBox16
        this.ValueBox16.Location = new System.Drawing.Point(8, 150);
        this.ValueBox16.Name = "ValueBox16";
        this.ValueBox16.Size = new System.Drawing.Size(100, 20);
        this.ValueBox16.ReadOnly = true;
        this.ValueBox16.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox16.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox17
        this.ValueBox17.Location = new System.Drawing.Point(116, 150);
        this.ValueBox17.Name = "ValueBox17";
        this.ValueBox17.Size = new System.Drawing.Size(60, 20);
        this.ValueBox17.ReadOnly = true;
        this.ValueBox17.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox17.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox18
        this.ValueBox18.Location = new System.Drawing.Point(184, 150);
        this.ValueBox18.Name = "ValueBox18";
        this.ValueBox18.Size = new System.Drawing.Size(80, 20);
        this.ValueBox18.ReadOnly = true;
        this.ValueBox18.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox18.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        this.ValueBox18.TextChanged += new System.EventHandler(this.ApplyTextColors);
        // ValueBox19
        this.ValueBox19.Location = new System.Drawing.Point(272, 150);
        this.ValueBox19.Name = "ValueBox19";
        this.ValueBox19.Size = new System.Drawing.Size(60, 20);
        this.ValueBox19.ReadOnly = true;
        this.ValueBox19.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox19.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox20
        this.ValueBox20.Location = new System.Drawing.Point(340, 150);
        this.ValueBox20.Name = "ValueBox20";
        this.ValueBox20.Size = new System.Drawing.Size(100, 20);
        this.ValueBox20.ReadOnly = true;
        this.ValueBox20.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox20.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // PreviewBox4
        this.PreviewBox4.Location = new System.Drawing.Point(448, 150);
        this.PreviewBox4.Name = "PreviewBox4";
        this.PreviewBox4.Size = new System.Drawing.Size(20, 20);
        this.PreviewBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        // ValueBox21
        this.ValueBox21.Location = new System.Drawing.Point(8, 192);
        this.ValueBox21.Name = "ValueBox21";
        this.ValueBox21.Size = new System.Drawing.Size(100, 20);
        this.ValueBox21.ReadOnly = true;
        this.ValueBox21.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox21.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox22
        this.ValueBox22.Location = new System.Drawing.Point(116, 192);
        this.ValueBox22.Name = "ValueBox22";
        this.ValueBox22.Size = new System.Drawing.Size(60, 20);
        this.ValueBox22.ReadOnly = true;
        this.ValueBox22.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox22.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox23
        this.ValueBox23.Location = new System.Drawing.Point(184, 192);
        this.ValueBox23.Name = "ValueBox23";
        this.ValueBox23.Size = new System.Drawing.Size(80, 20);
        this.ValueBox23.ReadOnly = true;
        this.ValueBox23.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox23.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        this.ValueBox23.TextChanged += new System.EventHandler(this.ApplyTextColors);
        // ValueBox24
        this.ValueBox24.Location = new System.Drawing.Point(272, 192);
        this.ValueBox24.Name = "ValueBox24";
        this.ValueBox24.Size = new System.Drawing.Size(60, 20);
        this.ValueBox24.ReadOnly = true;
        this.ValueBox24.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox24.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox25
        this.ValueBox25.Location = new System.Drawing.Point(340, 192);
        this.ValueBox25.Name = "ValueBox25";
        this.ValueBox25.Size = new System.Drawing.Size(100, 20);
        this.ValueBox25.ReadOnly = true;
        this.ValueBox25.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox25.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // PreviewBox3
        this.PreviewBox3.Location = new System.Drawing.Point(448, 192);
        this.PreviewBox3.Name = "PreviewBox3";
        this.PreviewBox3.Size = new System.Drawing.Size(20, 20);
        this.PreviewBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        // ValueBox26
        this.ValueBox26.Location = new System.Drawing.Point(8, 234);
        this.ValueBox26.Name = "ValueBox26";
        this.ValueBox26.Size = new System.Drawing.Size(100, 20);
        this.ValueBox26.ReadOnly = true;
        this.ValueBox26.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox26.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox27
        this.ValueBox27.Location = new System.Drawing.Point(116, 234);
        this.ValueBox27.Name = "ValueBox27";
        this.ValueBox27.Size = new System.Drawing.Size(60, 20);
        this.ValueBox27.ReadOnly = true;
        this.ValueBox27.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox27.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox28
        this.ValueBox28.Location = new System.Drawing.Point(184, 234);
        this.ValueBox28.Name = "ValueBox28";
        this.ValueBox28.Size = new System.Drawing.Size(80, 20);
        this.ValueBox28.ReadOnly = true;
        this.ValueBox28.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox28.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        this.ValueBox28.TextChanged += new System.EventHandler(this.ApplyTextColors);
        // ValueBox29
        this.ValueBox29.Location = new System.Drawing.Point(272, 234);
        this.ValueBox29.Name = "ValueBox29";
        this.ValueBox29.Size = new System.Drawing.Size(60, 20);
        this.ValueBox29.ReadOnly = true;
        this.ValueBox29.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox29.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox30
        this.ValueBox30.Location = new System.Drawing.Point(340, 234);
        this.ValueBox30.Name = "ValueBox30";
        this.ValueBox30.Size = new System.Drawing.Size(100, 20);
        this.ValueBox30.ReadOnly = true;
        this.ValueBox30.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox30.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // PreviewBox2
        this.PreviewBox2.Location = new System.Drawing.Point(448, 234);
        this.PreviewBox2.Name = "PreviewBox2";
        this.PreviewBox2.Size = new System.Drawing.Size(20, 20);
        this.PreviewBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        // ValueBox31
        this.ValueBox31.Location = new System.Drawing.Point(8, 276);
        this.ValueBox31.Name = "ValueBox31";
        this.ValueBox31.Size = new System.Drawing.Size(100, 20);
        this.ValueBox31.ReadOnly = true;
        this.ValueBox31.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox31.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox32
        this.ValueBox32.Location = new System.Drawing.Point(116, 276);
        this.ValueBox32.Name = "ValueBox32";
        this.ValueBox32.Size = new System.Drawing.Size(60, 20);
        this.ValueBox32.ReadOnly = true;
        this.ValueBox32.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox32.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox33
        this.ValueBox33.Location = new System.Drawing.Point(184, 276);
        this.ValueBox33.Name = "ValueBox33";
        this.ValueBox33.Size = new System.Drawing.Size(80, 20);
        this.ValueBox33.ReadOnly = true;
        this.ValueBox33.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox33.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        this.ValueBox33.TextChanged += new System.EventHandler(this.ApplyTextColors);
        // ValueBox34
        this.ValueBox34.Location = new System.Drawing.Point(272, 276);
        this.ValueBox34.Name = "ValueBox34";
        this.ValueBox34.Size = new System.Drawing.Size(60, 20);
        this.ValueBox34.ReadOnly = true;
        this.ValueBox34.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox34.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // ValueBox35
        this.ValueBox35.Location = new System.Drawing.Point(340, 276);
        this.ValueBox35.Name = "ValueBox35";
        this.ValueBox35.Size = new System.Drawing.Size(100, 20);
        this.ValueBox35.ReadOnly = true;
        this.ValueBox35.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ValueBox35.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // PreviewBox1
        this.PreviewBox1.Location = new System.Drawing.Point(448, 276);
        this.PreviewBox1.Name = "PreviewBox1";
        this.PreviewBox1.Size = new System.Drawing.Size(20, 20);
        this.PreviewBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        // RoomSettingsPanel
        this.RoomSettingsPanel.Location = new System.Drawing.Point(466, 40);
        this.RoomSettingsPanel.Name = "ItemPanel02";
        this.RoomSettingsPanel.Size = new System.Drawing.Size(300, 330);
        this.RoomSettingsPanel.Visible = false;
        this.RoomSettingsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawTextBoxBorders);
        this.RoomSettingsPanel.Click += new System.EventHandler(this.FocusInputBox);
        this.RoomSettingsPanel.Controls.Add(this.MapLabel);
        this.RoomSettingsPanel.Controls.Add(this.MapCombo);
        this.RoomSettingsPanel.Controls.Add(this.SideLabel);
        this.RoomSettingsPanel.Controls.Add(this.SideCombo);
        this.RoomSettingsPanel.Controls.Add(this.PlayerColorLabel);
        this.RoomSettingsPanel.Controls.Add(this.PlayerColorCombo);
        this.RoomSettingsPanel.Controls.Add(this.StartPositionLabel);
        this.RoomSettingsPanel.Controls.Add(this.StartPositionCombo);
        this.RoomSettingsPanel.Controls.Add(this.TeamLabel);
        this.RoomSettingsPanel.Controls.Add(this.TeamCombo);
        this.RoomSettingsPanel.Controls.Add(this.SizeLabel);
        this.RoomSettingsPanel.Controls.Add(this.SizeCombo);
        this.RoomSettingsPanel.Controls.Add(this.ScaleLabel);
        this.RoomSettingsPanel.Controls.Add(this.ScaleCombo);
        this.RoomSettingsPanel.Controls.Add(this.ListModeLabel);
        this.RoomSettingsPanel.Controls.Add(this.ListModeCombo);
        this.RoomSettingsPanel.Controls.Add(this.CategoryLabel);
        this.RoomSettingsPanel.Controls.Add(this.CategoryCombo);
        this.RoomSettingsPanel.Controls.Add(this.ColorLabel);
        this.RoomSettingsPanel.Controls.Add(this.ColorCombo);
        this.RoomSettingsPanel.Controls.Add(this.ProfileCombo);
        this.RoomSettingsPanel.Controls.Add(this.DetailLabel);
        this.RoomSettingsPanel.Controls.Add(this.PathTextBox);
        this.RoomSettingsPanel.Controls.Add(this.ModeLabel2);
        this.RoomSettingsPanel.Controls.Add(this.ExtraText);
        this.RoomSettingsPanel.Controls.Add(this.ScanLabel);
        this.RoomSettingsPanel.Controls.Add(this.ScanTextBox);
        this.RoomSettingsPanel.Controls.Add(this.AutoStartCheck);
        this.RoomSettingsPanel.Controls.Add(this.ItemPanel08);
        this.RoomSettingsPanel.Controls.Add(this.ItemPanel09);
        this.RoomSettingsPanel.Controls.Add(this.ItemPanel10);
        this.RoomSettingsPanel.Controls.Add(this.ItemPanel11);
        this.RoomSettingsPanel.Controls.Add(this.ItemPanel12);
        this.RoomSettingsPanel.Controls.Add(this.ActivePanel);
        // MapLabel
        this.MapLabel.Location = new System.Drawing.Point(8, 11);
        this.MapLabel.Name = "NameLabel";
        this.MapLabel.Size = new System.Drawing.Size(80, 16);
        this.MapLabel.Text = "Map";
        this.MapLabel.Click += new System.EventHandler(this.FocusInputBox);
        // MapCombo
        this.MapCombo.Location = new System.Drawing.Point(92, 8);
        this.MapCombo.Name = "NameCombo";
        this.MapCombo.Size = new System.Drawing.Size(200, 21);
        this.MapCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.MapCombo.FormattingEnabled = true;
        this.MapCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.MapCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.MapCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        this.MapCombo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListItemRightClick);
        // SideLabel
        this.SideLabel.Location = new System.Drawing.Point(8, 35);
        this.SideLabel.Name = "ModeLabel";
        this.SideLabel.Size = new System.Drawing.Size(80, 16);
        this.SideLabel.Text = "Side";
        this.SideLabel.Click += new System.EventHandler(this.FocusInputBox);
        // SideCombo
        this.SideCombo.Location = new System.Drawing.Point(92, 32);
        this.SideCombo.Name = "ModeCombo";
        this.SideCombo.Size = new System.Drawing.Size(200, 21);
        this.SideCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.SideCombo.FormattingEnabled = true;
        this.SideCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.SideCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.SideCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // PlayerColorLabel
        this.PlayerColorLabel.Location = new System.Drawing.Point(8, 59);
        this.PlayerColorLabel.Name = "LevelLabel";
        this.PlayerColorLabel.Size = new System.Drawing.Size(80, 16);
        this.PlayerColorLabel.Text = "Colour";
        this.PlayerColorLabel.Click += new System.EventHandler(this.FocusInputBox);
        // PlayerColorCombo
        this.PlayerColorCombo.Location = new System.Drawing.Point(92, 56);
        this.PlayerColorCombo.Name = "LevelCombo";
        this.PlayerColorCombo.Size = new System.Drawing.Size(200, 21);
        this.PlayerColorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.PlayerColorCombo.FormattingEnabled = true;
        this.PlayerColorCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.PlayerColorCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawColorComboItem);
        this.PlayerColorCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // StartPositionLabel
        this.StartPositionLabel.Location = new System.Drawing.Point(8, 83);
        this.StartPositionLabel.Name = "HeightLabel";
        this.StartPositionLabel.Size = new System.Drawing.Size(80, 16);
        this.StartPositionLabel.Text = "Start";
        this.StartPositionLabel.Click += new System.EventHandler(this.FocusInputBox);
        // StartPositionCombo
        this.StartPositionCombo.Location = new System.Drawing.Point(92, 80);
        this.StartPositionCombo.Name = "FormatCombo";
        this.StartPositionCombo.Size = new System.Drawing.Size(200, 21);
        this.StartPositionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.StartPositionCombo.FormattingEnabled = true;
        this.StartPositionCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.StartPositionCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8" });
        this.StartPositionCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.StartPositionCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // TeamLabel
        this.TeamLabel.Location = new System.Drawing.Point(8, 107);
        this.TeamLabel.Name = "WidthLabel";
        this.TeamLabel.Size = new System.Drawing.Size(80, 16);
        this.TeamLabel.Text = "Team";
        this.TeamLabel.Click += new System.EventHandler(this.FocusInputBox);
        // TeamCombo
        this.TeamCombo.Location = new System.Drawing.Point(92, 104);
        this.TeamCombo.Name = "ColumnCombo";
        this.TeamCombo.Size = new System.Drawing.Size(200, 21);
        this.TeamCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.TeamCombo.FormattingEnabled = true;
        this.TeamCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.TeamCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
        this.TeamCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.TeamCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // SizeLabel
        this.SizeLabel.Location = new System.Drawing.Point(8, 131);
        this.SizeLabel.Name = "SizeLabel";
        this.SizeLabel.Size = new System.Drawing.Size(80, 16);
        this.SizeLabel.Text = "Players";
        this.SizeLabel.Click += new System.EventHandler(this.FocusInputBox);
        // SizeCombo
        this.SizeCombo.Location = new System.Drawing.Point(92, 128);
        this.SizeCombo.Name = "SizeCombo";
        this.SizeCombo.Size = new System.Drawing.Size(200, 21);
        this.SizeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.SizeCombo.FormattingEnabled = true;
        this.SizeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.SizeCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.SizeCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // ScaleLabel
        this.ScaleLabel.Location = new System.Drawing.Point(8, 155);
        this.ScaleLabel.Name = "ScaleLabel";
        this.ScaleLabel.Size = new System.Drawing.Size(80, 16);
        this.ScaleLabel.Text = "Scale";
        this.ScaleLabel.Click += new System.EventHandler(this.FocusInputBox);
        // ScaleCombo
        this.ScaleCombo.Location = new System.Drawing.Point(92, 152);
        this.ScaleCombo.Name = "ScaleCombo";
        this.ScaleCombo.Size = new System.Drawing.Size(200, 21);
        this.ScaleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ScaleCombo.FormattingEnabled = true;
        this.ScaleCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.ScaleCombo.Items.AddRange(new object[] { "0" });
        this.ScaleCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.ScaleCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // ListModeLabel
        this.ListModeLabel.Location = new System.Drawing.Point(8, 179);
        this.ListModeLabel.Name = "ListModeLabel";
        this.ListModeLabel.Size = new System.Drawing.Size(80, 16);
        this.ListModeLabel.Text = "Mode";
        this.ListModeLabel.Click += new System.EventHandler(this.FocusInputBox);
        // ListModeCombo
        this.ListModeCombo.Location = new System.Drawing.Point(92, 176);
        this.ListModeCombo.Name = "ListModeCombo";
        this.ListModeCombo.Size = new System.Drawing.Size(200, 21);
        this.ListModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ListModeCombo.FormattingEnabled = true;
        this.ListModeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.ListModeCombo.Items.AddRange(new object[] { "0", "1", "2" });
        this.ListModeCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.ListModeCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // CategoryLabel
        this.CategoryLabel.Location = new System.Drawing.Point(8, 203);
        this.CategoryLabel.Name = "CategoryLabel";
        this.CategoryLabel.Size = new System.Drawing.Size(80, 16);
        this.CategoryLabel.Text = "Category";
        this.CategoryLabel.Click += new System.EventHandler(this.FocusInputBox);
        // CategoryCombo
        this.CategoryCombo.Location = new System.Drawing.Point(92, 200);
        this.CategoryCombo.Name = "CategoryCombo";
        this.CategoryCombo.Size = new System.Drawing.Size(200, 21);
        this.CategoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.CategoryCombo.FormattingEnabled = true;
        this.CategoryCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.CategoryCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6" });
        this.CategoryCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.CategoryCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // ColorLabel
        this.ColorLabel.Location = new System.Drawing.Point(8, 227);
        this.ColorLabel.Name = "ColorLabel";
        this.ColorLabel.Size = new System.Drawing.Size(80, 16);
        this.ColorLabel.Text = "Speed";
        this.ColorLabel.Click += new System.EventHandler(this.FocusInputBox);
        // ColorCombo
        this.ColorCombo.Location = new System.Drawing.Point(92, 224);
        this.ColorCombo.Name = "ColorCombo";
        this.ColorCombo.Size = new System.Drawing.Size(200, 21);
        this.ColorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ColorCombo.FormattingEnabled = true;
        this.ColorCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.ColorCombo.Items.AddRange(new object[] { "0" });
        this.ColorCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        // ProfileCombo
        this.ProfileCombo.Location = new System.Drawing.Point(92, 248);
        this.ProfileCombo.Name = "ProfileCombo";
        this.ProfileCombo.Size = new System.Drawing.Size(200, 21);
        this.ProfileCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ProfileCombo.FormattingEnabled = true;
        this.ProfileCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.ProfileCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        // DetailLabel
        this.DetailLabel.Location = new System.Drawing.Point(8, 277);
        this.DetailLabel.Name = "DetailLabel";
        this.DetailLabel.Size = new System.Drawing.Size(80, 16);
        this.DetailLabel.Text = "Credits";
        this.DetailLabel.Click += new System.EventHandler(this.FocusInputBox);
        // PathTextBox
        this.PathTextBox.Location = new System.Drawing.Point(97, 274);
        this.PathTextBox.Name = "PathTextBox";
        this.PathTextBox.Size = new System.Drawing.Size(60, 20);
        this.PathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.PathTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterDigitKeys);
        this.PathTextBox.TextChanged += new System.EventHandler(this.OnSelectionChanged);
        // ModeLabel2
        this.ModeLabel2.Location = new System.Drawing.Point(8, 301);
        this.ModeLabel2.Name = "ModeLabel2";
        this.ModeLabel2.Size = new System.Drawing.Size(80, 16);
        this.ModeLabel2.Text = "Units";
        this.ModeLabel2.Click += new System.EventHandler(this.FocusInputBox);
        // ExtraText
        this.ExtraText.Location = new System.Drawing.Point(97, 298);
        this.ExtraText.Name = "ExtraText";
        this.ExtraText.Size = new System.Drawing.Size(60, 20);
        this.ExtraText.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ExtraText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterDigitKeys);
        this.ExtraText.TextChanged += new System.EventHandler(this.OnSelectionChanged);
        // ScanLabel
        this.ScanLabel.Location = new System.Drawing.Point(170, 277);
        this.ScanLabel.Name = "ScanLabel";
        this.ScanLabel.Size = new System.Drawing.Size(40, 16);
        this.ScanLabel.Text = "Note";
        this.ScanLabel.Click += new System.EventHandler(this.FocusInputBox);
        // ScanTextBox
        this.ScanTextBox.Location = new System.Drawing.Point(212, 274);
        this.ScanTextBox.Name = "ScanTextBox";
        this.ScanTextBox.Size = new System.Drawing.Size(80, 20);
        this.ScanTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.ScanTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SuppressEnterKey);
        // AutoStartCheck
        this.AutoStartCheck.Location = new System.Drawing.Point(170, 322);
        this.AutoStartCheck.Name = "AutoStartCheck";
        this.AutoStartCheck.Size = new System.Drawing.Size(120, 20);
        this.AutoStartCheck.Text = "Auto start";
        this.AutoStartCheck.Visible = false;
        this.AutoStartCheck.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        // ItemPanel08
        this.ItemPanel08.Location = new System.Drawing.Point(8, 324);
        this.ItemPanel08.Name = "ItemPanel08";
        this.ItemPanel08.Size = new System.Drawing.Size(40, 4);
        // ItemPanel09
        this.ItemPanel09.Location = new System.Drawing.Point(56, 324);
        this.ItemPanel09.Name = "ItemPanel09";
        this.ItemPanel09.Size = new System.Drawing.Size(40, 4);
        // ItemPanel10
        this.ItemPanel10.Location = new System.Drawing.Point(104, 324);
        this.ItemPanel10.Name = "ItemPanel10";
        this.ItemPanel10.Size = new System.Drawing.Size(40, 4);
        // ItemPanel11
        this.ItemPanel11.Location = new System.Drawing.Point(152, 324);
        this.ItemPanel11.Name = "ItemPanel11";
        this.ItemPanel11.Size = new System.Drawing.Size(40, 4);
        // ItemPanel12
        this.ItemPanel12.Location = new System.Drawing.Point(200, 324);
        this.ItemPanel12.Name = "ItemPanel12";
        this.ItemPanel12.Size = new System.Drawing.Size(40, 4);
        // ActivePanel
        this.ActivePanel.Location = new System.Drawing.Point(248, 324);
        this.ActivePanel.Name = "ActivePanel";
        this.ActivePanel.Size = new System.Drawing.Size(40, 4);
        // RoomOptionsPanel
        this.RoomOptionsPanel.Location = new System.Drawing.Point(772, 40);
        this.RoomOptionsPanel.Name = "ItemPanelC";
        this.RoomOptionsPanel.Size = new System.Drawing.Size(234, 330);
        this.RoomOptionsPanel.Visible = false;
        this.RoomOptionsPanel.Controls.Add(this.AutoSaveCheck);
        this.RoomOptionsPanel.Controls.Add(this.CheckOne);
        this.RoomOptionsPanel.Controls.Add(this.CheckTwo);
        this.RoomOptionsPanel.Controls.Add(this.CheckThree);
        this.RoomOptionsPanel.Controls.Add(this.CheckFour);
        this.RoomOptionsPanel.Controls.Add(this.CheckFive);
        this.RoomOptionsPanel.Controls.Add(this.CheckSix);
        this.RoomOptionsPanel.Controls.Add(this.CheckSeven);
        this.RoomOptionsPanel.Controls.Add(this.BackupCheck);
        this.RoomOptionsPanel.Controls.Add(this.ArchiveCheck);
        this.RoomOptionsPanel.Controls.Add(this.CheckEleven);
        this.RoomOptionsPanel.Controls.Add(this.CheckTen);
        this.RoomOptionsPanel.Controls.Add(this.CheckNine);
        this.RoomOptionsPanel.Controls.Add(this.CheckEight);
        this.RoomOptionsPanel.Controls.Add(this.CheckFourteen);
        this.RoomOptionsPanel.Controls.Add(this.CheckSixteen);
        this.RoomOptionsPanel.Controls.Add(this.CheckFifteen);
        this.RoomOptionsPanel.Controls.Add(this.CheckNineteen);
        this.RoomOptionsPanel.Controls.Add(this.CheckEighteen);
        this.RoomOptionsPanel.Controls.Add(this.CheckTwentyOne);
        this.RoomOptionsPanel.Controls.Add(this.CheckTwenty);
        // RoomButtonsPanel
        this.RoomButtonsPanel.Location = new System.Drawing.Point(586, 616);
        this.RoomButtonsPanel.Name = "ItemPanelB";
        this.RoomButtonsPanel.Size = new System.Drawing.Size(420, 28);
        this.RoomButtonsPanel.Visible = false;
        this.RoomButtonsPanel.Controls.Add(this.ReadyButton);
        this.RoomButtonsPanel.Controls.Add(this.LaunchButton);
        this.RoomButtonsPanel.Controls.Add(this.SendSelectionButton);
        this.RoomButtonsPanel.Controls.Add(this.AddComputerButton);
        this.RoomButtonsPanel.Controls.Add(this.MapButton);
        this.RoomButtonsPanel.Controls.Add(this.ScanButton);
        this.RoomButtonsPanel.Controls.Add(this.ReloadButton);
        this.RoomButtonsPanel.Controls.Add(this.DonateButton);
        // AutoSaveCheck
        this.AutoSaveCheck.Location = new System.Drawing.Point(4, 4);
        this.AutoSaveCheck.Name = "AutoSaveCheck";
        this.AutoSaveCheck.Size = new System.Drawing.Size(110, 20);
        this.AutoSaveCheck.Text = "Option 1";
        this.AutoSaveCheck.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.AutoSaveCheck.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.AutoSaveCheck.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckOne
        this.CheckOne.Location = new System.Drawing.Point(118, 4);
        this.CheckOne.Name = "CheckOne";
        this.CheckOne.Size = new System.Drawing.Size(110, 20);
        this.CheckOne.Text = "Option 2";
        this.CheckOne.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckOne.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckOne.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckTwo
        this.CheckTwo.Location = new System.Drawing.Point(4, 28);
        this.CheckTwo.Name = "CheckTwo";
        this.CheckTwo.Size = new System.Drawing.Size(110, 20);
        this.CheckTwo.Text = "Option 3";
        this.CheckTwo.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckTwo.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckTwo.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckThree
        this.CheckThree.Location = new System.Drawing.Point(118, 28);
        this.CheckThree.Name = "CheckThree";
        this.CheckThree.Size = new System.Drawing.Size(110, 20);
        this.CheckThree.Text = "Option 4";
        this.CheckThree.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckThree.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckThree.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckFour
        this.CheckFour.Location = new System.Drawing.Point(4, 52);
        this.CheckFour.Name = "CheckFour";
        this.CheckFour.Size = new System.Drawing.Size(110, 20);
        this.CheckFour.Text = "Option 5";
        this.CheckFour.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckFour.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckFour.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckFive
        this.CheckFive.Location = new System.Drawing.Point(118, 52);
        this.CheckFive.Name = "CheckFive";
        this.CheckFive.Size = new System.Drawing.Size(110, 20);
        this.CheckFive.Text = "Option 6";
        this.CheckFive.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckFive.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckFive.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckSix
        this.CheckSix.Location = new System.Drawing.Point(4, 76);
        this.CheckSix.Name = "CheckSix";
        this.CheckSix.Size = new System.Drawing.Size(110, 20);
        this.CheckSix.Text = "Option 7";
        this.CheckSix.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckSix.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckSix.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckSeven
        this.CheckSeven.Location = new System.Drawing.Point(118, 76);
        this.CheckSeven.Name = "CheckSeven";
        this.CheckSeven.Size = new System.Drawing.Size(110, 20);
        this.CheckSeven.Text = "Option 8";
        this.CheckSeven.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckSeven.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckSeven.Click += new System.EventHandler(this.ToggleCheckBox);
        // BackupCheck
        this.BackupCheck.Location = new System.Drawing.Point(4, 100);
        this.BackupCheck.Name = "BackupCheck";
        this.BackupCheck.Size = new System.Drawing.Size(110, 20);
        this.BackupCheck.Text = "Option 9";
        this.BackupCheck.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.BackupCheck.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.BackupCheck.Click += new System.EventHandler(this.ToggleCheckBox);
        // ArchiveCheck
        this.ArchiveCheck.Location = new System.Drawing.Point(118, 100);
        this.ArchiveCheck.Name = "ArchiveCheck";
        this.ArchiveCheck.Size = new System.Drawing.Size(110, 20);
        this.ArchiveCheck.Text = "Option 10";
        this.ArchiveCheck.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.ArchiveCheck.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.ArchiveCheck.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckEleven
        this.CheckEleven.Location = new System.Drawing.Point(4, 124);
        this.CheckEleven.Name = "CheckEleven";
        this.CheckEleven.Size = new System.Drawing.Size(110, 20);
        this.CheckEleven.Text = "Option 11";
        this.CheckEleven.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckEleven.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckEleven.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckTen
        this.CheckTen.Location = new System.Drawing.Point(118, 124);
        this.CheckTen.Name = "CheckTen";
        this.CheckTen.Size = new System.Drawing.Size(110, 20);
        this.CheckTen.Text = "Option 12";
        this.CheckTen.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckTen.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckTen.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckNine
        this.CheckNine.Location = new System.Drawing.Point(4, 148);
        this.CheckNine.Name = "CheckNine";
        this.CheckNine.Size = new System.Drawing.Size(110, 20);
        this.CheckNine.Text = "Option 13";
        this.CheckNine.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckNine.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckNine.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckEight
        this.CheckEight.Location = new System.Drawing.Point(118, 148);
        this.CheckEight.Name = "CheckEight";
        this.CheckEight.Size = new System.Drawing.Size(110, 20);
        this.CheckEight.Text = "Option 14";
        this.CheckEight.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckEight.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckEight.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckFourteen
        this.CheckFourteen.Location = new System.Drawing.Point(4, 172);
        this.CheckFourteen.Name = "CheckFourteen";
        this.CheckFourteen.Size = new System.Drawing.Size(110, 20);
        this.CheckFourteen.Text = "Option 15";
        this.CheckFourteen.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckFourteen.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckFourteen.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckSixteen
        this.CheckSixteen.Location = new System.Drawing.Point(118, 172);
        this.CheckSixteen.Name = "CheckSixteen";
        this.CheckSixteen.Size = new System.Drawing.Size(110, 20);
        this.CheckSixteen.Text = "Option 16";
        this.CheckSixteen.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckSixteen.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckSixteen.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckFifteen
        this.CheckFifteen.Location = new System.Drawing.Point(4, 196);
        this.CheckFifteen.Name = "CheckFifteen";
        this.CheckFifteen.Size = new System.Drawing.Size(110, 20);
        this.CheckFifteen.Text = "Option 17";
        this.CheckFifteen.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckFifteen.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckFifteen.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckNineteen
        this.CheckNineteen.Location = new System.Drawing.Point(118, 196);
        this.CheckNineteen.Name = "CheckNineteen";
        this.CheckNineteen.Size = new System.Drawing.Size(110, 20);
        this.CheckNineteen.Text = "Option 18";
        this.CheckNineteen.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckNineteen.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckNineteen.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckEighteen
        this.CheckEighteen.Location = new System.Drawing.Point(4, 220);
        this.CheckEighteen.Name = "CheckEighteen";
        this.CheckEighteen.Size = new System.Drawing.Size(110, 20);
        this.CheckEighteen.Text = "Option 19";
        this.CheckEighteen.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckEighteen.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckEighteen.Click += new System.EventHandler(this.ToggleCheckBox);
        this.CheckEighteen.CheckedChanged += new System.EventHandler(this.OnOptionToggled);
        // CheckTwentyOne
        this.CheckTwentyOne.Location = new System.Drawing.Point(118, 220);
        this.CheckTwentyOne.Name = "CheckTwentyOne";
        this.CheckTwentyOne.Size = new System.Drawing.Size(110, 20);
        this.CheckTwentyOne.Text = "Option 20";
        this.CheckTwentyOne.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckTwentyOne.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckTwentyOne.Click += new System.EventHandler(this.ToggleCheckBox);
        // CheckTwenty
        this.CheckTwenty.Location = new System.Drawing.Point(4, 244);
        this.CheckTwenty.Name = "CheckTwenty";
        this.CheckTwenty.Size = new System.Drawing.Size(110, 20);
        this.CheckTwenty.Text = "Option 21";
        this.CheckTwenty.CheckedChanged += new System.EventHandler(this.OnSelectionChanged);
        this.CheckTwenty.CheckedChanged += new System.EventHandler(this.UpdateCheckBoxImage);
        this.CheckTwenty.Click += new System.EventHandler(this.ToggleCheckBox);
        // ReadyButton
        this.ReadyButton.Location = new System.Drawing.Point(2, 2);
        this.ReadyButton.Name = "BrowseButton";
        this.ReadyButton.Size = new System.Drawing.Size(50, 23);
        this.ReadyButton.Text = "Ready";
        this.ReadyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ReadyButton.Click += new System.EventHandler(this.OnReadyClick);
        // LaunchButton
        this.LaunchButton.Location = new System.Drawing.Point(54, 2);
        this.LaunchButton.Name = "ApplyButton";
        this.LaunchButton.Size = new System.Drawing.Size(50, 23);
        this.LaunchButton.Text = "Launch";
        this.LaunchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.LaunchButton.Visible = false;
        this.LaunchButton.Click += new System.EventHandler(this.OnLaunchClick);
        // SendSelectionButton
        this.SendSelectionButton.Location = new System.Drawing.Point(106, 2);
        this.SendSelectionButton.Name = "ApplyButton2";
        this.SendSelectionButton.Size = new System.Drawing.Size(50, 23);
        this.SendSelectionButton.Text = "Send";
        this.SendSelectionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.SendSelectionButton.Click += new System.EventHandler(this.OnSendSelectionClick);
        // AddComputerButton
        this.AddComputerButton.Location = new System.Drawing.Point(158, 2);
        this.AddComputerButton.Name = "HelpButton2";
        this.AddComputerButton.Size = new System.Drawing.Size(50, 23);
        this.AddComputerButton.Text = "Add";
        this.AddComputerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.AddComputerButton.Visible = false;
        this.AddComputerButton.Click += new System.EventHandler(this.OnAddClick);
        // MapButton
        this.MapButton.Location = new System.Drawing.Point(210, 2);
        this.MapButton.Name = "ActionButton";
        this.MapButton.Size = new System.Drawing.Size(50, 23);
        this.MapButton.Text = "Map";
        this.MapButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.MapButton.Visible = false;
        this.MapButton.Click += new System.EventHandler(this.LaunchSelectedItem);
        // ScanButton
        this.ScanButton.Location = new System.Drawing.Point(262, 2);
        this.ScanButton.Name = "ScanButton";
        this.ScanButton.Size = new System.Drawing.Size(50, 23);
        this.ScanButton.Text = "Scan";
        this.ScanButton.BackColor = System.Drawing.SystemColors.Control;
        this.ScanButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.ScanButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        // ReloadButton
        this.ReloadButton.Location = new System.Drawing.Point(314, 2);
        this.ReloadButton.Name = "ApplyAllButton";
        this.ReloadButton.Size = new System.Drawing.Size(50, 23);
        this.ReloadButton.Text = "Reload";
        this.ReloadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ReloadButton.Click += new System.EventHandler(this.OnReloadClick);
        // DonateButton
        this.DonateButton.Location = new System.Drawing.Point(366, 2);
        this.DonateButton.Name = "DonateButton";
        this.DonateButton.Size = new System.Drawing.Size(50, 23);
        this.DonateButton.Text = "Donate";
        this.DonateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        // ListFontDialog
        this.ListFontDialog.ShowApply = true;
        this.ListFontDialog.ShowColor = true;
        this.ListFontDialog.Apply += new System.EventHandler(this.OnFirstFontClick);
        // ControlFontDialog
        this.ControlFontDialog.ShowApply = true;
        this.ControlFontDialog.ShowColor = true;
        this.ControlFontDialog.Apply += new System.EventHandler(this.OnSecondFontClick);
        // ButtonFontDialog
        this.ButtonFontDialog.ShowApply = true;
        this.ButtonFontDialog.ShowColor = true;
        this.ButtonFontDialog.Apply += new System.EventHandler(this.OnThirdFontClick);
        // The dialogs and the sync prompt that the window opens from its buttons.
        this.AboutButton.Click += delegate { using (AboutForm form = new AboutForm()) { form.ShowDialog(this); } };
        this.CreditLabel.Click += delegate { using (TiberianSunLauncher.CreditsForm form = new TiberianSunLauncher.CreditsForm()) { form.ShowDialog(this); } };
        // The games dialog answers Yes, No or Retry for the first, second or third game.
        this.GameButton.Click += delegate { using (OptionsForm form = new OptionsForm()) { System.Windows.Forms.DialogResult answer = form.ShowDialog(this); string game = answer == System.Windows.Forms.DialogResult.Yes ? AppState.PrimaryGame : answer == System.Windows.Forms.DialogResult.No ? AppState.SecondaryGame : answer == System.Windows.Forms.DialogResult.Retry ? AppState.TertiaryGame : null; if (game != null) { this.LoadGame(game); this.ApplyTheme(); } } };
        this.NewButton.Click += delegate { if (AppState.CreateGameWindow.IsDisposed) { AppState.CreateGameWindow = new MainForm2(); } if (AppState.CreateGameWindow.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) { this.StartNewSession(); AppState.Connection.WriteLine(StringTable2.GetString(1198064019) + AppState.ChannelName + StringTable2.GetString(1198096043) + AppState.RoomPassword); } };
        this.ScanButton.Click += delegate { if (this.MapCombo.SelectedItem != null) { using (ReportForm form = new ReportForm(new ScanReport(new ListingItem(this.MapCombo.SelectedItem.ToString())))) { form.ShowDialog(this); } } };
        this.SyncButton.Click += delegate { PromptAndStartWorker(); };
        this.CloseButton.Click += delegate { this.Close(); };
        // MainForm
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(1016, 643);
        this.Controls.Add(this.TopBarPanel);
        this.Controls.Add(this.NewButton);
        this.Controls.Add(this.JoinButton);
        this.Controls.Add(this.SettingsButton);
        this.Controls.Add(this.OpenLinksButton);
        this.Controls.Add(this.LeaveButton);
        this.Controls.Add(this.LobbyButton);
        this.Controls.Add(this.GameRoomButton);
        this.Controls.Add(this.ClearButton);
        this.Controls.Add(this.RoomList);
        this.Controls.Add(this.LobbyChatList);
        this.Controls.Add(this.UserList);
        this.Controls.Add(this.RoomChatList);
        this.Controls.Add(this.PreviewBox);
        this.Controls.Add(this.InputBox);
        this.Controls.Add(this.HiddenPanel);
        this.Controls.Add(this.TextColorPanel);
        this.Controls.Add(this.SlotsPanel);
        this.Controls.Add(this.RoomSettingsPanel);
        this.Controls.Add(this.RoomOptionsPanel);
        this.Controls.Add(this.RoomButtonsPanel);
        this.Name = "MainForm";
        this.Text = "Lobby";
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.Resize += new System.EventHandler(this.OnResizeLayout);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
        this.Shown += new System.EventHandler(this.OnShownFocus);
        this.Activated += new System.EventHandler(this.OnActivatedFocus);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawControlBorders);
        this.TopBarPanel.ResumeLayout(false);
        this.HiddenPanel.ResumeLayout(false);
        this.TextColorPanel.ResumeLayout(false);
        this.SlotsPanel.ResumeLayout(false);
        this.ItemPanel03.ResumeLayout(false);
        this.ItemPanel04.ResumeLayout(false);
        this.ItemPanel05.ResumeLayout(false);
        this.ItemPanel06.ResumeLayout(false);
        this.ItemPanel07.ResumeLayout(false);
        this.RoomSettingsPanel.ResumeLayout(false);
        this.ItemPanel08.ResumeLayout(false);
        this.ItemPanel09.ResumeLayout(false);
        this.ItemPanel10.ResumeLayout(false);
        this.ItemPanel11.ResumeLayout(false);
        this.ItemPanel12.ResumeLayout(false);
        this.ActivePanel.ResumeLayout(false);
        this.RoomOptionsPanel.ResumeLayout(false);
        this.RoomButtonsPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
