/*
 * Most members are static read-only properties that look up a fixed key in an embedded resource
 * set through ResourceManager.GetString on every access. The text therefore follows the current UI
 * culture at the moment of each call, and nothing is cached in these classes. Labels, menus,
 * status texts, dialog texts and tier names come from one resource set, and feature names come
 * from a second one. Two methods turn a tier object into display text. A key that is absent from a
 * resource set that does exist gives null rather than an exception.
 */
using System.Resources ;
using System.Reflection ;
using Microsoft.Win32 ;

namespace SKUTool
{
	/// <summary>
	/// All members are static and read through one shared ResourceManager, so that manager and the
	/// resource sets it loads are the only state.
	/// </summary>
	internal class StringConstants_t
	{
		/// <summary>
		/// The manager looks for the embedded SKUTool.Resource1 resources in this assembly and in
		/// any satellite assemblies for the culture. It is built before the first member is used.
		/// If not even the neutral set can be found, the first lookup throws
		/// MissingManifestResourceException instead of returning null.
		/// </summary>
		static ResourceManager myResources =
			new ResourceManager("SKUTool.Resource1", Assembly.GetExecutingAssembly());

		/// <summary>
		/// The getter repeats the lookup on every read, so a caller that changes
		/// Thread.CurrentUICulture sees the new text on its next access without any reset here.
		/// </summary>
		public static string Heading0 { get { return myResources.GetString ("Heading0") ; } }
		public static string Heading1 { get { return myResources.GetString ("Heading1") ; } }

		// For printing
		public static string PlatformProject { get { return myResources.GetString ("lblProject") ; } }
		/// <summary>
		/// RequiredLicense reads the key lblLicense, which is the same entry the lblLicense
		/// property below returns. Editing that one resource therefore changes both the printed
		/// text and the form label.
		/// </summary>
		public static string RequiredLicense { get { return myResources.GetString ("lblLicense") ; } }
		/// <summary>
		/// Details and gbDetails are separate keys, so the printed heading and the group box
		/// caption can differ.
		/// </summary>
		public static string Details { get { return myResources.GetString ("Details") ; } }

		/// <summary>
		/// Each status text is returned as stored, with no string.Format call here. Any
		/// placeholders in a resource therefore stay literal unless the caller formats them.
		/// </summary>
		public static string PrintingStatus { get { return myResources.GetString ("PrintingStatus") ; } }
		public static string DonePrintingStatus { get { return myResources.GetString ("DonePrintingStatus") ; } }
		public static string ProcessingStatus { get { return myResources.GetString ("ProcessingStatus") ; } }
		public static string DoneProcessingStatus { get { return myResources.GetString ("DoneProcessingStatus") ; } }

		/// <summary>
		/// These are three independent keys, and this class picks none of them; choosing the
		/// caption that fits an error is up to the code that shows it.
		/// </summary>
		public static string AccessErrorCaption { get { return myResources.GetString ("AccessErrorCaption") ; } }
		public static string FileNotFoundCaption { get { return myResources.GetString ("FileNotFoundCaption") ; } }
		public static string DirectoryNotFoundCaption { get { return myResources.GetString ("DirectoryNotFoundCaption") ; } }

		/// <summary>
		/// Status, caption and message for the same condition are read separately, so a missing
		/// entry makes only its own member null.
		/// </summary>
		public static string InvalidCeConfigStatus { get { return myResources.GetString ("InvalidCeConfigStatus") ; } }
		public static string InvalidCeConfigCaption { get { return myResources.GetString ("InvalidCeConfigCaption") ; } }
		public static string InvalidCeConfigMessage { get { return myResources.GetString ("InvalidCeConfigMessage") ; } }
		/// <summary>
		/// Display name for the required tier; a tier other than Core, Pro or ProPlus, such as
		/// Unknown, gives an empty string.
		/// </summary>
		public static string LongResult0 (Sku_t Sku)
		{
			// Compares the Id against Core, Pro and ProPlus in turn. An Id equals at most one of
			// them, so the order of the tests does not change the result. For example, an Id of
			// Pro fails the first test and returns the SkuIdPro entry.
			if (Sku.Id == Sku_t.Id_t.Core)
                return myResources.GetString ("SkuIdCore") ;
			if (Sku.Id == Sku_t.Id_t.Pro)
                return myResources.GetString("SkuIdPro");
            if (Sku.Id == Sku_t.Id_t.ProPlus)
                return myResources.GetString("SkuIdProPlus");
            // Returning "" instead of null lets callers concatenate the result or read its Length
            // without a check. The three branches above can still return null if their entry is
            // absent from the set.
            return "";
		}
		/// <summary>
		/// Always returns two entries. For Core or Unknown both stay null, so callers must
		/// allow null elements; every other tier gets the same two texts.
		/// </summary>
		public static string[] LongResult1 (Sku_t Sku)
		{
			// The array is allocated before any test, so the early return below hands back this
			// same array with both slots still at their default null.
			string[] Ary = new string[2] ;
			if (Sku.Id == Sku_t.Id_t.Core || Sku.Id == Sku_t.Id_t.Unknown)
				return Ary ;
			// Array0 fills slot 0 and Array1 fills slot 1. With an Id of Pro, ProPlus or any other
			// value not excluded above, the result is the Array0 text followed by the Array1 text,
			// and either slot is null if its key is absent.
			Ary[0] = myResources.GetString ("Array0") ;
			Ary[1] = myResources.GetString ("Array1") ;

			return Ary ;
		}

		// Main form text
		public static string MainMenu			{ get { return myResources.GetString ("MainMenu") ; } }
		/// <summary>
		/// Menu captions, toolbar texts and status-bar hints use distinct key prefixes (menu, tb
		/// and sb) even for the same command, so each place is translated on its own.
		/// </summary>
		public static string menuOpen			{ get { return myResources.GetString ("menuOpen") ; } }
		public static string menuAssess			{ get { return myResources.GetString ("menuAssess") ; } }
		public static string menuSave			{ get { return myResources.GetString ("menuSave") ; } }
		public static string menuPreview		{ get { return myResources.GetString ("menuPreview") ; } }
		public static string menuPrint			{ get { return myResources.GetString ("menuPrint") ; } }
		public static string menuExit			{ get { return myResources.GetString ("menuExit") ; } }
		public static string menuMainHelp		{ get { return myResources.GetString ("menuMainHelp") ; } }
		public static string menuHelp			{ get { return myResources.GetString ("menuHelp") ; } }
		public static string menuAbout			{ get { return myResources.GetString ("menuAbout") ; } }
		
		public static string StatusBar			{ get { return myResources.GetString ("StatusBar") ; } }

		public static string tbOpen				{ get { return myResources.GetString ("tbOpen") ; } }
		public static string tbAssess			{ get { return myResources.GetString ("tbAssess") ; } }
		public static string tbSave				{ get { return myResources.GetString ("tbSave") ; } }
		public static string tbPreview			{ get { return myResources.GetString ("tbPreview") ; } }
		public static string tbPrint			{ get { return myResources.GetString ("tbPrint") ; } }

		/// <summary>
		/// This is the same key that PlatformProject reads above, so a change to this entry shows
		/// up both on the form and in printed output.
		/// </summary>
		public static string lblProject			{ get { return myResources.GetString ("lblProject") ; } }
		public static string PlatformFile		{ get { return myResources.GetString ("PlatformFile") ; } }
		
		public static string lblLicense			{ get { return myResources.GetString ("lblLicense") ; } }
		public static string btnBrowse			{ get { return myResources.GetString ("btnBrowse") ; } }

		public static string gbDetails			{ get { return myResources.GetString ("gbDetails") ; } }
		public static string colSKU				{ get { return myResources.GetString ("colSKU") ; } }
		public static string colFeature			{ get { return myResources.GetString ("colFeature") ; } }
		public static string lblDetails			{ get { return myResources.GetString ("lblDetails") ; } }
		
		public static string MainFormText		{ get { return myResources.GetString ("MainFormText") ; } }
		
		public static string lblComment			{ get { return myResources.GetString ("lblComment") ; } }

		public static string sbFileMenu			{ get { return myResources.GetString ("sbFileMenu") ; } }
		public static string sbOpen				{ get { return myResources.GetString ("sbOpen") ; } }
		public static string sbAssess			{ get { return myResources.GetString ("sbAssess") ; } }
		public static string sbSave				{ get { return myResources.GetString ("sbSave") ; } }
		public static string sbPrintPreview		{ get { return myResources.GetString ("sbPrintPreview") ; } }
		public static string sbPrint			{ get { return myResources.GetString ("sbPrint") ; } }
	
		public static string sbHelpMenu			{ get { return myResources.GetString ("sbHelpMenu") ; } }
		public static string sbHelp				{ get { return myResources.GetString ("sbHelp") ; } }
		public static string sbHelpAbout		{ get { return myResources.GetString ("sbHelpAbout") ; } }

		public static string sbExit				{ get { return myResources.GetString ("sbExit") ; } }

		// Eula Dialog Strings

		public static string btnAccept			{ get { return myResources.GetString ("btnAccept") ; } }
		/// <summary>
		/// The EULA dialog assigns its button texts and its title from these members when it
		/// initializes its text, right after its designer setup.
		/// </summary>
		public static string btnDecline			{ get { return myResources.GetString ("btnDecline") ; } }
		public static string btnPrint			{ get { return myResources.GetString ("btnPrint") ; } }
		
		public static string dlgEULA			{ get { return myResources.GetString ("dlgEULA") ; } }
		/// <summary>
		/// The dialog puts this text into its display box first, but its constructor then replaces
		/// the box's content with the embedded RTF, so this text is replaced before the dialog is
		/// shown.
		/// </summary>
		public static string txtEulaDisplay		{ get { return myResources.GetString ("txtEulaDisplay") ; } }
		
		// Help About Dialog

		public static string lblHelpAboutTitle	{ get { return myResources.GetString ("lblHelpAboutTitle") ; } }
		public static string lblVersion			{ get { return myResources.GetString ("lblVersion") ; } }
		public static string lblCopyright		{ get { return myResources.GetString ("lblCopyright") ; } }
		public static string btnOK				{ get { return myResources.GetString ("btnOK") ; } }
		public static string dlgHelpAbout		{ get { return myResources.GetString ("dlgHelpAbout") ; } }

		// Help Dialog

		public static string txtHelp			{ get { return myResources.GetString ("txtHelp") ; } }
		/// <summary>
		/// The help body and the dialog title are separate entries, so the title can change without
		/// touching the body.
		/// </summary>
		public static string dlgHelp			{ get { return myResources.GetString ("dlgHelp") ; } }

		// SKU column text
		public static string Core				{ get { return myResources.GetString ("Core") ; } }
		/// <summary>
		/// These tier names use the keys Core, Pro and ProPlus. LongResult0 reads different keys
		/// (SkuIdCore, SkuIdPro and SkuIdProPlus), so a tier's column text and its result text are
		/// translated separately.
		/// </summary>
		public static string Pro				{ get { return myResources.GetString ("Pro") ; } }
		public static string ProPlus			{ get { return myResources.GetString ("ProPlus") ; } }
		
		// Open/Save
		public static string openDlgFilter		{ get { return myResources.GetString ("openDlgFilter") ; } }
		public static string saveDlgFilter		{ get { return myResources.GetString ("saveDlgFilter") ; } }

    }

	/// <summary>
	/// Feature display names live in a second resource set, SKUTool.featurelist, behind their own
	/// ResourceManager, so they can be translated and deployed apart from the interface strings
	/// above.
	/// </summary>
	internal class FeatureListConstants
	{
		/// <summary>
		/// Like the other manager, this one is created before the class's first static member is
		/// used, and it applies the current UI culture on each lookup.
		/// </summary>
		static ResourceManager featureListResources =
			new ResourceManager("SKUTool.featurelist", Assembly.GetExecutingAssembly());
		/// <summary>
		/// Each property's name equals its resource key. Adding a feature therefore means adding a
		/// key to the featurelist resources and a matching property here; a property without a key
		/// returns null.
		/// </summary>
		public static string AviFilter { get { return featureListResources.GetString ("AviFilter") ; } }
		public static string AygShellApiSet { get { return featureListResources.GetString ("AygShellApiSet") ; } }
		public static string DigitalRightsManagement { get { return featureListResources.GetString ("DigitalRightsManagement") ; } }
		public static string DirectionalTabbing { get { return featureListResources.GetString ("DirectionalTabbing") ; } }
		public static string DisableVerticalScrollBarAndEvents { get { return featureListResources.GetString ("DisableVerticalScrollBarAndEvents") ; } }
		public static string FileServer { get { return featureListResources.GetString ("FileServer") ; } }
		public static string FixedWidthLayout { get { return featureListResources.GetString ("FixedWidthLayout") ; } }
		public static string Help { get { return featureListResources.GetString ("Help") ; } }
		public static string Inbox { get { return featureListResources.GetString ("Inbox") ; } }
		public static string InboxSync { get { return featureListResources.GetString ("InboxSync") ; } }
		public static string InternetExplorerBrowserControlHost { get { return featureListResources.GetString ("InternetExplorerBrowserControlHost") ; } }
		public static string InternetExplorerHtmlDhtmlApi { get { return featureListResources.GetString ("InternetExplorerHtmlDhtmlApi") ; } }
		public static string InternetExplorerMultipleLanguageFullApi { get { return featureListResources.GetString ("InternetExplorerMultipleLanguageFullApi") ; } }
		public static string InternetExplorerSampleBrowser { get { return featureListResources.GetString ("InternetExplorerSampleBrowser") ; } }
		public static string InternetExplorerTvStyleNavigation { get { return featureListResources.GetString ("InternetExplorerTvStyleNavigation") ; } }
		public static string Jscript { get { return featureListResources.GetString ("Jscript") ; } }
		public static string MicrosoftEnglishUsWindowsCeSpeechRecognizer { get { return featureListResources.GetString ("MicrosoftEnglishUsWindowsCeSpeechRecognizer") ; } }
		public static string MicrosoftExcelViewer { get { return featureListResources.GetString ("MicrosoftExcelViewer") ; } }
		public static string MicrosoftImageViewer { get { return featureListResources.GetString ("MicrosoftImageViewer") ; } }
		public static string MicrosoftPDFViewer { get { return featureListResources.GetString ("MicrosoftPDFViewer") ; } }
		public static string MicrosoftPowerPointViewer { get { return featureListResources.GetString ("MicrosoftPowerPointViewer") ; } }
		public static string MicrosoftWordViewer { get { return featureListResources.GetString ("MicrosoftWordViewer") ; } }
		public static string MidiFilter { get { return featureListResources.GetString ("MidiFilter") ; } }
		public static string PassportSSI1_4Authentication { get { return featureListResources.GetString ("PassportSSI1_4Authentication") ; } }
		public static string PocketInternetExplorerHtmlView { get { return featureListResources.GetString ("PocketInternetExplorerHtmlView") ; } }
		public static string PocketOutlookDatabaseSync { get { return featureListResources.GetString ("PocketOutlookDatabaseSync") ; } }
		public static string PocketOutlookObjectModelApi { get { return featureListResources.GetString ("PocketOutlookObjectModelApi") ; } }
		public static string RasServerPptpServer { get { return featureListResources.GetString ("RasServerPptpServer") ; } }
		public static string RemoteDesktopProtocol { get { return featureListResources.GetString ("RemoteDesktopProtocol") ; } }
		public static string SampleIeInternetOptionsControlPanel { get { return featureListResources.GetString ("SampleIeInternetOptionsControlPanel") ; } }
		public static string StandardSdkForWindowsCe { get { return featureListResources.GetString ("StandardSdkForWindowsCe") ; } }
		public static string TranscriberHandwritingRecognizerApplication { get { return featureListResources.GetString ("TranscriberHandwritingRecognizerApplication") ; } }
		public static string TvStyleNavigationComponents { get { return featureListResources.GetString ("TvStyleNavigationComponents") ; } }
		public static string Vbscript { get { return featureListResources.GetString ("Vbscript") ; } }
		public static string WindowMediaPlayerOcx { get { return featureListResources.GetString ("WindowMediaPlayerOcx") ; } }
		public static string WindowsMediaPlayerApplication { get { return featureListResources.GetString ("WindowsMediaPlayerApplication") ; } }
		public static string WindowsMessenger { get { return featureListResources.GetString ("WindowsMessenger") ; } }
		public static string WindowsThinClientShell { get { return featureListResources.GetString ("WindowsThinClientShell") ; } }
		public static string WordPad { get { return featureListResources.GetString ("WordPad") ; } }
		/// <summary>
		/// These later entries use the same lookup. Nothing in this class orders or groups
		/// features, so any grouping a caller shows comes from that caller's own code.
		/// </summary>
		public static string InternetExplorerRpcSupport { get { return featureListResources.GetString ("InternetExplorerRpcSupport") ; } }
		public static string CustomizableFontRange { get { return featureListResources.GetString ("CustomizableFontRange") ; } }
		public static string AvRenderer { get { return featureListResources.GetString ("AvRenderer") ; } }
		public static string PocketInternetExplorer { get { return featureListResources.GetString ("PocketInternetExplorer") ; } }
		public static string InternetExplorerHtmlApplication { get { return featureListResources.GetString ("InternetExplorerHtmlApplication") ; } }
		public static string FilterAndTranslation { get { return featureListResources.GetString ("FilterAndTranslation") ; } }
		public static string InternetExplorerPluginImageDecoderApi { get { return featureListResources.GetString ("InternetExplorerPluginImageDecoderApi") ; } }
		public static string InternetExplorerPngImageDecoder { get { return featureListResources.GetString ("InternetExplorerPngImageDecoder") ; } }
		public static string InternetExplorerThemeLibrary { get { return featureListResources.GetString ("InternetExplorerThemeLibrary") ; } }
		/// <summary>
		/// The four recognizer engines differ only in their key suffix. Each is a separate entry,
		/// so one can be translated or removed without the others.
		/// </summary>
		public static string HandwritingRecognizerEngineJpn { get { return featureListResources.GetString ("HandwritingRecognizerEngineJpn") ; } }
		public static string HandwritingRecognizerEngineCht { get { return featureListResources.GetString ("HandwritingRecognizerEngineCht") ; } }
		public static string HandwritingRecognizerEngineKor { get { return featureListResources.GetString ("HandwritingRecognizerEngineKor") ; } }
		public static string HandwritingRecognizerEngineUsa { get { return featureListResources.GetString ("HandwritingRecognizerEngineUsa") ; } }
		public static string Multibox { get { return featureListResources.GetString ("Multibox") ; } }
		public static string MboxKor { get { return featureListResources.GetString ("MboxKor") ; } }
		public static string MboxCht { get { return featureListResources.GetString ("MboxCht") ; } }
		public static string CharacterAutoCompleteJpn { get { return featureListResources.GetString ("CharacterAutoCompleteJpn") ; } }
		/// <summary>
		/// A property here that has no key in the featurelist set still compiles and shows up only
		/// as null at run time.
		/// </summary>
		public static string OptionalCharsetEncodingRegistry { get { return featureListResources.GetString ("OptionalCharsetEncodingRegistry") ; } }
	}
}
