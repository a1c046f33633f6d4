using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Printing;

namespace SKUTool
{
	/// <summary>
	/// Holds one print document shared by every print path, with the print and page setup dialogs
	/// bound to it by Initialize.
	/// </summary>
	public class Common
	{
		public static System.Drawing.Printing.PrintDocument g_PrintDocument = new System.Drawing.Printing.PrintDocument();
		public static System.Windows.Forms.PrintDialog g_PrintDialog = new System.Windows.Forms.PrintDialog();
		public static System.Windows.Forms.PageSetupDialog g_PageSetupDialog = new System.Windows.Forms.PageSetupDialog();

		/// <summary>
		/// Must run before either dialog is shown, so that printer and page settings chosen there
		/// reach the shared document.
		/// </summary>
		public static void Initialize()
		{
			g_PrintDialog.Document = g_PrintDocument;
			g_PageSetupDialog.Document = g_PrintDocument;
			if (System.Type.GetType("Mono.Runtime") != null)
				g_PrintDocument.PrintPage += new PrintPageEventHandler(MonoPrintPage);
		}

		/// <summary>
		/// Mono's printer graphics place and size text in points, not in the hundredths of an inch
		/// that the page and margin bounds use; this handler runs first on each page and scales the
		/// text back onto the paper. A preview draws on a bitmap, where text needs no scaling.
		/// </summary>
		static void MonoPrintPage(object sender, PrintPageEventArgs e)
		{
			if (!((PrintDocument)sender).PrintController.IsPreview)
			{
				// The same graphics serves every page, so the last page's scale is undone first.
				e.Graphics.ResetTransform();
				e.Graphics.ScaleTransform(0.72f, 0.72f);
			}
		}
	}


	/// <summary>
	/// Per-user settings kept as string values under one key in HKEY_CURRENT_USER.
	/// </summary>
	public class CommonRegistry
	{
		// Registry key
		static string m_strKeyPath = "software\\Microsoft\\Platform Builder\\5.00\\LicenseTool";

		static string m_strLastOpenFile = "LastOpenFile";
		static string m_strLastSavedFile = "LastSavedFile";
		static string m_strResultViewColumns = "ResultViewColumns";
		static string m_strEulaAccepted = "EulaAccepted";

		public static string LastOpenFile
		{ 
			get 
			{
				return ReadStringValue (m_strLastOpenFile, null) ;
			} 
			set 
			{ 
				WriteValue (m_strLastOpenFile, value) ;
			} 
		}

		public static string LastSavedFile
		{ 
			get 
			{
				return ReadStringValue (m_strLastSavedFile, null) ;
			} 
			set 
			{ 
				WriteValue (m_strLastSavedFile, value) ;
			} 
		}

		public static string ResultViewColumns
		{ 
			get 
			{
				return ReadStringValue (m_strResultViewColumns, null) ;
			} 
			set 
			{ 
				WriteValue (m_strResultViewColumns, value) ;
			} 
		}

		/// <summary>
		/// True only when the stored value is exactly "Y"; a missing key, a missing value or any
		/// other text reads as false.
		/// </summary>
		public static bool EualAccepted
		{
			get
			{
				if (ReadStringValue (m_strEulaAccepted, null) == "Y")
					return true ;
				else 
					return false ;
			}
			set
			{
				if (value)
					WriteValue (m_strEulaAccepted, "Y") ;
				else
					WriteValue (m_strEulaAccepted, "N") ;
			}
		}

		/// <summary>
		/// Returns def when the value is absent or not a string: the cast throws for other value
		/// types and the catch turns that into null. A missing key gives a null rkeyApp, whose call
		/// also throws and is caught the same way.
		/// </summary>
		static string ReadStringValue (string key, string def)
		{
			RegistryKey rkeyApp = Registry.CurrentUser.OpenSubKey (m_strKeyPath) ;
			string str ;
			try 
			{
				str = (string) rkeyApp.GetValue(key);
			}
			catch
			{
				str = null ;
			}
			if (rkeyApp != null)
				rkeyApp.Close () ;
			if (str == null)
				return def ;
			return str ;
		}

		/// <summary>
		/// CreateSubKey opens the key or creates it, so the first write works on a machine with no
		/// saved settings.
		/// </summary>
		static void WriteValue (string key, string strValue)
		{
			RegistryKey rkeyApp = Registry.CurrentUser.CreateSubKey (m_strKeyPath) ;
			rkeyApp.SetValue (key, strValue) ;
			rkeyApp.Close () ;
		}
	}
}
