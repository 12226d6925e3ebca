using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace TiberianSunLauncher
{
	public partial class CreditsForm : Form
	{
		IContainer components;

		Button btn_OK;
		Label lblHeaderLauncher;
		LinkLabel linkIran;
		LinkLabel linkCynovik;
		LinkLabel linkWelmevan;
		LinkLabel linkTore;
		LinkLabel linkToreconfig;
		LinkLabel linkNyerconfig;
		Label lblHeaderConfig;
		LinkLabel linkToreIns;
		LinkLabel linkCynovikIns;
		Label lblHeaderIns;
		LinkLabel linkWestwood;
		LinkLabel linkEA;
		LinkLabel linkTalviTia;
		LinkLabel linkLabel2;
		Label lblHeaderHP;
		LinkLabel linkLabel1;
		Label lblHeaderCnCNet;
		LinkLabel linkaqit;
		Label lblHeaderCompatFix;
		Label lblTSheader;
		Panel panel1;
		Label lblVersion;
		LinkLabel linkBanshee;
		Label lblHeaderPPM;
		Label lblCopyright1;
		LinkLabel lblCopyrightCC;
		Label lblCopyright2;
		Label lblCopyright3;
		Label lblCopyright4;
		LinkLabel linkLabel3;
		Label lblHeaderFinalSun;
		LinkLabel linkLabel4;
		LinkLabel linkLabel5;
		LinkLabel linkLabel6;

		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}

		void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreditsForm));
			this.btn_OK = new System.Windows.Forms.Button();
			this.lblHeaderLauncher = new System.Windows.Forms.Label();
			this.linkIran = new System.Windows.Forms.LinkLabel();
			this.linkCynovik = new System.Windows.Forms.LinkLabel();
			this.linkWelmevan = new System.Windows.Forms.LinkLabel();
			this.linkTore = new System.Windows.Forms.LinkLabel();
			this.linkToreconfig = new System.Windows.Forms.LinkLabel();
			this.linkNyerconfig = new System.Windows.Forms.LinkLabel();
			this.lblHeaderConfig = new System.Windows.Forms.Label();
			this.linkToreIns = new System.Windows.Forms.LinkLabel();
			this.linkCynovikIns = new System.Windows.Forms.LinkLabel();
			this.lblHeaderIns = new System.Windows.Forms.Label();
			this.linkWestwood = new System.Windows.Forms.LinkLabel();
			this.linkEA = new System.Windows.Forms.LinkLabel();
			this.linkTalviTia = new System.Windows.Forms.LinkLabel();
			this.linkLabel2 = new System.Windows.Forms.LinkLabel();
			this.lblHeaderHP = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.lblHeaderCnCNet = new System.Windows.Forms.Label();
			this.linkaqit = new System.Windows.Forms.LinkLabel();
			this.lblHeaderCompatFix = new System.Windows.Forms.Label();
			this.lblTSheader = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblVersion = new System.Windows.Forms.Label();
			this.linkBanshee = new System.Windows.Forms.LinkLabel();
			this.lblHeaderPPM = new System.Windows.Forms.Label();
			this.lblCopyright1 = new System.Windows.Forms.Label();
			this.lblCopyrightCC = new System.Windows.Forms.LinkLabel();
			this.lblCopyright2 = new System.Windows.Forms.Label();
			this.lblCopyright3 = new System.Windows.Forms.Label();
			this.lblCopyright4 = new System.Windows.Forms.Label();
			this.linkLabel3 = new System.Windows.Forms.LinkLabel();
			this.lblHeaderFinalSun = new System.Windows.Forms.Label();
			this.linkLabel4 = new System.Windows.Forms.LinkLabel();
			this.linkLabel5 = new System.Windows.Forms.LinkLabel();
			this.linkLabel6 = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// btn_OK
			// 
			this.btn_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.btn_OK.CausesValidation = false;
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btn_OK.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_OK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btn_OK.Location = new System.Drawing.Point(22, 482);
			this.btn_OK.Name = "btn_OK";
			this.btn_OK.Padding = new System.Windows.Forms.Padding(5);
			this.btn_OK.Size = new System.Drawing.Size(481, 34);
			this.btn_OK.TabIndex = 1;
			this.btn_OK.Text = "OK";
			this.btn_OK.UseCompatibleTextRendering = true;
			this.btn_OK.UseVisualStyleBackColor = false;
			this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
			// 
			// lblHeaderLauncher
			// 
			this.lblHeaderLauncher.AutoSize = true;
			this.lblHeaderLauncher.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderLauncher.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderLauncher.ForeColor = System.Drawing.Color.Black;
			this.lblHeaderLauncher.Location = new System.Drawing.Point(9, 239);
			this.lblHeaderLauncher.Name = "lblHeaderLauncher";
			this.lblHeaderLauncher.Size = new System.Drawing.Size(165, 18);
			this.lblHeaderLauncher.TabIndex = 25;
			this.lblHeaderLauncher.Text = "Tiberian Sun launcher";
			// 
			// linkIran
			// 
			this.linkIran.AutoSize = true;
			this.linkIran.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkIran.Location = new System.Drawing.Point(38, 262);
			this.linkIran.Name = "linkIran";
			this.linkIran.Size = new System.Drawing.Size(106, 14);
			this.linkIran.TabIndex = 26;
			this.linkIran.TabStop = true;
			this.linkIran.Text = "Alder for original code";
			this.linkIran.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkIran_Clicked);
			// 
			// linkCynovik
			// 
			this.linkCynovik.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkCynovik.Location = new System.Drawing.Point(38, 284);
			this.linkCynovik.Name = "linkCynovik";
			this.linkCynovik.Size = new System.Drawing.Size(221, 29);
			this.linkCynovik.TabIndex = 27;
			this.linkCynovik.TabStop = true;
			this.linkCynovik.Text = "Birch for new player counter code, refreshing counters, and ini code";
			this.linkCynovik.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkCynovik_Clicked);
			// 
			// linkWelmevan
			// 
			this.linkWelmevan.AutoSize = true;
			this.linkWelmevan.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkWelmevan.Location = new System.Drawing.Point(38, 319);
			this.linkWelmevan.Name = "linkWelmevan";
			this.linkWelmevan.Size = new System.Drawing.Size(186, 14);
			this.linkWelmevan.TabIndex = 28;
			this.linkWelmevan.TabStop = true;
			this.linkWelmevan.Text = "Cedar for original XWIS counter";
			this.linkWelmevan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkWelmevan_Clicked);
			// 
			// linkTore
			// 
			this.linkTore.AutoSize = true;
			this.linkTore.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkTore.Location = new System.Drawing.Point(38, 341);
			this.linkTore.Name = "linkTore";
			this.linkTore.Size = new System.Drawing.Size(143, 14);
			this.linkTore.TabIndex = 29;
			this.linkTore.TabStop = true;
			this.linkTore.Text = "Dogwood for concept and design";
			this.linkTore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkTore_Clicked);
			// 
			// linkToreconfig
			// 
			this.linkToreconfig.AutoSize = true;
			this.linkToreconfig.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkToreconfig.Location = new System.Drawing.Point(38, 410);
			this.linkToreconfig.Name = "linkToreconfig";
			this.linkToreconfig.Size = new System.Drawing.Size(137, 14);
			this.linkToreconfig.TabIndex = 32;
			this.linkToreconfig.TabStop = true;
			this.linkToreconfig.Text = "Dogwood for adaptations for TS";
			this.linkToreconfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkTore_Clicked);
			// 
			// linkNyerconfig
			// 
			this.linkNyerconfig.AutoSize = true;
			this.linkNyerconfig.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkNyerconfig.Location = new System.Drawing.Point(38, 388);
			this.linkNyerconfig.Name = "linkNyerconfig";
			this.linkNyerconfig.Size = new System.Drawing.Size(135, 14);
			this.linkNyerconfig.TabIndex = 31;
			this.linkNyerconfig.TabStop = true;
			this.linkNyerconfig.Text = "Birch for original code";
			this.linkNyerconfig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkCynovik_Clicked);
			// 
			// lblHeaderConfig
			// 
			this.lblHeaderConfig.AutoSize = true;
			this.lblHeaderConfig.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderConfig.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderConfig.ForeColor = System.Drawing.Color.Black;
			this.lblHeaderConfig.Location = new System.Drawing.Point(9, 365);
			this.lblHeaderConfig.Name = "lblHeaderConfig";
			this.lblHeaderConfig.Size = new System.Drawing.Size(150, 18);
			this.lblHeaderConfig.TabIndex = 30;
			this.lblHeaderConfig.Text = "Tiberian Sun Config";
			// 
			// linkToreIns
			// 
			this.linkToreIns.AutoSize = true;
			this.linkToreIns.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkToreIns.Location = new System.Drawing.Point(38, 193);
			this.linkToreIns.Name = "linkToreIns";
			this.linkToreIns.Size = new System.Drawing.Size(172, 14);
			this.linkToreIns.TabIndex = 21;
			this.linkToreIns.TabStop = true;
			this.linkToreIns.Text = "Dogwood for idea and installation script";
			this.linkToreIns.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkTore_Clicked);
			// 
			// linkCynovikIns
			// 
			this.linkCynovikIns.AutoSize = true;
			this.linkCynovikIns.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkCynovikIns.Location = new System.Drawing.Point(39, 215);
			this.linkCynovikIns.Name = "linkCynovikIns";
			this.linkCynovikIns.Size = new System.Drawing.Size(142, 14);
			this.linkCynovikIns.TabIndex = 22;
			this.linkCynovikIns.TabStop = true;
			this.linkCynovikIns.Text = "Birch for Pascal scripts";
			this.linkCynovikIns.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkCynovik_Clicked);
			// 
			// lblHeaderIns
			// 
			this.lblHeaderIns.AutoSize = true;
			this.lblHeaderIns.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderIns.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderIns.ForeColor = System.Drawing.Color.Black;
			this.lblHeaderIns.Location = new System.Drawing.Point(9, 170);
			this.lblHeaderIns.Name = "lblHeaderIns";
			this.lblHeaderIns.Size = new System.Drawing.Size(160, 18);
			this.lblHeaderIns.TabIndex = 20;
			this.lblHeaderIns.Text = "Tiberian Sun Installer";
			// 
			// linkWestwood
			// 
			this.linkWestwood.AutoSize = true;
			this.linkWestwood.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkWestwood.Location = new System.Drawing.Point(38, 124);
			this.linkWestwood.Name = "linkWestwood";
			this.linkWestwood.Size = new System.Drawing.Size(336, 14);
			this.linkWestwood.TabIndex = 11;
			this.linkWestwood.TabStop = true;
			this.linkWestwood.Text = "Developed by Westwood Studios  and produced by  Brett W. Sperry";
			this.linkWestwood.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkWestwood_Clicked);
			// 
			// linkEA
			// 
			this.linkEA.AutoSize = true;
			this.linkEA.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkEA.Location = new System.Drawing.Point(39, 146);
			this.linkEA.Name = "linkEA";
			this.linkEA.Size = new System.Drawing.Size(141, 14);
			this.linkEA.TabIndex = 12;
			this.linkEA.TabStop = true;
			this.linkEA.Text = "Published by Electronic Arts";
			this.linkEA.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkEA_Clicked);
			// 
			// linkTalviTia
			// 
			this.linkTalviTia.AutoSize = true;
			this.linkTalviTia.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkTalviTia.Location = new System.Drawing.Point(325, 193);
			this.linkTalviTia.Name = "linkTalviTia";
			this.linkTalviTia.Size = new System.Drawing.Size(185, 14);
			this.linkTalviTia.TabIndex = 37;
			this.linkTalviTia.TabStop = true;
			this.linkTalviTia.Text = "Elm for patching the executable";
			this.linkTalviTia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkTalviTia_Clicked);
			// 
			// linkLabel2
			// 
			this.linkLabel2.AutoSize = true;
			this.linkLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabel2.Location = new System.Drawing.Point(326, 215);
			this.linkLabel2.Name = "linkLabel2";
			this.linkLabel2.Size = new System.Drawing.Size(83, 14);
			this.linkLabel2.TabIndex = 38;
			this.linkLabel2.TabStop = true;
			this.linkLabel2.Text = "Fir for Icon";
			this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkVelvetix_Clicked);
			// 
			// lblHeaderHP
			// 
			this.lblHeaderHP.AutoSize = true;
			this.lblHeaderHP.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderHP.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderHP.ForeColor = System.Drawing.Color.Black;
			this.lblHeaderHP.Location = new System.Drawing.Point(296, 170);
			this.lblHeaderHP.Name = "lblHeaderHP";
			this.lblHeaderHP.Size = new System.Drawing.Size(90, 18);
			this.lblHeaderHP.TabIndex = 36;
			this.lblHeaderHP.Text = "HyperPatch";
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabel1.Location = new System.Drawing.Point(325, 262);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(82, 14);
			this.linkLabel1.TabIndex = 41;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Hazel for backend";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linkhifi_Clicked);
			// 
			// lblHeaderCnCNet
			// 
			this.lblHeaderCnCNet.AutoSize = true;
			this.lblHeaderCnCNet.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderCnCNet.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderCnCNet.ForeColor = System.Drawing.Color.Black;
			this.lblHeaderCnCNet.Location = new System.Drawing.Point(296, 239);
			this.lblHeaderCnCNet.Name = "lblHeaderCnCNet";
			this.lblHeaderCnCNet.Size = new System.Drawing.Size(64, 18);
			this.lblHeaderCnCNet.TabIndex = 40;
			this.lblHeaderCnCNet.Text = "CnCNet";
			// 
			// linkaqit
			// 
			this.linkaqit.AutoSize = true;
			this.linkaqit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkaqit.Location = new System.Drawing.Point(325, 356);
			this.linkaqit.Name = "linkaqit";
			this.linkaqit.Size = new System.Drawing.Size(30, 14);
			this.linkaqit.TabIndex = 45;
			this.linkaqit.TabStop = true;
			this.linkaqit.Text = "Juniper";
			this.linkaqit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkZalletro_Clicked);
			// 
			// lblHeaderCompatFix
			// 
			this.lblHeaderCompatFix.AutoSize = true;
			this.lblHeaderCompatFix.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderCompatFix.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderCompatFix.ForeColor = System.Drawing.Color.Black;
			this.lblHeaderCompatFix.Location = new System.Drawing.Point(296, 333);
			this.lblHeaderCompatFix.Name = "lblHeaderCompatFix";
			this.lblHeaderCompatFix.Size = new System.Drawing.Size(184, 18);
			this.lblHeaderCompatFix.TabIndex = 44;
			this.lblHeaderCompatFix.Text = "ddwrapper and IE-DDraw";
			// 
			// lblTSheader
			// 
			this.lblTSheader.AutoSize = true;
			this.lblTSheader.BackColor = System.Drawing.Color.Transparent;
			this.lblTSheader.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTSheader.ForeColor = System.Drawing.Color.Black;
			this.lblTSheader.Location = new System.Drawing.Point(9, 101);
			this.lblTSheader.Name = "lblTSheader";
			this.lblTSheader.Size = new System.Drawing.Size(258, 18);
			this.lblTSheader.TabIndex = 10;
			this.lblTSheader.Text = "Command && Conquer: Tiberian Sun";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panel1.Location = new System.Drawing.Point(265, 169);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1, 257);
			this.panel1.TabIndex = 34;
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.ForeColor = System.Drawing.Color.DimGray;
			this.lblVersion.Location = new System.Drawing.Point(413, 9);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(109, 13);
			this.lblVersion.TabIndex = 4;
			this.lblVersion.Text = "TS Installer version: 3";
			// 
			// linkBanshee
			// 
			this.linkBanshee.AutoSize = true;
			this.linkBanshee.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkBanshee.Location = new System.Drawing.Point(325, 402);
			this.linkBanshee.Name = "linkBanshee";
			this.linkBanshee.Size = new System.Drawing.Size(176, 14);
			this.linkBanshee.TabIndex = 47;
			this.linkBanshee.TabStop = true;
			this.linkBanshee.Text = "Larch for hosting the TS movies";
			this.linkBanshee.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkPPM_Clicked);
			// 
			// lblHeaderPPM
			// 
			this.lblHeaderPPM.AutoSize = true;
			this.lblHeaderPPM.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderPPM.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderPPM.ForeColor = System.Drawing.Color.Black;
			this.lblHeaderPPM.Location = new System.Drawing.Point(296, 380);
			this.lblHeaderPPM.Name = "lblHeaderPPM";
			this.lblHeaderPPM.Size = new System.Drawing.Size(150, 18);
			this.lblHeaderPPM.TabIndex = 46;
			this.lblHeaderPPM.Text = "Project Perfect Mod";
			// 
			// lblCopyright1
			// 
			this.lblCopyright1.AutoSize = true;
			this.lblCopyright1.Location = new System.Drawing.Point(13, 9);
			this.lblCopyright1.Name = "lblCopyright1";
			this.lblCopyright1.Size = new System.Drawing.Size(383, 13);
			this.lblCopyright1.TabIndex = 2;
			this.lblCopyright1.Text = "The Tiberian Sun Installation Package and its components are licenced under a";
			// 
			// lblCopyrightCC
			// 
			this.lblCopyrightCC.AutoSize = true;
			this.lblCopyrightCC.Location = new System.Drawing.Point(13, 27);
			this.lblCopyrightCC.Name = "lblCopyrightCC";
			this.lblCopyrightCC.Size = new System.Drawing.Size(91, 13);
			this.lblCopyrightCC.TabIndex = 6;
			this.lblCopyrightCC.TabStop = true;
			this.lblCopyrightCC.Text = "CC-BY-SA-NC 3.0";
			this.lblCopyrightCC.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkCC_Clicked);
			// 
			// lblCopyright2
			// 
			this.lblCopyright2.AutoSize = true;
			this.lblCopyright2.Location = new System.Drawing.Point(102, 27);
			this.lblCopyright2.Name = "lblCopyright2";
			this.lblCopyright2.Size = new System.Drawing.Size(347, 13);
			this.lblCopyright2.TabIndex = 3;
			this.lblCopyright2.Text = "licence. This package is unofficial and is not released by Electronic Arts.";
			// 
			// lblCopyright3
			// 
			this.lblCopyright3.Location = new System.Drawing.Point(13, 45);
			this.lblCopyright3.Name = "lblCopyright3";
			this.lblCopyright3.Size = new System.Drawing.Size(497, 28);
			this.lblCopyright3.TabIndex = 7;
			this.lblCopyright3.Text = "The files of Tiberian Sun themselves are released under an Electronic Arts EULA r" +
    "eadable from the documentation folder.";
			// 
			// lblCopyright4
			// 
			this.lblCopyright4.AutoSize = true;
			this.lblCopyright4.Location = new System.Drawing.Point(13, 78);
			this.lblCopyright4.Name = "lblCopyright4";
			this.lblCopyright4.Size = new System.Drawing.Size(330, 13);
			this.lblCopyright4.TabIndex = 8;
			this.lblCopyright4.Text = "Command && Conquer is a registered trademark of Electronic Arts, inc.";
			// 
			// linkLabel3
			// 
			this.linkLabel3.AutoSize = true;
			this.linkLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabel3.Location = new System.Drawing.Point(328, 447);
			this.linkLabel3.Name = "linkLabel3";
			this.linkLabel3.Size = new System.Drawing.Size(91, 14);
			this.linkLabel3.TabIndex = 49;
			this.linkLabel3.TabStop = true;
			this.linkLabel3.Text = "Maple and others";
			this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkFS_Clicked);
			// 
			// lblHeaderFinalSun
			// 
			this.lblHeaderFinalSun.AutoSize = true;
			this.lblHeaderFinalSun.BackColor = System.Drawing.Color.Transparent;
			this.lblHeaderFinalSun.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeaderFinalSun.ForeColor = System.Drawing.Color.Black;
			this.lblHeaderFinalSun.Location = new System.Drawing.Point(299, 425);
			this.lblHeaderFinalSun.Name = "lblHeaderFinalSun";
			this.lblHeaderFinalSun.Size = new System.Drawing.Size(70, 18);
			this.lblHeaderFinalSun.TabIndex = 48;
			this.lblHeaderFinalSun.Text = "FinalSun";
			// 
			// linkLabel4
			// 
			this.linkLabel4.AutoSize = true;
			this.linkLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabel4.Location = new System.Drawing.Point(325, 284);
			this.linkLabel4.Name = "linkLabel4";
			this.linkLabel4.Size = new System.Drawing.Size(125, 14);
			this.linkLabel4.TabIndex = 50;
			this.linkLabel4.TabStop = true;
			this.linkLabel4.Text = "Oak for frontend";
			this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linkhifi_Clicked);
			// 
			// linkLabel5
			// 
			this.linkLabel5.AutoSize = true;
			this.linkLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabel5.Location = new System.Drawing.Point(326, 308);
			this.linkLabel5.Name = "linkLabel5";
			this.linkLabel5.Size = new System.Drawing.Size(98, 14);
			this.linkLabel5.TabIndex = 51;
			this.linkLabel5.TabStop = true;
			this.linkLabel5.Text = "Alder for game fixes";
			this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Linkhifi_Clicked);
			// 
			// linkLabel6
			// 
			this.linkLabel6.AutoSize = true;
			this.linkLabel6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabel6.Location = new System.Drawing.Point(39, 429);
			this.linkLabel6.Name = "linkLabel6";
			this.linkLabel6.Size = new System.Drawing.Size(170, 14);
			this.linkLabel6.TabIndex = 52;
			this.linkLabel6.TabStop = true;
			this.linkLabel6.Text = "Oak for extra functionality";
			// 
			// CreditsForm
			// 
			this.AcceptButton = this.btn_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.CancelButton = this.btn_OK;
			this.ClientSize = new System.Drawing.Size(528, 528);
			this.Controls.Add(this.linkLabel6);
			this.Controls.Add(this.linkLabel5);
			this.Controls.Add(this.linkLabel4);
			this.Controls.Add(this.linkLabel3);
			this.Controls.Add(this.lblHeaderFinalSun);
			this.Controls.Add(this.lblCopyright4);
			this.Controls.Add(this.lblCopyright3);
			this.Controls.Add(this.lblCopyright2);
			this.Controls.Add(this.lblCopyrightCC);
			this.Controls.Add(this.lblCopyright1);
			this.Controls.Add(this.linkBanshee);
			this.Controls.Add(this.lblHeaderPPM);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.linkaqit);
			this.Controls.Add(this.lblHeaderCompatFix);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.lblHeaderCnCNet);
			this.Controls.Add(this.linkTalviTia);
			this.Controls.Add(this.linkLabel2);
			this.Controls.Add(this.lblHeaderHP);
			this.Controls.Add(this.linkWestwood);
			this.Controls.Add(this.linkEA);
			this.Controls.Add(this.lblTSheader);
			this.Controls.Add(this.linkToreIns);
			this.Controls.Add(this.linkCynovikIns);
			this.Controls.Add(this.lblHeaderIns);
			this.Controls.Add(this.linkToreconfig);
			this.Controls.Add(this.linkNyerconfig);
			this.Controls.Add(this.lblHeaderConfig);
			this.Controls.Add(this.linkTore);
			this.Controls.Add(this.linkWelmevan);
			this.Controls.Add(this.linkCynovik);
			this.Controls.Add(this.linkIran);
			this.Controls.Add(this.lblHeaderLauncher);
			this.Controls.Add(this.btn_OK);
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CreditsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Tiberian Sun Installer: Credits";
			this.Load += new System.EventHandler(this.launchhead_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
