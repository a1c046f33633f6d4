using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SKUTool
{
	/// <summary>
	/// A RichTextBox that prints its own text, page by page. The text is laid out with the page's
	/// Graphics, so no Win32 message has to reach the control.
	/// </summary>
	public class RichTextBoxEx : System.Windows.Forms.RichTextBox
	{
		/// <summary>
		/// Line layout made on the first page of a print job and kept until FormatRangeDone.
		/// </summary>
		private StringFormat m_StringFormat;

		/// <summary>
		/// Lays out the text from charFrom up to charTo inside e.MarginBounds, draws it unless
		/// measureOnly, and returns the index of the first character that did not fit.
		/// </summary>
		public int FormatRange(bool measureOnly, PrintPageEventArgs e, int charFrom, int charTo)
		{
			if (m_StringFormat == null)
			{
				// Only whole lines are laid out, so a line cut by the bottom margin opens the next
				// page; those lines need no clipping, which Mono's printer graphics get wrong.
				m_StringFormat = new StringFormat(StringFormatFlags.LineLimit | StringFormatFlags.NoClip);
			}

			string Range = Text.Substring(charFrom, charTo - charFrom);
			RectangleF Bounds = e.MarginBounds;
			int CharsFitted;
			int LinesFilled;

			e.Graphics.MeasureString(Range, Font, Bounds.Size, m_StringFormat, out CharsFitted, out LinesFilled);
			// The count leaves out what draws nothing at the end of the text, such as the last line
			// break or a NUL after the RTF, which would otherwise be left over for a page of its
			// own, again and again.
			if (Range.Substring(CharsFitted).Replace('\0', ' ').Trim().Length == 0)
				CharsFitted = Range.Length;
			if (!measureOnly)
				e.Graphics.DrawString(Range.Substring(0, CharsFitted), Font, Brushes.Black, Bounds, m_StringFormat);

			return charFrom + CharsFitted;
		}

		/// <summary>
		/// Releases the layout that FormatRange kept for the print job.
		/// </summary>
		public void FormatRangeDone()
		{
			if (m_StringFormat != null)
			{
				m_StringFormat.Dispose();
				m_StringFormat = null;
			}
		}
	}
}
