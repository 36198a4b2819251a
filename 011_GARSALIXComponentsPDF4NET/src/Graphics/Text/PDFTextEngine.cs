using System;
using System.Collections.Generic;
using System.Text;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.Resources;

namespace GARSALIX.Components.PDF4NET.Graphics.Text
{
    #region Classes

    #region PDFTextEngine
    /// <summary>
    /// Provides methods for measuring strings and wrapping on multiple lines.
    /// </summary>
    /// <remarks>
    /// This class can be used to measure strings and wrap them on multiple lines 
    /// using PDFFont class. The measure is made when drawing string 
    /// with PDFContentStream methods. So the purpose of this class is to 
    /// find out in advance how much horizontal free space is taken by a string.
    /// </remarks>
    public class PDFTextEngine
    {
        #region Constructors
        /// <summary>
        /// All members are static, so the class needs no instances.
        /// </summary>
        internal PDFTextEngine()
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Measures the width of a string using the specified font.
        /// </summary>
        /// <param name="s">String to measure.</param>
        /// <param name="font">Font that is used to draw the string.</param>
        /// <returns></returns>
        /// <remarks>
        /// Return a PDFSize object that is the minimum size 
        /// required to fully display the string.
        /// </remarks>
        public static PDFSize MeasureString(string s, PDFFont font)
        {
            if (s == null)
            {
                throw new ArgumentNullException("String could not be null");
            }
            if (font == null)
            {
                throw new ArgumentNullException("Font could not be null");
            }
            PDFSize size = new PDFSize();
            // Measures the string as one run without wrapping.
            size.Width = font.MeasureString(s);
            // The height is always font.Size, whatever the content, even for an empty string.
            size.Height = font.Size;
            return size;
        }

        /// <summary>
        /// Wraps the specified string to the specified width.
        /// </summary>
        /// <param name="s">String to wraps.</param>
        /// <param name="font">Font that is used to draw the string.</param>
        /// <param name="width">Maximum text width before wrapping.</param>
        /// <returns>Return a read-only collection of text lines.</returns>
        public static PDFTextLineCollection WrapString(string s, PDFFont font, double width)
        {
            return WrapString(s, font, width, false);
        }

        /// <summary>
        /// Wraps the specified string to the specified width.
        /// </summary>
        /// <param name="s">String to wraps.</param>
        /// <param name="font">Font that is used to draw the string.</param>
        /// <param name="width">Maximum text width before wrapping.</param>
        /// <param name="forceLongWordsWrap">Force splitting long words.</param>
        /// <returns>Return a read-only collection of text lines.</returns>
        /// <remarks>
        /// Wraps a specified string to specified width.
        /// </remarks>	
        public static PDFTextLineCollection WrapString(string s, PDFFont font, double width, bool forceLongWordsWrap)
        {
            if (s == null)
            {
                throw new ArgumentNullException("String could not be null");
            }
            if (font == null)
            {
                throw new ArgumentNullException("Font could not be null");
            }
            if (width <= 0)
            {
                throw new ArgumentOutOfRangeException("Width must be greater than zero");
            }
            List<PDFTextLine> lines = new List<PDFTextLine>();
            // Only width and long-word splitting are set here; the other layout options keep their
            // defaults.
            PDFStringLayoutOptions slo = new PDFStringLayoutOptions();
            slo.Width = width;
            slo.ForceLongWordsWrap = forceLongWordsWrap;

            List<string> stringLines = StringProcessor.CreateWrappedString(s, font, slo);
            for (int i = 0; i < stringLines.Count; i++)
            {
                // Trailing spaces, tabs and line breaks are removed before measuring, so the width
                // excludes them. Leading whitespace is kept.
                string lineString = stringLines[i].TrimEnd(new char[] { ' ', '\r', '\n', '\t' });
                // Each rectangle sits at 0,0 and is one font size high; the caller places it.
                PDFTextLine line = new PDFTextLine(lineString, new PDFDisplayRectangle(0, 0, font.MeasureString(lineString), font.Size));
                lines.Add(line);
            }

            return new PDFTextLineCollection(lines);
        }

        /// <summary>
        /// Calculate string height.
        /// </summary>
        /// <param name="s">String to measure.</param>
        /// <param name="font">Font that is used to draw the string.</param>
        /// <param name="width">Maximum text width before wrapping.</param>
        /// <returns>Return string height.</returns>
        public static double GetStringHeight(string s, PDFFont font, double width)
        {
            return PDFTextEngine.GetStringHeight(s, font, width, false);
        }

        /// <summary>
        /// Calculate string height.
        /// </summary>
        /// <param name="s">String to measure.</param>
        /// <param name="font">Font that is used to draw the string.</param>
        /// <param name="width">Maximum text width before wrapping.</param>
        /// <param name="forceLongWordsWrap">Force splitting long words.</param>
        /// <returns>Return string height.</returns>
        public static double GetStringHeight(string s, PDFFont font, double width, bool forceLongWordsWrap)
        {
            PDFStringLayoutOptions slo = new PDFStringLayoutOptions();
            slo.Width = width;
            slo.ForceLongWordsWrap = forceLongWordsWrap;
            return PDFTextEngine.GetStringHeight(s, font, slo);
        }

        /// <summary>
        /// Calculate string height.
        /// </summary>
        /// <param name="s">String to measure.</param>
        /// <param name="font">Font that is used to draw the string.</param>
        /// <param name="slo">Rules for lay out strings.</param>
        /// <returns>Return string height.</returns>
        /// <seealso cref="PDFStringLayoutOptions"/>
        public static double GetStringHeight(string s, PDFFont font, PDFStringLayoutOptions slo)
        {
            if (s == null)
            {
                throw new ArgumentNullException("String could not be null");
            }
            if (font == null)
            {
                throw new ArgumentNullException("Font could not be null");
            }
            if (slo == null)
            {
                throw new ArgumentNullException("String layout options could not be null");
            }

            // The width check happens inside WrapString, so a width of zero or less throws there.
            PDFTextLineCollection textLine = WrapString(s, font, slo.Width, slo.ForceLongWordsWrap);

            // n lines take n font sizes plus n-1 gaps; for example, 3 lines at size 10 with
            // spacing 2 give 3*10 + 2*2 = 34.
            return textLine.Count * font.Size + (textLine.Count - 1) * slo.LineSpacingAdjustment;
        }

        /// <summary>
        /// Truncates the string to fit in the specified height in the specified width.
        /// </summary>
        /// <param name="s">String to truncate.</param>
        /// <param name="font">Font that is used to draw the string.</param>
        /// <param name="width">Maximum text width before wrapping.</param>
        /// <param name="height">Display bounding height.</param>
        /// <returns>Return truncated string.</returns>	
        public static string GetStringInBox(string s, PDFFont font, double width, double height)
        {
            return PDFTextEngine.GetStringInBox(s, font, width, height, false);
        }

        /// <summary>
        /// Truncates the string to fit in the specified height in the specified width.
        /// </summary>
        /// <param name="s">String to truncate.</param>
        /// <param name="font">Font that is used to draw the string.</param>
        /// <param name="width">Maximum text width before wrapping.</param>
        /// <param name="height">Display bounding height.</param>
        /// <param name="forceLongWordsWrap">Force splitting long words.</param>
        /// <returns>Return truncated string.</returns>
        public static string GetStringInBox(string s, PDFFont font, double width, double height, bool forceLongWordsWrap)
        {
            PDFStringLayoutOptions slo = new PDFStringLayoutOptions();
            slo.Width = width;
            slo.Height = height;
            slo.ForceLongWordsWrap = forceLongWordsWrap;
            return PDFTextEngine.GetStringInBox(s, font, slo);
        }

        /// <summary>
        /// Truncates the string to fit in the specified height in the specified width.
        /// </summary>
        /// <param name="s">String to truncate.</param>
        /// <param name="font">Font that is used to draw the string.</param>
        /// <param name="slo">Rules for lay out string.</param>
        /// <returns>Return truncated string.</returns>
        /// <seealso cref="PDFStringLayoutOptions"/>
        public static string GetStringInBox(string s, PDFFont font, PDFStringLayoutOptions slo)
        {
            if (s == null)
            {
                throw new ArgumentNullException("String could not be null");
            }
            if (font == null)
            {
                throw new ArgumentNullException("Font could not be null");
            }
            if (slo == null)
            {
                throw new ArgumentNullException("String layout options could not be null");
            }

            if (slo.Width <= 0)
            {
                throw new ArgumentOutOfRangeException("Width must be greater than zero");
            }
            // A height of zero or less yields no lines, so an empty string is returned.
            int numberLines = 0;
            // wrap string
            List<string> lines = StringProcessor.CreateWrappedString(s, font, slo);

            // calculate string height for all lines
            if (lines.Count * font.Size + (lines.Count - 1) * slo.LineSpacingAdjustment <= slo.Height)
            {
                // all text could be contained in display system
                numberLines = lines.Count;
            }
            else
            {
                // truncate string by using available height
                numberLines = Math.Min((int)((slo.Height + slo.LineSpacingAdjustment) / (font.Size + slo.LineSpacingAdjustment)), lines.Count);
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Lines are appended as the wrapper returned them, untrimmed and with no separator
            // added, unlike in WrapString.
            for (int i = 0; i < numberLines; i++)
            {
                sb.Append(lines[i]);
            }

            return sb.ToString();
        }
        #endregion
    }
    #endregion

    #region PDFTextLine
    /// <summary>
    /// Provides information about a line returned by PDFTextEngine.WrapString.
    /// </summary>
    public class PDFTextLine
    {
        string textLine;
        PDFDisplayRectangle boundingLineBox;

        #region Constructors
        internal PDFTextLine(string textLine, PDFDisplayRectangle boundingLineBox)
        {
            this.textLine = textLine;
            this.boundingLineBox = boundingLineBox;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets text of wrapped line.
        /// </summary>
        public string Text
        {
            get
            {
                return textLine;
            }
            internal set
            {
                textLine = value;
            }
        }

        /// <summary>
        /// Gets bounding line box of wrapped line.
        /// </summary>
        public PDFDisplayRectangle Rectangle
        {
            get
            {
                return boundingLineBox;
            }
            internal set
            {
                boundingLineBox = value;
            }
        }
        #endregion
    }
    #endregion

    #region PDFTextLineCollection
    /// <summary>
    /// Represents a read-only collection of PDFTextLine elements.
    /// </summary>
    public class PDFTextLineCollection : System.Collections.ObjectModel.ReadOnlyCollection<PDFTextLine>
    {
        internal PDFTextLineCollection(IList<PDFTextLine> list)
            : base(list)
        {
        }
    }
    #endregion

    #endregion

}
