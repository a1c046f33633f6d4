/*
 * Prints through the shared Common.g_PrintDocument into a PreviewPrintController, so pages are
 * rendered in memory and no printer is used. The constructor swaps that controller in, and Dispose
 * puts back the controller and margins found at construction, since tests change both. Tests
 * shrink the page with wide margins to force a second page, then count pages with
 * GetPreviewPageInfo and read private counters by reflection; a PrintPage handler added by the
 * test records a counter each time a page is raised.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace SKUTool.Tests
{
	public class PrintTests : IDisposable
	{
		/// <summary>
		/// Captured at construction, before the constructor swaps in the preview controller.
		/// </summary>
		readonly PrintController m_Controller = Common.g_PrintDocument.PrintController;
		readonly Margins m_Margins = Common.g_PrintDocument.DefaultPageSettings.Margins;
		readonly PreviewPrintController m_Preview = new PreviewPrintController();

		public PrintTests()
		{
			Common.g_PrintDocument.PrintController = m_Preview;
		}

		public void Dispose()
		{
			Common.g_PrintDocument.PrintController = m_Controller;
			Common.g_PrintDocument.DefaultPageSettings.Margins = m_Margins;
		}

		/// <summary>
		/// The field must be an int; any other type fails at the cast.
		/// </summary>
		static int Field(object owner, string name)
		{
			return (int)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		[Fact]
		public void ReportGoesOnToTheNextPageAndPrintsEachFeatureOnce()
		{
			string folder = Path.Combine(Path.GetTempPath(), "skutool-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string config = Path.Combine(folder, "ceconfig.h");
			File.WriteAllLines(config, new[] { "VIEWERS_MODULES_PDFVIEWER", "VIEWERS_MODULES_XLS",
				"VIEWERS_MODULES_IMAGEVIEWER", "VIEWERS_MODULES_PRESVIEWER", "VIEWERS_MODULES_DOCVIEWER",
				"WCEAPPSFE_MODULES_PIMUTIL", "CE_MODULES_STANSDK", "WCEAPPSFE_MODULES_PMAIL", "RDP_MODULES_CETSC",
				"VOIP_MODULES_MSMSGS", "WCEAPPSFE_MODULES_PWORD", "CE_MODULES_MULTIBOX" }.Select(name => "#define " + name + " 1"));
			FeatureRecognizer_t recognizer = new FeatureRecognizer_t();
			recognizer.FindFeatures(config, null);
			// The folder goes before printing, so Print has to work from what FindFeatures kept in
			// memory.
			Directory.Delete(folder, true);
			// A4 paper with only 2.69 inches between the margins: the heading and eight features
			// fill the first page.
			Common.g_PrintDocument.DefaultPageSettings.Margins = new Margins(100, 100, 100, 800);

			recognizer.Print();

			// Two pages with the counter ending at 12 of 12 means the second page went on after
			// the first instead of starting the list over.
			Assert.Equal(2, m_Preview.GetPreviewPageInfo().Length);
			Assert.Equal(12, recognizer.FeatureList.Count);
			Assert.Equal(12, Field(recognizer, "m_NextFeatureToPrint"));
		}

		[Fact]
		public void AgreementPrintsItsWholeTextPageAfterPage()
		{
			using (EulaDialog dialog = new EulaDialog())
			{
				dialog.Show();
				List<int> starts = new List<int>();
				PrintPageEventHandler pageStart = (sender, e) =>
				{
					starts.Add(Field(dialog, "m_nFirstCharOnPage"));
					// Stops the test after 50 pages if the start of the page never reaches the end
					// of the text.
					Assert.True(starts.Count < 50, "the agreement never ends");
				};
				// A bottom margin of 900 hundredths of an inch leaves little height, so the
				// agreement needs several pages.
				Common.g_PrintDocument.DefaultPageSettings.Margins = new Margins(100, 100, 100, 900);
				Common.g_PrintDocument.PrintPage += pageStart;
				try
				{
					dialog.PrintRichTextContents();
				}
				finally
				{
					Common.g_PrintDocument.PrintPage -= pageStart;
				}

				int textLength = dialog.Controls["EulaDisplay"].Text.Length;
				Assert.True(starts.Count > 1);
				Assert.Equal(starts.Count, m_Preview.GetPreviewPageInfo().Length);
				Assert.Equal(0, starts[0]);
				// Each page must start after the one before, so no page repeats or goes back.
				Assert.All(starts.Zip(starts.Skip(1), (first, next) => next > first), Assert.True);
				// After the last page the counter equals the text length, so the whole agreement
				// was consumed.
				Assert.Equal(textLength, Field(dialog, "m_nFirstCharOnPage"));
			}
		}

		[Fact]
		public void PreviewLeavesTheDocumentsControllerForLaterPrints()
		{
			FeatureRecognizer_t recognizer = new FeatureRecognizer_t();

			// PrintPreview opens a PrintPreviewDialog modally; CloseNext returns it and closes it.
			Assert.IsType<System.Windows.Forms.PrintPreviewDialog>(Modal.CloseNext(recognizer.PrintPreview));

			// After the preview closes, the document still holds the controller it had before.
			Assert.Same(m_Preview, Common.g_PrintDocument.PrintController);
		}

		[Fact]
		public void PrintFromThePreviewStartsAgainWithTheHeading()
		{
			// GetTempFileName creates the file empty; the text below replaces it.
			string config = Path.GetTempFileName();
			File.WriteAllText(config, "#define VIEWERS_MODULES_PDFVIEWER 1\n#define CE_MODULES_STANSDK 1\n");
			FeatureRecognizer_t recognizer = new FeatureRecognizer_t();
			recognizer.FindFeatures(config, null);
			File.Delete(config);
			List<int> starts = new List<int>();
			PrintPageEventHandler pageStart = (sender, e) => starts.Add(Field(recognizer, "m_NextFeatureToPrint"));
			Common.g_PrintDocument.PrintPage += pageStart;
			try
			{
				// The preview's Print button prints the document that the preview shows.
				Modal.CloseNext(recognizer.PrintPreview, preview =>
				{
					((System.Windows.Forms.PrintPreviewDialog)preview).PrintPreviewControl.Refresh();
					// A fresh in-memory controller keeps this second run from reaching a printer.
					Common.g_PrintDocument.PrintController = new PreviewPrintController();
					Common.g_PrintDocument.Print();
				});
			}
			finally
			{
				Common.g_PrintDocument.PrintPage -= pageStart;
			}

			// One start per run, both at 0: the preview and the later print each begin at the
			// heading and fit on one page.
			Assert.Equal(new[] { 0, 0 }, starts);
			Assert.Equal(2, Field(recognizer, "m_NextFeatureToPrint"));
		}
	}
}
