/*
 * Rewrites a content stream while it is being parsed, so that content inside redaction regions is
 * dropped from the output. HandleOperator handles each parsed operator. Most operators are copied
 * byte for byte from the source range [operatorStartIndex, operatorEndIndex) into outputStream. TJ
 * arrays and single strings are rebuilt through RedactString, with covered glyphs replaced by
 * negative spacing. Image and form XObjects are edited in place before their Do is written again.
 * Regions come from the DockingPaneResolver set as the context, forms are processed by a nested
 * instance, and the result is read from AttachPane after parsing.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Redaction;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class TreeNodeManager : DriveContext
	{
        PDFContentStreamOperatorType lastOperator;
        /// <summary>
        /// A reusable 16384-byte chunk buffer. An operator spanning 40000 bytes is copied as 16384,
        /// 16384 and 7232.
        /// </summary>
        private byte[] copyBuffer;

        /// <summary>
        /// Receives the rewritten content. RedactForm replaces it before parsing and reads it back
        /// afterwards.
        /// </summary>
        PDFBlockStream outputStream;
        internal PDFBlockStream AttachPane
        {
            get { return outputStream; }
            set { outputStream = value; }
        }

        internal TreeNodeManager()
            : base() 
        {
            this.outputStream = new PDFBlockStream();
            this.copyBuffer = new byte[16384];
        }

        /// <summary>
        /// Starts from a supplied graphics state, which RedactForm uses so that a form's content
        /// sees the CTM in effect at its Do.
        /// </summary>
        internal TreeNodeManager(PDFGraphicsState state)
            : base(state)
        {
            this.outputStream = new PDFBlockStream();
            this.copyBuffer = new byte[16384];
        }

        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Byte span in the source stream covered by the current operator and its operands; the
            // copy branch below uses it.
            long operatorLength = this.operatorEndIndex - this.operatorStartIndex;

            // These text operators go to the base handler without a byte copy here. Their output
            // comes from the PublishIcon override, which receives the single string and its
            // operator type.
            if (op == PDFContentStreamOperatorType.ShowText
                || op == PDFContentStreamOperatorType.ShowText3
                || op == PDFContentStreamOperatorType.ShowText4)
            {
                base.HandleOperator(op, doubleOperands, objectOperands);
            }
            else if (op == PDFContentStreamOperatorType.ShowText2)
            {
                // The TJ array is always rewritten from its parsed operands rather than copied,
                // even when no glyph is covered.
                this.RedactTextArray(this.graphicsState.Peek(), this.context as ImageDesigner, objectOperands[0] as PDFCosArray);
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                // The XObject is looked up by name in the resources of the current context, so a
                // form's own resources apply inside RedactForm.
                PDFCosDictionary resourcesDictionary = (this.context as ImageDesigner).ChangeMemory;
                PDFCosName name = objectOperands[0] as PDFCosName;
                PDFCosStream xObject = PDFContentStreamContainer.UpdateTemplate(resourcesDictionary, PDFNames.XObject, name) as PDFCosStream;

                // If the name does not resolve to a stream, or the subtype is neither /Image nor
                // /Form, nothing is written for this operator.
                if (xObject != null)
                {
                    string xObjectSubtype = xObject.QuoteContext("/Subtype", "");

                    if (xObjectSubtype == "/Image")
                    {
                        this.RedactImage(this.graphicsState.Peek(), this.context as DockingPaneResolver, xObject);
                        // The image stream is modified in place, so the original Do operator is
                        // written again unchanged.
                        AspectType.CloneServer(this.outputStream, name.Value + " Do\n");
                    }
                    else if (xObjectSubtype == "/Form")
                    {
                        this.RedactForm(this.graphicsState.Peek(), this.context as DockingPaneResolver, xObject);
                        AspectType.CloneServer(this.outputStream, name.Value + " Do\n");
                    }
                }
            }
            else
            {
                base.HandleOperator(op, doubleOperands, objectOperands);

                // The parser has already read past the operator, so the source position is moved
                // back to its first byte before copying.
                this.messageHandle.ResolvePartition.Position = this.operatorStartIndex;
                while (operatorLength > 0)
                {
                    int cnt = (int)Math.Min(operatorLength, this.copyBuffer.Length);
                    // Read may return fewer bytes than asked, so the remaining length is reduced
                    // by the count actually read.
                    cnt = this.messageHandle.ResolvePartition.Read(this.copyBuffer, 0, cnt);
                    this.outputStream.Write(this.copyBuffer, 0, cnt);
                    operatorLength -= cnt;
                }
            }

            this.lastOperator = op;
        }

        /// <summary>
        /// Handles one string from a text-showing operator. A redacted result is emitted as a TJ
        /// array; otherwise the original operator bytes are copied unchanged.
        /// </summary>
        protected internal override void PublishIcon(PDFGraphicsState state, ImageDesigner resources, PDFCosString text, PDFContentStreamOperatorType operatorType)
        {
            // The start offset is 0 because a lone string has no preceding TJ adjustment.
            PDFCosArray newOperands = this.RedactString(state, resources, text, 0);

            if (newOperands != null)
            {
                // TJ does not move to the next line as ' and " do, nor set the spacings as " does.
                AspectType.CloneServer(this.outputStream, "\n");
                // For ShowText4, the state's word spacing and character spacing are written first
                // through the SelectionLoader helpers.
                if (operatorType == PDFContentStreamOperatorType.ShowText4)
                {
                    SelectionLoader.DisableActivity(this.outputStream, state.WordSpacing);
                    SelectionLoader.ProcessStub(this.outputStream, state.CharacterSpacing);
                }
                if (operatorType != PDFContentStreamOperatorType.ShowText)
                    AspectType.CloneServer(this.outputStream, "T*\n");
                // Serializes the replacement array into outputStream ahead of the TJ operator.
                QueueOptions writer = new QueueOptions(0, this.outputStream, new NetworkConverter(), false);
                newOperands.InsertTreeNode(writer, 0);
                AspectType.CloneServer(this.outputStream, "TJ\n");
            }
            else
            {
                // This is the same chunked copy as in HandleOperator. It is used when RedactString
                // returns null because no glyph was covered or the font has no decoder or metrics.
                this.messageHandle.ResolvePartition.Position = this.operatorStartIndex;
                long operatorLength = this.operatorEndIndex - this.operatorStartIndex;
                while (operatorLength > 0)
                {
                    int cnt = (int)Math.Min(operatorLength, this.copyBuffer.Length);
                    cnt = this.messageHandle.ResolvePartition.Read(this.copyBuffer, 0, cnt);
                    this.outputStream.Write(this.copyBuffer, 0, cnt);
                    operatorLength -= cnt;
                }
            }
        }

        /// <summary>
        /// Rebuilds a TJ array element by element. Strings are replaced by their redacted pieces,
        /// or kept when nothing is covered, and all other elements are copied.
        /// </summary>
        private void RedactTextArray(PDFGraphicsState state, ImageDesigner resources, PDFCosArray textArray)
        {
            AspectType.CloneServer(this.outputStream, "\n");

            PDFCosArray newArray = new PDFCosArray();
            // Holds the most recent number seen in the array and is passed to the next string's
            // glyphs. For [(AB) -250 (CD)], (CD) is measured with startX -250. The value is not
            // reset, so a later string without its own number still gets -250.
            double offset = 0;

            for (int index = 0; index < textArray.Length; ++index)
            {
                PDFCosString stringType = textArray[index] as PDFCosString;

                if (stringType != null)
                {
                    PDFCosArray addedArray = this.RedactString(state, resources, stringType, offset);

                    if (addedArray != null)
                    {
                        for (int i = 0; i < addedArray.Length; ++i)
                        {
                            // The pieces are spliced in flat, so strings and negative widths
                            // become siblings in the outer TJ array.
                            newArray.Add(addedArray[i]);
                        }
                    }
                    else
                    {
                        newArray.Add(stringType);
                    }
                }
                else
                {
                    newArray.Add(textArray[index]);

                    PDFCosNumber numberType = textArray[index] as PDFCosNumber;

                    if (numberType != null)
                    {
                        offset = numberType.Value;
                    }
                }
            }

            QueueOptions writer = new QueueOptions(0, this.outputStream, new NetworkConverter(), false);
            newArray.InsertTreeNode(writer, 0);

            AspectType.CloneServer(this.outputStream, "TJ\n");
        }

        /// <summary>
        /// Splits one string into kept byte runs and negative width gaps for the covered glyphs. It
        /// returns null when the font is unknown, when metrics are missing, or when no glyph falls
        /// inside a Text region.
        /// </summary>
        private PDFCosArray RedactString(PDFGraphicsState state, ImageDesigner resources, PDFCosString text, double startX)
        {
            PDFCosArray retVal = null;
            byte[] codes = text.BinaryValue;
            DockingPaneResolver regions = resources as DockingPaneResolver;

            if (state.FontDictionary != null)
            {
                if (resources.UnregisterDisk.ContainsKey(state.FontDictionary))
                {
                    // The font entry keyed by the state's font dictionary turns the raw codes into
                    // glyphs, each with a code, a byte length and corners.
                    List<PDFTextGlyph> glyphList = resources.UnregisterDisk[state.FontDictionary].AddAddin(codes);

                    for (int i = 0; i < glyphList.Count; ++i)
                    {
                        // Each glyph's first corner X is seeded with startX before RebuildMenuItem
                        // works on the run.
                        glyphList[i].GlyphCorners[0].X = startX;
                    }

                    PDFMatrix ctm2 = new PDFMatrix(state.CTM);
                    ctm2.Multiply(state.Tm);

                    PDFPoint pointScale = ctm2.GetScaleFactor();
                    PDFTextRun runObj = new PDFTextRun();
                    runObj.FontSize = state.FontSize;
                    // The vertical scale of CTM × Tm gives the rendered size. Size 12 under a Y
                    // scale of 2 gives 24, and that value later converts gap widths back to text
                    // units.
                    runObj.TransformedFontSize = state.FontSize * pointScale.Y;
                    runObj.Glyphs = new PDFTextGlyphCollection(glyphList);

                    if (resources.CleanProject.ContainsKey(state.FontDictionary))
                    {
                        PDFFontMetrics fontMetrics = resources.CleanProject[state.FontDictionary];
                        this.RebuildMenuItem(runObj, state, fontMetrics, null);

                        // Glyphs whose code is 0 and whose text is a single space are removed from
                        // runObj.Glyphs. The walk goes backwards so that a removal does not shift
                        // indices not yet visited.
                        for (int i = runObj.Glyphs.Count - 1; i >= 0; i--)
                        {
                            if (runObj.Glyphs[i].ResolveDisk == 0)
                            {
                                if (runObj.Glyphs[i].Text == " ")
                                {
                                    runObj.Glyphs.CloneServer(i);
                                }
                            }
                        }

                        // A flat list of (start, count) pairs of consecutive covered glyph
                        // indices. If glyphs 2, 3, 4 and 7 are covered, it holds [2, 3, 7, 1].
                        List<int> ranges = new List<int>();

                        for (int i = 0; i < glyphList.Count; ++i)
                        {
                            for (int j = 0; j < regions.ConnectResource.Count; ++j)
                            {
                                // 检查是否选择了该类型
                                if ((regions.HideActivator[j] & PDFContentRedactType.Text) == 0)
                                {
                                    continue;
                                }

                                bool flag;

                                // The region's flag selects SelectionLoader.OpenIcon or
                                // SelectionLoader.ResolvePartition to test the glyph's corners
                                // against the rectangle.
                                if (regions.ResolveContext[j])
                                {
                                    flag = SelectionLoader.OpenIcon(regions.ConnectResource[j], glyphList[i].GlyphCorners);
                                }
                                else
                                {
                                    flag = SelectionLoader.ResolvePartition(regions.ConnectResource[j], glyphList[i].GlyphCorners);
                                }

                                if (flag)
                                {
                                    if (ranges.Count == 0)
                                    {
                                        ranges.Add(i);
                                        ranges.Add(1);

                                        // After the first matching region the glyph is counted,
                                        // and the break stops it from being added again for other
                                        // regions.
                                        break;
                                    }
                                    else
                                    {
                                        int k = ranges.Count;

                                        // If this glyph directly follows the last pair, that pair
                                        // grows. With [2, 3], glyph 5 extends it to [2, 4], while
                                        // glyph 7 starts a new pair.
                                        if (ranges[k - 2] + ranges[k - 1] == i)
                                        {
                                            ranges[k - 1] = ranges[k - 1] + 1;

                                            break;
                                        }
                                        else
                                        {
                                            ranges.Add(i);
                                            ranges.Add(1);

                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (ranges.Count > 0)
                        {
                            retVal = new PDFCosArray();

                            PDFCosString tempString = null;
                            List<byte> buffer = new List<byte>();
                            double width = 0;
                            int startRegion = 0;

                            // For each pair, the uncovered glyphs since the previous pair are
                            // re-encoded as one string, then the covered glyphs become one
                            // negative number.
                            for (int index = 0; index < ranges.Count; index += 2)
                            {
                                int start = ranges[index];
                                int count = ranges[index + 1];
                                buffer.Clear();

                                for (int i = startRegion; i < start; ++i)
                                {
                                    // Each kept glyph's code is written big-endian using its byte
                                    // length (ClearEditor). For a length of 2 and a code of
                                    // 0x0141, the bytes are 0x01 then 0x41.
                                    int shiftBits = (glyphList[i].ClearEditor - 1) << 3;

                                    for (int j = 0; j < glyphList[i].ClearEditor; j++)
                                    {
                                        buffer.Add((byte)(glyphList[i].ResolveDisk >> shiftBits));
                                        shiftBits -= 8;
                                    }
                                }

                                if (buffer.Count > 0)
                                {
                                    tempString = new PDFCosString();
                                    tempString.BinaryValue = buffer.ToArray();
                                    retVal.Add(tempString);
                                }

                                // The sum restarts for every covered range, so each gap number
                                // reflects only its own glyphs.
                                width = 0;

                                for (int i = start; i < start + count; ++i)
                                {
                                    width += glyphList[i].Width;
                                }

                                // A covered range of zero total width adds no number. A width of
                                // 12 at a transformed size of 24 adds -500, which shifts the
                                // following text right by the removed width.
                                if (width > 0)
                                {
                                    // Scaling and offset factor should be regarded.
                                    PDFCosNumber widthNumber = new PDFCosNumber((-width) * 1000 / runObj.TransformedFontSize);

                                    retVal.Add(widthNumber);
                                }

                                // The next kept run begins just after this covered range.
                                startRegion = start + count;
                            }

                            width = 0;
                            buffer.Clear();

                            // The glyphs after the last covered range are re-encoded as a trailing
                            // string, if there are any.
                            for (int i = startRegion; i < glyphList.Count; ++i)
                            {
                                int shiftBits = (glyphList[i].ClearEditor - 1) << 3;

                                for (int j = 0; j < glyphList[i].ClearEditor; j++)
                                {
                                    buffer.Add((byte)(glyphList[i].ResolveDisk >> shiftBits));
                                    shiftBits -= 8;
                                }
                            }
                            if (buffer.Count > 0)
                            {
                                tempString = new PDFCosString();
                                tempString.BinaryValue = buffer.ToArray();
                                retVal.Add(tempString);
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Erases the parts of an image XObject that lie inside Image regions, then re-encodes the
        /// pixels into the same stream. The image is decoded only if some region overlaps it.
        /// </summary>
        private void RedactImage(PDFGraphicsState state, DockingPaneResolver regions, PDFCosStream imageStream)
        {
            // These are the corners of the unit square in image space. The CTM maps them to page
            // coordinates so they can be intersected with region rectangles.
            PDFPoint[] originalPoints = new PDFPoint[4]
                {
					new PDFPoint(0, 0),
					new PDFPoint(1, 0),
					new PDFPoint(1, 1),
					new PDFPoint(0, 1)
				};

            state.CTM.TransformPoints(originalPoints);
            PDFVisualImage imageObj = null;

            for (int i = 0; i < regions.ConnectResource.Count; ++i)
            {
                if ((regions.HideActivator[i] & PDFContentRedactType.Image) == 0)
                {
                    continue;
                }

                // The overlap polygon between the rectangle and the mapped image corners. When it
                // is null or empty, the image is untouched by this region.
                PDFPoint[] crossedPts = regions.ConnectResource[i].OpenIcon(originalPoints);

                if ((crossedPts == null) || (crossedPts.Length == 0))
                {
                    continue;
                }

                // Maps the overlap back into the unit square so it can be scaled to pixel indices.
                state.CTM.InverseTransformPoints(crossedPts);
                if (imageObj == null)
                {
                    // The image is decoded once at the first overlap and reused for later regions.
                    imageObj = PDFImageDecoder.GenerateContext(imageStream);
                }

                // The minimum starts at the largest index and the maximum at 0, so the first point
                // sets both.
                int minY = imageObj.Height - 1;
                int maxY = 0;
                int minX = imageObj.Width - 1;
                int maxX = 0;

                for (int j = 0; j < crossedPts.Length; ++j)
                {
                    // X scales to a column with rounding and is clamped to [0, Width-1]. At Width
                    // 101, x = 0.25 gives (int)25.5 = 25.
                    crossedPts[j].X = (int)(crossedPts[j].X * (imageObj.Width - 1) + 0.5);
                    crossedPts[j].X = (crossedPts[j].X < 0) ? 0 : ((crossedPts[j].X > (imageObj.Width - 1)) ? imageObj.Width - 1 : crossedPts[j].X);

                    // Y is flipped because pixel row 0 is the top. At Height 101, y = 0.25 gives
                    // (int)75.5 = 75.
                    crossedPts[j].Y = (int)((1.0 - crossedPts[j].Y) * (imageObj.Height - 1) + 0.5);
                    crossedPts[j].Y = (crossedPts[j].Y < 0) ? 0 : ((crossedPts[j].Y > (imageObj.Height - 1)) ? imageObj.Height - 1 : crossedPts[j].Y);

                    if ((int)crossedPts[j].X < minX)
                    {
                        minX = (int)crossedPts[j].X;
                    }

                    if ((int)crossedPts[j].X > maxX)
                    {
                        maxX = (int)crossedPts[j].X;
                    }

                    if ((int)crossedPts[j].Y < minY)
                    {
                        minY = (int)crossedPts[j].Y;
                    }

                    if ((int)crossedPts[j].Y > maxY)
                    {
                        maxY = (int)crossedPts[j].Y;
                    }
                }

                // When both diagonals of a four-point overlap span equal absolute X and Y
                // distances, the bounding box is used directly. If the box spans every pixel,
                // DisableLine is called instead of RemoveCondition.
                if (crossedPts.Length == 4)
                {
                    if ((Math.Abs(crossedPts[0].X - crossedPts[2].X) == Math.Abs(crossedPts[1].X - crossedPts[3].X))
                        && (Math.Abs(crossedPts[0].Y - crossedPts[2].Y) == Math.Abs(crossedPts[1].Y - crossedPts[3].Y)))
                    {
                        if (minX == 0 && maxX == imageObj.Width - 1 && minY == 0 && maxY == imageObj.Height - 1)
                        {
                            imageObj.DisableLine();
                            continue;
                        }

                        imageObj.RemoveCondition(minX, minY, maxX, maxY);
                        continue;
                    }
                }

                // For any other overlap, a scanline table is built with one row per pixel row from
                // minY to maxY. Each row holds the X values where polygon edges cross it.
                int[][] imageLines = new int[maxY - minY + 1][];

                int jj = 0;
                for (; jj < crossedPts.Length - 1; ++jj)
                {
                    this.TraceEdge((int)crossedPts[jj].X, (int)crossedPts[jj].Y, (int)crossedPts[jj + 1].X, (int)crossedPts[jj + 1].Y, imageLines, minY);
                }

                // This edge closes the polygon from the last point back to the first.
                this.TraceEdge((int)crossedPts[crossedPts.Length - 1].X, (int)crossedPts[crossedPts.Length - 1].Y, (int)crossedPts[0].X, (int)crossedPts[0].Y, imageLines, minY);

                for (int lineNum = 0; lineNum < imageLines.Length; ++lineNum)
                {
                    if (imageLines[lineNum] != null)
                    {
                        // Rows that no edge touched stay null and are skipped. Each filled row
                        // passes its two recorded X values and its absolute row number.
                        imageObj.SplitSymbol(imageLines[lineNum][0], imageLines[lineNum][1], lineNum + minY);
                    }
                }
            }

            if (imageObj != null)
            {
                // Images with one bit per pixel, including image masks, are handled separately
                // from other images.
                if (imageObj.IsImageMask || (imageObj.BitsPerComponent * imageObj.ColorSpace.ColorComponentCount == 1))
                {
                    string filter = imageStream.QuoteContext("/Filter", "");

                    // A CCITT filter is matched by its full name or its abbreviation. Such images
                    // are re-encoded with the CCITT encoder using BlackIs1 true, and any Predictor
                    // entry is set to null.
                    if (filter.IndexOf("CCITT") != -1 || filter.IndexOf("CCF") != -1)
                    {
                        CcittEncoder encoder = new CcittEncoder(imageObj.Width, imageObj.Height, imageObj.ImageStream, true);
                        imageStream.InternalStream = encoder.Encode();

                        imageStream[PDFNames.Filter] = PDFNames.CCITTFaxDecode;

                        PDFCosDictionary decodeParam = imageStream[PDFNames.DecodeParms] as PDFCosDictionary;

                        if (decodeParam == null)
                        {
                            decodeParam = new PDFCosDictionary();
                            imageStream[PDFNames.DecodeParms] = decodeParam;
                        }

                        decodeParam[PDFNames.BlackIs1] = PDFCosBoolean.True;
                        decodeParam[PDFNames.Predictor] = null;
                    }
                    else
                    {
                        if (imageObj.IsImageMask)
                        {
                            // An image mask that is not CCITT has its first strip bit-inverted
                            // before Flate compression.
                            byte[] k = ((PDFImageStream)imageObj.ImageStream).Strips[0];

                            for (int i = 0; i < k.Length; ++i)
                            {
                                k[i] = (byte)(~k[i]);
                            }
                        }

                        // All remaining cases store Flate-compressed pixels and null the old
                        // decode parameters, which described the previous filter.
                        imageStream.InternalStream = Filter.ConnectQueue(imageObj.ImageStream);
                        imageStream[PDFNames.Filter] = PDFNames.FlateDecode;
                        imageStream[PDFNames.DecodeParms] = null;
                    }
                }
                else
                {
                    imageStream.InternalStream = Filter.ConnectQueue(imageObj.ImageStream);
                    imageStream[PDFNames.Filter] = PDFNames.FlateDecode;
                    imageStream[PDFNames.DecodeParms] = null;
                }
            }
        }

        /// <summary>
        /// Fills the scanline table for one polygon edge. The first X recorded for a row goes to
        /// slot 0, with -1 in slot 1, and a second edge's X overwrites slot 1. Rows are indexed
        /// relative to yOffset, which is minY.
        /// </summary>
        private void TraceEdge(int x1,
                                               int y1,
                                               int x2,
                                               int y2,
                                               int[][] lines,
                                               int yOffset)
        {
            // The endpoints are swapped so the edge always runs downward in rows, with y1 <= y2.
            if (y1 > y2)
            {
                int temp = y1;
                y1 = y2;
                y2 = temp;

                temp = x1;
                x1 = x2;
                x2 = temp;
            }

            int dx, yIncr;

            // yIncr holds the direction of the X step, not a Y step.
            if ((dx = x2 - x1) > 0)
            {
                yIncr = 1;
            }
            else
            {
                yIncr = -1;
            }

            int dy; 
            int i;
            int absDx;

            // After the swap, dy can only be 0 here. A horizontal edge records just x1 in its
            // single row.
            if ((dy = y2 - y1) <= 0)
            {
                if (lines[y2 - yOffset] == null)
                {
                    lines[y2 - yOffset] = new int[2];
                    lines[y2 - yOffset][0] = x1;
                    lines[y2 - yOffset][1] = -1;
                }
                else
                {
                    lines[y2 - yOffset][1] = x1;
                }

                return;
            }

            // For a vertical edge, the loop writes rows y1 through y2-1 with the same X; from y1 =
            // 3 to y2 = 6 it writes rows 3, 4 and 5. The end row is left to the adjoining edge.
            if ((absDx = Math.Abs(dx)) == 0)
            {
                for (i = dy; i > 0; --i)
                {
                    if (lines[y1 - yOffset + dy - i] == null)
                    {
                        lines[y1 - yOffset + dy - i] = new int[2];
                        lines[y1 - yOffset + dy - i][0] = x1;
                        lines[y1 - yOffset + dy - i][1] = -1;
                    }
                    else
                    {
                        lines[y1 - yOffset + dy - i][1] = x1;
                    }
                }

                return;
            }

            // At exactly 45 degrees, X moves one pixel per row.
            if (absDx == dy)
            {
                for (i = dy; i > 0; --i)
                {
                    if (lines[y1 - yOffset + dy - i] == null)
                    {
                        lines[y1 - yOffset + dy - i] = new int[2];
                        lines[y1 - yOffset + dy - i][0] = x1;
                        lines[y1 - yOffset + dy - i][1] = -1;
                    }
                    else
                    {
                        lines[y1 - yOffset + dy - i][1] = x1;
                    }
                    x1 += yIncr;
                }

                return;
            }

            int d;

            // For a steep edge, the error term d grows by absDx each row and X steps once whenever
            // d turns positive. For dx = 2, dy = 4 the rows get x1, x1+1, x1+1, x1+2. A leftward
            // edge starts d at -dy+1 instead of 0.
            if (dy > absDx)
            {
                if (dx >= 0)
                {
                    d = 0;
                }
                else
                {
                    d = -dy + 1;
                }

                for (i = dy; i > 0; --i)
                {
                    if (lines[y1 - yOffset + dy - i] == null)
                    {
                        lines[y1 - yOffset + dy - i] = new int[2];
                        lines[y1 - yOffset + dy - i][0] = x1;
                        lines[y1 - yOffset + dy - i][1] = -1;
                    }
                    else
                    {
                        lines[y1 - yOffset + dy - i][1] = x1;
                    }

                    if ((d = d + absDx) > 0)
                    {
                        x1 += yIncr;
                        d -= dy;
                    }
                }

                return;
            }

            // For a shallow edge, X advances absDx/dy pixels every row, plus one more as the
            // remainder accumulates. For dx = 7, dy = 2 the rows get x1 and x1+4.
            int higherValue = absDx / dy;
            int lowerValue = absDx % dy;
            higherValue *= yIncr;

            if (dx >= 0)
            {
                d = 0;
            }
            else
            {
                d = -dy + 1;
            }

            for (i = dy; i > 0; --i)
            {
                if (lines[y1 - yOffset + dy - i] == null)
                {
                    lines[y1 - yOffset + dy - i] = new int[2];
                    lines[y1 - yOffset + dy - i][0] = x1;
                    lines[y1 - yOffset + dy - i][1] = -1;
                }
                else
                {
                    lines[y1 - yOffset + dy - i][1] = x1;
                }

                x1 += higherValue;

                if ((d = d + lowerValue) > 0)
                {
                    x1 += yIncr;
                    d -= dy;
                }
            }
        }

        /// <summary>
        /// Redacts a form XObject by running a nested TreeNodeManager over its decoded content,
        /// then stores the result Flate-compressed in the same stream.
        /// </summary>
        private void RedactForm(
            PDFGraphicsState state, 
            DockingPaneResolver regions, 
            PDFCosStream formStream)
        {
            PDFCosArray arr = formStream[PDFNames.Matrix] as PDFCosArray;

            if (arr != null)
            {
                // The form's /Matrix is composed into the CTM, so the nested pass tests positions
                // against the same page-space regions.
                PDFMatrix matrix = new PDFMatrix(arr.AllocateBuilder());

                // Don't modify the current TM or CTM.
                state = new PDFGraphicsState(state);
                state.CTM.Multiply(matrix);
            }

            TreeNodeManager redactor = new TreeNodeManager(state);
            // The context for the nested pass is built over the form stream, with copies of the
            // parent's three lists appended in the same order so their indices stay aligned.
            DockingPaneResolver region = new DockingPaneResolver(formStream);
            region.ConnectResource.AddRange(regions.ConnectResource);
            region.HideActivator.AddRange(regions.HideActivator);
            region.ResolveContext.AddRange(regions.ResolveContext);
            redactor.Context = region;
            redactor.AttachPane = new GARSALIX.Components.PDF4NET.Core.PDFBlockStream();
            redactor.ParseContent(formStream.DecodedStream, true, true);
            // The output is rewound so the compressor reads it from the start.
            redactor.AttachPane.Position = 0;

            formStream[PDFNames.Filter] = PDFNames.FlateDecode;
            // The old decode parameters belonged to the previous filter, so they are set to null
            // alongside the new FlateDecode filter.
            formStream[PDFNames.DecodeParms] = null;
            formStream.InternalStream = GARSALIX.Components.PDF4NET.Core.Filters.Filter.ConnectQueue(redactor.AttachPane);
        }
	}
}
