/*
 * Maps each feature identifier to the SKU it needs and to its display string, and gathers chosen
 * features into a list that tracks the highest SKU among them. A Feature_t holds only its Id_t;
 * its Sku and String properties fill a shared static table on first use through InitFeatureInfo,
 * then index that table by the Id's integer value. List_t.Add wraps each Id in a Feature_t, reads
 * its Sku and raises RequiredSku whenever that Sku compares greater. RequiredSku starts at
 * Unknown, and ChangeUnknownToCoreSku turns a value still at Unknown into Core.
 */
using System;
using System.Collections;

namespace SKUTool
{
	/// <summary>
	/// A lightweight handle around one Id_t; all per-feature data lives in the static table, so
	/// creating many instances costs only the stored Id.
	/// </summary>
	public class Feature_t
	{
		#region Exposed members

		/// <summary>
		/// Member values double as indexes into s_FeatureInfo, so the order here must match the
		/// table and the members must stay contiguous from zero.
		/// </summary>
		public enum Id_t
		{
			/// <summary>
			/// Starting at zero makes the first member map to the table's first slot.
			/// </summary>
			MicrosoftPDFViewer = 0,
			MicrosoftExcelViewer,
			MicrosoftImageViewer,
			MicrosoftPowerPointViewer,
			MicrosoftWordViewer,
			PocketOutlookObjectModelApi,
			StandardSdkForWindowsCe,
			InboxSync,
			PocketOutlookDatabaseSync,
			Help,
			Inbox,
			RemoteDesktopProtocol,
			WindowsMessenger,
			WordPad,
			RasServerPptpServer,
			TranscriberHandwritingRecognizerApplication,
			InternetExplorerSampleBrowser,
			TvStyleNavigationComponents,
			InternetExplorerBrowserControlHost,
			InternetExplorerHtmlDhtmlApi,
			InternetExplorerMultipleLanguageFullApi,
			InternetExplorerTvStyleNavigation,
			FixedWidthLayout,
			DirectionalTabbing,
			DisableVerticalScrollBarAndEvents,
			PocketInternetExplorerHtmlView,
			SampleIeInternetOptionsControlPanel,
			WindowsMediaPlayerApplication,
			WindowMediaPlayerOcx,
			AygShellApiSet,
			WindowsThinClientShell,
			InternetExplorerRpcSupport,
			CustomizableFontRange,
			AvRenderer,
			PocketInternetExplorer,
			InternetExplorerHtmlApplication,
			FilterAndTranslation,
			InternetExplorerPluginImageDecoderApi,
			InternetExplorerPngImageDecoder,
			InternetExplorerThemeLibrary,
			HandwritingRecognizerEngineJpn,
			HandwritingRecognizerEngineCht,
			HandwritingRecognizerEngineKor,
			HandwritingRecognizerEngineUsa,
			Multibox,
			MboxKor,
			MboxCht,
			CharacterAutoCompleteJpn,
			OptionalCharsetEncodingRegistry,
			/// <summary>
			/// Not a real feature: its value equals the member count and sizes the table. Asking
			/// Sku or String of a Feature_t built with it indexes past the end and throws
			/// IndexOutOfRangeException.
			/// </summary>
			LastFeature
		}

	    /// <summary>
	    /// Keeps features in insertion order and keeps RequiredSku equal to the greatest SKU seen
	    /// so far. Duplicate Ids are stored again and counted again, but they cannot change
	    /// RequiredSku.
	    /// </summary>
	    public class List_t: IEnumerable
	    {
            /// <summary>
            /// An empty list reports Unknown as its RequiredSku until ChangeUnknownToCoreSku runs.
            /// </summary>
            public List_t()
            {
                m_ArrayList = new ArrayList();
                m_RequiredSku = new Sku_t(Sku_t.Id_t.Unknown);
            }
            public IEnumerator GetEnumerator()
            {
                return m_ArrayList.GetEnumerator();
            }
            public int Count
            {
                get
                {
                    return m_ArrayList.Count;
                }
            }
            /// <summary>
            /// Reading feature.Sku triggers the table setup if this is the first lookup in the
            /// program. RequiredSku only ever rises: if a Pro feature and a ProPlus feature are
            /// added in either order, it ends at whichever of the two compares greater, and a later
            /// lower feature leaves it unchanged.
            /// </summary>
            public void Add(Feature_t.Id_t Id)
            {
                Feature_t feature = new Feature_t(Id);
                m_ArrayList.Add(feature);
                // The comparison uses the Id values, so it decides by their order under >, not by
                // any text.
                if (feature.Sku.Id > m_RequiredSku.Id)
                {
                    // Stores a fresh Sku_t built from the Id rather than the table entry's
                    // instance.
                    m_RequiredSku = new Sku_t(feature.Sku.Id);
                }
            }
            /// <summary>
            /// Reflects only the additions made so far; it is reassigned, never modified in place.
            /// </summary>
            public Sku_t RequiredSku
            {
                get
                {
                    return m_RequiredSku;
                }
            }
            /// <summary>
            /// Leaves any SKU other than Unknown untouched. If it runs on an empty list, a later
            /// Add compares against Core instead of Unknown, so only features above Core raise the
            /// result.
            /// </summary>
            public void ChangeUnknownToCoreSku()
            {
                if (m_RequiredSku.Id == Sku_t.Id_t.Unknown)
                {
                    m_RequiredSku = new Sku_t(Sku_t.Id_t.Core);
                }
            }
            /// <summary>
            /// Holds Feature_t objects; the enumerator hands them out as object, so callers must
            /// cast.
            /// </summary>
            private ArrayList m_ArrayList;
            private Sku_t m_RequiredSku;
	    }

        /// <summary>
        /// Performs no range check; an Id outside the table only fails later, when Sku or String is
        /// read.
        /// </summary>
        public Feature_t(Feature_t.Id_t Id)
        {
            m_Id = Id;
        }
        /// <summary>
        /// Calls InitFeatureInfo before the lookup because the table stays empty until first use.
        /// </summary>
        public Sku_t Sku
        {
            get
            {
                InitFeatureInfo();
                // A slot left null for a valid Id would throw NullReferenceException here, so
                // every new enum member needs its own line in InitFeatureInfo.
                return s_FeatureInfo[(int)m_Id].Sku;
            }
        }
        /// <summary>
        /// Uses the same lazy setup and indexing as Sku, returning the entry's display string.
        /// </summary>
        public string String
        {
            get
            {
                InitFeatureInfo();
                return s_FeatureInfo[(int)m_Id].String;
            }
        }

		#endregion

		#region Private members
		private Feature_t.Id_t m_Id;
		/// <summary>
		/// An immutable pair set once in its constructor: the SKU a feature needs and the text
		/// shown for it.
		/// </summary>
		private class FeatureInfoEntry_t
		{
			public FeatureInfoEntry_t(Sku_t.Id_t SkuId, string String)
			{
				m_Sku = new Sku_t(SkuId);
				m_String = String;
			}
			private Sku_t m_Sku;
			private string m_String;

			public Sku_t Sku { get { return m_Sku; } }
			public string String { get { return m_String; } }
		};

		/// <summary>
		/// Guards the one-time fill of s_FeatureInfo.
		/// </summary>
		private static bool s_Initialized = false;
		/// <summary>
		/// Sized by LastFeature, so valid indexes run from zero up to one less than LastFeature.
		/// </summary>
		private static FeatureInfoEntry_t[] s_FeatureInfo = new FeatureInfoEntry_t[(int)Feature_t.Id_t.LastFeature];

		/// <summary>
		/// Fills one slot per enum member, from its first member up to the one just before
		/// LastFeature. Later calls return at once because the flag is already set.
		/// </summary>
		private static void InitFeatureInfo()
		{
			if (!s_Initialized)
			{
				// The flag is set before the slots are filled, so any lookup that enters here
				// after this line skips the fill.
				s_Initialized = true;

				// The first five entries need ProPlus.
				s_FeatureInfo[(int)Id_t.MicrosoftPDFViewer] = new FeatureInfoEntry_t(Sku_t.Id_t.ProPlus, FeatureListConstants.MicrosoftPDFViewer);
				s_FeatureInfo[(int)Id_t.MicrosoftExcelViewer] = new FeatureInfoEntry_t(Sku_t.Id_t.ProPlus, FeatureListConstants.MicrosoftExcelViewer);
				s_FeatureInfo[(int)Id_t.MicrosoftImageViewer] = new FeatureInfoEntry_t(Sku_t.Id_t.ProPlus, FeatureListConstants.MicrosoftImageViewer);
				s_FeatureInfo[(int)Id_t.MicrosoftPowerPointViewer] = new FeatureInfoEntry_t(Sku_t.Id_t.ProPlus, FeatureListConstants.MicrosoftPowerPointViewer);
				s_FeatureInfo[(int)Id_t.MicrosoftWordViewer] = new FeatureInfoEntry_t(Sku_t.Id_t.ProPlus, FeatureListConstants.MicrosoftWordViewer);
				// From here to the end of the table, every entry needs Pro.
				s_FeatureInfo[(int)Id_t.PocketOutlookObjectModelApi] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.PocketOutlookObjectModelApi);
				s_FeatureInfo[(int)Id_t.StandardSdkForWindowsCe] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.StandardSdkForWindowsCe);
				s_FeatureInfo[(int)Id_t.InboxSync] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InboxSync);
				s_FeatureInfo[(int)Id_t.PocketOutlookDatabaseSync] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.PocketOutlookDatabaseSync);
				s_FeatureInfo[(int)Id_t.Help] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.Help);
				s_FeatureInfo[(int)Id_t.Inbox] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.Inbox);
				s_FeatureInfo[(int)Id_t.RemoteDesktopProtocol] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.RemoteDesktopProtocol);
				s_FeatureInfo[(int)Id_t.WindowsMessenger] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WindowsMessenger);
				s_FeatureInfo[(int)Id_t.WordPad] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WordPad);
				s_FeatureInfo[(int)Id_t.RasServerPptpServer] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.RasServerPptpServer);
				s_FeatureInfo[(int)Id_t.TranscriberHandwritingRecognizerApplication] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.TranscriberHandwritingRecognizerApplication);
				s_FeatureInfo[(int)Id_t.InternetExplorerSampleBrowser] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerSampleBrowser);
				s_FeatureInfo[(int)Id_t.TvStyleNavigationComponents] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.TvStyleNavigationComponents);
				s_FeatureInfo[(int)Id_t.InternetExplorerBrowserControlHost] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerBrowserControlHost);
				s_FeatureInfo[(int)Id_t.InternetExplorerHtmlDhtmlApi] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerHtmlDhtmlApi);
				s_FeatureInfo[(int)Id_t.InternetExplorerMultipleLanguageFullApi] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerMultipleLanguageFullApi);
				s_FeatureInfo[(int)Id_t.InternetExplorerTvStyleNavigation] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerTvStyleNavigation);
				s_FeatureInfo[(int)Id_t.FixedWidthLayout] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.FixedWidthLayout);
				s_FeatureInfo[(int)Id_t.DirectionalTabbing] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.DirectionalTabbing);
				s_FeatureInfo[(int)Id_t.DisableVerticalScrollBarAndEvents] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.DisableVerticalScrollBarAndEvents);
				s_FeatureInfo[(int)Id_t.PocketInternetExplorerHtmlView] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.PocketInternetExplorerHtmlView);
				s_FeatureInfo[(int)Id_t.SampleIeInternetOptionsControlPanel] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.SampleIeInternetOptionsControlPanel);
				s_FeatureInfo[(int)Id_t.WindowsMediaPlayerApplication] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WindowsMediaPlayerApplication);
				s_FeatureInfo[(int)Id_t.WindowMediaPlayerOcx] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WindowMediaPlayerOcx);
				s_FeatureInfo[(int)Id_t.AygShellApiSet] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.AygShellApiSet);
				s_FeatureInfo[(int)Id_t.WindowsThinClientShell] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.WindowsThinClientShell);
				s_FeatureInfo[(int)Id_t.InternetExplorerRpcSupport] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerRpcSupport);
				s_FeatureInfo[(int)Id_t.CustomizableFontRange] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.CustomizableFontRange);
				s_FeatureInfo[(int)Id_t.AvRenderer] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.AvRenderer);
				s_FeatureInfo[(int)Id_t.PocketInternetExplorer] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.PocketInternetExplorer);
				s_FeatureInfo[(int)Id_t.InternetExplorerHtmlApplication] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerHtmlApplication);
				s_FeatureInfo[(int)Id_t.FilterAndTranslation] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.FilterAndTranslation);
				s_FeatureInfo[(int)Id_t.InternetExplorerPluginImageDecoderApi] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerPluginImageDecoderApi);
				s_FeatureInfo[(int)Id_t.InternetExplorerPngImageDecoder] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerPngImageDecoder);
				s_FeatureInfo[(int)Id_t.InternetExplorerThemeLibrary] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.InternetExplorerThemeLibrary);
				s_FeatureInfo[(int)Id_t.HandwritingRecognizerEngineJpn] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.HandwritingRecognizerEngineJpn);
				s_FeatureInfo[(int)Id_t.HandwritingRecognizerEngineCht] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.HandwritingRecognizerEngineCht);
				s_FeatureInfo[(int)Id_t.HandwritingRecognizerEngineKor] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.HandwritingRecognizerEngineKor);
				s_FeatureInfo[(int)Id_t.HandwritingRecognizerEngineUsa] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.HandwritingRecognizerEngineUsa);
				s_FeatureInfo[(int)Id_t.Multibox] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.Multibox);
				s_FeatureInfo[(int)Id_t.MboxKor] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.MboxKor);
				s_FeatureInfo[(int)Id_t.MboxCht] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.MboxCht);
				s_FeatureInfo[(int)Id_t.CharacterAutoCompleteJpn] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.CharacterAutoCompleteJpn);
				s_FeatureInfo[(int)Id_t.OptionalCharsetEncodingRegistry] = new FeatureInfoEntry_t(Sku_t.Id_t.Pro, FeatureListConstants.OptionalCharsetEncodingRegistry);
			}
		}
		#endregion
	}
}
