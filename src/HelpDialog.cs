/*
 * Shows help text loaded from an RTF resource embedded in the assembly and prints that text on
 * request. Printing borrows the shared print objects in Common: it shows the shared dialog, then
 * attaches this form's handlers to the shared document for a single Print call. Page layout is
 * driven by m_nFirstCharOnPage, which the begin handler resets and the page handler advances until
 * the text runs out.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Reflection;
using System.IO;
using System.Text;

namespace SKUTool
{
	public class HelpDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnPrint;
		/// <summary>
		/// A RichTextBoxEx is used because page rendering goes through its FormatRange and
		/// FormatRangeDone.
		/// </summary>
		private SKUTool.RichTextBoxEx txtHelp;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The RTF assignment comes after InitializeText, so it replaces the placeholder text
		/// InitializeText put in txtHelp.
		/// </summary>
		public HelpDialog()
		{
			InitializeComponent();
			InitializeText();

            Assembly currentAssembly = Assembly.GetExecutingAssembly();
            // If no resource has this name, GetManifestResourceStream returns null and the
            // StreamReader constructor throws ArgumentNullException.
            Stream rtfFileStreamResource = currentAssembly.GetManifestResourceStream("SKUTool.SKU_Help.rtf");
            StreamReader rtfFileStreamReader = new StreamReader(rtfFileStreamResource);
            // Allocates one char per stream byte plus one spare; the byte length serves as an
            // upper bound on the number of chars.
            char [] rtfContents = new char[rtfFileStreamResource.Length+1];
            rtfFileStreamReader.Read(rtfContents,0,(int)rtfFileStreamResource.Length);
            rtfFileStreamReader.Close();
            StringBuilder rtfString = new StringBuilder();
            rtfString.Append(rtfContents);
            txtHelp.Rtf = rtfString.ToString();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HelpDialog));
			this.btnOK = new System.Windows.Forms.Button();
			this.txtHelp = new SKUTool.RichTextBoxEx();
			this.btnPrint = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(360, 296);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 1;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txtHelp
			// 
			this.txtHelp.Location = new System.Drawing.Point(16, 8);
			this.txtHelp.Name = "txtHelp";
			this.txtHelp.Size = new System.Drawing.Size(416, 280);
			this.txtHelp.TabIndex = 2;
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(272, 296);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.TabIndex = 3;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// HelpDialog
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(448, 334);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnPrint,
                                                                          this.txtHelp,
                                                                          this.btnOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "HelpDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Sets captions and the title from StringConstants_t; the text given to txtHelp is
        /// overwritten by the RTF load.
        /// </summary>
        private void InitializeText()
        {
            btnPrint.Text = StringConstants_t.btnPrint;
            txtHelp.Text = StringConstants_t.txtHelp;
            btnOK.Text = StringConstants_t.btnOK;
            this.Text = StringConstants_t.dlgHelp;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // Printing starts only when the user confirms the shared print dialog; cancelling
            // prints nothing.
            if (Common.g_PrintDialog.ShowDialog() == DialogResult.OK)
            {
                PrintRichTextContents();
            }
        }

        /// <summary>
        /// Prints through the shared Common.g_PrintDocument. The handlers are attached only for
        /// this call and removed once Print returns or throws, so later print jobs do not call back
        /// into this dialog.
        /// </summary>
        public void PrintRichTextContents()
        {
            PrintDocument printDocument = Common.g_PrintDocument;

            PrintEventHandler beginPrintEventHandler = new PrintEventHandler(this.printDoc_BeginPrint);
            PrintPageEventHandler printPageEventHandler = new PrintPageEventHandler(this.printDoc_PrintPage);
            PrintEventHandler endPrintEventHandler = new PrintEventHandler(this.printDoc_EndPrint);

            printDocument.BeginPrint += beginPrintEventHandler;
            printDocument.PrintPage += printPageEventHandler;
            printDocument.EndPrint += endPrintEventHandler;

            try
            {
                printDocument.Print();
            }
            finally
            {
                printDocument.BeginPrint -= beginPrintEventHandler;
                printDocument.PrintPage -= printPageEventHandler;
                printDocument.EndPrint -= endPrintEventHandler;
            }
        }

        /// <summary>
        /// Restarts at the first character so that each print job starts from the top of the text.
        /// </summary>
        private void printDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            m_nFirstCharOnPage = 0;
        }

        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The return value is taken as the index where the next page should begin.
            m_nFirstCharOnPage = txtHelp.FormatRange(false, e, m_nFirstCharOnPage, txtHelp.TextLength);
            // HasMorePages stays true while characters remain, so the document keeps raising
            // PrintPage. For example, with a TextLength of 5000 and a first page ending at 2100, a
            // second page is requested starting at 2100.
            if (m_nFirstCharOnPage < txtHelp.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Runs once per job after the last page, to finish the FormatRange session on txtHelp.
        /// </summary>
        private void printDoc_EndPrint(object sender, PrintEventArgs e)
        {
            txtHelp.FormatRangeDone();
        }

        /// <summary>
        /// Carries the position across PrintPage calls within one job.
        /// </summary>
        private int m_nFirstCharOnPage = 0;
	}
}
