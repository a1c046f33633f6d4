/*
 * Shows a fixed-size about box whose captions come from StringConstants_t. Closing it with OK sets
 * DialogResult, which ends a modal ShowDialog call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SKUTool
{
	public partial class HelpAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblCopyright;
		/// <summary>
		/// Stays null unless components are registered with it; Dispose checks for null before
		/// using it.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public HelpAbout()
		{
			InitializeComponent();
			// Runs after InitializeComponent so that the labels and button exist before their text
			// is set.
			InitializeText();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Replaces the captions on the controls and the window title with the text from
		/// StringConstants_t.
		/// </summary>
		private void InitializeText()
		{
			lblTitle.Text = StringConstants_t.lblHelpAboutTitle;
			lblVersion.Text = StringConstants_t.lblVersion;
			lblCopyright.Text = StringConstants_t.lblCopyright;
			btnOK.Text = StringConstants_t.btnOK;
			this.Text = StringConstants_t.dlgHelpAbout;
		}
		private void HelpAbout_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it, and ShowDialog returns OK.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}
    }
}
