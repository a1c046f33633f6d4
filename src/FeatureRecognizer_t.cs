/*
 * Decides which licensed features a build configuration turns on and reports them as a text file,
 * a printout or a print preview. FindFeatures records the config path, replaces the feature list,
 * parses the defines through CeConfigDefines_t and then runs one static check per feature in a
 * fixed order. Each check adds at most one Feature_t.Id_t, mostly when one or two named defines
 * are present, while one check reads ppp.map beside the config file instead. WriteResults and the
 * print handlers render the same sections from that list and path: heading, project, required
 * licence, summary and one line per feature. Printing spreads the feature lines over pages through
 * m_NextFeatureToPrint, which Print and PrintPreview reset to zero and which each page advances.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SKUTool
{
	/// <summary>
	/// Holds the state of one analysis: the list built by the latest FindFeatures call, the config
	/// path it was given, and a page cursor used only while printing. The report and print methods
	/// read the list but do not change it.
	/// </summary>
	public class FeatureRecognizer_t
	{
		/// <summary>
		/// Replaced with a new list, never cleared in place, at the start of each FindFeatures
		/// call, so a reference taken earlier from FeatureList keeps pointing at the old list.
		/// Because the replacement happens before the file is read, a failed call leaves this list
		/// empty.
		/// </summary>
		Feature_t.List_t m_FeatureList;
		/// <summary>
		/// Set at the start of FindFeatures whatever the outcome, and null until then. The report
		/// lines append it after the project label, and a null concatenates as an empty string.
		/// </summary>
		string           m_CeConfigFilePath;
		/// <summary>
		/// Index in m_FeatureList of the next feature line to draw. Zero means the coming page is
		/// the first one and gets the header; PrintFeatures advances it once per drawn line.
		/// </summary>
		int        m_NextFeatureToPrint;
		
		/// <summary>
		/// Starting with an empty list lets FeatureList and the report methods run before any
		/// FindFeatures call without meeting a null list.
		/// </summary>
		public FeatureRecognizer_t()
		{
			// Public default constructor.
			
			m_FeatureList = new Feature_t.List_t();
		}

		/// <summary>
		/// Returns the live list, not a copy, so changes made through it show up in later reports.
		/// </summary>
		public Feature_t.List_t FeatureList
		{
			get
			{
				return m_FeatureList;
			}
		}

		/// <summary>
		/// Combines the directory and name and asks FileInfo. Exists yields false for a missing
		/// file rather than throwing, though a malformed path can still make the FileInfo
		/// constructor throw.
		/// </summary>
		static bool FileExists(string ReleaseDirectory, string Name)
		{
			// Return true if the file exists in the release directory,
			// or false otherwise.
			
			string   Path;
			FileInfo FileInfo;
			
			Path     = System.IO.Path.Combine(ReleaseDirectory, Name);
			FileInfo = new FileInfo(Path);
			return FileInfo.Exists;
		}

		/// <summary>
		/// Each check of this shape adds its id when the single named define is present and does
		/// nothing otherwise. The checks below follow it unless a comment says otherwise, and each
		/// adds its id at most once per call.
		/// </summary>
		static void MicrosoftPDFViewer(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("VIEWERS_MODULES_PDFVIEWER"))
				FeatureList.Add(Feature_t.Id_t.MicrosoftPDFViewer);
		}
		
		static void MicrosoftExcelViewer(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("VIEWERS_MODULES_XLS"))
				FeatureList.Add(Feature_t.Id_t.MicrosoftExcelViewer);
		}
		
		static void MicrosoftImageViewer(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("VIEWERS_MODULES_IMAGEVIEWER"))
				FeatureList.Add(Feature_t.Id_t.MicrosoftImageViewer);
		}
		
		static void MicrosoftPowerPointViewer(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("VIEWERS_MODULES_PRESVIEWER"))
				FeatureList.Add(Feature_t.Id_t.MicrosoftPowerPointViewer);
		}
		
		static void MicrosoftWordViewer(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("VIEWERS_MODULES_DOCVIEWER"))
				FeatureList.Add(Feature_t.Id_t.MicrosoftWordViewer);
		}
		
		static void PocketOutlookObjectModelApi(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("WCEAPPSFE_MODULES_PIMUTIL"))
				FeatureList.Add(Feature_t.Id_t.PocketOutlookObjectModelApi);
		}
		
		static void StandardSdkForWindowsCe(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("CE_MODULES_STANSDK"))
				FeatureList.Add(Feature_t.Id_t.StandardSdkForWindowsCe);
		}
		
		/// <summary>
		/// Both defines are needed: with DATASYNC_MODULES_PEGOBJ present but
		/// WCEAPPSFE_MODULES_PIMUTIL absent nothing is added here, even though that PIMUTIL define
		/// alone is enough for PocketOutlookObjectModelApi.
		/// </summary>
		static void InboxSync(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("DATASYNC_MODULES_PEGOBJ"))
				if(CeConfigDefines.IsPresent("WCEAPPSFE_MODULES_PIMUTIL"))
					FeatureList.Add(Feature_t.Id_t.InboxSync);
		}
		
		/// <summary>
		/// Needs both the sync define and the message-store define; either one alone adds nothing.
		/// </summary>
		static void PocketOutlookDatabaseSync(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("DATASYNC_MODULES_PEGOBJ"))
				if(CeConfigDefines.IsPresent("WCEAPPSFE_MODULES_MSGSTORE"))
					FeatureList.Add(Feature_t.Id_t.PocketOutlookDatabaseSync);
		}
		
		/// <summary>
		/// Either define is enough, and because there is a single Add, a configuration with both
		/// still gets one Help entry.
		/// </summary>
		static void Help(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("WCESHELLFE_MODULES_PEGHELP") || CeConfigDefines.IsPresent("IE_MODULES_HTMLHELP"))
				FeatureList.Add(Feature_t.Id_t.Help);
		}
		
		static void Inbox(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("WCEAPPSFE_MODULES_PMAIL"))
				FeatureList.Add(Feature_t.Id_t.Inbox);
		}
		
		static void RemoteDesktopProtocol(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("RDP_MODULES_CETSC"))
				FeatureList.Add(Feature_t.Id_t.RemoteDesktopProtocol);
		}
		
		static void WindowsMessenger(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("VOIP_MODULES_MSMSGS"))
				FeatureList.Add(Feature_t.Id_t.WindowsMessenger);
		}
		
		static void WordPad(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("WCEAPPSFE_MODULES_PWORD"))
				FeatureList.Add(Feature_t.Id_t.WordPad);
		}
		
		/// <summary>
		/// Unlike the other checks this one ignores the defines and works from the file system, so
		/// its result depends on the files beside the config path at the time FindFeatures runs.
		/// </summary>
		static void RasServerPptpServer(string CeConfigFilePath, Feature_t.List_t FeatureList)
		{
			// Read the directory with the CeConfig.bat file on it.
			// Since this is a platform builder file, we cannot read this
			// feature from the defines list.
			
			string  CeConfigDir;
			string  Path;
			StreamReader StreamReader;
			
			// For a bare file name with no directory part this returns an empty string, and the
			// combine below then yields "ppp.map" relative to the current working directory.
			CeConfigDir = System.IO.Path.GetDirectoryName(CeConfigFilePath);
			
			Path = System.IO.Path.Combine(CeConfigDir, "ppp.map");
			
			// If we can't open this for reading, then the feature
			// is not added.
			
			try
			{
				StreamReader = new StreamReader(Path);
			}
			catch
			{
				// Every exception from opening, whether the file is missing, the directory is
				// missing or access is denied, ends the check here without adding the feature.
				return;
			}

			// Read the file line by line. If you see a line
			// with ppp2srvstub, then the feature is not added.

			try
			{
				String Line;
				String Expression;
				Match  Match;
				
				// Reads until ReadLine returns null at end of file. An empty file therefore ends
				// the loop at once and the feature is added.
				while(true)
				{
					Line = StreamReader.ReadLine();
					if(Line == null)
						break;
					Expression = "ppp2srvstub";
					// The pattern holds no regex metacharacters, so this is a case-sensitive
					// substring test anywhere in the line: "x ppp2srvstub.dll" matches,
					// "PPP2SRVSTUB" does not.
					Match = Regex.Match(Line, Expression);
					if(Match.Success)
					{
						// Returning from inside the try still runs the finally, so the reader is
						// closed on this early exit too.
						return;
					}
				}
			}
			finally
			{
				// Also runs when ReadLine throws; the reader is closed and the exception then
				// propagates out of FindFeatures.
				StreamReader.Close();
			}

			// Reached only after the whole file was read without a match.
			FeatureList.Add(Feature_t.Id_t.RasServerPptpServer);
		}
		
		static void TranscriberHandwritingRecognizerApplication(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("WCESHELLFE_MODULES_TRANSCRIBER"))
				FeatureList.Add(Feature_t.Id_t.TranscriberHandwritingRecognizerApplication);
		}
		
		static void InternetExplorerSampleBrowser(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("IE_MODULES_IESAMPLE"))
				FeatureList.Add(Feature_t.Id_t.InternetExplorerSampleBrowser);
		}
		
		static void InternetExplorerBrowserControlHost(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("SHDOCVW_DOCHOST"))
				FeatureList.Add(Feature_t.Id_t.InternetExplorerBrowserControlHost);
		}
		
		static void InternetExplorerHtmlDhtmlApi(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("IE_MODULES_MSHTML"))
				FeatureList.Add(Feature_t.Id_t.InternetExplorerHtmlDhtmlApi);
		}
		
		static void InternetExplorerMultipleLanguageFullApi(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("MLANG_MLANG2"))
				FeatureList.Add(Feature_t.Id_t.InternetExplorerMultipleLanguageFullApi);
		}
		
		static void InternetExplorerTvStyleNavigation(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("MSHTML_TVLENS"))
				FeatureList.Add(Feature_t.Id_t.InternetExplorerTvStyleNavigation);
		}

		static void FixedWidthLayout(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("TVLENSREG_FWL"))
				FeatureList.Add(Feature_t.Id_t.FixedWidthLayout);
		}

		static void DirectionalTabbing(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("TVLENSREG_DTA"))
				FeatureList.Add(Feature_t.Id_t.DirectionalTabbing);
		}

		static void DisableVerticalScrollBarAndEvents(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("TVLENSREG_NOVSCRL"))
				FeatureList.Add(Feature_t.Id_t.DisableVerticalScrollBarAndEvents);
		}

		static void PocketInternetExplorerHtmlView(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("WCESHELLFE_MODULES_WEBVIEW"))
				FeatureList.Add(Feature_t.Id_t.PocketInternetExplorerHtmlView);
		}
		
		static void SampleIeInternetOptionsControlPanel(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("IE_MODULES_INETCPL"))
				FeatureList.Add(Feature_t.Id_t.SampleIeInternetOptionsControlPanel);
		}
		
		static void WindowsMediaPlayerApplication(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("DIRECTX_MODULES_CEPLAYER"))
				FeatureList.Add(Feature_t.Id_t.WindowsMediaPlayerApplication);
		}
		
		static void WindowMediaPlayerOcx(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("DIRECTX_MODULES_MSDXM"))
				FeatureList.Add(Feature_t.Id_t.WindowMediaPlayerOcx);
		}
		
		static void AygShellApiSet(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("SHELLSDK_MODULES_AYGSHELL"))
				FeatureList.Add(Feature_t.Id_t.AygShellApiSet);
		}
		
		static void WindowsThinClientShell(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("RDP_MODULES_WBTSHELL"))
				FeatureList.Add(Feature_t.Id_t.WindowsThinClientShell);
		}
		
		static void InternetExplorerRpcSupport(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("IE_MODULES_ACTXPRXY"))
				FeatureList.Add(Feature_t.Id_t.InternetExplorerRpcSupport);
		}
		
		static void CustomizableFontRange(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("TVLENSREG_LARGEFONT"))
				FeatureList.Add(Feature_t.Id_t.CustomizableFontRange);
		}

		static void AvRenderer(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("DIRECTX_MODULES_MEDIARENDERER"))
				FeatureList.Add(Feature_t.Id_t.AvRenderer);
		}
		
		static void PocketInternetExplorer(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("WCESHELLFE_MODULES_BROWSER"))
				FeatureList.Add(Feature_t.Id_t.PocketInternetExplorer);
		}
		
		static void InternetExplorerHtmlApplication(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("MSHTML_HTMLAPP"))
				FeatureList.Add(Feature_t.Id_t.InternetExplorerHtmlApplication);
		}
		
		static void FilterAndTranslation(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("IE_MODULES_DXTRANS"))
				FeatureList.Add(Feature_t.Id_t.FilterAndTranslation);
		}
		
		static void InternetExplorerPluginImageDecoderApi(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("IE_MODULES_IMGUTIL"))
				FeatureList.Add(Feature_t.Id_t.InternetExplorerPluginImageDecoderApi);
		}
		
		static void InternetExplorerPngImageDecoder(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("IE_MODULES_PNGFILT"))
				FeatureList.Add(Feature_t.Id_t.InternetExplorerPngImageDecoder);
		}
		
		static void InternetExplorerThemeLibrary(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("IE_MODULES_IETHEME"))
				FeatureList.Add(Feature_t.Id_t.InternetExplorerThemeLibrary);
		}
		
		static void HandwritingRecognizerEngineJpn(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("CE_MODULES_HWXJPN"))
				FeatureList.Add(Feature_t.Id_t.HandwritingRecognizerEngineJpn);
		}
		
		static void HandwritingRecognizerEngineCht(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("CE_MODULES_HWXCHT"))
				FeatureList.Add(Feature_t.Id_t.HandwritingRecognizerEngineCht);
		}
		
		static void HandwritingRecognizerEngineKor(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("CE_MODULES_HWXKOR"))
				FeatureList.Add(Feature_t.Id_t.HandwritingRecognizerEngineKor);
		}
		
		static void HandwritingRecognizerEngineUsa(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("CE_MODULES_HWXUSA"))
				FeatureList.Add(Feature_t.Id_t.HandwritingRecognizerEngineUsa);
		}

		static void Multibox(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("CE_MODULES_MULTIBOX"))
				FeatureList.Add(Feature_t.Id_t.Multibox);
		}

		static void MboxKor(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("CE_MODULES_MBOXKOR"))
				FeatureList.Add(Feature_t.Id_t.MboxKor);
		}
		
		static void MboxCht(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("CE_MODULES_MBOXCHT"))
				FeatureList.Add(Feature_t.Id_t.MboxCht);
		}
		
		static void CharacterAutoCompleteJpn(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("CE_MODULES_CACJPN"))
				FeatureList.Add(Feature_t.Id_t.CharacterAutoCompleteJpn);
		}

		static void OptionalCharsetEncodingRegistry(CeConfigDefines_t CeConfigDefines, Feature_t.List_t FeatureList)
		{
			if(CeConfigDefines.IsPresent("MLANG_MLANGREG"))
				FeatureList.Add(Feature_t.Id_t.OptionalCharsetEncodingRegistry);
		}
		
		/// <summary>
		/// Puts both heading strings on one line joined by a space, while PrintHeading centres them
		/// on two separate lines.
		/// </summary>
		void WriteHeading(StreamWriter StreamWriter)
		{
			String Line;
			
			Line = StringConstants_t.Heading0 + " " + StringConstants_t.Heading1;
			
			StreamWriter.WriteLine(Line);
		}
		
		void WritePlatformProject(StreamWriter StreamWriter)
		{
			String Line;

			// Each later section starts with an empty line, which separates the sections in the
			// file.
			StreamWriter.WriteLine();
			
			Line  = StringConstants_t.PlatformProject + " " + m_CeConfigFilePath;

			StreamWriter.WriteLine(Line);
		}
		
		void WriteRequiredLicense(StreamWriter StreamWriter)
		{
			String Line;

			StreamWriter.WriteLine();
			
			// The licence text comes from StringConstants_t.LongResult0 for the list's
			// RequiredSku, so it reflects the SKU as settled at the end of FindFeatures.
			Line = StringConstants_t.RequiredLicense + " "
				+  StringConstants_t.LongResult0(m_FeatureList.RequiredSku);
			
			StreamWriter.WriteLine(Line);
		}
		
		void WriteLongSummary(StreamWriter StreamWriter)
		{
			StreamWriter.WriteLine();

			// LongResult1 yields the summary as a sequence of lines, each written as its own line.
			// An empty sequence leaves only the blank separator.
			foreach(String Line in StringConstants_t.LongResult1(m_FeatureList.RequiredSku))
			{
				StreamWriter.WriteLine(Line);
			}
		}

		void WriteDetails(StreamWriter StreamWriter)
		{
			StreamWriter.WriteLine();

			String Line;

			// Writes one line per feature in the list's enumeration order, formatted as the SKU
			// name, " - ", then the feature text.
			foreach(Feature_t Feature in m_FeatureList)
			{
				Line  = Feature.Sku.String + " - ";
				Line += Feature.String;
				StreamWriter.WriteLine(Line);
			}
		}
		
		/// <summary>
		/// Draws each heading string horizontally centred between the margins and moves StartY down
		/// by its rounded-up height, so the next line starts below it.
		/// </summary>
		void PrintHeading(Graphics Graphics, int MarginLeft, int MarginRight, ref int StartY)
		{
			Font Font = new Font("Times New Roman", 16);
			String Line;
			SizeF Measure;
			int X;
			
			Line = StringConstants_t.Heading0;
			
			Measure = Graphics.MeasureString(Line, Font);
			
			// Centring: with MarginLeft 100, MarginRight 750 and a width of 250, X = (850 - 250) /
			// 2 = 300, so the text spans 300 to 550 around the midpoint 425. The integer division
			// drops any half pixel.
			X = ((MarginLeft + MarginRight) - Convert.ToInt32(Measure.Width)) / 2;
			
			Graphics.DrawString(Line, Font, Brushes.Black, X, StartY);
			// Rounding the height up rather than down keeps consecutive lines from overlapping by
			// a fraction of a pixel.
			StartY += Convert.ToInt32(Math.Ceiling(Measure.Height));

			Line = StringConstants_t.Heading1;
			
			Measure = Graphics.MeasureString(Line, Font);
			
			X = ((MarginLeft + MarginRight) - Convert.ToInt32(Measure.Width)) / 2;
			
			Graphics.DrawString(Line, Font, Brushes.Black, X, StartY);
			StartY += Convert.ToInt32(Math.Ceiling(Measure.Height));
		}
		
		/// <summary>
		/// Draws left-aligned at the margin in the body font and advances StartY the same way as
		/// PrintHeading.
		/// </summary>
		void PrintPlatformProject(Graphics Graphics, int MarginLeft, ref int StartY)
		{
			String Line;
			Font Font= new Font("Times New Roman", 10);
			SizeF Measure;

			Line = StringConstants_t.PlatformProject + " " + m_CeConfigFilePath;

			Measure = Graphics.MeasureString(Line, Font);
			
			Graphics.DrawString(Line, Font, Brushes.Black,MarginLeft, StartY);
			StartY += Convert.ToInt32(Math.Ceiling(Measure.Height));
		}
		
		/// <summary>
		/// Uses the same layout as PrintPlatformProject, with the licence text built exactly as
		/// WriteRequiredLicense builds it, so print and file agree.
		/// </summary>
		void PrintRequiredLicense(Graphics Graphics, int MarginLeft, ref int StartY)
		{
			String Line;
			Font Font= new Font("Times New Roman", 10);
			SizeF Measure;
			
			Line = StringConstants_t.RequiredLicense + " " + StringConstants_t.LongResult0(m_FeatureList.RequiredSku);

			Measure = Graphics.MeasureString(Line, Font);
			
			Graphics.DrawString(Line, Font, Brushes.Black,MarginLeft, StartY);
			StartY += Convert.ToInt32(Math.Ceiling(Measure.Height));
		}
		
		void PrintLongSummary(Graphics Graphics, int MarginLeft, ref int StartY)
		{
			SizeF Measure;
			Font Font= new Font("Times New Roman", 10);
			bool First = true;

			foreach(String Line in StringConstants_t.LongResult1(m_FeatureList.RequiredSku))
			{
				Measure = Graphics.MeasureString(Line, Font);
			
				// Before the first summary line StartY moves down by one line height, standing in
				// for the blank separator line the file version writes. With no summary lines
				// there is no gap.
				if(First)
				{
					StartY += Convert.ToInt32(Math.Ceiling(Measure.Height));
					First = false;
				}
			
				Graphics.DrawString(Line, Font, Brushes.Black,MarginLeft, StartY);
				StartY += Convert.ToInt32(Math.Ceiling(Measure.Height));
			}
		}
		
		/// <summary>
		/// Draws a one-space line as a gap, then the feature lines from index m_NextFeatureToPrint
		/// onward until the page is nearly full. The gap is drawn on every page, continuation pages
		/// included.
		/// </summary>
		void PrintFeatures(Graphics Graphics, int MarginLeft, int MarginBottom, ref int StartY, Feature_t.List_t FeatureList)
		{
			Font Font= new Font("Times New Roman", 10);
			String Line;
			SizeF Measure;

			Line = " ";
			
			Measure = Graphics.MeasureString(Line, Font);
			
			Graphics.DrawString(Line, Font, Brushes.Black, MarginLeft, StartY);
			StartY += Convert.ToInt32(Math.Ceiling(Measure.Height));
			
			int i = 0;
			
			foreach(Feature_t Feature in FeatureList)
			{
				// i counts every feature, skipped ones too, so features already drawn on earlier
				// pages (index below the cursor) are passed over.
				if(i >= m_NextFeatureToPrint)
				{
					Line  = Feature.Sku.String + " - ";
					Line += Feature.String;
					
					Measure = Graphics.MeasureString(Line, Font);
					
					Graphics.DrawString(Line, Font, Brushes.Black, MarginLeft, StartY);
					int Height = Convert.ToInt32(Math.Ceiling(Measure.Height));
					StartY += Height;
					m_NextFeatureToPrint++;
					
					// Stops once the room left above MarginBottom is less than the line just
					// drawn, taking the next line to be as tall. With MarginBottom 1000 and height
					// 20, a line ending at 970 leaves 30 and the loop continues. The next line
					// ends at 990, leaves 10, and the loop breaks with the cursor at the following
					// feature.
					int Diff = MarginBottom - StartY;
					if(Diff < Height)
						break;
				}
				i++;
			}
		}

		/// <summary>
		/// Writes the report sections in the same order as the printout: heading, project, licence,
		/// summary, details. A failure to open the file is reported to the user, and nothing is
		/// written.
		/// </summary>
		public void WriteResults(string ResultFilePath)
		{
			// Write all of the results to the file.
			
			StreamWriter StreamWriter;
			
			// Only the opening is guarded: both handlers show the exception message under the same
			// caption and return with nothing written. Exceptions from the writes below reach the
			// caller.
			try
			{
				// This constructor creates the file or overwrites an existing one.
				StreamWriter = new StreamWriter(ResultFilePath);
			}
			catch(UnauthorizedAccessException e)
			{
				MessageBox.Show(e.Message, StringConstants_t.AccessErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, StringConstants_t.AccessErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			// The call order fixes the section order in the file and matches the order in which
			// OnPrintPage draws them.
			WriteHeading(StreamWriter);
			WritePlatformProject(StreamWriter);
			WriteRequiredLicense(StreamWriter);
			WriteLongSummary(StreamWriter);
			WriteDetails(StreamWriter);
			
			// Close flushes the buffered text to the file; without it the end of the report could
			// be lost.
			StreamWriter.Close();
		}
		
		/// <summary>
		/// Called once per page by the print system. The header branch runs only while the cursor
		/// is still zero, so pages after the first carry feature lines only.
		/// </summary>
		void OnPrintPage(Object obj, PrintPageEventArgs PrintPageEventArgs)
		{
			// The event trigger to produce a single page to be printed.

			// Used to create the image for the page. Defines the boundaries
			// of the page.
			
			Graphics Graphics = PrintPageEventArgs.Graphics;
			
			// Track the vertical offset to the next topmost line.
			// Each line to be printed increments this value.
			
			int StartY = PrintPageEventArgs.MarginBounds.Y;
			
			// If this is the first page, print the header information.
			
			if(m_NextFeatureToPrint == 0)
			{
				PrintHeading(Graphics, PrintPageEventArgs.MarginBounds.Left,
					PrintPageEventArgs.MarginBounds.Right, ref StartY);
				PrintPlatformProject(Graphics, PrintPageEventArgs.MarginBounds.Left, ref StartY);
				PrintRequiredLicense(Graphics, PrintPageEventArgs.MarginBounds.Left, ref StartY);
				PrintLongSummary(Graphics, PrintPageEventArgs.MarginBounds.Left, ref StartY);
			
				// Print the list of licenses required.
				
				PrintFeatures(Graphics, PrintPageEventArgs.MarginBounds.Left,
					PrintPageEventArgs.MarginBounds.Bottom, ref StartY, m_FeatureList);
			
				// More pages are requested while undrawn features remain. With 50 features and 30
				// fitting on page one, the cursor stops at 30 and a second page is asked for. That
				// page draws 30 to 49, the cursor reaches 50 and printing stops. An empty list
				// ends after the header page.
				PrintPageEventArgs.HasMorePages = m_NextFeatureToPrint < m_FeatureList.Count;
			}
			else
			{
				// Print the list of licenses required.
				PrintFeatures(Graphics, PrintPageEventArgs.MarginBounds.Left,
					PrintPageEventArgs.MarginBounds.Bottom, ref StartY, m_FeatureList);
			
				PrintPageEventArgs.HasMorePages = m_NextFeatureToPrint < m_FeatureList.Count;
			}
		}
		
		/// <summary>
		/// Attached only in PrintPreview; Print resets the cursor itself before starting its single
		/// job.
		/// </summary>
		void OnBeginPrint(Object obj, PrintEventArgs PrintEventArgs)
		{
			// Each print job starts again with the header on its first page.
			m_NextFeatureToPrint = 0;
		}
		
		/// <summary>
		/// Resets the cursor and attaches OnPrintPage to the shared document for this job only.
		/// </summary>
		public void Print()
		{
			// Print all of the summary information and the license
			// details to the default printer.
			
			m_NextFeatureToPrint = 0;
			
			PrintPageEventHandler OnPrintPageDelegate = new PrintPageEventHandler(OnPrintPage);
			
			// A fresh delegate is added on every call, so without the removal in the finally each
			// later job would raise OnPrintPage more than once per page.
			Common.g_PrintDocument.PrintPage += OnPrintPageDelegate;

			try
			{
				// A Win32Exception from printing is swallowed, for example when no printer is
				// available. The handler is removed below whatever the outcome.
				Common.g_PrintDocument.Print();
			}
			catch(System.ComponentModel.Win32Exception)
			{
			}
			finally
			{
				Common.g_PrintDocument.PrintPage -= OnPrintPageDelegate;
			}
		}
		
		public void PrintPreview()
		{
			// Show a preview of all of the summary information and the
			// license details.
			
			m_NextFeatureToPrint = 0;
			
			// Resets the page index and attaches the handlers just for this preview. The finally
			// block always detaches them, even if the dialog throws. The dialog's own Print button
			// starts a second job, which begins again at the first page.
			PrintPageEventHandler OnPrintPageDelegate = new PrintPageEventHandler(OnPrintPage);
			PrintEventHandler OnBeginPrintDelegate = new PrintEventHandler(OnBeginPrint);
			
			Common.g_PrintDocument.PrintPage += OnPrintPageDelegate;
			Common.g_PrintDocument.BeginPrint += OnBeginPrintDelegate;

			// Mono's preview keeps its own controller on the shared document afterwards, so that
			// later prints go nowhere, and skips the preview when the print dialog has left one
			// there: it previews on a plain controller, and the one before is put back.
			PrintController PrintController = Common.g_PrintDocument.PrintController;
			Common.g_PrintDocument.PrintController = new StandardPrintController();

			// A new dialog is created per call and bound to the shared document, so it renders
			// pages through the handlers attached above.
			PrintPreviewDialog PrintPreviewDialog = new PrintPreviewDialog();
			PrintPreviewDialog.Document = Common.g_PrintDocument;
			
			try
			{
				// The dialog is modal: this returns only after the user closes the preview, and
				// the finally then runs.
				PrintPreviewDialog.ShowDialog();
			}
			catch(InvalidPrinterException InvalidPrinterException)
			{
				// Shows the exception message as both the text and the caption.
				MessageBox.Show(InvalidPrinterException.Message,
					InvalidPrinterException.Message, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			finally
			{
				Common.g_PrintDocument.PrintPage -= OnPrintPageDelegate;
				Common.g_PrintDocument.BeginPrint -= OnBeginPrintDelegate;
				Common.g_PrintDocument.PrintController = PrintController;
				// Frees the dialog's resources; the shared document stays attached to Common for
				// later jobs.
				PrintPreviewDialog.Dispose();
			}
		}
		
		/// <summary>
		/// Returns true only when the defines were read and judged valid; on false the list is
		/// already empty. A null StatusBar skips every status update, but message boxes still
		/// appear.
		/// </summary>
		public bool FindFeatures(string CeConfigFilePath, StatusBar StatusBar)
		{
			// Read the definitions from the config file.
			
			// As features are found they are recognized.
		
			m_CeConfigFilePath = CeConfigFilePath;
			
			// Reinitialize the list.
			
			m_FeatureList = new Feature_t.List_t();

			if(StatusBar != null)
				StatusBar.Text = StringConstants_t.ProcessingStatus;
			
			CeConfigDefines_t CeConfigDefines = new CeConfigDefines_t();
			bool Valid = false;
			try
			{
				// Exceptions from reading are sorted by type below. A missing file and a missing
				// directory each get a message box with their own caption, and anything else only
				// clears the status text.
				Valid = CeConfigDefines.ReadDefines(CeConfigFilePath);
			}
			catch(FileNotFoundException e)
			{
				if(StatusBar != null)
					StatusBar.Text = e.Message;

				MessageBox.Show(e.Message, StringConstants_t.FileNotFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch(DirectoryNotFoundException e)
			{
				if(StatusBar != null)
					StatusBar.Text = e.Message;

				MessageBox.Show(e.Message, StringConstants_t.DirectoryNotFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch
			{
				// Any other exception ends the call with only the status text cleared; no message
				// is shown.
				if(StatusBar != null)
					StatusBar.Text = "";
				return false;
			}
			
			// A file that reads without error but that ReadDefines rejects gets its own status
			// text, message and caption.
			if(!Valid)
			{
				if(StatusBar != null)
					StatusBar.Text = StringConstants_t.InvalidCeConfigStatus;

				MessageBox.Show(StringConstants_t.InvalidCeConfigMessage, StringConstants_t.InvalidCeConfigCaption,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// The call order below is the order in which features are added, which sets the order
			// of the detail lines in the file and printout.
			MicrosoftPDFViewer(CeConfigDefines, m_FeatureList);
			MicrosoftExcelViewer(CeConfigDefines, m_FeatureList);
			MicrosoftImageViewer(CeConfigDefines, m_FeatureList);
			MicrosoftPowerPointViewer(CeConfigDefines, m_FeatureList);
			MicrosoftWordViewer(CeConfigDefines, m_FeatureList);
			PocketOutlookObjectModelApi(CeConfigDefines, m_FeatureList);
			StandardSdkForWindowsCe(CeConfigDefines, m_FeatureList);
			InboxSync(CeConfigDefines, m_FeatureList);
			PocketOutlookDatabaseSync(CeConfigDefines, m_FeatureList);
			Help(CeConfigDefines, m_FeatureList);
			Inbox(CeConfigDefines, m_FeatureList);
			RemoteDesktopProtocol(CeConfigDefines, m_FeatureList);
			WindowsMessenger(CeConfigDefines, m_FeatureList);
			WordPad(CeConfigDefines, m_FeatureList);
			// Passes the path rather than the defines, since this check reads ppp.map beside the
			// config file. It can throw if reading that file fails after it has been opened.
			RasServerPptpServer(m_CeConfigFilePath, m_FeatureList);
			TranscriberHandwritingRecognizerApplication(CeConfigDefines, m_FeatureList);
			InternetExplorerSampleBrowser(CeConfigDefines, m_FeatureList);
			InternetExplorerBrowserControlHost(CeConfigDefines, m_FeatureList);
			InternetExplorerHtmlDhtmlApi(CeConfigDefines, m_FeatureList);
			InternetExplorerMultipleLanguageFullApi(CeConfigDefines, m_FeatureList);
			InternetExplorerTvStyleNavigation(CeConfigDefines, m_FeatureList);
			FixedWidthLayout(CeConfigDefines, m_FeatureList);
			DirectionalTabbing(CeConfigDefines, m_FeatureList);
			DisableVerticalScrollBarAndEvents(CeConfigDefines, m_FeatureList);
			PocketInternetExplorerHtmlView(CeConfigDefines, m_FeatureList);
			SampleIeInternetOptionsControlPanel(CeConfigDefines, m_FeatureList);
			WindowsMediaPlayerApplication(CeConfigDefines, m_FeatureList);
			WindowMediaPlayerOcx(CeConfigDefines, m_FeatureList);
			AygShellApiSet(CeConfigDefines, m_FeatureList);
			WindowsThinClientShell(CeConfigDefines, m_FeatureList);
			InternetExplorerRpcSupport(CeConfigDefines, m_FeatureList);
			CustomizableFontRange(CeConfigDefines, m_FeatureList);
			AvRenderer(CeConfigDefines, m_FeatureList);
			PocketInternetExplorer(CeConfigDefines, m_FeatureList);
			InternetExplorerHtmlApplication(CeConfigDefines, m_FeatureList);
			FilterAndTranslation(CeConfigDefines, m_FeatureList);
			InternetExplorerPluginImageDecoderApi(CeConfigDefines, m_FeatureList);
			InternetExplorerPngImageDecoder(CeConfigDefines, m_FeatureList);
			InternetExplorerThemeLibrary(CeConfigDefines, m_FeatureList);
			HandwritingRecognizerEngineJpn(CeConfigDefines, m_FeatureList);
			HandwritingRecognizerEngineCht(CeConfigDefines, m_FeatureList);
			HandwritingRecognizerEngineKor(CeConfigDefines, m_FeatureList);
			HandwritingRecognizerEngineUsa(CeConfigDefines, m_FeatureList);
			Multibox(CeConfigDefines, m_FeatureList);
			MboxKor(CeConfigDefines, m_FeatureList);
			MboxCht(CeConfigDefines, m_FeatureList);
			CharacterAutoCompleteJpn(CeConfigDefines, m_FeatureList);
			OptionalCharsetEncodingRegistry(CeConfigDefines, m_FeatureList);
		
			// Change the Unknown to Core unless we have Pro or Pro+ features.
			
			m_FeatureList.ChangeUnknownToCoreSku();
			
			// Set only on success; every failure path above has already left its own status text.
			if(StatusBar != null)
				StatusBar.Text = StringConstants_t.DoneProcessingStatus;
			
			return true;
		}
	}
}
