using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Reflection ;
using System.IO ;
using Microsoft.Win32 ;
using System.Drawing.Printing;

namespace SKUTool
{
	/// <summary>
	/// License agreement dialog. Accept stores acceptance and returns OK; Decline, Esc or Enter
	/// stores refusal and returns Cancel.
	/// </summary>
	public class EulaDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnAccept;
		private System.Windows.Forms.Button btnDecline;
		private System.Windows.Forms.Button btnPrint;
		private RichTextBoxEx EulaDisplay;

		/// <summary>
		/// Index of the first character not yet printed; reset at the start of each print job and
		/// moved forward by each page.
		/// </summary>
		private int m_nFirstCharOnPage;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public EulaDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent so localized text replaces the designer defaults; the
			// agreement text set here is then replaced by the RTF below.
			InitializeText() ;

			Assembly thisAssembly = Assembly.GetExecutingAssembly();
			Stream rtfstm = thisAssembly.GetManifestResourceStream("SKUTool.Eula.rtf") ;
			StreamReader stmRdr = new StreamReader(rtfstm) ;
			// Sized from the stream's byte length, which is at least the number of characters
			// decoded, so the buffer cannot overflow. Unused slots stay '\0' and are appended with
			// the rest.
			char[] acRtf = new char[rtfstm.Length+1] ;
			stmRdr.Read(acRtf,0,(int)rtfstm.Length) ;
			stmRdr.Close() ;
			StringBuilder sbRtf = new StringBuilder() ;
			sbRtf.Append(acRtf) ;
			EulaDisplay.Rtf = sbRtf.ToString() ;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EulaDialog));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnAccept = new System.Windows.Forms.Button();
			this.btnDecline = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.EulaDisplay = new RichTextBoxEx();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 360);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(440, 8);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// btnAccept
			// 
			this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAccept.Location = new System.Drawing.Point(8, 384);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(96, 23);
			this.btnAccept.TabIndex = 1;
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// btnDecline
			// 
			this.btnDecline.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnDecline.Location = new System.Drawing.Point(120, 384);
			this.btnDecline.Name = "btnDecline";
			this.btnDecline.Size = new System.Drawing.Size(96, 23);
			this.btnDecline.TabIndex = 0;
			this.btnDecline.Click += new System.EventHandler(this.btnDecline_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(352, 384);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(96, 23);
			this.btnPrint.TabIndex = 2;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// EulaDisplay
			// 
			this.EulaDisplay.Location = new System.Drawing.Point(16, 16);
			this.EulaDisplay.Name = "EulaDisplay";
			this.EulaDisplay.ReadOnly = true;
			this.EulaDisplay.Size = new System.Drawing.Size(432, 336);
			this.EulaDisplay.TabIndex = 4;
			this.EulaDisplay.Text = "richTextBox1";
			// 
			// EulaDialog
			// 
			this.AcceptButton = this.btnDecline;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnDecline;
			this.ClientSize = new System.Drawing.Size(464, 424);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.EulaDisplay,
																		  this.btnPrint,
																		  this.btnDecline,
																		  this.btnAccept,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EulaDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.EulaDialog_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// All visible dialog text comes from the resources so it can be localized.
		/// </summary>
		private void InitializeText()
		{
			this.btnAccept.Text = StringConstants_t.btnAccept ;
			this.btnDecline.Text = StringConstants_t.btnDecline ;
			this.btnPrint.Text = StringConstants_t.btnPrint ;
			this.Text = StringConstants_t.dlgEULA ;
			this.EulaDisplay.Text = StringConstants_t.txtEulaDisplay ;
		}

		private void btnAccept_Click(object sender, System.EventArgs e)
		{
			CommonRegistry.EualAccepted = true ;
			this.DialogResult = DialogResult.OK ;
		}

		private void btnDecline_Click(object sender, System.EventArgs e)
		{
			CommonRegistry.EualAccepted = false ;
			this.DialogResult = DialogResult.Cancel ;
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			// Nothing prints if the user cancels the print dialog.
			if (Common.g_PrintDialog.ShowDialog () != DialogResult.OK)
				return ;

			PrintRichTextContents () ;			
		}


		/// <summary>
		/// Handlers are attached just for this Print call and removed after it, even when it throws,
		/// so the shared document does not keep them or call them again from another print path.
		/// </summary>
		public void PrintRichTextContents ()
		{
			PrintDocument printDoc = Common.g_PrintDocument ;

			// Add our handler to the printDocument's 
			// BeginPrint event.
			printDoc.BeginPrint += new 
				System.Drawing.Printing.PrintEventHandler(printDoc_BeginPrint);

			// Add our handler to the printDocument's 
			// PrintPage event.
			printDoc.PrintPage += new 
				System.Drawing.Printing.PrintPageEventHandler(printDoc_PrintPage);

			// Add our handler to the printDocument's 
			// EndPrint event.
			printDoc.EndPrint += new 
				System.Drawing.Printing.PrintEventHandler(printDoc_EndPrint);

			try
			{
				// Start the document printing process.
				printDoc.Print();
			}
			finally
			{
				// Remove the event handler from the BeginPrint event.
				printDoc.BeginPrint -= new 
					System.Drawing.Printing.PrintEventHandler(printDoc_BeginPrint);
				// Remove the event handler from the PrintPage event.
				printDoc.PrintPage -= new 
					System.Drawing.Printing.PrintPageEventHandler(printDoc_PrintPage);
				// Remove the event handler from the EndPrint event.
				printDoc.EndPrint -= new 
					System.Drawing.Printing.PrintEventHandler(printDoc_EndPrint);
			}
		}

		private void printDoc_BeginPrint(object sender, PrintEventArgs e)
		{
			// Start at the beginning of the text
			m_nFirstCharOnPage = 0;
		}

		// The PrintPage event is raised for each page to be printed.
		private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
		{                           
			// Lays out the text from m_nFirstCharOnPage on this page and returns the index of the
			// first character that did not fit.
			m_nFirstCharOnPage = EulaDisplay.FormatRange(false, e,
				m_nFirstCharOnPage, EulaDisplay.TextLength);

			// Another page is requested while any text remains; e.g. with 5000 characters and 2000
			// fitting on page one, the next page starts at index 2000.
			if (m_nFirstCharOnPage < EulaDisplay.TextLength)
				e.HasMorePages = true;
			else
				e.HasMorePages = false;
		}

		private void printDoc_EndPrint(object sender, PrintEventArgs e)
		{
			// Called once the job finishes, after the last page is laid out.
			EulaDisplay.FormatRangeDone() ;
		}

		private void EulaDialog_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
