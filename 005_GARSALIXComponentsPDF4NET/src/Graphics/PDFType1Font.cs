using System.IO;
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents a Type 1 font.
	/// </summary>
    public class PDFType1Font : PDFFont
    {
        /// <summary>
        /// Widths for codes 0..255, indexed by the single-byte code.
        /// </summary>
        private double[] rootFilter;

        internal PDFType1Font(Stream metricsStream, bool bMetricFileIsAfm, Stream fontStream, double fontSize, bool bEmbed)
        {
            Size = fontSize;
            Type1FontMetrics fm;
            if (bMetricFileIsAfm)
            {
                fm = AfmReader.Read(metricsStream);
            }
            else
            {
                PfmReader pfmLoader = new PfmReader("");
                fm = pfmLoader.Read(metricsStream);
            }
            // The font program is embedded only when bEmbed is set; otherwise the font stream is
            // never read.
            PublishDatabase = CleanConnection(fm, bEmbed == true ? fontStream : null);
            // Set after the dictionary is built; it matches the WinAnsiEncoding written into the
            // font dictionary.
            encoding = CodePageEncoding.Shared;
            CloseNode();
        }

		internal PDFType1Font(PDFCosDictionary fontDictionary)
		{
			PublishDatabase = fontDictionary;

			//widths array is allocated after the font object, so i must setup all the members before calling CalcFontMetrics()
			PDFCosArray cosWidthsArray = fontDictionary[PDFNames.Widths] as PDFCosArray;
			if (cosWidthsArray != null)
			{
				double[] widthsArray = cosWidthsArray.AllocateBuilder();
				int nFirstChar = fontDictionary.RegisterWindow("/FirstChar", 0);
				// Defaults 0 and 255 cover the full single-byte range when FirstChar or LastChar
				// is missing.
				int nLastChar = fontDictionary.RegisterWindow("/LastChar", 255);
				rootFilter = new double[256];
				// Only codes 0..255 are kept; a negative FirstChar skips codes below 0.
				for (int i = Math.Max(nFirstChar, 0); i <= nLastChar && i < rootFilter.Length; i++)
				{
					// Computed as long so a large negative FirstChar cannot overflow; a Widths
					// array shorter than the range stops the fill, leaving 0.
					long nIndex = (long)i - nFirstChar;
					if (nIndex >= widthsArray.Length)
					{
						break;
					}
					rootFilter[i] = widthsArray[nIndex];
				}
			}
			
			encoding = PDFEncoding.SplitSymbol(fontDictionary[PDFNames.Encoding]);
			CloseNode();
		}

        /// <summary>
        /// Create a type1 font with metrics derived from afm font metrics file.
        /// </summary>
        /// <param name="metricsFile">The file name with afm font metrics.</param>
        /// <param name="fontFile">The file name with the font.</param>
        /// <param name="size">The size of the font. Must be between 0.1 to 1000.</param>
        /// <param name="embed">Whether to embed the font into the PDF or not.</param>
        /// <returns></returns>
        public static PDFType1Font CreateWithAfmMetrics(string metricsFile, string fontFile, double size, bool embed)
        {
            using (FileStream afmFile = new FileStream(metricsFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (FileStream pfmFile = new FileStream(fontFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return CreateWithAfmMetrics(afmFile, pfmFile, size, embed);
                }
            }
        }

        /// <summary>
        /// Create a type1 font with metrics derived from pfm font metrics file.
        /// This method is currently obsolete!
        /// </summary>
        /// <param name="metricsFile">The file name with pfm font metrics.</param>
        /// <param name="fontFile">The file name with the font.</param>
        /// <param name="size">The size of the font. Must be between 0.1 to 1000.</param>
        /// <param name="embed">Whether to embed the font into the PDF or not.</param>
        /// <returns></returns>
        public static PDFType1Font CreateWithPfmMetrics(string metricsFile, string fontFile, double size, bool embed)
        {
            // Opens the PFM file and passes it to the PFM path, so the metrics are parsed as PFM.
            using (FileStream afmFile = new FileStream(metricsFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (FileStream pfmFile = new FileStream(fontFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return CreateWithPfmMetrics(afmFile, pfmFile, size, embed);
                }
            }
        }

        /// <summary>
        /// Create a type1 font with metrics derived from afm font metrics file.
        /// </summary>
        /// <param name="metricsStream">The stream with afm font metrics.</param>
        /// <param name="fontStream">The stream with the font.</param>
        /// <param name="size">The size of the font. Must be between 0.1 to 1000.</param>
        /// <param name="embed">Whether to embed the font into the PDF or not.</param>
        /// <returns></returns>
        public static PDFType1Font CreateWithAfmMetrics(Stream metricsStream, Stream fontStream, double size, bool embed)
        {
            return new PDFType1Font(metricsStream, true, fontStream, size, embed);
        }

        /// <summary>
        /// Create a type1 font with metrics derived from pfm font metrics file.
        /// This method is currently obsolete!
        /// </summary>
        /// <param name="metricsStream">The stream with pfm font metrics.</param>
        /// <param name="fontStream">The stream with the font.</param>
        /// <param name="size">The size of the font. Must be between 0.1 to 1000.</param>
        /// <param name="embed">Whether to embed the font into the PDF or not.</param>
        /// <returns></returns>
        public static PDFType1Font CreateWithPfmMetrics(Stream metricsStream, Stream fontStream, double size, bool embed)
        {
            return new PDFType1Font(metricsStream, false, fontStream, size, embed);
        }

        /// <summary>
        /// Builds a simple Type 1 font dictionary with FirstChar 0, LastChar 255 and a 256-entry
        /// Widths array.
        /// </summary>
        private PDFCosDictionaryContainer CleanConnection(Type1FontMetrics fm, Stream fontStream)
        {
            rootFilter = new double[256];
            for (int i = 0; i < 256; i++)
            {
                if (fm.Widths.ContainsKey(i))
                {
                    rootFilter[i] = fm.Widths[i];
                }
                else
                {
                    rootFilter[i] = fm.SpaceWidth; //in case the char is not defined, the width is the space width
                }
            }
            //Create FontDescriptor
            PDFCosDictionaryContainer fd = new PDFCosDictionaryContainer();
            fd[PDFNames.Type] = PDFNames.FontDescriptor;
            fd[PDFNames.FontName] = new PDFCosName("/" + DirectoryLoader.ResolveDisk(fm.FontName));
            fd[PDFNames.CapHeight] = new PDFCosNumber(fm.CapHeight);
            fd[PDFNames.Ascent] = new PDFCosNumber(fm.Ascender);
            fd[PDFNames.Descent] = new PDFCosNumber(fm.Descender);
            fd[PDFNames.ItalicAngle] = new PDFCosNumber(fm.ItalicAngle);
            fd[PDFNames.StemV] = new PDFCosNumber(fm.StdVW);
            fd[PDFNames.FontBBox] = new PDFCosArray(fm.FontBBox);
            fd[PDFNames.Flags] = new PDFCosNumber(fm.Flags);
            //embed the font if such was specified
            if (fontStream != null)
            {
                int[] lengths = new int[3];
                // Yields the three segment lengths needed for Length1, Length2 and Length3.
                PDFBlockStream blocks = StoreProvider.GenerateContext(fontStream, out lengths);
                PDFCosStream fontFile = new PDFCosStream();
                // The blocks are compressed before being disposed, so the order of these lines
                // matters.
                fontFile.InternalStream = Filter.ConnectQueue(blocks);
                blocks.Dispose();
                blocks = null;
                // The stream is Flate-compressed, so Filter must say FlateDecode.
                fontFile[PDFNames.Filter] = PDFNames.FlateDecode;
                fontFile[PDFNames.Length1] = new PDFCosNumber(lengths[0]);
                fontFile[PDFNames.Length2] = new PDFCosNumber(lengths[1]);
                fontFile[PDFNames.Length3] = new PDFCosNumber(lengths[2]);
                fd[PDFNames.FontFile] = fontFile;
            }

            PDFCosDictionaryContainer baseFont = new PDFCosDictionaryContainer()
            {
                [PDFNames.Type] = PDFNames.Font,
                [PDFNames.Subtype] = PDFNames.Type1,
            };
            baseFont[PDFNames.BaseFont] = new PDFCosName("/" + DirectoryLoader.ResolveDisk(fm.FontName));
            baseFont[PDFNames.Name] = new PDFCosName("/" + DirectoryLoader.ResolveDisk(fm.FontName));
            baseFont[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
            baseFont[PDFNames.FirstChar] = new PDFCosNumber(0);
            baseFont[PDFNames.LastChar] = new PDFCosNumber(255);
            PDFCosArray widthsArray = new PDFCosArray(rootFilter);
            baseFont[PDFNames.Widths] = widthsArray;
            baseFont[PDFNames.FontDescriptor] = fd;
            return baseFont;
        }

        private void CloseNode()
        {
            PDFCosDictionary fd = PublishDatabase[PDFNames.FontDescriptor] as PDFCosDictionary;
            if (fd != null)
            {
                string fontName = DirectoryLoader.ClearEditor(fd.QuoteContext("/FontName", "/").Substring(1));
                PDFCosArray fontBBox = fd[PDFNames.FontBBox] as PDFCosArray;
                if (fontBBox == null)
                {
                    fontBBox = new PDFCosArray(new double[4]);
                }
                double ascent = fd.ProcessStub("/Ascent", 0);
                double descent = fd.ProcessStub("/Descent", 0);
                double leading = fd.ProcessStub("/Leading", 0);
                double capHeight = fd.ProcessStub("/CapHeight", 0);
                double xHeight = fd.ProcessStub("/XHeight", 0);
                double stemV = fd.ProcessStub("/StemV", 0);
                double stemH = fd.ProcessStub("/StemH", 0);
                double avgWidth = fd.ProcessStub("/AvgWidth", 0);
                double maxWidth = fd.ProcessStub("/MaxWidth", 0);
                fontMetrics = new PDFFontMetrics(fontName, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth, maxWidth,
                        fontBBox.AllocateBuilder());
            }
        }

        internal override double DisableLine
        {
            get
            {
                double nCapHeight = 750;
                // The dictionary may have no FontDescriptor, as with a font read without one; the
                // default is used then.
                PDFCosDictionary dict = PublishDatabase[PDFNames.FontDescriptor] as PDFCosDictionary;
                nCapHeight = dict != null ? dict.ProcessStub("/CapHeight", -1) : -1;
                if (nCapHeight < 0)
                {
                    nCapHeight = dict != null ? dict.ProcessStub("/Ascent", -1) : -1;
                    if (nCapHeight < 0)
                    {
                        nCapHeight = 750; //guess Ascent is 750 only if CapHeight and Ascent are missing
                    }
                }
                return Size * nCapHeight / 1000;
            }
        }

        internal override double RemoveCondition
        {
            get
            {
                return Size;
            }
        }

        internal override bool SplitSymbol
        {
            get
            {
                return true;
            }
        }
        internal override byte[] RegisterMethod(string documentAfm, bool isOcg)
        {
            documentAfm = "(" + CloseComponent(documentAfm) + ")";
            return encoding.Encode(documentAfm);
        }

        internal override double SaveEditor(char character)
        {
            // The width is looked up by the character's byte in the encoding the font uses.
            byte[] buffer = encoding.Encode(character.ToString());
            double nWidth = 0;
            // A byte is always below 256; rootFilter is null for a loaded font without Widths.
            if (rootFilter != null && buffer[0] < rootFilter.Length)
            {
                nWidth = rootFilter[buffer[0]];
            }
            return nWidth;
        }
    }
}
