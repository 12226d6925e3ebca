using System;
using System.Windows.Forms;

public sealed partial class MainForm : Form
{
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.ItemPanelA = new SafePanel();
        this.NewButton = new System.Windows.Forms.Button();
        this.LoadButton = new System.Windows.Forms.Button();
        this.LogButton = new System.Windows.Forms.Button();
        this.ExportButton = new System.Windows.Forms.Button();
        this.StartButton = new System.Windows.Forms.Button();
        this.ClearButton2 = new System.Windows.Forms.Button();
        this.SaveButton = new System.Windows.Forms.Button();
        this.ClearButton = new System.Windows.Forms.Button();
        this.AboutButton = new System.Windows.Forms.Button();
        this.ContactButton = new System.Windows.Forms.Button();
        this.SyncButton = new System.Windows.Forms.Button();
        this.CloseButton = new System.Windows.Forms.Button();
        this.CreditLabel = new System.Windows.Forms.Label();
        this.CopyButton = new System.Windows.Forms.Button();
        this.PasteButton = new System.Windows.Forms.Button();
        this.UndoButton = new System.Windows.Forms.Button();
        this.RedoButton = new System.Windows.Forms.Button();
        this.EntryList = new SortedListBox();
        this.LogList = new SortedListBox();
        this.ResultList = new SortedListBox();
        this.ActiveList = new SortedListBox();
        this.PreviewBox = new SafePictureBox();
        this.Focuser = new ClipboardRichTextBox();
        this.HiddenPanel = new SafePanel();
        this.PreviewPanel = new SafePanel();
        this.RadioLevel1 = new System.Windows.Forms.RadioButton();
        this.RadioLevel2 = new System.Windows.Forms.RadioButton();
        this.RadioLevel3 = new System.Windows.Forms.RadioButton();
        this.RadioLevel4 = new System.Windows.Forms.RadioButton();
        this.RadioLevel5 = new System.Windows.Forms.RadioButton();
        this.RadioLevel6 = new System.Windows.Forms.RadioButton();
        this.RadioLevel7 = new System.Windows.Forms.RadioButton();
        this.RadioLevel8 = new System.Windows.Forms.RadioButton();
        this.ItemPanel01 = new SafePanel();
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
        this.ItemPanel02 = new SafePanel();
        this.NameLabel = new System.Windows.Forms.Label();
        this.NameCombo = new System.Windows.Forms.ComboBox();
        this.ModeLabel = new System.Windows.Forms.Label();
        this.ModeCombo = new System.Windows.Forms.ComboBox();
        this.LevelLabel = new System.Windows.Forms.Label();
        this.LevelCombo = new System.Windows.Forms.ComboBox();
        this.HeightLabel = new System.Windows.Forms.Label();
        this.FormatCombo = new System.Windows.Forms.ComboBox();
        this.WidthLabel = new System.Windows.Forms.Label();
        this.ColumnCombo = new System.Windows.Forms.ComboBox();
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
        this.ItemPanelC = new SafePanel();
        this.ItemPanelB = new SafePanel();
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
        this.BrowseButton = new System.Windows.Forms.Button();
        this.ApplyButton = new System.Windows.Forms.Button();
        this.ApplyButton2 = new System.Windows.Forms.Button();
        this.HelpButton2 = new System.Windows.Forms.Button();
        this.ActionButton = new System.Windows.Forms.Button();
        this.ScanButton = new System.Windows.Forms.Button();
        this.ApplyAllButton = new System.Windows.Forms.Button();
        this.DonateButton = new System.Windows.Forms.Button();
        this.MainFontDialog = new System.Windows.Forms.FontDialog();
        this.LogFontDialog = new System.Windows.Forms.FontDialog();
        this.TitleFontDialog = new System.Windows.Forms.FontDialog();
        this.HelpTips = new System.Windows.Forms.ToolTip(this.components);
        this.ItemPanelA.SuspendLayout();
        this.HiddenPanel.SuspendLayout();
        this.PreviewPanel.SuspendLayout();
        this.ItemPanel01.SuspendLayout();
        this.ItemPanel03.SuspendLayout();
        this.ItemPanel04.SuspendLayout();
        this.ItemPanel05.SuspendLayout();
        this.ItemPanel06.SuspendLayout();
        this.ItemPanel07.SuspendLayout();
        this.ItemPanel02.SuspendLayout();
        this.ItemPanel08.SuspendLayout();
        this.ItemPanel09.SuspendLayout();
        this.ItemPanel10.SuspendLayout();
        this.ItemPanel11.SuspendLayout();
        this.ItemPanel12.SuspendLayout();
        this.ActivePanel.SuspendLayout();
        this.ItemPanelC.SuspendLayout();
        this.ItemPanelB.SuspendLayout();
        this.SuspendLayout();
        // ItemPanelA
        this.ItemPanelA.Location = new System.Drawing.Point(10, 6);
        this.ItemPanelA.Name = "ItemPanelA";
        this.ItemPanelA.Size = new System.Drawing.Size(996, 28);
        this.ItemPanelA.Controls.Add(this.AboutButton);
        this.ItemPanelA.Controls.Add(this.ContactButton);
        this.ItemPanelA.Controls.Add(this.SyncButton);
        this.ItemPanelA.Controls.Add(this.CloseButton);
        this.ItemPanelA.Controls.Add(this.CreditLabel);
        this.ItemPanelA.Controls.Add(this.CopyButton);
        this.ItemPanelA.Controls.Add(this.PasteButton);
        this.ItemPanelA.Controls.Add(this.UndoButton);
        this.ItemPanelA.Controls.Add(this.RedoButton);
        // NewButton
        this.NewButton.Location = new System.Drawing.Point(10, 618);
        this.NewButton.Name = "NewButton";
        this.NewButton.Size = new System.Drawing.Size(90, 23);
        this.NewButton.Text = "New game";
        this.NewButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        // LoadButton
        this.LoadButton.Location = new System.Drawing.Point(106, 618);
        this.LoadButton.Name = "LoadButton";
        this.LoadButton.Size = new System.Drawing.Size(90, 23);
        this.LoadButton.Text = "Join";
        this.LoadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.LoadButton.Click += new System.EventHandler(this.OnJoinClick);
        // LogButton
        this.LogButton.Location = new System.Drawing.Point(202, 618);
        this.LogButton.Name = "LogButton";
        this.LogButton.Size = new System.Drawing.Size(90, 23);
        this.LogButton.Text = "Options";
        this.LogButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.LogButton.Click += new System.EventHandler(this.ShowOptionsDialog);
        // ExportButton
        this.ExportButton.Location = new System.Drawing.Point(298, 618);
        this.ExportButton.Name = "ExportButton";
        this.ExportButton.Size = new System.Drawing.Size(90, 23);
        this.ExportButton.Text = "Open links";
        this.ExportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ExportButton.Click += new System.EventHandler(this.OpenAllListed);
        // StartButton
        this.StartButton.Location = new System.Drawing.Point(394, 618);
        this.StartButton.Name = "StartButton";
        this.StartButton.Size = new System.Drawing.Size(90, 23);
        this.StartButton.Text = "Leave";
        this.StartButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.StartButton.Visible = false;
        this.StartButton.Click += new System.EventHandler(this.OnStopClicked);
        // ClearButton2
        this.ClearButton2.Location = new System.Drawing.Point(490, 618);
        this.ClearButton2.Name = "ClearButton2";
        this.ClearButton2.Size = new System.Drawing.Size(90, 23);
        this.ClearButton2.Text = "Lobby";
        this.ClearButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ClearButton2.Visible = false;
        this.ClearButton2.Click += new System.EventHandler(this.SwitchToHomeTarget);
        // SaveButton
        this.SaveButton.Location = new System.Drawing.Point(490, 618);
        this.SaveButton.Name = "SaveButton";
        this.SaveButton.Size = new System.Drawing.Size(90, 23);
        this.SaveButton.Text = "Game room";
        this.SaveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.SaveButton.Visible = false;
        this.SaveButton.Click += new System.EventHandler(this.SwitchToChannelTarget);
        // ClearButton
        this.ClearButton.Location = new System.Drawing.Point(490, 618);
        this.ClearButton.Name = "ClearButton";
        this.ClearButton.Size = new System.Drawing.Size(90, 23);
        this.ClearButton.Text = "Clear";
        this.ClearButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ClearButton.Visible = false;
        // AboutButton
        this.AboutButton.Location = new System.Drawing.Point(4, 2);
        // The language file keys this control's text on its Name, so the Name stays.
        this.AboutButton.Name = "HelpButton";
        this.AboutButton.Size = new System.Drawing.Size(80, 23);
        this.AboutButton.Text = "About";
        this.AboutButton.BackColor = System.Drawing.SystemColors.Control;
        this.AboutButton.ForeColor = System.Drawing.SystemColors.ControlText;
        // ContactButton
        this.ContactButton.Location = new System.Drawing.Point(88, 2);
        this.ContactButton.Name = "ContactButton";
        this.ContactButton.Size = new System.Drawing.Size(80, 23);
        this.ContactButton.Text = "Game";
        // SyncButton
        this.SyncButton.Location = new System.Drawing.Point(172, 2);
        // The language file keys this control's text on its Name, so the Name stays.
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
        // EntryList
        this.EntryList.Location = new System.Drawing.Point(10, 40);
        this.EntryList.Name = "EntryList";
        this.EntryList.Size = new System.Drawing.Size(300, 540);
        this.EntryList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.EntryList.IntegralHeight = false;
        this.EntryList.FormattingEnabled = true;
        this.EntryList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawRoomListItem);
        this.EntryList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureItemHeight);
        this.EntryList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowRoomDetails);
        this.EntryList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.JoinClickedRoom);
        this.EntryList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListMouseDown);
        this.EntryList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseMove);
        this.EntryList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnSplitterMouseUp);
        this.EntryList.MouseEnter += new System.EventHandler(this.OnListBoxEnter);
        this.EntryList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown2);
        // LogList
        this.LogList.Location = new System.Drawing.Point(316, 40);
        this.LogList.Name = "LogList";
        this.LogList.Size = new System.Drawing.Size(500, 540);
        this.LogList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.LogList.IntegralHeight = false;
        this.LogList.FormattingEnabled = true;
        this.LogList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawGrayedItem);
        this.LogList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureListItem);
        this.LogList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleItemClick);
        this.LogList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnItemListMouseMove);
        this.LogList.DoubleClick += new System.EventHandler(this.OpenLogFile);
        this.LogList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnSplitterMouseUp);
        this.LogList.MouseEnter += new System.EventHandler(this.OnListBoxEnter);
        this.LogList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown2);
        // ResultList
        this.ResultList.Location = new System.Drawing.Point(822, 40);
        this.ResultList.Name = "ResultList";
        this.ResultList.Size = new System.Drawing.Size(184, 540);
        this.ResultList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.ResultList.IntegralHeight = false;
        this.ResultList.FormattingEnabled = true;
        this.ResultList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawUserListItem);
        this.ResultList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureItemHeight);
        this.ResultList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OpenPrivateChat);
        this.ResultList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListMouseDown);
        this.ResultList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnSplitterMouseUp);
        this.ResultList.MouseEnter += new System.EventHandler(this.OnListBoxEnter);
        this.ResultList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown2);
        // ActiveList
        this.ActiveList.Location = new System.Drawing.Point(10, 376);
        this.ActiveList.Name = "ActiveList";
        this.ActiveList.Size = new System.Drawing.Size(734, 204);
        this.ActiveList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
        this.ActiveList.IntegralHeight = false;
        this.ActiveList.FormattingEnabled = true;
        this.ActiveList.Visible = false;
        this.ActiveList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawGrayedItem);
        this.ActiveList.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.MeasureListItem);
        this.ActiveList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleItemClick);
        this.ActiveList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnItemListMouseMove);
        this.ActiveList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleListDoubleClick);
        this.ActiveList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnSplitterMouseUp);
        this.ActiveList.MouseEnter += new System.EventHandler(this.OnListBoxEnter);
        this.ActiveList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown2);
        // PreviewBox
        this.PreviewBox.Location = new System.Drawing.Point(750, 376);
        this.PreviewBox.Name = "PreviewBox";
        this.PreviewBox.Size = new System.Drawing.Size(204, 204);
        this.PreviewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.PreviewBox.Visible = false;
        // Focuser
        this.Focuser.Location = new System.Drawing.Point(10, 588);
        this.Focuser.Name = "Focuser";
        this.Focuser.Size = new System.Drawing.Size(796, 26);
        this.Focuser.Multiline = false;
        this.Focuser.DetectUrls = false;
        this.Focuser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SendTypedLine);
        // HiddenPanel
        this.HiddenPanel.Location = new System.Drawing.Point(0, 0);
        this.HiddenPanel.Name = "HiddenPanel";
        this.HiddenPanel.Size = new System.Drawing.Size(1, 1);
        this.HiddenPanel.Visible = false;
        // PreviewPanel
        this.PreviewPanel.Location = new System.Drawing.Point(812, 588);
        this.PreviewPanel.Name = "PreviewPanel";
        this.PreviewPanel.Size = new System.Drawing.Size(194, 26);
        this.PreviewPanel.Controls.Add(this.RadioLevel1);
        this.PreviewPanel.Controls.Add(this.RadioLevel2);
        this.PreviewPanel.Controls.Add(this.RadioLevel3);
        this.PreviewPanel.Controls.Add(this.RadioLevel4);
        this.PreviewPanel.Controls.Add(this.RadioLevel5);
        this.PreviewPanel.Controls.Add(this.RadioLevel6);
        this.PreviewPanel.Controls.Add(this.RadioLevel7);
        this.PreviewPanel.Controls.Add(this.RadioLevel8);
        // RadioLevel1
        this.RadioLevel1.Location = new System.Drawing.Point(2, 4);
        this.RadioLevel1.Name = "RadioLevel1";
        this.RadioLevel1.Size = new System.Drawing.Size(20, 18);
        this.RadioLevel1.Appearance = System.Windows.Forms.Appearance.Button;
        this.RadioLevel1.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.RadioLevel1.Click += new System.EventHandler(this.FocusInputBox);
        // RadioLevel2
        this.RadioLevel2.Location = new System.Drawing.Point(26, 4);
        this.RadioLevel2.Name = "RadioLevel2";
        this.RadioLevel2.Size = new System.Drawing.Size(20, 18);
        this.RadioLevel2.Appearance = System.Windows.Forms.Appearance.Button;
        this.RadioLevel2.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.RadioLevel2.Click += new System.EventHandler(this.FocusInputBox);
        // RadioLevel3
        this.RadioLevel3.Location = new System.Drawing.Point(50, 4);
        this.RadioLevel3.Name = "RadioLevel3";
        this.RadioLevel3.Size = new System.Drawing.Size(20, 18);
        this.RadioLevel3.Appearance = System.Windows.Forms.Appearance.Button;
        this.RadioLevel3.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.RadioLevel3.Click += new System.EventHandler(this.FocusInputBox);
        // RadioLevel4
        this.RadioLevel4.Location = new System.Drawing.Point(74, 4);
        this.RadioLevel4.Name = "RadioLevel4";
        this.RadioLevel4.Size = new System.Drawing.Size(20, 18);
        this.RadioLevel4.Appearance = System.Windows.Forms.Appearance.Button;
        this.RadioLevel4.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.RadioLevel4.Click += new System.EventHandler(this.FocusInputBox);
        // RadioLevel5
        this.RadioLevel5.Location = new System.Drawing.Point(98, 4);
        this.RadioLevel5.Name = "RadioLevel5";
        this.RadioLevel5.Size = new System.Drawing.Size(20, 18);
        this.RadioLevel5.Appearance = System.Windows.Forms.Appearance.Button;
        this.RadioLevel5.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.RadioLevel5.Click += new System.EventHandler(this.FocusInputBox);
        // RadioLevel6
        this.RadioLevel6.Location = new System.Drawing.Point(122, 4);
        this.RadioLevel6.Name = "RadioLevel6";
        this.RadioLevel6.Size = new System.Drawing.Size(20, 18);
        this.RadioLevel6.Appearance = System.Windows.Forms.Appearance.Button;
        this.RadioLevel6.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.RadioLevel6.Click += new System.EventHandler(this.FocusInputBox);
        // RadioLevel7
        this.RadioLevel7.Location = new System.Drawing.Point(146, 4);
        this.RadioLevel7.Name = "RadioLevel7";
        this.RadioLevel7.Size = new System.Drawing.Size(20, 18);
        this.RadioLevel7.Appearance = System.Windows.Forms.Appearance.Button;
        this.RadioLevel7.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.RadioLevel7.Click += new System.EventHandler(this.FocusInputBox);
        // RadioLevel8
        this.RadioLevel8.Location = new System.Drawing.Point(170, 4);
        this.RadioLevel8.Name = "RadioLevel8";
        this.RadioLevel8.Size = new System.Drawing.Size(20, 18);
        this.RadioLevel8.Appearance = System.Windows.Forms.Appearance.Button;
        this.RadioLevel8.CheckedChanged += new System.EventHandler(this.OnColorRadioChecked);
        this.RadioLevel8.Click += new System.EventHandler(this.FocusInputBox);
        // ItemPanel01
        this.ItemPanel01.Location = new System.Drawing.Point(10, 40);
        this.ItemPanel01.Name = "ItemPanel01";
        this.ItemPanel01.Size = new System.Drawing.Size(450, 330);
        this.ItemPanel01.Visible = false;
        this.ItemPanel01.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawPanelBorders);
        this.ItemPanel01.Click += new System.EventHandler(this.FocusInputBox);
        this.ItemPanel01.Controls.Add(this.ItemPanel03);
        this.ItemPanel01.Controls.Add(this.ItemPanel04);
        this.ItemPanel01.Controls.Add(this.ItemPanel05);
        this.ItemPanel01.Controls.Add(this.ItemPanel06);
        this.ItemPanel01.Controls.Add(this.ItemPanel07);
        this.ItemPanel01.Controls.Add(this.ValueBox01);
        this.ItemPanel01.Controls.Add(this.ValueBox02);
        this.ItemPanel01.Controls.Add(this.ValueBox03);
        this.ItemPanel01.Controls.Add(this.ValueBox04);
        this.ItemPanel01.Controls.Add(this.ValueBox05);
        this.ItemPanel01.Controls.Add(this.PreviewBox7);
        this.ItemPanel01.Controls.Add(this.ValueBox06);
        this.ItemPanel01.Controls.Add(this.ValueBox07);
        this.ItemPanel01.Controls.Add(this.ValueBox08);
        this.ItemPanel01.Controls.Add(this.ValueBox09);
        this.ItemPanel01.Controls.Add(this.ValueBox10);
        this.ItemPanel01.Controls.Add(this.PreviewBox6);
        this.ItemPanel01.Controls.Add(this.ValueBox11);
        this.ItemPanel01.Controls.Add(this.ValueBox12);
        this.ItemPanel01.Controls.Add(this.ValueBox13);
        this.ItemPanel01.Controls.Add(this.ValueBox14);
        this.ItemPanel01.Controls.Add(this.ValueBox15);
        this.ItemPanel01.Controls.Add(this.PreviewBox5);
        this.ItemPanel01.Controls.Add(this.ValueBox16);
        this.ItemPanel01.Controls.Add(this.ValueBox17);
        this.ItemPanel01.Controls.Add(this.ValueBox18);
        this.ItemPanel01.Controls.Add(this.ValueBox19);
        this.ItemPanel01.Controls.Add(this.ValueBox20);
        this.ItemPanel01.Controls.Add(this.PreviewBox4);
        this.ItemPanel01.Controls.Add(this.ValueBox21);
        this.ItemPanel01.Controls.Add(this.ValueBox22);
        this.ItemPanel01.Controls.Add(this.ValueBox23);
        this.ItemPanel01.Controls.Add(this.ValueBox24);
        this.ItemPanel01.Controls.Add(this.ValueBox25);
        this.ItemPanel01.Controls.Add(this.PreviewBox3);
        this.ItemPanel01.Controls.Add(this.ValueBox26);
        this.ItemPanel01.Controls.Add(this.ValueBox27);
        this.ItemPanel01.Controls.Add(this.ValueBox28);
        this.ItemPanel01.Controls.Add(this.ValueBox29);
        this.ItemPanel01.Controls.Add(this.ValueBox30);
        this.ItemPanel01.Controls.Add(this.PreviewBox2);
        this.ItemPanel01.Controls.Add(this.ValueBox31);
        this.ItemPanel01.Controls.Add(this.ValueBox32);
        this.ItemPanel01.Controls.Add(this.ValueBox33);
        this.ItemPanel01.Controls.Add(this.ValueBox34);
        this.ItemPanel01.Controls.Add(this.ValueBox35);
        this.ItemPanel01.Controls.Add(this.PreviewBox1);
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
        // ItemPanel02
        this.ItemPanel02.Location = new System.Drawing.Point(466, 40);
        this.ItemPanel02.Name = "ItemPanel02";
        this.ItemPanel02.Size = new System.Drawing.Size(300, 330);
        this.ItemPanel02.Visible = false;
        this.ItemPanel02.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawTextBoxBorders);
        this.ItemPanel02.Click += new System.EventHandler(this.FocusInputBox);
        this.ItemPanel02.Controls.Add(this.NameLabel);
        this.ItemPanel02.Controls.Add(this.NameCombo);
        this.ItemPanel02.Controls.Add(this.ModeLabel);
        this.ItemPanel02.Controls.Add(this.ModeCombo);
        this.ItemPanel02.Controls.Add(this.LevelLabel);
        this.ItemPanel02.Controls.Add(this.LevelCombo);
        this.ItemPanel02.Controls.Add(this.HeightLabel);
        this.ItemPanel02.Controls.Add(this.FormatCombo);
        this.ItemPanel02.Controls.Add(this.WidthLabel);
        this.ItemPanel02.Controls.Add(this.ColumnCombo);
        this.ItemPanel02.Controls.Add(this.SizeLabel);
        this.ItemPanel02.Controls.Add(this.SizeCombo);
        this.ItemPanel02.Controls.Add(this.ScaleLabel);
        this.ItemPanel02.Controls.Add(this.ScaleCombo);
        this.ItemPanel02.Controls.Add(this.ListModeLabel);
        this.ItemPanel02.Controls.Add(this.ListModeCombo);
        this.ItemPanel02.Controls.Add(this.CategoryLabel);
        this.ItemPanel02.Controls.Add(this.CategoryCombo);
        this.ItemPanel02.Controls.Add(this.ColorLabel);
        this.ItemPanel02.Controls.Add(this.ColorCombo);
        this.ItemPanel02.Controls.Add(this.ProfileCombo);
        this.ItemPanel02.Controls.Add(this.DetailLabel);
        this.ItemPanel02.Controls.Add(this.PathTextBox);
        this.ItemPanel02.Controls.Add(this.ModeLabel2);
        this.ItemPanel02.Controls.Add(this.ExtraText);
        this.ItemPanel02.Controls.Add(this.ScanLabel);
        this.ItemPanel02.Controls.Add(this.ScanTextBox);
        this.ItemPanel02.Controls.Add(this.AutoStartCheck);
        this.ItemPanel02.Controls.Add(this.ItemPanel08);
        this.ItemPanel02.Controls.Add(this.ItemPanel09);
        this.ItemPanel02.Controls.Add(this.ItemPanel10);
        this.ItemPanel02.Controls.Add(this.ItemPanel11);
        this.ItemPanel02.Controls.Add(this.ItemPanel12);
        this.ItemPanel02.Controls.Add(this.ActivePanel);
        // NameLabel
        this.NameLabel.Location = new System.Drawing.Point(8, 11);
        this.NameLabel.Name = "NameLabel";
        this.NameLabel.Size = new System.Drawing.Size(80, 16);
        this.NameLabel.Text = "Map";
        this.NameLabel.Click += new System.EventHandler(this.FocusInputBox);
        // NameCombo
        this.NameCombo.Location = new System.Drawing.Point(92, 8);
        this.NameCombo.Name = "NameCombo";
        this.NameCombo.Size = new System.Drawing.Size(200, 21);
        this.NameCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.NameCombo.FormattingEnabled = true;
        this.NameCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.NameCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.NameCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        this.NameCombo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListItemRightClick);
        // ModeLabel
        this.ModeLabel.Location = new System.Drawing.Point(8, 35);
        this.ModeLabel.Name = "ModeLabel";
        this.ModeLabel.Size = new System.Drawing.Size(80, 16);
        this.ModeLabel.Text = "Side";
        this.ModeLabel.Click += new System.EventHandler(this.FocusInputBox);
        // ModeCombo
        this.ModeCombo.Location = new System.Drawing.Point(92, 32);
        this.ModeCombo.Name = "ModeCombo";
        this.ModeCombo.Size = new System.Drawing.Size(200, 21);
        this.ModeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ModeCombo.FormattingEnabled = true;
        this.ModeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.ModeCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.ModeCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // LevelLabel
        this.LevelLabel.Location = new System.Drawing.Point(8, 59);
        this.LevelLabel.Name = "LevelLabel";
        this.LevelLabel.Size = new System.Drawing.Size(80, 16);
        this.LevelLabel.Text = "Colour";
        this.LevelLabel.Click += new System.EventHandler(this.FocusInputBox);
        // LevelCombo
        this.LevelCombo.Location = new System.Drawing.Point(92, 56);
        this.LevelCombo.Name = "LevelCombo";
        this.LevelCombo.Size = new System.Drawing.Size(200, 21);
        this.LevelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.LevelCombo.FormattingEnabled = true;
        this.LevelCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.LevelCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawColorComboItem);
        this.LevelCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // HeightLabel
        this.HeightLabel.Location = new System.Drawing.Point(8, 83);
        this.HeightLabel.Name = "HeightLabel";
        this.HeightLabel.Size = new System.Drawing.Size(80, 16);
        this.HeightLabel.Text = "Start";
        this.HeightLabel.Click += new System.EventHandler(this.FocusInputBox);
        // FormatCombo
        this.FormatCombo.Location = new System.Drawing.Point(92, 80);
        this.FormatCombo.Name = "FormatCombo";
        this.FormatCombo.Size = new System.Drawing.Size(200, 21);
        this.FormatCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.FormatCombo.FormattingEnabled = true;
        this.FormatCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.FormatCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8" });
        this.FormatCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.FormatCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // WidthLabel
        this.WidthLabel.Location = new System.Drawing.Point(8, 107);
        this.WidthLabel.Name = "WidthLabel";
        this.WidthLabel.Size = new System.Drawing.Size(80, 16);
        this.WidthLabel.Text = "Team";
        this.WidthLabel.Click += new System.EventHandler(this.FocusInputBox);
        // ColumnCombo
        this.ColumnCombo.Location = new System.Drawing.Point(92, 104);
        this.ColumnCombo.Name = "ColumnCombo";
        this.ColumnCombo.Size = new System.Drawing.Size(200, 21);
        this.ColumnCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ColumnCombo.FormattingEnabled = true;
        this.ColumnCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        this.ColumnCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
        this.ColumnCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.DrawSelectorItem);
        this.ColumnCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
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
        // ItemPanelC
        this.ItemPanelC.Location = new System.Drawing.Point(772, 40);
        this.ItemPanelC.Name = "ItemPanelC";
        this.ItemPanelC.Size = new System.Drawing.Size(234, 330);
        this.ItemPanelC.Visible = false;
        this.ItemPanelC.Controls.Add(this.AutoSaveCheck);
        this.ItemPanelC.Controls.Add(this.CheckOne);
        this.ItemPanelC.Controls.Add(this.CheckTwo);
        this.ItemPanelC.Controls.Add(this.CheckThree);
        this.ItemPanelC.Controls.Add(this.CheckFour);
        this.ItemPanelC.Controls.Add(this.CheckFive);
        this.ItemPanelC.Controls.Add(this.CheckSix);
        this.ItemPanelC.Controls.Add(this.CheckSeven);
        this.ItemPanelC.Controls.Add(this.BackupCheck);
        this.ItemPanelC.Controls.Add(this.ArchiveCheck);
        this.ItemPanelC.Controls.Add(this.CheckEleven);
        this.ItemPanelC.Controls.Add(this.CheckTen);
        this.ItemPanelC.Controls.Add(this.CheckNine);
        this.ItemPanelC.Controls.Add(this.CheckEight);
        this.ItemPanelC.Controls.Add(this.CheckFourteen);
        this.ItemPanelC.Controls.Add(this.CheckSixteen);
        this.ItemPanelC.Controls.Add(this.CheckFifteen);
        this.ItemPanelC.Controls.Add(this.CheckNineteen);
        this.ItemPanelC.Controls.Add(this.CheckEighteen);
        this.ItemPanelC.Controls.Add(this.CheckTwentyOne);
        this.ItemPanelC.Controls.Add(this.CheckTwenty);
        // ItemPanelB
        this.ItemPanelB.Location = new System.Drawing.Point(586, 616);
        this.ItemPanelB.Name = "ItemPanelB";
        this.ItemPanelB.Size = new System.Drawing.Size(420, 28);
        this.ItemPanelB.Visible = false;
        this.ItemPanelB.Controls.Add(this.BrowseButton);
        this.ItemPanelB.Controls.Add(this.ApplyButton);
        this.ItemPanelB.Controls.Add(this.ApplyButton2);
        this.ItemPanelB.Controls.Add(this.HelpButton2);
        this.ItemPanelB.Controls.Add(this.ActionButton);
        this.ItemPanelB.Controls.Add(this.ScanButton);
        this.ItemPanelB.Controls.Add(this.ApplyAllButton);
        this.ItemPanelB.Controls.Add(this.DonateButton);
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
        // BrowseButton
        this.BrowseButton.Location = new System.Drawing.Point(2, 2);
        this.BrowseButton.Name = "BrowseButton";
        this.BrowseButton.Size = new System.Drawing.Size(50, 23);
        this.BrowseButton.Text = "Ready";
        this.BrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.BrowseButton.Click += new System.EventHandler(this.OnRunClick);
        // ApplyButton
        this.ApplyButton.Location = new System.Drawing.Point(54, 2);
        this.ApplyButton.Name = "ApplyButton";
        this.ApplyButton.Size = new System.Drawing.Size(50, 23);
        this.ApplyButton.Text = "Launch";
        this.ApplyButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ApplyButton.Visible = false;
        this.ApplyButton.Click += new System.EventHandler(this.OnLaunchClick);
        // ApplyButton2
        this.ApplyButton2.Location = new System.Drawing.Point(106, 2);
        this.ApplyButton2.Name = "ApplyButton2";
        this.ApplyButton2.Size = new System.Drawing.Size(50, 23);
        this.ApplyButton2.Text = "Send";
        this.ApplyButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ApplyButton2.Click += new System.EventHandler(this.OnRunClick2);
        // HelpButton2
        this.HelpButton2.Location = new System.Drawing.Point(158, 2);
        this.HelpButton2.Name = "HelpButton2";
        this.HelpButton2.Size = new System.Drawing.Size(50, 23);
        this.HelpButton2.Text = "Add";
        this.HelpButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.HelpButton2.Visible = false;
        this.HelpButton2.Click += new System.EventHandler(this.OnAddClick);
        // ActionButton
        this.ActionButton.Location = new System.Drawing.Point(210, 2);
        this.ActionButton.Name = "ActionButton";
        this.ActionButton.Size = new System.Drawing.Size(50, 23);
        this.ActionButton.Text = "Map";
        this.ActionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ActionButton.Visible = false;
        this.ActionButton.Click += new System.EventHandler(this.LaunchSelectedItem);
        // ScanButton
        this.ScanButton.Location = new System.Drawing.Point(262, 2);
        this.ScanButton.Name = "ScanButton";
        this.ScanButton.Size = new System.Drawing.Size(50, 23);
        this.ScanButton.Text = "Scan";
        this.ScanButton.BackColor = System.Drawing.SystemColors.Control;
        this.ScanButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.ScanButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        // ApplyAllButton
        this.ApplyAllButton.Location = new System.Drawing.Point(314, 2);
        this.ApplyAllButton.Name = "ApplyAllButton";
        this.ApplyAllButton.Size = new System.Drawing.Size(50, 23);
        this.ApplyAllButton.Text = "Reload";
        this.ApplyAllButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.ApplyAllButton.Click += new System.EventHandler(this.OnReloadClick);
        // DonateButton
        this.DonateButton.Location = new System.Drawing.Point(366, 2);
        this.DonateButton.Name = "DonateButton";
        this.DonateButton.Size = new System.Drawing.Size(50, 23);
        this.DonateButton.Text = "Donate";
        this.DonateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        // MainFontDialog
        this.MainFontDialog.ShowApply = true;
        this.MainFontDialog.ShowColor = true;
        this.MainFontDialog.Apply += new System.EventHandler(this.OnFirstFontClick);
        // LogFontDialog
        this.LogFontDialog.ShowApply = true;
        this.LogFontDialog.ShowColor = true;
        this.LogFontDialog.Apply += new System.EventHandler(this.OnSecondFontClick);
        // TitleFontDialog
        this.TitleFontDialog.ShowApply = true;
        this.TitleFontDialog.ShowColor = true;
        this.TitleFontDialog.Apply += new System.EventHandler(this.OnThirdFontClick);
        // The dialogs and the sync prompt that the window opens from its buttons.
        this.AboutButton.Click += delegate { using (AboutForm form = new AboutForm()) { form.ShowDialog(this); } };
        this.CreditLabel.Click += delegate { using (TiberianSunLauncher.CreditsForm form = new TiberianSunLauncher.CreditsForm()) { form.ShowDialog(this); } };
        // The games dialog answers Yes, No or Retry for the first, second or third game.
        this.ContactButton.Click += delegate { using (OptionsForm form = new OptionsForm()) { System.Windows.Forms.DialogResult answer = form.ShowDialog(this); string game = answer == System.Windows.Forms.DialogResult.Yes ? AppState.PrimaryGame : answer == System.Windows.Forms.DialogResult.No ? AppState.SecondaryGame : answer == System.Windows.Forms.DialogResult.Retry ? AppState.TertiaryGame : null; if (game != null) { this.LoadGame(game); this.ApplyTheme(); } } };
        this.NewButton.Click += delegate { if (AppState.CreateGameWindow.IsDisposed) { AppState.CreateGameWindow = new MainForm2(); } if (AppState.CreateGameWindow.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) { this.StartNewSession(); AppState.Connection.WriteLine(StringTable2.GetString(1198064019) + AppState.ChannelName + StringTable2.GetString(1198096043) + AppState.lq); } };
        this.ScanButton.Click += delegate { if (this.NameCombo.SelectedItem != null) { using (ReportForm form = new ReportForm(new ScanReport(new ListingItem(this.NameCombo.SelectedItem.ToString())))) { form.ShowDialog(this); } } };
        this.SyncButton.Click += delegate { PromptAndStartWorker(); };
        this.CloseButton.Click += delegate { this.Close(); };
        // MainForm
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(1016, 643);
        this.Controls.Add(this.ItemPanelA);
        this.Controls.Add(this.NewButton);
        this.Controls.Add(this.LoadButton);
        this.Controls.Add(this.LogButton);
        this.Controls.Add(this.ExportButton);
        this.Controls.Add(this.StartButton);
        this.Controls.Add(this.ClearButton2);
        this.Controls.Add(this.SaveButton);
        this.Controls.Add(this.ClearButton);
        this.Controls.Add(this.EntryList);
        this.Controls.Add(this.LogList);
        this.Controls.Add(this.ResultList);
        this.Controls.Add(this.ActiveList);
        this.Controls.Add(this.PreviewBox);
        this.Controls.Add(this.Focuser);
        this.Controls.Add(this.HiddenPanel);
        this.Controls.Add(this.PreviewPanel);
        this.Controls.Add(this.ItemPanel01);
        this.Controls.Add(this.ItemPanel02);
        this.Controls.Add(this.ItemPanelC);
        this.Controls.Add(this.ItemPanelB);
        this.Name = "MainForm";
        this.Text = "Lobby";
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.Resize += new System.EventHandler(this.OnResizeLayout);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
        this.Shown += new System.EventHandler(this.OnShownFocus);
        this.Activated += new System.EventHandler(this.OnActivatedFocus);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.DrawControlBorders);
        this.ItemPanelA.ResumeLayout(false);
        this.HiddenPanel.ResumeLayout(false);
        this.PreviewPanel.ResumeLayout(false);
        this.ItemPanel01.ResumeLayout(false);
        this.ItemPanel03.ResumeLayout(false);
        this.ItemPanel04.ResumeLayout(false);
        this.ItemPanel05.ResumeLayout(false);
        this.ItemPanel06.ResumeLayout(false);
        this.ItemPanel07.ResumeLayout(false);
        this.ItemPanel02.ResumeLayout(false);
        this.ItemPanel08.ResumeLayout(false);
        this.ItemPanel09.ResumeLayout(false);
        this.ItemPanel10.ResumeLayout(false);
        this.ItemPanel11.ResumeLayout(false);
        this.ItemPanel12.ResumeLayout(false);
        this.ActivePanel.ResumeLayout(false);
        this.ItemPanelC.ResumeLayout(false);
        this.ItemPanelB.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
