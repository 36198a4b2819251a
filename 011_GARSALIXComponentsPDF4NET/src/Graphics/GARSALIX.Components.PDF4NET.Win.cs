/*
 * Wraps BMP data as a PDF image and reads a composite font's glyph widths and metrics from its
 * dictionaries. PDFBmpImage hands the bytes to BMPParser, keeps the resulting dictionary stream as
 * its Stream, and derives its color space and size from that stream's entries. TestPartition lets
 * a caller check for the BMP signature without consuming it. FormAttribute reads the first
 * descendant font once, in its constructor, filling a code-to-width table and the font metrics
 * that GetCharWidth and Ascent later use.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace GARSALIX.Components.PDF4NET.Graphics
{
	#region Using Directives

	using System.IO;

	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Win;
	#endregion

	#region Class PDFBmpImage

	public class PDFBmpImage : PDFImage
	{
		#region Public Instance Constructors

		public PDFBmpImage(Stream stream)
		{
			InitImg(stream);
		}

		/// <summary>
		/// The file is closed when the using block ends, so InitImg must finish reading all the
		/// image data before it returns.
		/// </summary>
		public PDFBmpImage(string fileName)
		{
			using (FileStream fs = File.OpenRead(fileName))
			{
				InitImg(fs);
			}
		}
		#endregion

		#region Internal Instance Methods

		internal void InitImg(Stream stream)
		{
			BMPParser parser = new BMPParser();
			parser.Parse(stream);
			// Stream is assigned before the color space is read, because that lookup goes through
			// Stream's ColorSpace entry.
			Stream = parser.GetDicStream();
			mColorSpace = PDFColorSpace.CreateFromCosColorSpace(Stream[PDFNames.ColorSpace]);
		}

		#endregion

		#region Public Instance Properties

		public override int Width
		{
			get
			{
				// A missing Width entry reads as 0, which the setter itself would never store.
				return Stream.GetDictValueAsInt("Width", 0);
			}
			set
			{
				// Zero and negative sizes are rejected before the dictionary is touched, so a
				// failed set leaves the old entry in place.
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("value", "Width must be greater than zero.");
				}
				Stream[PDFNames.Width] = new PDFCosNumber(value);
			}
		}

		public override int Height
		{
			get
			{
				return Stream.GetDictValueAsInt("Height", 0);
			}
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("value", "Height must be greater than zero.");
				}
				Stream[PDFNames.Height] = new PDFCosNumber(value);
			}
		}

		#endregion

		#region Internal Static Methods

		internal static bool TestPartition(Stream stream)
		{
			byte[] data = new byte[2];
			stream.Read(data, 0, 2);
			// Moves back by the two bytes just read, so a stream that yielded both is left where
			// it started and can be handed straight to a parser; the stream must support seeking.
			stream.Seek(-2, SeekOrigin.Current);
			return (data[0] == 'B' && data[1] == 'M');
		}

		#endregion
	}

	#endregion
}

namespace GARSALIX.Components.PDF4NET.Win
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Graphics;

    #endregion

    #region Class FormAttribute

    internal class FormAttribute : PDFFont
    {
        #region Instance Fields

        private Dictionary<int, int> mDict;
        private int mDefaultWidth;

        #endregion

        #region Instance Constructors

        /// <summary>
        /// The dictionary is expected to hold DescendantFonts, whose first entry supplies the
        /// widths and the font descriptor.
        /// </summary>
        internal FormAttribute(PDFCosDictionary font)
            : base()
        {
            mFont = font;
            mDict = new Dictionary<int, int>();
            // Used only when the descendant font gives no DW entry.
            mDefaultWidth = 1000;
            AllocateStore();
        }

        #endregion

        #region Instance Properties

        internal override double Ascent
        {
            get
            {
                double value = 750;
                PDFCosDictionary fontDescriptor =
                    ((mFont[PDFNames.DescendantFonts] as PDFCosArray)[0] as PDFCosDictionary)
                    [PDFNames.FontDescriptor] as PDFCosDictionary;
                value = fontDescriptor.GetDictValueAsNumber("Ascent", -1);
                if (value < 0)
                {
                    // If Ascent is missing, Ascenter is tried next, and 750 is used when neither
                    // gives a value.
                    value = fontDescriptor.GetDictValueAsNumber("Ascenter", -1);
                    if (value < 0)
                    {
                        value = 750;
                    }
                }
                // Scales from 1000-unit glyph space to the current size; Ascent 880 at Size 12
                // gives 12 * 880 / 1000 = 10.56.
                return Size * value / 1000;
            }
        }

        internal override double Descent
        {
            get
            {
                return Size;
            }
        }

        internal override bool Horizona
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Instance Methods

        private void AllocateStore()
        {
            PDFCosDictionary fontDescriptor = null;
            PDFCosArray descendantFonts = mFont[PDFNames.DescendantFonts] as PDFCosArray;
            if (descendantFonts != null)
            {
                PDFCosDictionary dfont = descendantFonts[0] as PDFCosDictionary;
                if (dfont != null)
                {
                    mDefaultWidth = dfont.GetDictValueAsInt(PDFNames.DW, 1000);
                    PDFCosArray w = dfont[PDFNames.W] as PDFCosArray;
                    if (w != null)
                    {
                        PDFCosArray warrary = null;
                        int length = w.Length;
                        int i = 0;
                        // W holds two entry forms, told apart by whether the item after the first
                        // code is an array. For W = [3 [500 600] 10 12 250], codes 3 and 4 get 500
                        // and 600, then codes 10, 11 and 12 each get 250.
                        while (i < length)
                        {
                            int firstchar = (int)w.GetElementAsNumber(i);
                            warrary = w[i + 1] as PDFCosArray;
                            if (warrary != null)
                            {
                                int warraryLength = warrary.Length;
                                for (int j = 0; j < warraryLength; ++j)
                                {
                                    int width = (int)warrary.GetElementAsNumber(j);
                                    // A code given more than once keeps the width from the entry
                                    // read last.
                                    mDict[firstchar + j] = width;
                                }
                                i += 2;
                            }
                            else
                            {
                                int endchar = (int)w.GetElementAsNumber(i + 1);
                                int width = (int)w.GetElementAsNumber(i + 2);
                                // Widths are looked up by char code, so only that range is stored.
                                int start = Math.Max(firstchar, (int)char.MinValue);
                                int end = Math.Min(endchar, (int)char.MaxValue);
                                for (int j = start; j <= end; ++j)
                                {
                                    mDict[j] = width;
                                }
                                i += 3;
                            }
                        }
                    }
                    fontDescriptor = dfont[PDFNames.FontDescriptor] as PDFCosDictionary;
                }
            }
            if (fontDescriptor != null)
            {
                // The leading slash of the name is cut off, so a missing FontName becomes
                // "Unknown" before spaces are removed.
                string name = ContactHelper.RemoveSpace(fontDescriptor.GetDictValueAsName("FontName", "/Unknown").Substring(1));
                PDFCosArray fontBBox = fontDescriptor[PDFNames.FontBBox] as PDFCosArray;
                if (fontBBox == null)
                    fontBBox = new PDFCosArray(new double[4]);
                double ascent = fontDescriptor.GetDictValueAsNumber("Ascent", 0);
                double descent = fontDescriptor.GetDictValueAsNumber("Descent", 0);
                double capHeight = fontDescriptor.GetDictValueAsNumber("CapHeight", 0);
                double xHeight = fontDescriptor.GetDictValueAsNumber("XHeight", 0);
                double itatlicAngle = fontDescriptor.GetDictValueAsNumber("ItalicAngle", 0);
                double stemV = fontDescriptor.GetDictValueAsNumber("StemV", 0);
                double stemH = fontDescriptor.GetDictValueAsNumber("StemH", 0);
                double flag = fontDescriptor.GetDictValueAsNumber("Flags", 0);
                double leading = fontDescriptor.GetDictValueAsNumber("Leading", 0);
                mFontMetrics = new PDFFontMetrics(name, ascent, descent, capHeight, xHeight, itatlicAngle, stemV, stemH, flag, leading, fontBBox.Search());
            }
        }

        internal override byte[] TransStub(string text, bool horizona)
        {
            // Two bytes per unit of the encoded text.
            byte[] buffer = new byte[EncodeByte(text).Length * 2];
            EncodingHelper.UnicodeEncoder.GetBytes(text, buffer, 0);
            // EnableMemory adds the parentheses and escapes ( ) \ and the bytes \n \r \t \b \f, so a
            // UTF-16 byte such as 0x0D inside a character is written as \r and read back unchanged.
            System.IO.MemoryStream escaped = new System.IO.MemoryStream(buffer.Length + 2);
            new PDFCosString().EnableMemory(escaped, buffer);
            return escaped.ToArray();
        }

        public override double GetCharWidth(char charCode)
        {
            int width = mDefaultWidth;
            // TryGetValue sets width to 0 on a miss, so the DW value has to be assigned again
            // here. With the table above, code 11 gives 250, and a code not in W, such as 20,
            // gives DW, or 1000 when DW is absent.
            if (!mDict.TryGetValue(charCode, out width))
            {
                width = mDefaultWidth;
            }
            return width;
        }
        #endregion
    }
    #endregion
}
