using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Text
{
	/// <summary>
	/// Provides all necessary methods to perform high level text operations.
	/// </summary>
	/// <remarks>You can use this class to measure and wrap a string given a
	/// specific <see cref="PDFFont">PDFFont</see>.</remarks>
	/// <example> The following example measures the "Hello PDF4NET" string using
	/// a font Helvetica 14 bold.
	/// <code>
	/// using GARSALIX.Components.PDF4NET.Graphics.Text;
	/// using GARSALIX.Components.PDF4NET;
	/// 									
	/// private static void MeasureString(PDFDocument pdfDocument)
	/// {
	/// 	// create a font 
	/// 	PDFFont boldHelvetica14 = new PDFStandardFont(PDFStandardFontName.HelveticaBold, 14);
	///
	/// 	// measure a string using the specified font
	/// 	PDFSize measuredSize = PDFTextEngine.MeasureString("Hello PDF4NET!", boldHelvetica14);
	/// 				
	/// 	Console.WriteLine("Size of \"Hello PDF4NET!\" with font Helvetica 14 bold :"+ measuredSize.Width + "x" + measuredSize.Height);
	/// }
	/// </code>
	/// </example>
	public class PDFTextEngine
	{
		internal PDFTextEngine()
		{
		}

		/// <summary>
		/// Measures a string using the specified font.
		/// </summary>
		/// <param name="s">The string to measure.</param>
		/// <param name="font">The font used to measure the string.</param>
		/// <returns>The actual size of the measured string.</returns>
		/// <exception cref="ArgumentNullException">The s or font parameter is null.</exception>
		public static PDFSize MeasureString(string s, PDFFont font)
		{
			if (s == null)
			{
				throw new ArgumentNullException("s cannot be null.");
			}
			if (font == null)
			{
				throw new ArgumentNullException("font cannot be null.");
			}
			return new PDFSize()
				       {
						   Width = font.DisposeReference(s),
						   Height = font.RemoveCondition
					   };
		}

		/// <summary>
		/// Wraps a string according to the specified width.
		/// </summary>
		/// <param name="s">The string to wrap.</param>
		/// <param name="font">The <see cref='PDFFont'>PDFFont</see> which will be used with the string.</param>
		/// <param name="width">The maximum width of a line.</param>
		/// <returns>A <see cref='PDFTextLineCollection'>PDFTextLineCollection</see> of the strings.</returns>
		public static PDFTextLineCollection WrapString(string s, PDFFont font, double width)
		{
			return WrapString(s, font, width, false);
		}

		/// <summary>
		/// Wraps a string according to the specified width.
		/// </summary>
		/// <param name="s">The string to wrap.</param>
		/// <param name="font">The <see cref='PDFFont'>PDFFont</see> which will be used with the string.</param>
		/// <param name="width">The maximum width of a line.</param>
		/// <param name="forceLongWordsWrap">A value indicating whether to force wrapping of long words.</param>
		/// <returns>A <see cref='PDFTextLineCollection'>PDFTextLineCollection</see> of the strings.</returns>
		public static PDFTextLineCollection WrapString(string s, PDFFont font, double width, bool forceLongWordsWrap)
		{
			if (s == null)
			{
				throw new ArgumentNullException("s cannot be null.");
			}
			if (font == null)
			{
				throw new ArgumentNullException("font cannot be null.");
			}
			if (width <= 0)
			{
				throw new ArgumentOutOfRangeException("width cannot be less than or equal to 0.");
			}
			List<PDFTextLine> lines = new List<PDFTextLine>();
			PDFStringLayoutOptions layoutOptions = new PDFStringLayoutOptions();
			layoutOptions.Width = width;
			layoutOptions.ForceLongWordsWrap = forceLongWordsWrap;
			List<string> wrappedString = DatabaseList.OpenIcon(s, font, layoutOptions);
			for (int i = 0; i < wrappedString.Count; i++)
			{
				// Trailing spaces, tabs and line breaks are removed so the measured width covers
				// only visible text.
				string str = wrappedString[i].TrimEnd(new char[] { ' ', '\r', '\n', '\t' });
				PDFTextLine line = new PDFTextLine(str,
					new PDFDisplayRectangle(0, 0, font.DisposeReference(str), font.RemoveCondition));
				lines.Add(line);
			}
			return new PDFTextLineCollection(lines);
		}

		/// <summary>
		/// Gets the height of a specified string using the given font and width.
		/// </summary>
		/// <param name="s">The specified string.</param>
		/// <param name="font">The specified <see cref='PDFFont'>PDFFont</see>.</param>
		/// <param name="width">The maximum width of a line.</param>
		/// <returns>The total height of drawn string.</returns>
		public static double GetStringHeight(string s, PDFFont font, double width)
		{
			return GetStringHeight(s, font, width, false);
		}

		/// <summary>
		/// Gets the height of a specified string using the given font and width.
		/// </summary>
		/// <param name="s">The specified string.</param>
		/// <param name="font">The specified <see cref='PDFFont'>PDFFont</see>.</param>
		/// <param name="width">The maximum width of a line.</param>
		/// <param name="forceLongWordsWrap">A value indicating whether to force wrapping of long words.</param>
		/// <returns>The total height of drawn string.</returns>
		public static double GetStringHeight(string s, PDFFont font, double width, bool forceLongWordsWrap)
		{
			// Height is the line count times the line height, so three wrapped lines at a 14-point
			// line height give 42, and an empty result gives 0.
			return WrapString(s, font, width, forceLongWordsWrap).Count * font.RemoveCondition;
		}

		/// <summary>
		/// Get the string that could be drawn in specified box using the specified
		/// <see cref='PDFFont'>PDFFont</see>.
		/// </summary>
		/// <param name="s">The specified string.</param>
		/// <param name="font">The specified <see cref='PDFFont'>PDFFont</see>.</param>
		/// <param name="width">The maximum width of a line.</param>
		/// <param name="height">The maximum height of a string should be.</param>
		/// <returns>The string that could be drawn in the given box.</returns>
		public static string GetStringInBox(string s, PDFFont font, double width, double height)
		{
			return GetStringInBox(s, font, width, height, false);
		}

		/// <summary>
		/// Get the string that could be drawn in specified box using the specified
		/// <see cref='PDFFont'>PDFFont</see>.
		/// </summary>
		/// <param name="s">The specified string.</param>
		/// <param name="font">The specified <see cref='PDFFont'>PDFFont</see>.</param>
		/// <param name="width">The maximum width of a line.</param>
		/// <param name="height">The maximum height of a string should be.</param>
		/// <param name="forceLongWordsWrap">A value indicating whether to force wrapping of long words.</param>
		/// <returns>The string that could be drawn in the given box.</returns>
		public static string GetStringInBox(string s, PDFFont font, double width, double height, bool forceLongWordsWrap)
		{
			if (s == null)
			{
				throw new ArgumentNullException("s cannot be null.");
			}
			if (font == null)
			{
				throw new ArgumentNullException("font cannot be null.");
			}
			// Height is not validated; a zero or negative height gives at most zero lines and an
			// empty string.
			if (width <= 0)
			{
				throw new ArgumentOutOfRangeException("width cannot be less than or equal to 0.");
			}
			PDFStringLayoutOptions layoutOptions = new PDFStringLayoutOptions();
			layoutOptions.Width = width;
			layoutOptions.ForceLongWordsWrap = forceLongWordsWrap;
			List<string> wrappedString = DatabaseList.OpenIcon(s, font, layoutOptions);
			// Whole lines only: a height of 40 with a line height of 14 allows 2 lines, capped by
			// the number of wrapped lines.
			int stringLinesNum = Math.Min((int)(height / font.RemoveCondition), wrappedString.Count);
			StringBuilder box = new StringBuilder();
			for (int i = 0; i < stringLinesNum; i++)
			{
				// The untrimmed wrapped pieces are joined, so any trailing whitespace or line
				// breaks they carry stay in the result.
				box.Append(wrappedString[i]);
			}
			return box.ToString();
		}

	}
}
