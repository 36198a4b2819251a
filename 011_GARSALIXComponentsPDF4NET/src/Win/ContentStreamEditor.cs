/*
 * Rewrites a PDF content stream into a new output stream, leaving out content that falls inside
 * redaction areas. NetworkLoader receives each parsed operator. Most operators have their original
 * bytes copied unchanged into ResolveProcess. Text-array operators and strings that hit a text
 * area are re-emitted as arrays in which removed glyphs become negative spacing numbers. Image
 * XObjects have the redacted region applied to their decoded pixels and are re-encoded in place,
 * and form XObjects are parsed again by a nested NetworkLoader whose output replaces the form's
 * stream. The areas live in AssistantTree as three index-aligned lists, and the parser's Context
 * must be an AssistantTree because several branches cast it.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Redaction;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Supports redaction of a content stream. Used only internally by the redaction mechanism.
    /// </summary>
    internal class NetworkLoader : ActivatorQueue
    {
        /// <summary>
        /// The operator handled most recently, assigned at the end of every HandleOperator call.
        /// </summary>
        private PDFContentStreamOperatorType lastOperator;
        /// <summary>
        /// Reusable 16384-byte buffer for copying an operator's source bytes to the output in
        /// chunks, so a long operator never needs one allocation of its full size.
        /// </summary>
        private byte[] copyBuffer;
        /// <summary>
        /// Output stream that receives the rewritten content; RedactForm gives each nested parser
        /// its own fresh stream here.
        /// </summary>
        private PDFBlockStream resolveProcess;

        /// <summary>
        /// Creates a new instance of the <see cref="NetworkLoader">NetworkLoader</see>
        /// </summary>
        internal NetworkLoader()
        {
            resolveProcess = new PDFBlockStream();
            copyBuffer = new byte[16384];
        }
        /// <summary>
        /// Used by RedactForm so that a form's content is parsed from the graphics state in effect
        /// at its Do operator, with the form matrix already applied.
        /// </summary>
        internal NetworkLoader(
            PDFGraphicsState state)
            : base(state)
        {
            resolveProcess = new PDFBlockStream();
            copyBuffer = new byte[16384];
        }
        /// <summary>
        /// Gets the stream containing the output after parsing is done.
        /// </summary>
        /// <value>
        /// The stream containing the output after parsing is done.
        /// </value>
        internal PDFBlockStream ResolveProcess
        {
            get
            {
                return resolveProcess;
            }
            set
            {
                resolveProcess = value;
            }
        }
        /// <summary>
        /// Called when an operator is encountered while parsing the content stream.
        /// </summary>
        /// <param name="op">The operator.</param>
        /// <param name="doubleOperands">The array of doubleOperands values for the operator.</param>
        /// <param name="objectOperands">The PDFCosObjects for the operator.</param>
        public override void HandleOperator(PDFContentStreamOperatorType op,
            double[] doubleOperands,
            List<PDFCosObject> objectOperands)
        {
            // Length of the current operator's span in the source stream, captured before any base
            // handling runs.
            long operSize = operatorEndIndex - operatorStartIndex;
            // These three text-showing operators go to the base handling only; unlike the final
            // branch, no source bytes are copied here.
            if (op == PDFContentStreamOperatorType.ShowText ||
                op == PDFContentStreamOperatorType.ShowText3 ||
                op == PDFContentStreamOperatorType.ShowText4)
            {
                base.HandleOperator(op, doubleOperands, objectOperands);
            }
            else if (op == PDFContentStreamOperatorType.ShowText2)
            {
                // The text-array operator is rebuilt rather than copied: RedactTextArray writes
                // its own opening text, the new array and the closing text.
                RedactTextArray(graphicsState.Peek(), context as MemoryToken, objectOperands[0] as PDFCosArray);
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                // Resolves the XObject named by the first operand through the current resources
                // dictionary; if no stream is found, nothing at all is written for this operator.
                PDFCosDictionary resources = (context as MemoryToken).AddAspect;
                PDFCosName name = objectOperands[0] as PDFCosName;
                PDFCosStream stream = PDFContentStreamContainer.AllocateMethod(resources, PDFNames.XObject, name) as PDFCosStream;
                if (stream != null)
                {
                    // The subtype string chooses between image and form handling. Any other value
                    // falls through and writes nothing.
                    string subtypeName = stream.CheckDrive(FileAttribute.DisablePackage(484),"");
                    if (subtypeName == FileAttribute.DisablePackage(12964))
                    {
                        //image
                        RedactImage(graphicsState.Peek(), context as AssistantTree, stream);
                        // The image stream has already been changed in place, so the Do operator
                        // is re-emitted as the XObject name plus fixed text rather than copied
                        // from the source.
                        BuilderType.DisablePackage(resolveProcess, name.Value + FileAttribute.DisablePackage(22963));
                    }
                    else if (subtypeName == FileAttribute.DisablePackage(14008))
                    {
                        //form
                        RedactForm(graphicsState.Peek(), context as AssistantTree, stream);
                        BuilderType.DisablePackage(resolveProcess, name.Value + FileAttribute.DisablePackage(22963));
                    }
                }
            }
            else
            {
                // Every other operator gets the base handling first, and then its original bytes
                // are copied unchanged.
                base.HandleOperator(op, doubleOperands, objectOperands);
                // Seeks back to the operator's first byte so that exactly its original span is
                // copied.
                optionsDisposed.FindConnection.Position = operatorStartIndex;
                while (operSize > 0)
                {
                    // Each pass copies at most one buffer's worth, and only the bytes actually
                    // read are written and subtracted. For example, a 40000-byte span is copied as
                    // 16384, 16384 and 7232.
                    int count = (int)Math.Min(operSize, copyBuffer.Length);
                    count = optionsDisposed.FindConnection.Read(copyBuffer, 0, count);
                    resolveProcess.Write(copyBuffer, 0, count);
                    operSize -= count;
                }
            }
            //backup the op.
            lastOperator = op;
        }
        /// <summary>
        /// Handles one string operand. If RedactString returns a replacement, the array is written
        /// followed by the same closing text RedactTextArray uses, whatever operatorType was.
        /// Otherwise the operator's original bytes are copied unchanged.
        /// </summary>
        protected internal override void UpdateStream(PDFGraphicsState state, MemoryToken context, PDFCosString stringToken, PDFContentStreamOperatorType
            operatorType)
        {
            // A single string has no preceding array number, so the glyph offset seed is 0.
            PDFCosArray triplets = RedactString(state, context, stringToken, 0);
            if (triplets != null)
            {
                ResourceInfo parser = new ResourceInfo(0, resolveProcess, new PathQueue(), false);
                triplets.SelectActivity(parser, 0);
                BuilderType.DisablePackage(resolveProcess, FileAttribute.DisablePackage(22972));
                return;
            }
            optionsDisposed.FindConnection.Position = operatorStartIndex;
            long size = operatorEndIndex - operatorStartIndex;
            while (size > 0)
            {
                int count = (int)Math.Min(size, copyBuffer.Length);
                count = optionsDisposed.FindConnection.Read(copyBuffer, 0, count);
                resolveProcess.Write(copyBuffer, 0, count);
                size -= count;
            }
        }
        /// <summary>
        /// Walks the array in order. Each string goes through RedactString, seeded with the most
        /// recent number seen before it, and is replaced by the returned pieces or kept as is.
        /// Numbers and other items are copied through. For example, in [(AB) -250 (CD)], (AB) is
        /// seeded with 0 and (CD) with -250. The seed is not reset after a string, so later strings
        /// keep the last number.
        /// </summary>
        void RedactTextArray(PDFGraphicsState state, MemoryToken context, PDFCosArray array)
        {
            BuilderType.DisablePackage(resolveProcess, FileAttribute.DisablePackage(22979));
            PDFCosArray newArray = new PDFCosArray();
            double wValue = 0;
            int count = 0;
            while (count < array.Length)
            {
                PDFCosString str = array[count] as PDFCosString;
                if (str != null)
                {
                    PDFCosArray ret = RedactString(state, context, str, wValue);
                    if (ret != null)
                    {
                        for (int i = 0; i < ret.Length; i++)
                        {
                            newArray.Add(ret[i]);
                        }
                    }
                    else
                    {
                        newArray.Add(str);
                    }
                }
                else
                {
                    newArray.Add(array[count]);
                    PDFCosNumber number = array[count] as PDFCosNumber;
                    if (number != null)
                    {
                        wValue = number.Value;
                    }
                }
                count++;
            }
            // The rebuilt array is serialized into the output through a ResourceInfo bound to
            // resolveProcess, then followed by the closing text.
            ResourceInfo parser = new ResourceInfo(0, resolveProcess, new PathQueue(), false);
            newArray.SelectActivity(parser, 0);
            BuilderType.DisablePackage(resolveProcess, FileAttribute.DisablePackage(22972));
        }

        /// <summary>
        /// Decodes the string into glyphs with the decoder registered for the current font, lays
        /// them out as a text run using the font metrics, and marks glyphs that hit a text-type
        /// area. It returns an array of kept string pieces and negative numbers that advance over
        /// the removed glyphs. It returns null when no font is set, when the font has no entry in
        /// ReduceAction or QuoteSymbol, or when no glyph hits an area.
        /// </summary>
        PDFCosArray RedactString(PDFGraphicsState state, MemoryToken context, PDFCosString stringToken, double wValue)
        {
            PDFCosArray ret = null;
            byte[] code = stringToken.BinaryValue;
            AssistantTree imageBag = context as AssistantTree;
            if (state.FontDictionary != null)
            {
                if (context.ReduceAction.ContainsKey(state.FontDictionary))
                {
                    List<PDFTextGlyph> glyphs = context.ReduceAction[state.FontDictionary].ConnectBuilder(code);
                    for (int i = 0; i < glyphs.Count; i++)
                    {
                        // The first corner's X of every glyph is seeded with the preceding array
                        // number before the run is laid out.
                        glyphs[i].GlyphCorners[0].X = wValue;
                    }
                    // CTM multiplied by the text matrix. Its vertical scale turns the font size
                    // into TransformedFontSize: for example, size 12 with a Y scale of 2 gives 24.
                    // That value is the divisor at the spacing calculation below.
                    PDFMatrix matrix = new PDFMatrix(state.CTM);
                    matrix.Multiply(state.Tm);
                    PDFPoint pt = matrix.GetScaleFactor();
                    PDFTextRun run = new PDFTextRun();
                    run.FontSize = state.FontSize;
                    run.TransformedFontSize = state.FontSize * pt.Y;
                    run.Glyphs = new PDFTextGlyphCollection(glyphs);
                    if (context.QuoteSymbol.ContainsKey(state.FontDictionary))
                    {
                        PDFFontMetrics metrics = context.QuoteSymbol[state.FontDictionary];
                        // The run is laid out with the font metrics in FreeAspect before the glyph
                        // corners and widths below are read.
                        FreeAspect(run, state, metrics, null);
                        // Iterates backwards so that removing index i does not shift the glyphs
                        // not yet checked. Glyphs with code 0 whose text equals a fixed string are
                        // dropped from the run.
                        for (int i = run.Glyphs.Count - 1; i >= 0; i--)
                        {
                            if (run.Glyphs[i].ListBuilder == 0)
                            {
                                if (run.Glyphs[i].Text == FileAttribute.DisablePackage(17324))
                                {
                                    run.Glyphs.DisablePackage(i);
                                }
                            }
                        }
                        // Flat list of (start, length) pairs covering runs of consecutive redacted
                        // glyph indices. For example, hits on glyphs 2, 3, 4 and 7 give [2, 3, 7,
                        // 1].
                        List<int> indexAndLen = new List<int>();
                        for (int j = 0; j < glyphs.Count; j++)
                        {
                            for (int index = 0; index < imageBag.ExtractPackage.Count; index++)
                            {
                                // Only areas flagged for text are tested against glyphs.
                                if ((imageBag.ViewRegistry[index] & PDFContentRedactType.Text) != 0)
                                {
                                    bool isReduced = false;
                                    // The area's ListPciture flag picks the test applied to the
                                    // glyph corners: ReduceStore when it is set, FindConnection
                                    // when it is not.
                                    if (imageBag.ListPciture[index] && ResourceFactory.ReduceStore(imageBag.ExtractPackage[index], glyphs[j].GlyphCorners))
                                    {
                                        isReduced = true;
                                    }
                                    else
                                    {
                                        if (!imageBag.ListPciture[index])
                                        {
                                            isReduced = ResourceFactory.FindConnection(imageBag.ExtractPackage[index], glyphs[j].GlyphCorners);
                                        }
                                    }
                                    if (isReduced)
                                    {
                                        if (indexAndLen.Count == 0)
                                        {
                                            indexAndLen.Add(j);
                                            indexAndLen.Add(1);
                                        }
                                        else if (indexAndLen[indexAndLen.Count - 2] + indexAndLen[indexAndLen.Count - 1] == j)
                                        {
                                            indexAndLen[indexAndLen.Count - 1] = indexAndLen[indexAndLen.Count - 1] + 1;
                                        }
                                        else
                                        {
                                            indexAndLen.Add(j);
                                            indexAndLen.Add(1);
                                        }
                                        // One matching area is enough, so a glyph is counted at
                                        // most once even if several areas cover it.
                                        break;
                                    }
                                }
                            }
                        }
                        if (indexAndLen.Count > 0)
                        {
                            ret = new PDFCosArray();
                            PDFCosString str = null;
                            List<byte> strBytes = new List<byte>();
                            double wordOffset = 0;
                            int last = 0;
                            // For each removed span, the kept glyphs from last up to start become
                            // one string, followed by a number for the removed width.
                            for (int i = 0; i < indexAndLen.Count; i = i + 2)
                            {
                                int start = indexAndLen[i];
                                int len = indexAndLen[i + 1];
                                strBytes.Clear();
                                for (int j = last; j < start; j++)
                                {
                                    // Rebuilds each glyph's code bytes from ListBuilder, most
                                    // significant byte first, taking QuoteAssistant bytes. For
                                    // example, code 0x0102 with 2 bytes gives 0x01 (shift 8), then
                                    // 0x02 (shift 0).
                                    int bitIndex = (glyphs[j].QuoteAssistant - 1) * 8;
                                    for (int k = 0; k < glyphs[j].QuoteAssistant; k++)
                                    {
                                        strBytes.Add((byte)((glyphs[j].ListBuilder >> bitIndex) & 0xff));
                                        bitIndex -= 8;
                                    }
                                }
                                if (strBytes.Count > 0)
                                {
                                    str = new PDFCosString();
                                    str.BinaryValue = strBytes.ToArray();
                                    ret.Add(str);
                                }
                                wordOffset = 0;
                                for (int j = start; j < start + len; j++)
                                {
                                    wordOffset += glyphs[j].Width;
                                }
                                // A removed span of zero total width adds no number.
                                if (wordOffset > 0)
                                {
                                    // The width is divided by TransformedFontSize and scaled to
                                    // thousandths, then negated so that the array advances past
                                    // the gap instead of drawing. For example, width 6 at
                                    // transformed size 12 gives -500.
                                    PDFCosNumber number = new PDFCosNumber(-wordOffset * 1000 / run.TransformedFontSize);
                                    ret.Add(number);
                                }
                                // The next kept piece starts just after this removed span.
                                last = start + len;
                            }
                            //last part
                            wordOffset = 0;
                            strBytes.Clear();
                            for (int j = last; j < glyphs.Count; j++)
                            {
                                int bitIndex = (glyphs[j].QuoteAssistant - 1) * 8;
                                for (int k = 0; k < glyphs[j].QuoteAssistant; k++)
                                {
                                    strBytes.Add((byte)((glyphs[j].ListBuilder >> bitIndex) & 0xff));
                                    bitIndex -= 8;
                                }
                            }
                            if (strBytes.Count > 0)
                            {
                                str = new PDFCosString();
                                str.BinaryValue = strBytes.ToArray();
                                ret.Add(str);
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Maps the image's unit square through the CTM to page space and tests it against every
        /// image-type area. For each overlap, the returned points are mapped back to image space,
        /// converted to pixel coordinates and applied to the decoded image. The whole image is
        /// marked when fully covered, a bounding box is used for a rectangle, and scanline ranges
        /// are filled otherwise. Afterwards the pixels are re-encoded into the same stream. The
        /// image is decoded only when at least one area overlaps.
        /// </summary>
        void RedactImage(PDFGraphicsState state, AssistantTree imageBag, PDFCosStream strm)
        {
            // An image occupies the unit square of its own user space, so these corners are its
            // outline before transformation.
            PDFPoint[] pts = new PDFPoint[4]
			{
				new PDFPoint(0, 0),
				new PDFPoint(1, 0),
				new PDFPoint(1, 1),
				new PDFPoint(0, 1)
			};

            state.CTM.TransformPoints(pts);
            PDFVisualImage input = null;
            for (int j = 0; j < imageBag.ExtractPackage.Count; j++)
            {
                if ((imageBag.ViewRegistry[j] & PDFContentRedactType.Image) != 0)
                {
                    // A null or empty result means the area does not touch the image; otherwise
                    // the points describe the overlapping outline.
                    PDFPoint[] newPts = imageBag.ExtractPackage[j].ReduceStore(pts);
                    if (newPts != null && newPts.Length > 0)
                    {
                        // Back in unit-square coordinates, 0 to 1 in both axes.
                        state.CTM.InverseTransformPoints(newPts);

                        //draw image contour into output
                        if (input == null)
                        {
                            input = PDFImageDecoder.CleanVector(strm);
                        }
                        int yMin = input.Height - 1;
                        int yMax = 0;
                        int xMin = input.Width - 1;
                        int xMax = 0;
                        for (int i = 0; i < newPts.Length; i++)
                        {
                            // Scales to pixel columns with rounding and clamps to the image. Y is
                            // flipped because row 0 is the top: with width 100, x = 0.5 becomes
                            // (int)(49.5 + 0.5) = 50, and y = 1 becomes row 0.
                            newPts[i].X = (int)(newPts[i].X * (input.Width - 1) + 0.5);
                            newPts[i].X = newPts[i].X < 0 ? 0 : newPts[i].X > (input.Width - 1) ? (input.Width - 1) : newPts[i].X;
                            newPts[i].Y = (int)((1 - newPts[i].Y) * (input.Height - 1) + 0.5);
                            newPts[i].Y = newPts[i].Y < 0 ? 0 : newPts[i].Y > (input.Height - 1) ? (input.Height - 1) : newPts[i].Y;
                            if (newPts[i].X < xMin)
                            {
                                xMin = (int)newPts[i].X;
                            }
                            if (newPts[i].X > xMax)
                            {
                                xMax = (int)newPts[i].X;
                            }
                            if (newPts[i].Y < yMin)
                            {
                                yMin = (int)newPts[i].Y;
                            }
                            if (newPts[i].Y > yMax)
                            {
                                yMax = (int)newPts[i].Y;
                            }
                        }
                        // When both diagonals of four points span equal absolute X and Y
                        // distances, the outline is treated as a rectangle and the scanline fill
                        // is skipped via continue.
                        if (newPts.Length == 4)
                        {
                            //test if it's a rectangle
                            if (Math.Abs(newPts[0].X - newPts[2].X) == Math.Abs(newPts[1].X - newPts[3].X) &&
                                Math.Abs(newPts[0].Y - newPts[2].Y) == Math.Abs(newPts[1].Y - newPts[3].Y))
                            {
                                if (xMin == 0 && xMax == (input.Width - 1) && yMin == 0 && yMax == (input.Height - 1))
                                {
                                    //in this case, all picture should be erased, so we just mark that an image should be removed
                                    input.IncreaseMenu();
                                    continue;
                                }
                                else
                                {
                                    input.UnregisterFile(xMin, yMin, xMax, yMax);
                                    continue;
                                }
                            }
                        }

                        // One entry per pixel row from yMin to yMax, indexed as row minus yMin.
                        // Each entry is a [first, second] x pair written by FillEdge.
                        int[][] ranges = new int[yMax - yMin + 1][];
                        for (int i = 0; i < newPts.Length - 1; i++)
                        {
                            // Rasterizes each edge between consecutive points; the line after the
                            // loop closes the polygon from the last point back to the first.
                            FillEdge((int)newPts[i].X, (int)newPts[i].Y, (int)newPts[i + 1].X, (int)newPts[i + 1].Y, ranges, yMin);
                        }
                        FillEdge((int)(newPts[newPts.Length - 1].X), (int)(newPts[newPts.Length - 1].Y), (int)(newPts[0].X), (int)(newPts[0].Y), ranges, yMin);

                        for (int i = 0; i < ranges.Length; i++)
                        {
                            // Rows touched by no edge stay null and are skipped. A row touched
                            // only once keeps -1 as its second value.
                            if (ranges[i] != null)
                            {
                                input.OpenPage(ranges[i][0], ranges[i][1], i + yMin);
                            }
                        }
                    }
                }

            }
            //save image into output
            if (input != null)
            {
                // One-bit images get special handling. If the string read from the stream contains
                // either of two fixed substrings, the pixels are re-encoded with CcittEncoder,
                // BlackIs1 is set, Predictor is cleared, and the method returns before the Flate
                // path. Otherwise image masks have their bits inverted before the Flate path.
                if (input.IsImageMask || (input.BitsPerComponent * input.ColorSpace.ColorComponentCount) == 1)
                {
                    string subtype = strm.CheckDrive(FileAttribute.DisablePackage(22982),"");
                    if (subtype.IndexOf(FileAttribute.DisablePackage(22997)) != -1 ||
                        subtype.IndexOf(FileAttribute.DisablePackage(23008)) != -1)
                    {
                        CcittEncoder enc = new CcittEncoder(input.Width, input.Height, input.ImageStream, true);
                        strm.InternalStream = enc.Encode();
                        strm[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
                        PDFCosDictionary dict = strm[PDFNames.DecodeParms] as PDFCosDictionary;
                        if (dict == null)
                        {
                            dict = new PDFCosDictionary();
                            strm[PDFNames.DecodeParms] = dict;
                        }
                        dict[PDFNames.BlackIs1] = PDFCosBoolean.True;
                        dict[PDFNames.Predictor] = null;
                        return;
                    }
                    else if (input.IsImageMask)
                    {
                        //invert bits
                        byte[] bits = (input.ImageStream as PDFImageStream).Strips[0];
                        // Bitwise NOT of every byte in the first strip.
                        for (int i = 0; i < bits.Length; i++)
                        {
                            bits[i] = (byte)~bits[i];
                        }
                    }
                }
                // The stream is recompressed with Flate, and DecodeParms is cleared so that
                // parameters meant for the previous filter are not applied to the new data.
                strm.InternalStream = Filter.ConnectForm(input.ImageStream);
                strm[PDFNames.Filter] = PDFNames.FlateDecode;
                strm[PDFNames.DecodeParms] = null;
            }
        }

        /// <summary>
        /// Rasterizes one polygon edge into per-row x values, indexing rows as y minus valueY. The
        /// first write to a row sets [0] = x and [1] = -1, and every later write overwrites [1].
        /// Points are swapped so the edge runs downward. Outside the horizontal case, rows startY
        /// to endY - 1 are written and row endY is left to the adjoining edge. A horizontal edge
        /// writes startX into row endY only.
        /// </summary>
        void FillEdge(int startX, int startY, int endX, int endY, int[][] ranges, int valueY)
        {
            if (startY > endY)
            {
                int tmp = startY;
                startY = endY;
                endY = tmp;
                tmp = startX;
                startX = endX;
                endX = tmp;
            }
            int dvalueX;
            int dirX;
            
            //dirX记录增量的正负
            if ((dvalueX = endX - startX) > 0) //以下开始计算x的增量,这时遍历y从小到大,假设增量是正,x从左往右变化
                dirX = 1;
            else
                dirX = -1;

            int dvalueY;
            if ((dvalueY = endY - startY) <= 0)
            {
                if (ranges[endY - valueY] == null)
                {
                    ranges[endY - valueY] = new int[2];
                    ranges[endY - valueY][0] = startX;
                    ranges[endY - valueY][1] = -1;
                }
                else
                {
                    ranges[endY - valueY][1] = startX;
                }
                return;
            }
            int dvalueX1, num;
            // Vertical edge: every row gets the same x.
            if ((dvalueX1 = Math.Abs(dvalueX)) == 0)
            {
                num = dvalueY;
                for (; num > 0; num--)
                {
                    if (ranges[startY - valueY + dvalueY - num] == null)
                    {
                        ranges[startY - valueY + dvalueY - num] = new int[2];
                        ranges[startY - valueY + dvalueY - num][0] = startX;
                        ranges[startY - valueY + dvalueY - num][1] = -1;
                    }
                    else
                    {
                        ranges[startY - valueY + dvalueY - num][1] = startX;
                    }
                }
                return;
            }

            //如果x与y增量一样，说明xy以相同角度增长
            if (dvalueX1 == dvalueY)
            {
                num = dvalueY;
                for (; num > 0; num--)
                {
                    if (ranges[startY - valueY + dvalueY - num] == null)
                    {
                        ranges[startY - valueY + dvalueY - num] = new int[2];
                        ranges[startY - valueY + dvalueY - num][0] = startX;
                        ranges[startY - valueY + dvalueY - num][1] = -1;
                    }
                    else
                    {
                        ranges[startY - valueY + dvalueY - num][1] = startX;
                    }
                    // For equal X and Y spans, x moves one pixel per row in the edge's direction.
                    startX += dirX;
                }
                return;
            }

            //非45角度
            int remainder, div;
            //dvalueY > dvalueX1 这意味着Y的变化比X变化更频繁
            if (dvalueY > dvalueX1)
            {
                // Error-term stepping for steep edges. A leftward edge starts the remainder at 1 -
                // dy, so its x steps later than a rightward edge with the same slope. Example: dx
                // = 1, dy = 3 gives rows x0, x0+1, x0+1.
                if (dvalueX >= 0)
                {
                    remainder = 0;
                }
                else
                {
                    remainder = (-dvalueY + 1);
                }
                num = dvalueY;
                for (; num > 0; num--)
                {
                    if (ranges[startY - valueY + dvalueY - num] == null)
                    {
                        ranges[startY - valueY + dvalueY - num] = new int[2];
                        ranges[startY - valueY + dvalueY - num][0] = startX;
                        ranges[startY - valueY + dvalueY - num][1] = -1;
                    }
                    else
                    {
                        ranges[startY - valueY + dvalueY - num][1] = startX;
                    }
                    remainder += dvalueX1;
                    if (remainder > 0)
                    {
                        startX += dirX;
                        remainder -= dvalueY;
                    }
                }
                return;
            }

            //X变化比Y变化更频繁
            int minStep = dvalueX1 / dvalueY * dirX;
            div = dvalueX1 % dvalueY;
            
            if (dvalueX >= 0)
            {
                remainder = 0;
            }
            else
            {
                remainder = (-dvalueY + 1);
            }
            num = dvalueY;
            for (; num > 0; num--)
            {
                if (ranges[startY - valueY + dvalueY - num] == null)
                {
                    ranges[startY - valueY + dvalueY - num] = new int[2];
                    ranges[startY - valueY + dvalueY - num][0] = startX;
                    ranges[startY - valueY + dvalueY - num][1] = -1;
                }
                else
                {
                    ranges[startY - valueY + dvalueY - num][1] = startX;
                }
                startX += minStep;
                remainder += div;
                if (remainder > 0)
                {
                    startX += dirX;
                    remainder -= dvalueY;
                }
            }
        }

        /// <summary>
        /// Redacts a form XObject by parsing its decoded content with a new NetworkLoader. That
        /// parser starts from the current state with the form's Matrix applied, and uses a context
        /// built on the form stream that carries the same areas. Images and forms nested inside are
        /// handled the same way. The parser's output then replaces the stream's data as
        /// Flate-compressed content.
        /// </summary>
        void RedactForm(PDFGraphicsState state, AssistantTree imageBag, PDFCosStream strm)
        {
            PDFCosArray matrix = strm[PDFNames.Matrix] as PDFCosArray;
            if (matrix != null)
            {
                PDFMatrix m = new PDFMatrix(matrix.DisconnectCondition());
                // The form matrix is applied to a new PDFGraphicsState built from the current one,
                // not to the state passed in.
                state = new PDFGraphicsState(state);
                state.CTM.Multiply(m);
            }
            NetworkLoader parser = new NetworkLoader(state);
            AssistantTree formBag = new AssistantTree(strm);
            // All three lists are copied together so the area indices stay aligned in the nested
            // context.
            formBag.ExtractPackage.AddRange(imageBag.ExtractPackage);
            formBag.ViewRegistry.AddRange(imageBag.ViewRegistry);
            formBag.ListPciture.AddRange(imageBag.ListPciture);
            parser.Context = formBag;
            parser.ResolveProcess = new PDFBlockStream();
            parser.ParseContent(strm.DecodedStream, true, true);
            // Rewinds the nested output so the whole of it is compressed.
            parser.ResolveProcess.Position = 0;
            strm[PDFNames.Filter] = PDFNames.FlateDecode;
            strm[PDFNames.DecodeParms] = null;
            strm.InternalStream = Filter.ConnectForm(parser.ResolveProcess);
        }
    }
    
    /// <summary>
    /// Parsing context that carries the redaction areas as three parallel lists: area rectangle,
    /// content-type flags and the flag choosing the hit test. The redaction code loops over
    /// ExtractPackage.Count and indexes the other two lists with the same index, so all three must
    /// be filled together and kept in the same order.
    /// </summary>
    internal class AssistantTree : MemoryToken
    {
        List<PDFStandardRectangle> redactAreas;
        List<PDFContentRedactType> redactTypes;
        List<bool> exactMatches;
        internal AssistantTree(
            PDFCosDictionary dict)
            : base(dict)
        {
            redactAreas = new List<PDFStandardRectangle>();
            FreeComponent = new PDFEncodingCollection();
            redactTypes = new List<PDFContentRedactType>();
            exactMatches = new List<bool>();
        }

        internal List<PDFStandardRectangle> ExtractPackage
        {
            get
            {
                return redactAreas;
            }
        }

        internal List<PDFContentRedactType> ViewRegistry
        {
            get
            {
                return redactTypes;
            }
        }
        internal List<bool> ListPciture
        {
            get
            {
                return exactMatches;
            }
        }
    }
}
