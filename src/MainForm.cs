/*
 * Windows Forms front end that runs FeatureRecognizer_t on a platform file and shows, saves,
 * previews or prints the features it finds, each paired with a SKU. Open fills the PlatformFile
 * box; Assess builds or reuses m_Recognizer and fills ResultView and lblComment. Save, Preview and
 * Print use that recognizer, so SetMenuStates enables them only while it is set. Toolbar buttons
 * forward to their menu items. A "-a" argument instead assesses a folder's ceconfig.h without any
 * window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using SKUTool;

namespace SKUTool
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton tbOpen;
		private System.Windows.Forms.ToolBarButton tbSave;
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ToolBarButton tbPreview;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton tbAssess;
		private System.Windows.Forms.TextBox PlatformFile;
		private System.Windows.Forms.MenuItem menuOpen;
		private System.Windows.Forms.MenuItem menuAssess;
		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuPreview;
		private System.Windows.Forms.MenuItem menuPrint;
		private System.Windows.Forms.MenuItem menuExit;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.StatusBar StatusBar;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.ListView ResultView;
		private System.Windows.Forms.ToolBar ToolBar;
		private System.Windows.Forms.ColumnHeader colSKU;
		private System.Windows.Forms.ColumnHeader colFeature;
		private System.Windows.Forms.MenuItem MainMenu;
		/// Required designer variable.
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds the last successful assessment; it is null before one, after a failed one, and
		/// after any change to the path text.
		/// </summary>
		private FeatureRecognizer_t m_Recognizer;

		private System.Windows.Forms.Label lblProject;
		private System.Windows.Forms.Label lblLicense;
		private System.Windows.Forms.GroupBox gbDetails;
		private System.Windows.Forms.Label lblDetails;

		private System.Windows.Forms.MenuItem menuMainHelp;

		private System.Windows.Forms.Label lblComment;

		/// <summary>
		/// Status text saved when a menu opens and put back when it closes, since each item's
		/// Select overwrites it with a hint.
		/// </summary>
		private string m_StatusBarSave;
		/// <summary>
		/// True between the first top-level Select and the main menu's Collapse, so MenuOpening
		/// saves the status text once per opening and not on every Select.
		/// </summary>
		private bool m_MenuOpen;

		/// <summary>
		/// InitializeText runs after InitializeComponent because it writes into the controls that
		/// method creates. SetMenuStates then sets the enabled states before the form is shown.
		/// </summary>
		public MainForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			InitializeText();
			SetMenuStates();
		}

		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.MainMenu = new System.Windows.Forms.MenuItem();
			this.menuOpen = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuAssess = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuPreview = new System.Windows.Forms.MenuItem();
			this.menuPrint = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuExit = new System.Windows.Forms.MenuItem();
			this.menuMainHelp = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.StatusBar = new System.Windows.Forms.StatusBar();
			this.ToolBar = new System.Windows.Forms.ToolBar();
			this.tbOpen = new System.Windows.Forms.ToolBarButton();
			this.tbSave = new System.Windows.Forms.ToolBarButton();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.tbPreview = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tbAssess = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.lblProject = new System.Windows.Forms.Label();
			this.PlatformFile = new System.Windows.Forms.TextBox();
			this.lblLicense = new System.Windows.Forms.Label();
			this.lblComment = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.gbDetails = new System.Windows.Forms.GroupBox();
			this.ResultView = new System.Windows.Forms.ListView();
			this.colSKU = new System.Windows.Forms.ColumnHeader();
			this.colFeature = new System.Windows.Forms.ColumnHeader();
			this.lblDetails = new System.Windows.Forms.Label();
			this.gbDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.MainMenu,
																					  this.menuMainHelp});
			this.mainMenu1.Collapse += new System.EventHandler(this.mainMenu1_Collapse);
			// 
			// MainMenu
			// 
			this.MainMenu.Index = 0;
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuOpen,
																					  this.menuItem3,
																					  this.menuAssess,
																					  this.menuItem5,
																					  this.menuSave,
																					  this.menuItem7,
																					  this.menuPreview,
																					  this.menuPrint,
																					  this.menuItem10,
																					  this.menuExit});
			this.MainMenu.Select += new System.EventHandler(this.MainMenu_Select);
			// 
			// menuOpen
			// 
			this.menuOpen.Index = 0;
			this.menuOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
			this.menuOpen.Select += new System.EventHandler(this.menuOpen_Select);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// menuAssess
			// 
			this.menuAssess.Index = 2;
			this.menuAssess.Click += new System.EventHandler(this.menuAssess_Click);
			this.menuAssess.Select += new System.EventHandler(this.menuAssess_Select);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.Text = "-";
			// 
			// menuSave
			// 
			this.menuSave.Index = 4;
			this.menuSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			this.menuSave.Select += new System.EventHandler(this.menuSave_Select);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 5;
			this.menuItem7.Text = "-";
			// 
			// menuPreview
			// 
			this.menuPreview.Index = 6;
			this.menuPreview.Click += new System.EventHandler(this.menuPreview_Click);
			this.menuPreview.Select += new System.EventHandler(this.menuPreview_Select);
			// 
			// menuPrint
			// 
			this.menuPrint.Index = 7;
			this.menuPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
			this.menuPrint.Select += new System.EventHandler(this.menuPrint_Select);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 8;
			this.menuItem10.Text = "-";
			// 
			// menuExit
			// 
			this.menuExit.Index = 9;
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			this.menuExit.Select += new System.EventHandler(this.menuExit_Select);
			// 
			// menuMainHelp
			// 
			this.menuMainHelp.Index = 1;
			this.menuMainHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuHelp,
																						 this.menuAbout});
			this.menuMainHelp.Select += new System.EventHandler(this.menuMainHelp_Select);
			// 
			// menuHelp
			// 
			this.menuHelp.Index = 0;
			this.menuHelp.Click += new System.EventHandler(this.menuHelp_Click);
			this.menuHelp.Select += new System.EventHandler(this.menuHelp_Select);
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 1;
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			this.menuAbout.Select += new System.EventHandler(this.menuAbout_Select);
			// 
			// StatusBar
			// 
			this.StatusBar.Location = new System.Drawing.Point(0, 421);
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.Size = new System.Drawing.Size(482, 22);
			this.StatusBar.SizingGrip = false;
			this.StatusBar.TabIndex = 0;
			// 
			// ToolBar
			// 
			this.ToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.ToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.tbOpen,
																					   this.tbSave,
																					   this.tbPrint,
																					   this.tbPreview,
																					   this.toolBarButton1,
																					   this.tbAssess});
			this.ToolBar.DropDownArrows = true;
			this.ToolBar.ImageList = this.imageList1;
			this.ToolBar.Name = "ToolBar";
			this.ToolBar.ShowToolTips = true;
			this.ToolBar.Size = new System.Drawing.Size(482, 39);
			this.ToolBar.TabIndex = 1;
			this.ToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolBar_ButtonClick);
			// 
			// tbOpen
			// 
			this.tbOpen.ImageIndex = 0;
			this.tbOpen.Tag = this.menuOpen;
			// 
			// tbSave
			// 
			this.tbSave.ImageIndex = 1;
			this.tbSave.Tag = this.menuSave;
			// 
			// tbPrint
			// 
			this.tbPrint.ImageIndex = 2;
			this.tbPrint.Tag = this.menuPrint;
			// 
			// tbPreview
			// 
			this.tbPreview.ImageIndex = 3;
			this.tbPreview.Tag = this.menuPreview;
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAssess
			// 
			this.tbAssess.ImageIndex = 4;
			this.tbAssess.Tag = this.menuAssess;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Cyan;
			// 
			// lblProject
			// 
			this.lblProject.Location = new System.Drawing.Point(16, 56);
			this.lblProject.Name = "lblProject";
			this.lblProject.Size = new System.Drawing.Size(368, 16);
			this.lblProject.TabIndex = 2;
			// 
			// PlatformFile
			// 
			this.PlatformFile.Location = new System.Drawing.Point(16, 80);
			this.PlatformFile.Name = "PlatformFile";
			this.PlatformFile.Size = new System.Drawing.Size(368, 20);
			this.PlatformFile.TabIndex = 3;
			this.PlatformFile.TextChanged += new System.EventHandler(this.PlatformFile_TextChanged);
			// 
			// lblLicense
			// 
			this.lblLicense.Location = new System.Drawing.Point(16, 120);
			this.lblLicense.Name = "lblLicense";
			this.lblLicense.Size = new System.Drawing.Size(136, 16);
			this.lblLicense.TabIndex = 4;
			// 
			// lblComment
			// 
			this.lblComment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblComment.Location = new System.Drawing.Point(16, 144);
			this.lblComment.Name = "lblComment";
			this.lblComment.Size = new System.Drawing.Size(448, 24);
			this.lblComment.TabIndex = 5;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(392, 80);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.TabIndex = 8;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// gbDetails
			// 
			this.gbDetails.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.ResultView});
			this.gbDetails.Location = new System.Drawing.Point(16, 176);
			this.gbDetails.Name = "gbDetails";
			this.gbDetails.Size = new System.Drawing.Size(448, 232);
			this.gbDetails.TabIndex = 9;
			this.gbDetails.TabStop = false;
			// 
			// ResultView
			// 
			this.ResultView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colSKU,
																						 this.colFeature});
			this.ResultView.FullRowSelect = true;
			this.ResultView.GridLines = true;
			this.ResultView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.ResultView.Location = new System.Drawing.Point(8, 80);
			this.ResultView.Name = "ResultView";
			this.ResultView.Size = new System.Drawing.Size(432, 144);
			this.ResultView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.ResultView.TabIndex = 0;
			this.ResultView.View = System.Windows.Forms.View.Details;
			// 
			// colSKU
			// 
			this.colSKU.Width = 100;
			// 
			// colFeature
			// 
			this.colFeature.Width = 328;
			// 
			// lblDetails
			// 
			this.lblDetails.Location = new System.Drawing.Point(24, 200);
			this.lblDetails.Name = "lblDetails";
			this.lblDetails.Size = new System.Drawing.Size(432, 48);
			this.lblDetails.TabIndex = 10;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(482, 443);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblDetails,
																		  this.gbDetails,
																		  this.btnBrowse,
																		  this.lblComment,
																		  this.lblLicense,
																		  this.PlatformFile,
																		  this.lblProject,
																		  this.ToolBar,
																		  this.StatusBar});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.gbDetails.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting PlatformFile.Text here raises TextChanged, because that handler is already
		/// attached; it only nulls the recognizer, which is still unset.
		/// </summary>
		private void InitializeText()
		{
			// For localization
			MainMenu.Text = StringConstants_t.MainMenu;
			menuOpen.Text = StringConstants_t.menuOpen;
			menuAssess.Text = StringConstants_t.menuAssess;
			menuSave.Text = StringConstants_t.menuSave;
			menuPreview.Text = StringConstants_t.menuPreview;
			menuPrint.Text = StringConstants_t.menuPrint;
			menuExit.Text = StringConstants_t.menuExit;
			menuMainHelp.Text = StringConstants_t.menuMainHelp;
			menuHelp.Text = StringConstants_t.menuHelp;
			menuAbout.Text = StringConstants_t.menuAbout;

			StatusBar.Text = StringConstants_t.StatusBar;

			tbOpen.Text       = StringConstants_t.tbOpen;
			tbSave.Text       = StringConstants_t.tbSave;
			tbPrint.Text      = StringConstants_t.tbPrint;
			tbPreview.Text    = StringConstants_t.tbPreview;
			tbAssess.Text     = StringConstants_t.tbAssess;

			lblProject.Text	  = StringConstants_t.lblProject;
			
			PlatformFile.Text = StringConstants_t.PlatformFile;
			
			lblLicense.Text   = StringConstants_t.lblLicense;
			lblComment.Text = StringConstants_t.lblComment;

			btnBrowse.Text = StringConstants_t.btnBrowse;
			gbDetails.Text = StringConstants_t.gbDetails;	
			
			colSKU.Text = StringConstants_t.colSKU;
			colFeature.Text = StringConstants_t.colFeature;

			lblDetails.Text = StringConstants_t.lblDetails;	

			this.Text = StringConstants_t.MainFormText;
		}

		/// <summary>
		/// With "-a folder", the tool reads folder\ceconfig.h, writes folder\LicenseResult.txt,
		/// prints and exits. It does not write or print when FindFeatures fails, and it never shows
		/// the EULA.
		/// </summary>
		[STAThread]
		static void Main(string[] argv)
		{
			SKUTool.Common.Initialize();

			for (int i = 0; i < argv.Length; i++)
			{
				if (argv[i] == "-a")
				{
					// A trailing "-a" with no folder after it is ignored, and startup falls
					// through to the EULA check and the window.
					if (i + 1 < argv.Length)
					{
						FeatureRecognizer_t Recognizer = new FeatureRecognizer_t();
						string ceconfigh = System.IO.Path.Combine(argv[i+1], "ceconfig.h");
						string resultFile = System.IO.Path.Combine(argv[i+1], "LicenseResult.txt");
						// Passing null instead of a status bar is how the headless path calls
						// FindFeatures.
						if (Recognizer.FindFeatures(ceconfigh, null))
						{
							Recognizer.WriteResults(resultFile);
							Recognizer.Print();
						}
						return;
					}
				}
			}

			// Show EULA 
			if (!CommonRegistry.EualAccepted)
			{
				EulaDialog dlg = new EulaDialog();
				// Closing or declining the EULA dialog ends the program without opening the main
				// window.
				if (dlg.ShowDialog() != DialogResult.OK)
				{
					return;
				}
			}
			Application.Run(new MainForm());
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			menuOpen_Click(sender, e);
		}

		/// <summary>
		/// Each button's Tag holds its MenuItem, so a button click runs the same Click handler as
		/// the menu.
		/// </summary>
		private void ToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			ToolBarButton btn = e.Button;
			MenuItem tagMenu = (MenuItem)btn.Tag;
			tagMenu.PerformClick();
		}

		private void MainMenu_Select(object sender, System.EventArgs e)
		{
			MenuOpening();
			StatusBar.Text = StringConstants_t.sbFileMenu;
		}

		private void menuOpen_Click
		(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;
			dlg.Filter = StringConstants_t.openDlgFilter;
			// LastOpenFile holds a directory, written below from the chosen file's path.
			dlg.InitialDirectory = CommonRegistry.LastOpenFile;

			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			string lastOpenDir = Path.GetDirectoryName(dlg.FileName);
			CommonRegistry.LastOpenFile = lastOpenDir;

			PlatformFile.Text = dlg.FileName;
			lblComment.Text = "";
			ResultView.Items.Clear();
			// The PlatformFile.Text assignment raises TextChanged, which drops the old recognizer,
			// only when the path changes; reopening the same file drops it here, and the call
			// below disables Save, Preview and Print.
			m_Recognizer = null;

			SetMenuStates();
		}

		private void menuOpen_Select
		(object sender, System.EventArgs e)
		{
			StatusBar.Text = StringConstants_t.sbOpen;
		}

		/// <summary>
		/// An existing recognizer is reused only while the path is unchanged, because TextChanged
		/// and Open both clear it.
		/// </summary>
		private void menuAssess_Click(object sender, System.EventArgs e)
		{
			if (m_Recognizer == null)
			{
				m_Recognizer = new FeatureRecognizer_t();
			}

			// Find Features
			if (!m_Recognizer.FindFeatures(PlatformFile.Text, StatusBar))
			{
				// Dropping the recognizer after a failed assessment disables the output commands
				// until an assessment succeeds, and the last file's results are cleared.
				m_Recognizer = null;
				lblComment.Text = "";
				ResultView.Items.Clear();
				SetMenuStates();
				return;
			}
			SetMenuStates();

			// The summary line is built from the RequiredSku of the feature list just found.
			lblComment.Text = StringConstants_t.LongResult0(m_Recognizer.FeatureList.RequiredSku);

			// Update Result View
			ResultView.Items.Clear();
			ListViewItem item;
			// ResultView sorts ascending, so rows appear ordered by the SKU column whatever order
			// FeatureList yields.
			foreach (Feature_t i in m_Recognizer.FeatureList)
			{
				item = new ListViewItem(i.Sku.String);
				item.SubItems.Add(i.String);
				ResultView.Items.Add(item);
			}
		}

		private void menuAssess_Select
		(object sender, System.EventArgs e)
		{
			StatusBar.Text = StringConstants_t.sbAssess;
		}

		/// <summary>
		/// Reachable only while m_Recognizer is set, since SetMenuStates disables this item and its
		/// button otherwise.
		/// </summary>
		private void menuSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.OverwritePrompt = true;
			// The default name matches the file that the "-a" command-line mode writes.
			dlg.FileName = "LicenseResult.txt";
			dlg.Filter = StringConstants_t.saveDlgFilter;
			dlg.InitialDirectory = CommonRegistry.LastSavedFile;

			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			string lastSavedDir = Path.GetDirectoryName(dlg.FileName);
			CommonRegistry.LastSavedFile = lastSavedDir;

			// Write Results
			m_Recognizer.WriteResults(dlg.FileName);
		}

		private void menuSave_Select
		(object sender, System.EventArgs e)
		{
			StatusBar.Text = StringConstants_t.sbSave;
		}

		private void menuPreview_Click(object sender, System.EventArgs e)
		{
			// Preview
			m_Recognizer.PrintPreview();
		}

		private void menuPreview_Select(object sender, System.EventArgs e)
		{
			StatusBar.Text = StringConstants_t.sbPrintPreview;
		}

		/// <summary>
		/// Cancelling the shared printer dialog in Common leaves the status text unchanged and
		/// prints nothing.
		/// </summary>
		private void menuPrint_Click
		(object sender, System.EventArgs e)
		{
			// Set Printer Setup
			if (Common.g_PrintDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			StatusBar.Text = StringConstants_t.PrintingStatus;
			// Print
			m_Recognizer.Print();
			StatusBar.Text = StringConstants_t.DonePrintingStatus;
		}

		private void menuPrint_Select(object sender, System.EventArgs e)
		{
			StatusBar.Text = StringConstants_t.sbPrint;
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuExit_Select(object sender, System.EventArgs e)
		{
			StatusBar.Text = StringConstants_t.sbExit;
		}

		private void menuMainHelp_Select(object sender, System.EventArgs e)
		{
			MenuOpening();
			StatusBar.Text = StringConstants_t.sbHelpMenu;
		}

		/// <summary>
		/// Disposed explicitly because a form shown with ShowDialog is hidden, not disposed, when
		/// it closes.
		/// </summary>
		private void menuHelp_Click(object sender, System.EventArgs e)
		{
			HelpDialog dlg = new HelpDialog();
			dlg.ShowDialog();
			dlg.Dispose();
		}

		private void menuHelp_Select(object sender, System.EventArgs e)
		{
			StatusBar.Text = StringConstants_t.sbHelp;
		}

		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			HelpAbout dlg = new HelpAbout();
			dlg.ShowDialog();
			dlg.Dispose();
		}

		private void menuAbout_Select(object sender, System.EventArgs e)
		{
			StatusBar.Text = StringConstants_t.sbHelpAbout;
		}

		/// <summary>
		/// Save, Preview and Print follow whether results exist. Assess depends only on the path
		/// box being non-empty and does not check that the file exists; for example, typing one
		/// character enables it.
		/// </summary>
		private void SetMenuStates()
		{
			bool resultsAvailable;
			resultsAvailable = (m_Recognizer != null);

			menuSave.Enabled = resultsAvailable;
			menuPreview.Enabled = resultsAvailable;
			menuPrint.Enabled = resultsAvailable;
			tbSave.Enabled = resultsAvailable;
			tbPrint.Enabled = resultsAvailable;
			tbPreview.Enabled = resultsAvailable;

			if (PlatformFile.Text.Length > 0)
			{
				resultsAvailable = true;
			}
			else
			{
				resultsAvailable = false;
			}

			menuAssess.Enabled = resultsAvailable;
			tbAssess.Enabled = resultsAvailable;
		}

		/// <summary>
		/// Also raised by the assignments in menuOpen_Click and InitializeText, not only by typing.
		/// </summary>
		private void PlatformFile_TextChanged(object sender, System.EventArgs e)
		{
			// The results belong to the file assessed, not to a path typed since.
			m_Recognizer = null;
			SetMenuStates();
		}

		/// <summary>
		/// Called by the framework where it raises MenuStart, and by MenuOpening.
		/// </summary>
		protected override void OnMenuStart(EventArgs ea)
		{
			m_StatusBarSave = this.StatusBar.Text;
		}

		/// <summary>
		/// Restores whatever text was shown before the menu opened, replacing the last hint written
		/// by a Select handler.
		/// </summary>
		protected override void OnMenuComplete(EventArgs ea)
		{
			this.StatusBar.Text = m_StatusBarSave;
		}

		/// <summary>
		/// Mono raises no MenuStart, and MenuComplete only when an item is clicked: the first Select
		/// of a top-level menu and the main menu's Collapse stand in for them.
		/// </summary>
		private void MenuOpening()
		{
			// Later Selects while the menu stays open skip this, so the saved text is not replaced
			// by a hint.
			if (!m_MenuOpen)
			{
				m_MenuOpen = true;
				OnMenuStart(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Clearing the flag lets the next menu opening save the status text again.
		/// </summary>
		private void mainMenu1_Collapse(object sender, System.EventArgs e)
		{
			m_MenuOpen = false;
			OnMenuComplete(EventArgs.Empty);
		}
	}
}
