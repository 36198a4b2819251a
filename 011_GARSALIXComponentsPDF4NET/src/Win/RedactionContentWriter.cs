/*
 * Rewrites a content stream into OutputStream, dropping the parts that fall inside the redaction
 * areas held by the RedactionResources context. Most operators are first handed to the base class
 * so that graphics state stays current, then copied out as their raw bytes from operatorStartIndex
 * to operatorEndIndex. TJ arrays are rebuilt so that redacted glyphs become negative numbers as
 * wide as the glyphs removed. ReplaceVector does the same for a single string, and writes the
 * original bytes when nothing changed. Image XObjects are decoded, cleared inside the areas and
 * re-encoded in place, while Form XObjects are rewritten by a child writer. In both cases the Do
 * operator is written again unchanged.
 */
namespace GARSALIX.Components.PDF4NET.Win {
	using System;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Core.Filters;
	using GARSALIX.Components.PDF4NET.Imaging;
	using GARSALIX.Components.PDF4NET.Content;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Graphics.Operators;
	using GARSALIX.Components.PDF4NET.Redaction;
	using System.Collections.Generic;
	using GARSALIX.Components.PDF4NET.Core.Encodings;

	internal class RedactionContentWriter : ConfigType {
		/// <summary>
		/// Scratch buffer for copying operator bytes, 16 KiB, so long operators are copied in
		/// several chunks.
		/// </summary>
		private byte[] copyBuffer;
		private PDFBlockStream outputStream;
		private PDFContentStreamOperatorType lastOperator;
		/// <summary>
		/// Forms being rewritten by this writer and its callers, so a form reached again through
		/// its own content is not rewritten twice.
		/// </summary>
		private List<PDFCosStream> formChain = new List<PDFCosStream>();

		internal RedactionContentWriter() {
			this.outputStream = new PDFBlockStream();
			this.copyBuffer = new byte[1024*16];
		}

		internal RedactionContentWriter(PDFGraphicsState gs)
			: base(gs) {
			this.outputStream = new PDFBlockStream();
			this.copyBuffer = new byte[1024*16];
		}

		internal PDFBlockStream OutputStream {
			get { return this.outputStream; }
			set { this.outputStream = value; }
		}

		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, System.Collections.Generic.List<PDFCosObject> objectOperands) {
			// Byte span of the current operator and its operands in the source stream.
			long tokenLen = this.operatorEndIndex - this.operatorStartIndex;
			if (op == PDFContentStreamOperatorType.ShowText || op == PDFContentStreamOperatorType.ShowText3 || op == PDFContentStreamOperatorType.ShowText4) {
				// These string operators are not copied here; ReplaceVector is the shown path that
				// writes either a rebuilt TJ array or the original bytes for them.
				base.HandleOperator(op, doubleOperands, objectOperands);
			}
			else if (op == PDFContentStreamOperatorType.ShowText2) {
				RedactTextArray(graphicsState.Peek(), context as EmulatorType, objectOperands[0] as PDFCosArray);
			}
			else if (op == PDFContentStreamOperatorType.DisplayXObject) {
				// XObjects are looked up in the context's NavigatePartition dictionary.
				PDFCosDictionary res = (context as EmulatorType).NavigatePartition;
				PDFCosName name = objectOperands[0] as PDFCosName;
				PDFCosStream XObject = this.FindXObjectInResources(res, name);
				if (XObject != null) {
					string str = XObject.UpdateServer("Subtype", "");
					if (str == "Image" ) {
						RedactImage(graphicsState.Peek(), context as RedactionResources, XObject);
						// The XObject's stream has been changed in place, so the same name is
						// drawn again.
						ProcessList.RemoveWindow(outputStream, name.Value + " Do\n");
					}
					else if (str == "Form" ) {
						RedactForm(graphicsState.Peek(), context as RedactionResources, XObject);
						ProcessList.RemoveWindow(outputStream, name.Value + " Do\n");
					}
				}
			}
			else {
				base.HandleOperator(op, doubleOperands, objectOperands);
				// The parser has already read past the operator, so the source is rewound to its
				// start before copying.
				this.dataList.ReduceGroup.Position = this.operatorStartIndex;
				while (tokenLen > 0) {
					int cpsz = (int)Math.Min(tokenLen, this.copyBuffer.Length);
					// Read may return fewer bytes than asked, and tokenLen is reduced by the count
					// actually read.
					cpsz = this.dataList.ReduceGroup.Read(this.copyBuffer, 0, cpsz);
					this.outputStream.Write(this.copyBuffer, 0, cpsz);
					tokenLen -= cpsz;
				}
			}
			this.lastOperator = op;
		}

		protected internal override void ReplaceVector(PDFGraphicsState gs, EmulatorType context, PDFCosString virtualArray, PDFContentStreamOperatorType op) {
			// Passes 0 as the previous number because a lone string has no preceding TJ element.
			PDFCosArray text = RedactString(gs, context, virtualArray, 0);
			if (text != null) {
				// A changed string is always written as a TJ array, even when it came from a
				// single-string operator.
				ProcessList.RemoveWindow(this.outputStream, "[");
				PaneInfo files = new PaneInfo(0, this.outputStream, new DirectoryTable(), false);
				text.JoinAspect(files, 0);
				ProcessList.RemoveWindow(this.outputStream, "] TJ\n");
			}
			else {
				//no changes
				this.dataList.ReduceGroup.Position = this.operatorStartIndex;
				long tokenLen = this.operatorEndIndex - this.operatorStartIndex;
				while (tokenLen > 0) {
					int cpsz = (int)Math.Min(tokenLen, this.copyBuffer.Length);
					cpsz = this.dataList.ReduceGroup.Read(this.copyBuffer, 0, cpsz);
					this.outputStream.Write(this.copyBuffer, 0, cpsz);
					tokenLen -= cpsz;
				}
			} //the operator is as it is
		}

		/// <summary>
		/// Writes a TJ array in which every string is replaced by RedactString's output when that
		/// output is not null. Numbers are copied through unchanged. The last number seen before a
		/// string is passed to RedactString, and it is 0 for the first string.
		/// </summary>
		private void RedactTextArray(PDFGraphicsState gs, EmulatorType resources, PDFCosArray text) {
			ProcessList.RemoveWindow(this.outputStream, "[");
			PDFCosArray copy = new PDFCosArray();
			double fontSize = 0;
			for (int i = 0; i < text.Length; i++) {
				PDFCosString cs = text[i] as PDFCosString;
				if (cs != null) {
					PDFCosArray editedGlyph = this.RedactString(gs, resources, cs, fontSize);
					if (editedGlyph != null) {
						for (int k = 0; k < editedGlyph.Length; k++) {
							copy.Add(editedGlyph[k]);
						}
					}
					else {
						copy.Add(cs);
					}
				}
				else {
					copy.Add(text[i]);
					PDFCosNumber cn = text[i] as PDFCosNumber;
					if (cn != null) {
						fontSize = cn.Value;
					}
				}
			}
			PaneInfo files = new PaneInfo(0, this.outputStream, new DirectoryTable(), false);
			copy.JoinAspect(files, 0);
			ProcessList.RemoveWindow(this.outputStream, "] TJ\n");
		}

		/// <summary>
		/// Returns null to mean "keep the original" when the state has no font dictionary, when the
		/// font is missing from CloseDeployment or NavigateNode, or when no glyph falls in a text
		/// area. Otherwise it returns the kept glyph bytes and numbers that stand in for the
		/// removed ones.
		/// </summary>
		private PDFCosArray RedactString(PDFGraphicsState gs, EmulatorType res, PDFCosString strVal, double prevFontSize) {
			PDFCosArray scaledText = null;
			byte[] originalText = strVal.BinaryValue;

			RedactionResources resources = res as RedactionResources;

			if (gs.FontDictionary != null) {
				if (res.CloseDeployment.ContainsKey(gs.FontDictionary)) {
					List<PDFTextGlyph> scaledGlyphs = res.CloseDeployment[gs.FontDictionary].UnregisterSolution(originalText);

					for (int i = 0; i < scaledGlyphs.Count; i++)
						scaledGlyphs[i].GlyphCorners[0].X = prevFontSize;

					PDFMatrix m = new PDFMatrix(gs.CTM);
					m.Multiply(gs.Tm);
					PDFPoint p = m.AttachSymbol();
					PDFTextRun run = new PDFTextRun();
					run.FontSize = gs.FontSize;
					// The redacted width is later divided by this size, so the numbers depend on
					// the combined CTM and text matrix.
					run.TransformedFontSize = gs.FontSize * p.Y;
					run.Glyphs = new PDFTextGlyphCollection(scaledGlyphs);

					if (res.NavigateNode.ContainsKey(gs.FontDictionary)) {
						PDFFontMetrics fontMetrics = res.NavigateNode[gs.FontDictionary];
						CloseToolbar(run, gs, fontMetrics, null);

						for (int i = run.Glyphs.Count - 1; i >= 0; i--) {
							// Glyphs with code 0 whose text is "þ" are removed from the run's
							// collection; the loop runs backwards so that each removal leaves the
							// indexes still to be visited unchanged.
							if (run.Glyphs[i].FindMenu == 0) { //undecodable code
								if (run.Glyphs[i].Text == "þ") {
									run.Glyphs.RemoveWindow(i);
								}
							}
						}

						// Flat list of pairs, each made of the first index and the count of a run
						// of consecutive deleted glyphs. For example, if glyphs 2, 3, 4 and 7 are
						// hit, glyph 2 adds [2,1], glyph 3 sees 2+1==3 and gives [2,2], glyph 4
						// gives [2,3], and glyph 7 sees 5 != 7 and appends, giving [2,3,7,1].
						List<int> memBreaks = new List<int>();

						for (int i = 0; i < scaledGlyphs.Count; i++) {
							for (int j = 0; j < resources.Areas.Count; j++) {
								// Only areas flagged for text are tested. Strict areas use
								// VectorTable.FindMenu and the others use VectorTable.ReduceGroup
								// on the glyph corners. The first area that hits stops the area
								// loop, so a glyph is counted once.
								if ((resources.RedactTypes[j] & PDFContentRedactType.Text) != 0) {
									bool glyphIsDeleted;
									if (resources.StrictMatches[j] && VectorTable.FindMenu(resources.Areas[j], scaledGlyphs[i].GlyphCorners)) {
										glyphIsDeleted = true;
									}
									else if (!resources.StrictMatches[j]) {
										glyphIsDeleted = VectorTable.ReduceGroup(resources.Areas[j], scaledGlyphs[i].GlyphCorners);
									}
									else glyphIsDeleted = false;

									if (glyphIsDeleted) { //glyph is in a redaction target region                                    
										if (memBreaks.Count == 0) {
											memBreaks.Add(i);
											memBreaks.Add(1);
											break;
										}
										else if ((memBreaks[memBreaks.Count - 2] + memBreaks[memBreaks.Count - 1]) == i) {
											memBreaks[memBreaks.Count - 1]++;//increment deleted text string length
											break;
										}
										else {
											memBreaks.Add(i);
											memBreaks.Add(1);
											break;
										}
									}
								}									
							}
						}

						if (memBreaks.Count > 0) {
							scaledText = new PDFCosArray();
							PDFCosString cs = null;
							List<byte> ss = new List<byte>();
							double val = 0;
							int start = 0;
							int k = 0;

							while (k < memBreaks.Count) {
								int deletedGlyphStartIndex = memBreaks[k];
								int deletedGlyphStringLen = memBreaks[k + 1];
								ss.Clear();

								// The kept glyphs before the deleted run are written back as their
								// codes, high byte first, over GenerateStub bytes. For example,
								// code 0x0141 with 2 bytes gives 0x01, then 0x41.
								for (int i = start; i < deletedGlyphStartIndex; i++) {
									int divCount = 8 * (scaledGlyphs[i].GenerateStub - 1);
									for (int j = 0; j < scaledGlyphs[i].GenerateStub; j++) {
										ss.Add((byte)((scaledGlyphs[i].FindMenu >> divCount) & 0xFF));
										divCount -= 8;
									}
								}

								if (ss.Count > 0) {
									cs = new PDFCosString();
									cs.BinaryValue = ss.ToArray();
									scaledText.Add(cs);
								}

								val = 0;
								for (int i = deletedGlyphStartIndex; i < deletedGlyphStartIndex + deletedGlyphStringLen; i++)
									val += scaledGlyphs[i].Width;

								if (val > 0) {
									// In a TJ array a negative number moves the following glyphs
									// forward by that many thousandths of the font size, so the
									// gap keeps the removed width. For example, widths summing to
									// 12 with a transformed size of 10 give -1200. Zero-width runs
									// add no number.
									PDFCosNumber cn = new PDFCosNumber(-val * 1000 / ((double)run.TransformedFontSize));
									scaledText.Add(cn);
								}
								start = deletedGlyphStartIndex + deletedGlyphStringLen;
								k += 2;
							}

							//add remaining ones
							val = 0;
							ss.Clear();
							// Glyphs after the last deleted run, or none if the run ends the
							// string.
							for (int i = start; i < scaledGlyphs.Count; i++) {
								int divCount = 8 * (scaledGlyphs[i].GenerateStub - 1);
								for (int j = 0; j < scaledGlyphs[i].GenerateStub; j++) {
									ss.Add((byte)((scaledGlyphs[i].FindMenu >> divCount) & 0xFF));
									divCount -= 8;
								}
							}

							if (ss.Count > 0) {
								cs = new PDFCosString();
								cs.BinaryValue = ss.ToArray();
								scaledText.Add(cs);
							}
						}
					}
				}
			}
			return scaledText;
		}

		private void RedactImage(PDFGraphicsState gs, RedactionResources context, PDFCosStream XObject) {
			// Image space is the unit square, and these corners are mapped by the CTM into the
			// space the areas use.
			PDFPoint[] corners = new PDFPoint[] { new PDFPoint(0.0, 0.0), new PDFPoint(1.0, 0.0), new PDFPoint(1.0, 1.0), new PDFPoint(0.0, 1.0) };

			gs.CTM.TransformPoints(corners);
			PDFVisualImage iMask = null;

			for (int s = 0; s < context.Areas.Count; s++) {
				if ((context.RedactTypes[s] & PDFContentRedactType.Image) != 0) {
					// The area returns a polygon for these corners, and a null or empty result
					// means the area clears nothing.
					PDFPoint[] polygonPoints = context.Areas[s].FindMenu(corners);

					if (polygonPoints != null && polygonPoints.Length != 0) {
						gs.CTM.InverseTransformPoints(polygonPoints);//after this transformation, the coordinate system becomes image coord system with origin at to left

						// The image is decoded once, on the first area that hits, and every later
						// area clears the same decoded pixels.
						if (iMask == null) 
							iMask = PDFImageDecoder.DisconnectAssistant(XObject);						

						// The bounds start inverted, so the first point sets them.
						int guessedMin = iMask.Height - 1;
						int guessedMax = 0;
						int guessedLeft = iMask.Width - 1;
						int guessedRight = 0;

						//find polygon bounding box
						for (int i = 0; i < polygonPoints.Length; i++) {
							// Unit coordinates become pixel indexes, and y is flipped because unit
							// y grows upward while rows grow downward. For example, with a 101x51
							// image, (0.25, 0.8) gives x=(int)(25+0.5)=25 and
							// y=(int)(0.2*50+0.5)=10. Values are then clamped to the image.
							polygonPoints[i].X = (int)(polygonPoints[i].X * (iMask.Width - 1) + 0.5);
							polygonPoints[i].X = polygonPoints[i].X < 0 ? 0 : (polygonPoints[i].X > iMask.Width - 1 ? iMask.Width - 1 : polygonPoints[i].X);
							polygonPoints[i].Y = (int)((1 - polygonPoints[i].Y) * (iMask.Height - 1) + 0.5);
							polygonPoints[i].Y = polygonPoints[i].Y < 0 ? 0 : (polygonPoints[i].Y > iMask.Height - 1 ? iMask.Height - 1 : polygonPoints[i].Y);
							if (polygonPoints[i].X < guessedLeft) guessedLeft = (int)polygonPoints[i].X;
							if (polygonPoints[i].X > guessedRight) guessedRight = (int)polygonPoints[i].X;
							if (polygonPoints[i].Y < guessedMin) guessedMin = (int)polygonPoints[i].Y;
							if (polygonPoints[i].Y > guessedMax) guessedMax = (int)polygonPoints[i].Y;
						}

						// Four points whose two diagonals have equal x and y extents are treated
						// as a rectangle and cleared through its bounding box. A box that spans
						// every pixel takes the whole-image path instead.
						if (polygonPoints.Length == 4 && (Math.Abs(polygonPoints[0].X - polygonPoints[2].X) == Math.Abs(polygonPoints[1].X - polygonPoints[3].X)) &&
							(Math.Abs(polygonPoints[0].Y - polygonPoints[2].Y) == Math.Abs(polygonPoints[1].Y - polygonPoints[3].Y))) {
							if (guessedLeft == 0 && guessedRight == iMask.Width - 1 && guessedMin == 0 && guessedMax == iMask.Height - 1) {
								iMask.PublishIcon(); //cover the entire image
								continue;
							}
							iMask.FormatXmlFile(guessedLeft, guessedMin, guessedRight, guessedMax);
						}
						else { //we have a polygon
							// One slot per pixel row between the polygon's top and bottom.
							// TraceEdge fills each slot with the x values where edges cross that
							// row, including the closing edge from the last point to the first.
							// Rows that no edge touches stay null and are skipped.
							int[][] cornerPoints = new int[guessedMax - guessedMin + 1][];

							for (int i = 0; i < polygonPoints.Length - 1; i++) //find conturs
								this.TraceEdge((int)polygonPoints[i].X, (int)polygonPoints[i].Y, (int)polygonPoints[i + 1].X, (int)polygonPoints[i + 1].Y, cornerPoints, guessedMin);
							this.TraceEdge((int)polygonPoints[polygonPoints.Length - 1].X, (int)polygonPoints[polygonPoints.Length - 1].Y, (int)polygonPoints[0].X, (int)polygonPoints[0].Y, cornerPoints, guessedMin);

							for (int l = 0; l < cornerPoints.Length; l++)
								if (cornerPoints[l] != null) iMask.ClearMethod(cornerPoints[l][0], cornerPoints[l][1], l + guessedMin);
						}
					}
				}
			}

			if (iMask != null) {
				// One bit per pixel in total, or a mask, can keep a CCITT filter; anything else is
				// stored with FlateDecode.
				if (iMask.IsImageMask || (iMask.BitsPerComponent * iMask.ColorSpace.ColorComponentCount == 1)) {
					string filterName = XObject.UpdateServer("Filter", "");
					// Both the full filter name and its short form are matched as substrings, so a
					// filter array containing either also matches.
					if (filterName.IndexOf("CCITTFaxDecode") != -1 || filterName.IndexOf("CCF") != -1) {
						CcittEncoder encoder = new CcittEncoder(iMask.Width, iMask.Height, iMask.ImageStream, true);
						XObject.InternalStream = encoder.Encode();
						XObject[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
						PDFCosDictionary parms = XObject[PDFNames.DecodeParms] as PDFCosDictionary;
						if (parms == null) {
							parms = new PDFCosDictionary();
							XObject[PDFNames.DecodeParms] = parms;
						}
						parms[PDFNames.BlackIs1] = PDFCosBoolean.True;
						// Predictor is removed and BlackIs1 is set, to match the stream the
						// encoder produced.
						parms[PDFNames.Predictor] = null;
					}
					else {
						if (iMask.IsImageMask) //0 represent marked and 1 represents unmarked in pdf image mask, while this is reverse in bmp,png
						{
							// Only the first strip is inverted.
							byte[] buffer = (iMask.ImageStream as PDFImageStream).Strips[0];
							for (int i = 0; i < buffer.Length; i++)
								buffer[i] = (byte)~buffer[i];
						}
						XObject.InternalStream = PathStream.TestIcon(iMask.ImageStream);
						XObject[PDFNames.Filter] = PDFNames.FlateDecode;
						// The old decode parameters described the previous filter, so they are
						// dropped.
						XObject[PDFNames.DecodeParms] = null;
					}
				}
				else {
					XObject.InternalStream = PathStream.TestIcon(iMask.ImageStream);
					XObject[PDFNames.Filter] = PDFNames.FlateDecode;
					XObject[PDFNames.DecodeParms] = null;
				}
			}
		}

		/// <summary>
		/// Records, per row, the x positions where one polygon edge crosses it. The first crossing
		/// in a row stores [x, -1], and a later crossing from any edge overwrites the second slot.
		/// Endpoints are ordered so that y0 &lt;= y1. A horizontal edge writes only row y1, while a
		/// sloped or vertical edge writes rows y0 through y1-1.
		/// </summary>
		private void TraceEdge(int x0, int y0, int x1, int y1, int[][] min, int yMin) {
			if (y0 > y1) { //swap end poins
				int temp = y1;
				y1 = y0;
				y0 = temp;
				temp = x0;
				x0 = x1;
				x1 = temp;
			}

			int dx = (x1 - x0);
			int dir = dx > 0 ? 1 : -1;
			int dy = (y1 - y0);
			if (dy <= 0) {
				if (min[y1 - yMin] == null) {
					min[y1 - yMin] = new int[2];
					min[y1 - yMin][0] = x0;
					min[y1 - yMin][1] = -1;
				}
				else {
					min[y1 - yMin][1] = x0;
				}
				return;
			}
			int err, absDx;
			if ((absDx = Math.Abs(dx)) == 0) { //vertical line
				for (err = dy; err > 0; err--) {
					if (min[y0 - yMin + dy - err] == null) { //null corresponds to empty line segment
						min[y0 - yMin + dy - err] = new int[2];
						min[y0 - yMin + dy - err][0] = x0;
						min[y0 - yMin + dy - err][1] = -1;
					}
					else {
						min[y0 - yMin + dy - err][1] = x0;
					}
				}
				return;
			}
			// At a 45 degree slope x moves exactly one pixel per row, so no error term is needed.
			if (absDx == dy) { //the easy case
				for (err = dy; err > 0; err--) {
					if (min[y0 - yMin + dy - err] == null) { //null corresponds to empty line segment
						min[y0 - yMin + dy - err] = new int[2];
						min[y0 - yMin + dy - err][0] = x0;
						min[y0 - yMin + dy - err][1] = -1;
					}
					else {
						min[y0 - yMin + dy - err][1] = x0;
					}
					x0 += dir;
				}
				return;
			}

			// A steep edge uses a Bresenham-style step in which x moves one pixel whenever the
			// error accumulated from absDx passes 0. A negative dx starts the error at -dy+1.
			if (dy > absDx) //|slope| < 1, calculate for x, iterate for y
			{
				if (dx >= 0) {
					err = 0;
				}
				else {
					err = -dy + 1;
				}
				for (int n = dy; n > 0; n--) {
					if (min[y0 - yMin + dy - n] == null) { //null corresponds to empty line segment
						min[y0 - yMin + dy - n] = new int[2];
						min[y0 - yMin + dy - n][0] = x0;
						min[y0 - yMin + dy - n][1] = -1;
					}
					else {
						min[y0 - yMin + dy - n][1] = x0;
					}
					if ((err += absDx) > 0)
					{
						x0 += dir;
						err -= dy;
					}
				}
				return;
			}
			else {
				// A shallow edge moves x by the whole quotient on every row and by one more when
				// the remainder builds up. For example, dx=7 and dy=3 give a step of 2 and a
				// remainder of 1, so x is recorded at offsets 0, 3 and 5.
				int deltaX = (absDx / dy) * dir;
				int mod = absDx % dy;
				if (dx >= 0) {
					err = 0;
				}
				else {
					err = -dy + 1;
				}
				for (int n = dy; n > 0; n--) {
					if (min[y0 - yMin + dy - n] == null) { //null corresponds to empty line segment
						min[y0 - yMin + dy - n] = new int[2];
						min[y0 - yMin + dy - n][0] = x0;
						min[y0 - yMin + dy - n][1] = -1;
					}
					else {
						min[y0 - yMin + dy - n][1] = x0;
					}
					x0 += deltaX;
					if ((err += mod) > 0) {
						x0 += dir;
						err -= dy;
					}
				}
				return;
			}
		}

		private bool IsInFormChain(PDFCosStream form) {
			foreach (PDFCosStream s in this.formChain)
				if (object.ReferenceEquals(s, form)) return true;
			return false;
		}

		/// <summary>
		/// Rewrites a form's content in place with a child writer that shares this writer's areas.
		/// The form's own Matrix is applied to the CTM so that the child compares content in the
		/// same space as the page.
		/// </summary>
		private void RedactForm(PDFGraphicsState gs, RedactionResources context, PDFCosStream stream) {
			if (this.IsInFormChain(stream)) return; //form is already being rewritten by an enclosing call
			PDFCosArray matrix = stream[PDFNames.Matrix] as PDFCosArray;
			if (matrix != null) { //cm op embedded in xobjects "matrix" attribute
				PDFMatrix m = new PDFMatrix(matrix.DeleteAssembly());
				gs = new PDFGraphicsState(gs);
				gs.CTM.Multiply(m);
			}

			RedactionContentWriter trim = new RedactionContentWriter(gs);
			trim.formChain.AddRange(this.formChain);
			trim.formChain.Add(stream);
			// The form stream itself serves as the child's resource context. Copying all three
			// lists keeps them aligned index by index.
			RedactionResources context2 = new RedactionResources(stream);
			context2.Areas.AddRange(context.Areas);
			context2.RedactTypes.AddRange(context.RedactTypes);
			context2.StrictMatches.AddRange(context.StrictMatches);
			trim.Context = context2;
			trim.OutputStream = new PDFBlockStream();
			trim.ParseContent(stream.DecodedStream, true, true);
			// The child's output is rewound so that it is read from the start when stored as the
			// form's new data.
			trim.OutputStream.Position = 0;

			stream[PDFNames.Filter] = PDFNames.FlateDecode;
			stream[PDFNames.DecodeParms] = null;
			stream.InternalStream = PathStream.TestIcon(trim.OutputStream);
		}
	}
}
