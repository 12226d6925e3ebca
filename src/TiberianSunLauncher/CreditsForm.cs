/*
 * Code-behind for the credits dialog. The constructor builds the controls through
 * InitializeComponent, which also attaches each link label's LinkClicked event to one of the
 * handlers below. Each handler passes a fixed web address to Process.Start. Several labels share a
 * handler, so they open the same page.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace TiberianSunLauncher
{
	public partial class CreditsForm : Form
	{
		public CreditsForm()
		{
			// This must run before the form is shown, because it creates every control and
			// attaches the click handlers.
			this.InitializeComponent();
		}
		
		void btn_OK_Click(object sender, System.EventArgs e)
		{
			// btn_OK is also the form's AcceptButton and CancelButton, so pressing Enter or Escape
			// ends up here too. Dispose releases the form rather than only hiding it.
			this.Dispose();
		}
		
		void LinkWestwood_Clicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://en.wikipedia.org/wiki/Westwood_Studios");
		}
		
		void LinkEA_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.commandandconquer.com/");
		}
		
		void LinkTore_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Three labels share this handler: concept, TS adaptations and installation script.
			System.Diagnostics.Process.Start("http://dogwood.example/");
		}
		
        void LinkCynovik_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Three labels share this handler as well.
            System.Diagnostics.Process.Start("http://birch.example/cnc95upd/cc95p106/");
        }
		
		void LinkIran_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("https://github.com/alder/RedAlertLauncher/");
		}
		
		void LinkWelmevan_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.moddb.com/members/cedar/mods");
		}
		
		void LinkGarnoren_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://xwis.net/");
		}
		
		void Linkhifi_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Three labels under the CnCNet header share this handler: backend, frontend and game
			// fixes.
			System.Diagnostics.Process.Start("http://cncnet.org/");
		}
		
		void LinkZalletro_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://juniper.example/");
		}
		
		void LinkTalviTia_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.ppmsite.com/forum/index.php?f=574");
		}
		
		void LinkVelvetix_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// This opens the same address as LinkTalviTia_Clicked.
			System.Diagnostics.Process.Start("http://www.ppmsite.com/forum/index.php?f=574");
		}

		void LinkPPM_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.ppmsite.com/");
		}
		
		void LinkCC_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start("http://creativecommons.org/licenses/by-nc-sa/3.0/");
		}
		
        void LinkFS_Clicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://maple.example/");
        }
		
		void launchhead_Load(object sender, EventArgs e)
		{
		}
	}
}
