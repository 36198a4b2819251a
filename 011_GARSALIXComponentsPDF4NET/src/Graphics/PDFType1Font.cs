/*
 * Represents a single-byte Type 1 font as a PDF font dictionary held in RebuildSolution, together
 * with a 256-entry widths table and an encoding. One path builds the dictionary from a metrics
 * stream, read by one of two readers chosen by isAfmFile, with an optional embedded font stream.
 * The other wraps an existing dictionary and places its Widths entries from the firstChar value
 * onward. Both paths end in AllocateStore, which turns the FontDescriptor entries into
 * fontMetrics. ReplaceStub encodes text through the font's encoding, while GetCharWidth looks
 * widths up by the first byte of each character.
 */
namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Encodings;
    using GARSALIX.Components.PDF4NET.Core.Filters;
    using GARSALIX.Components.PDF4NET.Win;
    using System;
    using System.Drawing;
    using System.IO;

    public class PDFType1Font : PDFFont
    {
        /// <summary>
        /// Holds 256 entries indexed by single-byte code once filled; it stays null when a loaded
        /// dictionary has no Widths array.
        /// </summary>
        private double[] widths;

        /// <summary>
        /// When embed is false, null is passed on, so GenerateFontCos adds no embedded font data.
        /// AllocateStore runs last because it reads the FontDescriptor that GenerateFontCos placed
        /// in RebuildSolution.
        /// </summary>
        internal PDFType1Font(Stream metricsFile, bool isAfmFile, Stream fontFile, double size, bool embed)
        {
            this.Size = size;
            // When isAfmFile is true, the metrics are read with DockingPaneStream.ShowPane; when
            // false, a ProjectFactory made with an empty string reads them.
            GroupStack reader = isAfmFile ? DockingPaneStream.ShowPane(metricsFile) : new ProjectFactory("").SortEmulator(metricsFile);
            this.RebuildSolution = this.GenerateFontCos(reader, embed ? fontFile : null);
            this.encoding = ViewManager.FormatActivity;
            this.AllocateStore();
        }

        /// <summary>
        /// Takes an existing font dictionary as RebuildSolution unchanged; no metrics file is read
        /// and nothing is embedded.
        /// </summary>
        internal PDFType1Font(PDFCosDictionary itemCos)
        {
            this.RebuildSolution = itemCos;
            PDFCosArray array = itemCos[PDFNames.Widths] as PDFCosArray;
            if (array != null)
            {
                double[] fontWidths = array.Search();
                int firstChar = itemCos.PrintSolution(TreeNodeStack.SortEmulator(70335), 0);
                int lastChar = itemCos.PrintSolution(TreeNodeStack.SortEmulator(71770), 0xff);
                this.widths = new double[0x100];
                // The range is clamped to 0..255, and the loop also stops when Widths runs out.
                // Example: firstChar 32, lastChar 126 and 95 widths fill entries 32 to 126 from
                // items 0 to 94; with only 10 widths, just 32 to 41 are filled and the rest stay
                // 0.
                int start = Math.Max(firstChar, 0);
                int end = Math.Min(lastChar, this.widths.Length - 1);
                // Casting to long keeps i - firstChar from overflowing int when firstChar is very
                // negative.
                for (int i = start; (i <= end) && (((long) i - firstChar) < fontWidths.Length); i++)
                {
                    this.widths[i] = fontWidths[i - firstChar];
                }
            }
            // Without a Widths array, the widths field stays null here, and GetCharWidth then
            // returns 0.
            this.encoding = PDFEncoding.ShowTextFile(itemCos[PDFNames.Encoding]);
            this.AllocateStore();
        }

        /// <summary>
        /// Both files are opened read-only with shared read access and disposed once the font is
        /// built, so everything the font needs from them is read during construction.
        /// </summary>
        public static PDFType1Font CreateWithAfmMetrics(string metricsFile, string fontFile, double size, bool embed)
        {
            using (FileStream stream = new FileStream(metricsFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (FileStream stream2 = new FileStream(fontFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return CreateWithAfmMetrics(stream, stream2, size, embed);
                }
            }
        }

        public static PDFType1Font CreateWithPfmMetrics(string metricsFile, string fontFile, double size, bool embed)
        {
            using (FileStream stream = new FileStream(metricsFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (FileStream stream2 = new FileStream(fontFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    return CreateWithPfmMetrics(stream, stream2, size, embed);
                }
            }
        }

        public static PDFType1Font CreateWithAfmMetrics(Stream metricsStream, Stream fontStream, double size, bool embed)
        {
            return new PDFType1Font(metricsStream, true, fontStream, size, embed);
        }

        public static PDFType1Font CreateWithPfmMetrics(Stream metricsStream, Stream fontStream, double size, bool embed)
        {
            return new PDFType1Font(metricsStream, false, fontStream, size, embed);
        }

        /// <summary>
        /// Fills this.widths as a side effect. It then builds a descriptor with the metric values
        /// and, if fontFile is given, an embedded font stream, plus the font dictionary that links
        /// to that descriptor and carries the widths.
        /// </summary>
        private PDFCosDictionaryContainer GenerateFontCos(GroupStack fontMetrics, Stream fontFile)
        {
            this.widths = new double[0x100];
            for (int i = 0; i < 0x100; i++)
            {
                // Codes missing from RemoveWindow get TestBookmark; for example, if code 200 has
                // no entry, widths[200] takes that value.
                if (fontMetrics.RemoveWindow.ContainsKey(i))
                {
                    this.widths[i] = fontMetrics.RemoveWindow[i];
                }
                else
                {
                    this.widths[i] = fontMetrics.TestBookmark;
                }
            }
            PDFCosDictionaryContainer container = new PDFCosDictionaryContainer();
            container[PDFNames.Type] = PDFNames.FontDescriptor;
            // The same name expression is used for FontName here and for BaseFont and Name below;
            // changing only one makes them disagree.
            container[PDFNames.FontName] = new PDFCosName(TreeNodeStack.SortEmulator(177) + ReferenceSettings.AddBuilder(fontMetrics.DisableQueue));
            container[PDFNames.CapHeight] = new PDFCosNumber(fontMetrics.ViewTextFile);
            container[PDFNames.Ascent] = new PDFCosNumber(fontMetrics.ExitTreeNode);
            container[PDFNames.Descent] = new PDFCosNumber(fontMetrics.DisconnectDisk);
            container[PDFNames.ItalicAngle] = new PDFCosNumber(fontMetrics.ShowTextFile);
            container[PDFNames.StemV] = new PDFCosNumber(fontMetrics.BatchBuildMenu);
            container[PDFNames.FontBBox] = new PDFCosArray(fontMetrics.CheckAssembly);
            container[PDFNames.Flags] = new PDFCosNumber((double) fontMetrics.SaveDirectory);
            if (fontFile != null)
            {
                int[] lengths = new int[3];
                // The three lengths returned become Length1, Length2 and Length3, in that order.
                PDFBlockStream boundedStream = WindowSettings.ShowPane(fontFile, out lengths);
                PDFCosStream stream = new PDFCosStream();
                stream.InternalStream = Filter.UncheckAspect(boundedStream);
                // boundedStream is disposed right after UncheckAspect returns, so InternalStream
                // must not read from it later.
                boundedStream.Dispose();
                boundedStream = null;
                stream[PDFNames.Filter] = PDFNames.FlateDecode;
                stream[PDFNames.Length1] = new PDFCosNumber((double) lengths[0]);
                stream[PDFNames.Length2] = new PDFCosNumber((double) lengths[1]);
                stream[PDFNames.Length3] = new PDFCosNumber((double) lengths[2]);
                container[PDFNames.FontFile] = stream;
            }
            // FirstChar 0 and LastChar 255 span the 256 widths, so Widths entry n is the width of
            // code n.
            PDFCosDictionaryContainer container2 = new PDFCosDictionaryContainer {
                [PDFNames.Type] = PDFNames.Font,
                [PDFNames.Subtype] = PDFNames.Type1,
                [PDFNames.BaseFont] = new PDFCosName(TreeNodeStack.SortEmulator(177) + ReferenceSettings.AddBuilder(fontMetrics.DisableQueue)),
                [PDFNames.Name] = new PDFCosName(TreeNodeStack.SortEmulator(177) + ReferenceSettings.AddBuilder(fontMetrics.DisableQueue)),
                [PDFNames.Encoding] = PDFNames.WinAnsiEncoding,
                [PDFNames.FirstChar] = new PDFCosNumber(0.0),
                [PDFNames.LastChar] = new PDFCosNumber(255.0)
            };
            PDFCosArray array = new PDFCosArray(this.widths);
            container2[PDFNames.Widths] = array;
            container2[PDFNames.FontDescriptor] = container;
            return container2;
        }

        /// <summary>
        /// Reads the FontDescriptor back into a PDFFontMetrics. Without a descriptor dictionary,
        /// fontMetrics is left unchanged, and a missing FontBBox becomes four zeros.
        /// </summary>
        private void AllocateStore()
        {
            PDFCosDictionary dictionary = this.RebuildSolution[PDFNames.FontDescriptor] as PDFCosDictionary;
            if (dictionary != null)
            {
                string fontFile = ReferenceSettings.CleanMemory(dictionary.UpdateDevice(TreeNodeStack.SortEmulator(67922), TreeNodeStack.SortEmulator(177)).Substring(1));
                PDFCosArray array = dictionary[PDFNames.FontBBox] as PDFCosArray;
                if (array == null)
                {
                    array = new PDFCosArray(new double[4]);
                }
                double capHeight = dictionary.DeleteDomain(TreeNodeStack.SortEmulator(67941), 0.0);
                double ascent = dictionary.DeleteDomain(TreeNodeStack.SortEmulator(67956), 0.0);
                double descent = dictionary.DeleteDomain(TreeNodeStack.SortEmulator(67973), 0.0);
                double stemV = dictionary.DeleteDomain(TreeNodeStack.SortEmulator(67990), 0.0);
                double italicAngle = dictionary.DeleteDomain(TreeNodeStack.SortEmulator(68011), 0.0);
                double fontFlags = dictionary.DeleteDomain(TreeNodeStack.SortEmulator(68028), 0.0);
                double defaultWidth = dictionary.DeleteDomain(TreeNodeStack.SortEmulator(68041), 0.0);
                double missingWidth = dictionary.DeleteDomain(TreeNodeStack.SortEmulator(68054), 0.0);
                double maxWidth = dictionary.DeleteDomain(TreeNodeStack.SortEmulator(68073), 0.0);
                this.fontMetrics = new PDFFontMetrics(fontFile, capHeight, ascent, descent, stemV, italicAngle, fontFlags, defaultWidth, missingWidth, maxWidth, array.Search());
            }
        }

        /// <summary>
        /// Metric values are in thousandths of the font size, so the chosen value is scaled by Size
        /// / 1000.
        /// </summary>
        internal override double PrintAssistant
        {
            get
            {
                double aScent = 750.0;
                PDFCosDictionary dictionary = this.RebuildSolution[PDFNames.FontDescriptor] as PDFCosDictionary;
                // CapHeight is tried first, then Ascent, and 750 if neither is present; for
                // example, a value of 700 at size 12 gives 12 * 700 / 1000 = 8.4.
                aScent = dictionary != null ? dictionary.DeleteDomain(TreeNodeStack.SortEmulator(67990), -1.0) : -1.0;
                // Any negative value, including the -1 taken when there is no descriptor, moves on
                // to the next lookup, so a stored negative value counts as absent.
                if (aScent < 0.0)
                {
                    aScent = dictionary != null ? dictionary.DeleteDomain(TreeNodeStack.SortEmulator(67941), -1.0) : -1.0;
                    if (aScent < 0.0)
                    {
                        aScent = 750.0;
                    }
                }
                return ((this.Size * aScent) / 1000.0);
            }
        }

        internal override double ReplaceBuilder
        {
            get
            {
                return this.Size;
            }
        }

        internal override bool DisableQueue
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The wrapping strings are added before encoding, so they pass through this font's
        /// encoding along with the text.
        /// </summary>
        internal override byte[] ReplaceStub(string text, bool forDevice)
        {
            text = TreeNodeStack.SortEmulator(32558) + this.DisposeMemory(text) + TreeNodeStack.SortEmulator(32561);
            return this.encoding.DetachQueue(text);
        }

        public override double GetCharWidth(char charCode)
        {
            // Only the first encoded byte serves as the index; for example, a character that
            // encodes to byte 65 returns widths[65].
            byte[] inputCodes = ViewManager.FormatActivity.DetachQueue(charCode.ToString());
            double width = 0.0;
            // A byte is always below 256, so this check only guards a missing widths table or
            // one shorter than 256.
            if ((this.widths != null) && (inputCodes[0] < this.widths.Length))
            {
                width = this.widths[inputCodes[0]];
            }
            return width;
        }
    }
}
