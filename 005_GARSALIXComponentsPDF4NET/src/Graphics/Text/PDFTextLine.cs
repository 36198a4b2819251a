using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.Graphics.Text
{
	/// <summary>
	/// Represents a single line of text from the specified
	/// <see cref="PDFTextLineCollection">PDFTextLineCollection</see> object.
	/// </summary>
	public class PDFTextLine
	{
		private string text;
		private PDFDisplayRectangle rectangle;

		/// <summary>
		/// The rectangle holds the measured width and line height of the trimmed text, not the
		/// position on the page.
		/// </summary>
		internal PDFTextLine(string text, PDFDisplayRectangle rectangle)
		{
			this.text = text;
			this.rectangle = rectangle;
		}

		/// <summary>
		/// Gets the line of text.
		/// </summary>
		public string Text
		{
			get
			{
				return text;
			}
			// Only library code can change the text, so public callers see the lines as fixed.
			internal set
			{
				text = value;
			}
		}

		/// <summary>
		/// Gets the rectangle that the text occupies.
		/// </summary>
		public PDFDisplayRectangle Rectangle
		{
			get
			{
				return rectangle;
			}
			internal set
			{
				rectangle = value;
			}
		}
	}
}
