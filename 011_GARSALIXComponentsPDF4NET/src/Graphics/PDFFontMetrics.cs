using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Kepps main font metrics and provides ability to extract font metrics 
    /// from PDF dictionary.
    /// </summary>  
    public class PDFFontMetrics
    {
        #region Constructors


        /// <summary>
        /// Initilizes instance of the <see cref="PDFFontMetrics"/> class.
        /// </summary>
        /// <param name="fontName">Name of the font.</param>
        /// <param name="ascent">Ascent of the font.</param>
        /// <param name="descent">Descent of the font.</param>
        /// <param name="leading">Leading of the font.</param>
        /// <param name="capHeight">CapHeight of the font.</param>
        /// <param name="xHeight">XHeigh of the font.</param>
        /// <param name="stemV">StemV of the font.</param>
        /// <param name="stemH">StemH of the font.</param>
        /// <param name="averageWidth">AverageWidth of the font.</param>
        /// <param name="maxWidth">MaxWidth of the font.</param>
        /// <param name="fontbox">FountBox of the font.</param>
        internal PDFFontMetrics(string fontName, double ascent, double descent,
            double leading, double capHeight, double xHeight, double stemV,
            double stemH, double averageWidth, double maxWidth,
            double[] fontbox)
        {
            m_FontName = fontName;
            m_Ascent = ascent;
            m_Descent = descent;
            m_Leading = leading;
            m_CapHeight = capHeight;
            m_XHeight = xHeight;
            m_StemV = stemV;
            m_StemH = stemH;
            m_AverageWidth = averageWidth;
            m_MaxWidth = maxWidth;
            m_FontBox = new PDFStandardRectangle(fontbox[0],
                fontbox[1], fontbox[2], fontbox[3]);
        }

        /// <summary>
        /// Initializes new instance of the <see cref="PDFFontMetrics"/> class 
        /// using exiting metrics.
        /// </summary>
        /// <param name="fontMetrics">Existing font metrics.</param>
        internal PDFFontMetrics(PDFFontMetrics fontMetrics)
        {
            m_FontName = fontMetrics.m_FontName;
            m_Ascent = fontMetrics.m_Ascent;
            m_Descent = fontMetrics.m_Descent;
            m_Leading = fontMetrics.m_Leading;
            m_CapHeight = fontMetrics.m_CapHeight;
            m_XHeight = fontMetrics.m_XHeight;
            m_StemV = fontMetrics.m_StemV;
            m_StemH = fontMetrics.m_StemH;
            m_AverageWidth = fontMetrics.m_AverageWidth;
            m_MaxWidth = fontMetrics.m_MaxWidth;
            m_FontBox = fontMetrics.m_FontBox;
        }

        #endregion

        #region Internal members declaration

        /// <summary>
        /// Gets a value indicating whether font has fixed width of Latin characters.
        /// </summary>
        /// <value>Has fixed width of Latin characters?</value>
        internal virtual bool FormatActivity
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the character code mapped from the specified code.
        /// </summary>
        /// <param name="characterCode">Character code.</param>
        /// <returns>PDF character code.</returns>
        internal virtual int SplitWindow(int characterCode)
        {
            return 0;
        }

        /// <summary>
        /// Gets the width of character extracted from PDF text string using specific 
        /// font and encoding in glyph space units.
        /// </summary>
        /// <param name="characterCode">Character Code.</param>
        /// <returns>Width of the character.</returns>
        internal virtual double[] PrintAssistant(int characterCode)
        {
            return null;
        }

        /// <summary>
        /// Generates <see cref="PDFFontMetrics"/> from specified cos dictionary.
        /// </summary>
        /// <param name="fontDictionary">Font dictionary to extract font metrics from.</param>
        /// <param name="encoding">Encoding.</param>
        /// <returns>A new instnace of <see cref="PDFFontMetrics"/> class.</returns>
        internal static PDFFontMetrics ShowTextFile(PDFCosDictionary fontDictionary,
            PDFEncoding encoding)
        {
            // Only the first matching branch below sets the result. A DescendantFonts entry that
            // is not a dictionary, or an unmatched name without a FontDescriptor, leaves this
            // null, and null is returned.
            PDFFontMetrics metrics = null;
            string fontName = fontDictionary.UpdateDevice
                (WeightManager.DeleteAccount, "");
            
            string subtype = fontDictionary.GetKeyValueAsString
                (PDFNames.Subtype, "");

            // Only this branch reads a FontMatrix and scales widths by it. All other branches
            // treat dictionary values as already being in thousandths of text space.
            if (subtype == WeightManager.OpenManager)
            {
                // These defaults stay in place when FontBBox is absent or malformed. Descent stays
                // 0 because this branch never reads one from the dictionary.
                double ascent = 750;
                double descent = 0;
                double capHeight = 750;
                double scaleX = 1;
                double scaleY = 1;

                // Extracting Matrix & Fontbox   
                PDFCosArray fontMatrix =
                    fontDictionary[PDFNames.FontMatrix] as PDFCosArray;
                if (fontMatrix != null)
                {
                    // Only a full six-element matrix is used. Element 0 is the horizontal scale
                    // and element 3 the vertical scale. Any other length leaves both scales at 1.
                    if (fontMatrix.Length == 6)
                    {
                        scaleX = fontMatrix.GetElementAsNumber(0);
                        scaleY = fontMatrix.GetElementAsNumber(3);
                    }
                }

                PDFCosArray fontBox =
                    fontDictionary[PDFNames.FontBBox] as PDFCosArray;
                double[] box;
                if (fontBox != null && fontBox.Length == 4)
                {
                    box = fontBox.Search();
                    // The box height becomes the ascent, in thousandths. For example, a box of 0
                    // -200 0 800 with a vertical scale of 0.001 gives 1000 * 0.001 * 1000 = 1000.
                    // Math.Abs keeps the value positive even when the y values are stored in
                    // reverse order.
                    ascent = Math.Abs(box[3] - box[1]) * scaleY * 1000;
                    capHeight = ascent;
                }

                PackageResolver fm = new PackageResolver(fontName, ascent, descent,
                    0, capHeight, 0, 0, 0, 
                    0, 0, new double[4]);

                fm.ReplaceBuilder = new int[256];

                // This table is the fallback when the dictionary has no Widths array. Here it is
                // row 8, while the descriptor branch below falls back to row 0.
                int[] widths = BuilderType.managerHeader[8];

                PDFCosArray fontWidths =
                    fontDictionary[PDFNames.Widths] as PDFCosArray;

                if (fontWidths != null)
                {
                    widths = new int[fontWidths.Length];
                    box = fontWidths.Search();
                    for (int i = 0; i < widths.Length; i++)
                    {
                        // Adding 0.5 and truncating rounds non-negative widths to the nearest
                        // integer. For example, 0.6 * 1 * 1000 + 0.5 = 600.5, which becomes 600.
                        widths[i] = (int)(box[i] * scaleX * 1000 + 0.5);
                    }
                }

                // FirstChar and LastChar default to 0 and 255, so a missing range maps the widths
                // onto the whole single-byte code space.
                int fChar = fontDictionary.PrintSolution
                    (WeightManager.GenerateActivity, 0);

                int lChar = fontDictionary.PrintSolution
                    (WeightManager.ChromeExtension, 255);

                for (int i = 0; i < fm.ReplaceBuilder.Length; i++)
                {
                    // Codes outside the declared range get a fixed width of 500. An empty widths
                    // array leaves codes inside the range at 0.
                    if (i < fChar || i > lChar)
                    {
                        fm.ReplaceBuilder[i] = 500;
                    }
                    else
                        if (widths.Length != 0)
                        {
                            // When the Widths array is shorter than the declared range, its last
                            // entry is repeated for the remaining codes rather than leaving them
                            // at 0.
                            fm.ReplaceBuilder[i] = (i - fChar < widths.Length) ?
                                widths[i - fChar] :
                                widths[widths.Length - 1];
                        }
                }

                metrics = fm;
            }
            else 
            {
                PDFCosDictionary cidFontDict = null;

                PDFCosArray descFonts =
                    fontDictionary[PDFNames.DescendantFonts] as PDFCosArray;

                if (descFonts == null)
                {
                    // With no descendant fonts the font is simple. If it has a FontDescriptor its
                    // metrics come from that descriptor; otherwise the font is looked up by name
                    // in the built-in standard font tables.
                    cidFontDict = fontDictionary[PDFNames.FontDescriptor] as PDFCosDictionary;

                    if (cidFontDict == null)
                    {
                        int fontIndex =
                            Array.IndexOf(BuilderType.lastHandler, fontName);

                        // Names not found in the table are checked against further aliases. Each
                        // alias is mapped to a fixed table row, and any other name leaves the
                        // index at -1, so the result stays null.
                        if (fontIndex == -1)
                        {
                            if (fontName == WeightManager.FormatStorage)
                            {
                                fontIndex = 0;
                            }
                            else
                                if (fontName == WeightManager.ReleaseCloner)
                                {
                                    fontIndex = 4;
                                }
                                else
                                    if (fontName == WeightManager.StorageMetrics)
                                    {
                                        fontIndex = 8;
                                    }
                                    else
                                        if (fontName == WeightManager.ClearSync)
                                        {
                                            fontIndex = 9;
                                        }
                        }

                        if (fontIndex != -1)
                        {
                            PackageResolver fm = new PackageResolver(fontName,
                                BuilderType.lastId[fontIndex],
                                BuilderType.idLength[fontIndex],
                                0,
                                BuilderType.colorAvailable[fontIndex],
                                BuilderType.rootVersion[fontIndex],
                                0, 0, BuilderType.fontCache[fontIndex],
                                0, BuilderType.query[fontIndex]);

                            // The table row is copied, so the loop below does not alter the
                            // shared table row for later users of this font index.
                            fm.ReplaceBuilder = (int[])BuilderType.managerHeader[fontIndex].Clone();

                            // Only rows 0 to 7 have a per-character width map to remap against.
                            // Rows 8 and above keep the table widths unchanged.
                            if (fontIndex >= 0 && fontIndex < 8)
                            {
                                // basic 14 fonts
                                Dictionary<char, int> updateStore =
                                     BuilderType.DisconnectDisk(fontIndex);

                                // Each of the 256 codes is translated through the document's
                                // encoding to its first character. Its width is replaced only when
                                // the character has an entry in the map; otherwise the table width
                                // is kept.
                                for (int i = 0; i < 256; i++)
                                {
                                    char[] surrogateChars =
                                            encoding.HideReference(i);

                                    if (surrogateChars != null &&
                                        surrogateChars.Length != 0)
                                    {
                                        if (updateStore.ContainsKey(surrogateChars[0]))
                                        {
                                            fm.ReplaceBuilder[i] =
                                                    updateStore[surrogateChars[0]];
                                        }
                                    }
                                }
                            }

                            metrics = fm;
                            // The space width is recorded only for this one encoding. For any
                            // other encoding it stays at its default of 0.
                            if (encoding.FindControl == WeightManager.ConfirmationWindow)
                            {
                                metrics.m_SpaceWidth = fm.ReplaceBuilder[(int)' '];
                            }
                        }
                    }
                    else
                    {
                        // When the descriptor lacks these keys the defaults are 750, -250 and 750.
                        double ascent = cidFontDict.DeleteDomain
                            (WeightManager.VersionAttempt, 750);

                        double descent = cidFontDict.DeleteDomain
                                (WeightManager.OrientationDelegate, -250);

                        double capHeight = cidFontDict.DeleteDomain
                                (WeightManager.GetControl, 750);

                        PackageResolver fm = new PackageResolver(fontName,
                                ascent,
                                descent,
                                0,
                                capHeight,
                                0, 0, 0,
                                0,
                                0, new double[4]);

                        // Codes outside FirstChar..LastChar get 140 here, compared with 500 in the
                        // scaled branch above. Missing Widths fall back to table row 0.
                        fm.ReplaceBuilder = new int[256];

                        // Arial font widths metrics.
                        int[] widths = BuilderType.managerHeader[0];

                        PDFCosArray fontWidths =
                            fontDictionary[PDFNames.Widths] as PDFCosArray;

                        if (fontWidths != null)
                        {
                            widths = fontWidths.ExtractDrive();
                        }

                        int fChar = fontDictionary.PrintSolution
                             (WeightManager.GenerateActivity, 0);

                        int lChar = fontDictionary.PrintSolution
                            (WeightManager.ChromeExtension, 255);
                                                
                        for (int i = 0; i < fm.ReplaceBuilder.Length; i++)
                        {
                            if (i < fChar || i > lChar)
                            {
                                fm.ReplaceBuilder[i] = 140;
                            }
                            else
                                if (widths.Length != 0)
                                {
                                    fm.ReplaceBuilder[i] = (i - fChar < widths.Length) ?
                                        widths[i - fChar] :
                                        widths[widths.Length - 1];
                                }
                        }

                        metrics = fm;
                        if (encoding.FindControl == WeightManager.ConfirmationWindow)
                        {
                            metrics.m_SpaceWidth = fm.ReplaceBuilder[(int)' '];
                        }
                    }
                }
                else
                {
                    // Only the first descendant font is read. A missing FontDescriptor in it makes
                    // cidFontDict null, so the lookups that follow fail.
                    fontDictionary = descFonts[0] as PDFCosDictionary;

                    if (fontDictionary != null)
                    {
                        cidFontDict = fontDictionary[PDFNames.FontDescriptor]
                            as PDFCosDictionary;

                        double ascent = cidFontDict.DeleteDomain
                            (WeightManager.VersionAttempt, 750);

                        double descent = cidFontDict.DeleteDomain
                                (WeightManager.OrientationDelegate, -250);

                        double capHeight = cidFontDict.DeleteDomain
                                (WeightManager.GetControl, 750);

                        ActivatorToken fm = new ActivatorToken(fontName,
                                ascent,
                                descent,
                                0,
                                capHeight,
                                0, 0, 0,
                                0,
                                0, new double[4]);

                        // The default width applies to every CID not listed in W, and it defaults
                        // to 1000.
                        fm.RebuildCommand = fontDictionary.DeleteDomain
                                             (WeightManager.CharChange, 1000);

                        fm.ReplaceStub = encoding;

                        PDFCosArray charWidths =
                            fontDictionary[PDFNames.W] as PDFCosArray;

                        if (charWidths != null)
                        {
                            // W holds two kinds of entries. One is "c [w1 w2 ...]", where
                            // consecutive CIDs starting at c get the listed widths. The other is
                            // "cfirst clast w", where every CID in that range gets the same width.
                            // The index is advanced past whatever each entry consumed. A number
                            // that matches neither form is skipped one element at a time.
                            for (int i = 0; i < charWidths.Length; i++)
                            {
                                PDFCosNumber charOrCID =
                                    charWidths[i] as PDFCosNumber;

                                if (charOrCID != null)
                                {
                                    int cid = (int)charOrCID.Value;

                                    if (i + 1 < charWidths.Length)
                                    {
                                        PDFCosArray widths =
                                            charWidths[i + 1] as PDFCosArray;

                                        if (widths != null)
                                        {
                                            double[] wList = widths.Search();
                                            // CIDs range from 0 to 65535.
                                            if (cid >= 0 && cid <= 0xFFFF)
                                            {
                                                // The loop is capped so that cid + k never goes past
                                                // 0xFFFF. For example, a start CID of 65534 with
                                                // five widths writes only CIDs 65534 and 65535.
                                                for (int k = 0; k < wList.Length && k <= 0xFFFF - cid; k++)
                                                {
                                                    fm.ReplaceBuilder[cid + k] = wList[k];
                                                }
                                            }
                                            // The skip happens even when the CID is out of range
                                            // and no width was stored, so the array that follows
                                            // is never misread as a CID.
                                            i++;
                                        }
                                        else
                                        {
                                            PDFCosNumber endChar =
                                                charWidths[i + 1] as PDFCosNumber;
                                            if (endChar != null)
                                            {
                                                if (i + 2 < charWidths.Length)
                                                {
                                                    PDFCosNumber charWidth =
                                                        charWidths[i + 2] as PDFCosNumber;

                                                    if (charWidth != null)
                                                    {
                                                        // The end of the range is clamped to 0xFFFF and the
                                                        // start is raised to at least 0. A range whose end
                                                        // comes before its start writes nothing, but the
                                                        // entry is still consumed.
                                                        int end = Math.Min((int)endChar.Value, 0xFFFF);
                                                        double width = charWidth.Value;
                                                        for (int k = Math.Max(cid, 0); k <= end; k++)
                                                        {
                                                            fm.ReplaceBuilder[k] = width;
                                                        }
                                                        i = i + 2;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // W2 holds vertical metrics for each CID as triples of (w1y, vx, vy). It
                        // uses the same two entry kinds as W, but with three values per CID
                        // instead of one.
                        PDFCosArray charWidth2 =
                            fontDictionary[PDFNames.W2] as PDFCosArray;

                        if (charWidth2 != null)
                        {
                            //Initlaize
                            fm.DisableQueue = new Dictionary<int, double[]>();

                            for (int i = 0; i < charWidth2.Length; i++)
                            {
                                PDFCosNumber charOrCID =
                                    charWidth2[i] as PDFCosNumber;

                                if (charOrCID != null)
                                {
                                    int cid = (int)charOrCID.Value;

                                    if (i + 1 < charWidth2.Length)
                                    {
                                        PDFCosArray widths =
                                            charWidth2[i + 1] as PDFCosArray;

                                        if (widths != null)
                                        {
                                            double[] wList = widths.Search();
                                            if (cid >= 0 && cid <= 0xFFFF)
                                            {
                                                // The loop steps through the list three values at a
                                                // time. A trailing group of fewer than three values
                                                // is ignored. For example, 7 values give 2 triples.
                                                for (int k = 0; k + 2 < wList.Length && k / 3 <= 0xFFFF - cid; k += 3)
                                                {
                                                    fm.DisableQueue[cid + k / 3] = new double[]
                                                 { wList[k], wList[k + 1], wList[k + 2] }; ;
                                                }
                                            }
                                            i++;
                                        }
                                        else
                                        {
                                            PDFCosNumber endChar =
                                              charWidth2[i + 1] as PDFCosNumber;

                                            if (endChar != null)
                                            {
                                                // The range form needs five elements. When the three
                                                // metric values are not all numbers, the entry is
                                                // still skipped as a five-element entry. When fewer
                                                // than five elements remain, only the CID is
                                                // consumed.
                                                if (i + 4 < charWidth2.Length)
                                                {
                                                    PDFCosNumber wy =
                                                        charWidth2[i + 2] as PDFCosNumber;

                                                    PDFCosNumber vx =
                                                        charWidth2[i + 3] as PDFCosNumber;

                                                    PDFCosNumber vy =
                                                        charWidth2[i + 4] as PDFCosNumber;

                                                    if (wy != null && vx != null && vy != null)
                                                    {
                                                        int end = Math.Min((int)endChar.Value, 0xFFFF);

                                                        double wyy = wy.Value;
                                                        double vxx = vx.Value;
                                                        double vyy = vy.Value;

                                                        for (int k = Math.Max(cid, 0); k <= end; k++)
                                                        {
                                                            fm.DisableQueue[k] = new double[]
                                                              { wyy, vxx, vyy }; ;
                                                        }
                                                    }

                                                    i = i + 4;
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        else
                            if (encoding.DisposeMemory)
                            {
                                fm.DisableQueue = new Dictionary<int, double[]>();
                            }
                        metrics = fm;
                    }
                }
            }

            return metrics;
        }


        #endregion

        #region Properties

        /// <summary>
        /// Gets name of the font.
        /// </summary>
        public string Name
        {
            get
            {
                return m_FontName;
            }
        }

        /// <summary>
        /// Gets ascent. Corresponding to the maximum amplitude to be achieved by characters above the baseline.
        /// </summary>
        public double Ascent
        {
            get
            {
                return m_Ascent;
            }
        }

        /// <summary>
        /// Gets descent. Corresponding to the extent below the baseline achieved by characters in the font that descend below the baseline.
        /// </summary>
        public double Descent
        {
            get
            {
                return m_Descent;
            }
        }

        /// <summary>
        /// Gets leading. Corresponding to the distance between the bottom of the descender line and the top of the ascender line.
        /// </summary>
        public double Leading
        {
            get
            {
                return m_Leading;
            }
        }

        /// <summary>
        /// Gets capHeight. Corresponding to the amplitude above the baseline to be achieved by the upper case letters.
        /// </summary>
        public double CapHeight
        {
            get
            {
                return m_CapHeight;
            }
        }

        /// <summary>
        /// Gets xHeight.      Corresponding to the amplitude above the baseline to be achieved by the lower case letters.
        /// </summary>
        public double XHeight
        {
            get
            {
                return m_XHeight;
            }
        }

        /// <summary>
        /// Gets stemV.        Corresponding to the typical dominant width of the vertical stems.
        /// </summary>
        public double StemV
        {
            get
            {
                return m_StemV;
            }
        }

        /// <summary>
        /// Gets stemH.           Corresponding to the typical dominant width of the horizontal stems.
        /// </summary>
        public double StemH
        {
            get
            {
                return m_StemH;
            }
        }

        /// <summary>
        /// Gets averageWidth.  Corresponding to the average width of the characters in the font.
        /// </summary>
        public double AverageWidth
        {
            get
            {
                return m_AverageWidth;
            }
        }

        /// <summary>
        /// Gets maxWidth.     Corresponding to the maximum width of the characters in the font.
        /// </summary>
        public double MaxWidth
        {
            get
            {
                return m_MaxWidth;
            }
        }

        /// <summary>
        /// Gets spaceWidth.     Corresponding to the width of the space character in the font.
        /// </summary>
        public double SpaceWidth
        {
            get
            {
                return m_SpaceWidth;
            }
        }

        /// <summary>
        /// Gets fontbox.          Corresponding to the box that encloses all the characters in the font.
        /// </summary>
        public PDFStandardRectangle BoundingBox
        {
            get
            {
                return m_FontBox;
            }
        }

        #endregion

        #region Private members declaration 

        /// <summary>
        /// Name of the font.
        /// </summary>
        private string m_FontName;

        /// <summary>
        /// Ascent. Corresponding to the maximum amplitude to be achieved by characters above the baseline.
        /// </summary>
        private double m_Ascent;

        /// <summary>
        /// Descent. Corresponding to the extent below the baseline achieved by characters in the font that descend below the baseline.
        /// </summary>
        private double m_Descent;

        /// <summary>
        /// Leading. Corresponding to the distance between the bottom of the descender line and the top of the ascender line.
        /// </summary>
        private double m_Leading;

        /// <summary>
        /// capHeight.    Corresponding to the amplitude above the baseline to be achieved by the upper case letters.
        /// </summary>
        private double m_CapHeight;

        /// <summary>
        /// xHeight.      Corresponding to the amplitude above the baseline to be achieved by the lower case letters.
        /// </summary>
        private double m_XHeight;

        /// <summary>
        /// stemV.        Corresponding to the typical dominant width of the vertical stems.
        /// </summary>
        private double m_StemV;

        /// <summary>
        /// stemH.           Corresponding to the typical dominant width of the horizontal stems.
        /// </summary>
        private double m_StemH;

        /// <summary>
        /// averageWidth.  Corresponding to the average width of the characters in the font.
        /// </summary>
        private double m_AverageWidth;

        /// <summary>
        /// maxWidth.     Corresponding to the maximum width of the characters in the font.
        /// </summary>
        private double m_MaxWidth;

        /// <summary>
        /// spaceWidth.     Corresponding to the width of the space character in the font.
        /// </summary>
        private double m_SpaceWidth;

        /// <summary>
        /// fontbox.          Corresponding to the box that encloses all the characters in the font. 
        /// </summary>
        private PDFStandardRectangle m_FontBox;

        #endregion
    }
}
