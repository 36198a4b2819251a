/*
 * Rewrites a PDF content stream one operator at a time into _output, so that content inside the
 * redaction areas held by a NodeType context is removed. Operators that are not rewritten are
 * copied byte for byte from the source stream. Text strings are decoded into glyphs. Glyphs hit by
 * an area are dropped and replaced by a negative array number of the same width, so the glyphs
 * after them keep their positions. Image XObjects are decoded, their covered pixels are changed
 * through PDFVisualImage calls, and the stream is re-encoded in place. Form XObjects are parsed by
 * a nested MemoryDesigner that shares the area lists and writes a new content stream back into the
 * form.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Redaction;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Relies on the base parser to keep operatorStartIndex and operatorEndIndex as source offsets
	/// of the current operator. Every copy path rewinds lastUrl.ToggleFunction to
	/// operatorStartIndex and reads that span into _output.
	/// </summary>
	internal class MemoryDesigner : RegistryDictionary
	{
		PDFContentStreamOperatorType _prevOp;

		/// <summary>
		/// A reused 16 KB chunk buffer. A long operator, such as an inline image, is copied in
		/// pieces of at most this size instead of being read whole.
		/// </summary>
		byte[] _buffer;
		PDFBlockStream _output;

		/// <summary>
		/// RedactForm uses this to give a nested instance a fresh output stream and to read it back
		/// after parsing.
		/// </summary>
		internal PDFBlockStream IncreaseConnection
		{
			get { return _output; }
			set { _output = value; }
		}

		/// <summary>
		/// The output starts as an empty PDFBlockStream, and the container is bound through
		/// UpdateTreeNode before any operator is handled.
		/// </summary>
		internal MemoryDesigner(PDFContentStreamContainer context, byte[] ctmTable) : base(ctmTable)
		{
			UpdateTreeNode(context);

			_output = new PDFBlockStream();
			_buffer = new byte[16384];
		}

		/// <summary>
		/// Used by RedactForm with a graphics state whose CTM may already include the form's
		/// Matrix, so hit tests inside the form run in page space.
		/// </summary>
		internal MemoryDesigner(PDFContentStreamContainer context, PDFGraphicsState gs, byte[] taskID) : base(context, gs, -1, taskID)
		{
			_output = new PDFBlockStream();
			_buffer = new byte[16384];
		}

		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
			// Taken from the indices before the base handler runs. The BeginImage branch
			// recomputes it from where the base left the source stream.
			long opLength = operatorEndIndex - operatorStartIndex;
			// These single-string operators copy no bytes in this branch. HideNode is the override
			// that writes text output for one string together with its operator type.
			if (op == PDFContentStreamOperatorType.ShowText ||
				op == PDFContentStreamOperatorType.ShowText3 || op == PDFContentStreamOperatorType.ShowText4)
			{
				base.HandleOperator(op, doubleOperands, objectOperands);
			}
			else if (op == PDFContentStreamOperatorType.ShowText2)
			{
				// The array in operand 0 is always rebuilt and written by Redact, even when no
				// glyph is hit, so the original bytes are not copied.
				Redact(graphicsState.Peek(), context as FunctionTable, (objectOperands[0] as PDFCosArray));
			}
			else if (op == PDFContentStreamOperatorType.DisplayXObject)
			{
				// The XObject is looked up by name in the resources of the current context.
				PDFCosDictionary xObjectTable = (context as FunctionTable).DeleteToolbar;
				PDFCosName xObjectName = (objectOperands[0] as PDFCosName);
				PDFCosStream xObject = PDFContentStreamContainer.SelectMenuItem
				   (xObjectTable
				, PDFNames.XObject, xObjectName) as PDFCosStream;
				if (xObject != null)
				{
					// Only the two compared subtypes are rewritten. For both, the stream is
					// changed in place, and then the XObject name is written again with a fixed
					// suffix.
					string subtype = xObject.UpdateDevice(TreeNodeStack.SortEmulator(484), "");
					if (subtype == TreeNodeStack.SortEmulator(12906))
					{
						RedactImage(graphicsState.Peek(), context as NodeType, xObject);
						ToolboxService.SortEmulator(_output, xObjectName.Value + TreeNodeStack.SortEmulator(22919));
					}
					else if (subtype == TreeNodeStack.SortEmulator(13969))
					{
						RedactForm(graphicsState.Peek(), context as NodeType, xObject);
						ToolboxService.SortEmulator(_output, xObjectName.Value + TreeNodeStack.SortEmulator(22919));
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.BeginImage)
			{
				base.HandleOperator(op, doubleOperands, objectOperands);

				// The base handler has read the inline image data, so the stream position marks
				// its real end. The whole operator, image data included, is copied unchanged.
				operatorEndIndex = lastUrl.ToggleFunction.Position;
				lastUrl.ToggleFunction.Position = operatorStartIndex;
				opLength = operatorEndIndex - operatorStartIndex;
				while (opLength > 0)
				{
					int readCount = (int)Math.Min(opLength, _buffer.Length);
					readCount = lastUrl.ToggleFunction.Read(_buffer, 0, readCount);
					_output.Write(_buffer, 0, readCount);
					opLength -= readCount;
				}
			}
			else
			{
				base.HandleOperator(op, doubleOperands, objectOperands);
				// Rewinds after the base handler, which may have moved the stream. opLength still
				// holds the operator's recorded length.
				lastUrl.ToggleFunction.Position = operatorStartIndex;
				while (opLength > 0)
				{
					int readCount = (int)Math.Min(opLength, _buffer.Length);
					readCount = lastUrl.ToggleFunction.Read(_buffer, 0, readCount);
					_output.Write(_buffer, 0, readCount);
					opLength -= readCount;
				}
			}

			_prevOp = op;
		}

		/// <summary>
		/// Writes a replacement for a single-string show operator. If RedactText hits no glyph, it
		/// falls back to copying the original operator bytes.
		/// </summary>
		protected internal override void HideNode(PDFGraphicsState gs, FunctionTable resources, PDFCosString text, PDFContentStreamOperatorType op, int user)
		{
			// Passes 0 because a lone string has no array number in front of it.
			PDFCosArray result = RedactText(gs, resources, text, 0.0);
			if (result != null)
			{
				// A TJ array does not move to the next line as ' and " do, nor set the spacings as " does.
				ToolboxService.SortEmulator(_output, "\n");
				if (op == PDFContentStreamOperatorType.ShowText4)
				{
					// Word spacing is written first, then character spacing, both taken from gs.
					PageHelper.RegisterView(_output, gs.WordSpacing);
					PageHelper.PrintSolution(_output, gs.CharacterSpacing);
				}
				// ShowText3 and ShowText4 both get T* before the array, so the replacement keeps
				// the line move of the operator it replaces.
				if (op != PDFContentStreamOperatorType.ShowText)
					ToolboxService.SortEmulator(_output, "T*\n");
				result.SaveDirectory(new MethodSite(0, _output,
					new BookmarkQueue(), false), 0);
				ToolboxService.SortEmulator(_output, TreeNodeStack.SortEmulator(22928));
			}
			else
			{
				// No glyph was redacted, so the original bytes of the operator are copied as they
				// are.
				lastUrl.ToggleFunction.Position = operatorStartIndex;
				long length = operatorEndIndex - operatorStartIndex;
				while (length > 0)
				{
					int readCount = (int)Math.Min(length, _buffer.Length);
					readCount = lastUrl.ToggleFunction.Read(_buffer, 0, readCount);
					_output.Write(_buffer, 0, readCount);
					length -= readCount;
				}
			}
		}

		/// <summary>
		/// Rebuilds an array operand. Each string is either split around its redacted glyphs or
		/// kept as is. Numbers and other items are copied in order.
		/// </summary>
		private void Redact(PDFGraphicsState gs, FunctionTable resources, PDFCosArray cosArray)
		{
			ToolboxService.SortEmulator(_output, TreeNodeStack.SortEmulator(22935));

			PDFCosArray newArray = new PDFCosArray();

			// Holds the last number seen before a string. It is not reset after a string, so for
			// [(a) -200 (b) (c)] the call for (a) gets 0 and the calls for (b) and (c) both get
			// -200.
			double lastNum = 0.0;
			for (int i = 0; i < cosArray.Length; i++)
			{
				PDFCosString cosText = (cosArray[i] as PDFCosString);
				if (cosText != null)
				{
					PDFCosArray result = RedactText(gs, resources, cosText, lastNum);
					if (result != null)
					{
						for (int j = 0; j < result.Length; j++)
						{
							newArray.Add(result[j]);
						}
					}
					else
					{
						newArray.Add(cosText);
					}
				}
				else
				{
					newArray.Add(cosArray[i]);

					PDFCosNumber cosNum = (cosArray[i] as PDFCosNumber);
					if (cosNum != null)
					{
						lastNum = cosNum.Value;
					}
				}
			}

			// The rebuilt array is written between fixed prefix and suffix strings.
			newArray.SaveDirectory(new MethodSite(0, _output,
				new BookmarkQueue(), false), 0);
			ToolboxService.SortEmulator(_output, TreeNodeStack.SortEmulator(22928));
		}

		/// <summary>
		/// Returns null when the font has no OrderNetwork entry, when it has no metrics in
		/// SearchAssembly, or when no glyph is hit. Callers then keep the original string.
		/// </summary>
		private PDFCosArray RedactText(PDFGraphicsState gs, FunctionTable resources, PDFCosString text, double lastNum)
		{
			PDFCosArray result = null;
			byte[] textBytes = text.BinaryValue;

			NodeType redactResources = (resources as NodeType);
			if (gs.FontDictionary != null)
			{
				if (resources.OrderNetwork.ContainsKey(gs.FontDictionary))
				{
					List<PDFTextGlyph> glyphs = resources.OrderNetwork[gs.FontDictionary].FindProject(textBytes);
					for (int i = 0; i < glyphs.Count; i++)
					{
						// Before layout, the first corner X of every glyph is set to lastNum.
						glyphs[i].GlyphCorners[0].X = lastNum;
					}

					// The text space to device scale comes from CTM × Tm. Its Y factor scales the
					// font size given to the run.
					PDFMatrix charMatrix = new PDFMatrix(gs.CTM);
					charMatrix.Multiply(gs.Tm);
					PDFPoint offset = charMatrix.GetScaleFactor();

					PDFTextRun run = new PDFTextRun(contentStreamContainer);
					run.FontSize = gs.FontSize;
					run.Glyphs = new PDFTextGlyphCollection(glyphs);

					if (resources.SearchAssembly.ContainsKey(gs.FontDictionary))
					{
						PDFFontMetrics fm = resources.SearchAssembly[gs.FontDictionary];

						double spaceWidth = fm.SpaceWidth;
						// Uses 128 when the metrics report no space width, or when the text
						// rendering mode is NoFillNoStrokeText.
						if (spaceWidth == 0 || gs.TextRenderingMode == PDFTextRenderingMode.NoFillNoStrokeText)
						{
							spaceWidth = 128;
						}

						run.SearchAssembly(gs.FontSize * offset.Y, spaceWidth);

						// The hit tests below read GlyphCorners and Width of each glyph after this
						// call.
						BatchBuildDevice(run, gs, fm, null);

						// Walks backwards, so removing glyph i does not shift the indices that are
						// still to be visited.
						for (int i = run.Glyphs.Count - 1; i >= 0; i--)
						{
							if (run.Glyphs[i].AddBuilder == 0)
							{
								if (run.Glyphs[i].Text == TreeNodeStack.SortEmulator(17285))
								{
									run.Glyphs.SortEmulator(i);
								}
							}
						}

						// Apply redaction	
						List<int> intervals = new List<int>();
						for (int i = 0; i < glyphs.Count; i++)
						{
							for (int j = 0; j < redactResources.CleanProcess.Count; j++)
							{
								// Areas without the Text flag in their InsertDisk entry are
								// skipped.
								if ((redactResources.InsertDisk[j] & PDFContentRedactType.Text) == PDFContentRedactType.Text)
								{
									bool redact;
									// When the area's TestPartition flag is set, SaveConfig must
									// accept the corners. When it is clear, ToggleFunction alone
									// decides.
									if (redactResources.TestPartition[j]
										&& PageHelper.SaveConfig(redactResources.CleanProcess[j], glyphs[i].GlyphCorners))
									{
										redact = true;
									}
									else if (!redactResources.TestPartition[j])
									{
										redact = PageHelper.ToggleFunction(redactResources.CleanProcess[j], glyphs[i].GlyphCorners);
									}
									else
									{
										redact = false;
									}

									// Hits are stored as (start, count) pairs, and consecutive
									// glyphs are merged. Hits at 2, 3, 4 and 7 give [2, 3, 7, 1].
									if (redact)
									{
										if (intervals.Count == 0)
										{
											intervals.Add(i);
											intervals.Add(1);
										}
										else
										{
											int k = intervals.Count;
											if (intervals[k - 2] + intervals[k - 1] == i)
											{
												intervals[k - 1]++;
											}
											else
											{
												intervals.Add(i);
												intervals.Add(1);
											}
										}

										// Stops at the first area that hits, so a glyph is counted
										// once.
										break;
									}
								}
							}
						}

						if (intervals.Count > 0)
						{
							result = new PDFCosArray();

							PDFCosString tempCosString = null;
							List<byte> bytesList = new List<byte>();
							double preWidth = 0.0;
							int preIndex = 0;
							for (int k = 0; k < intervals.Count; k += 2)
							{
								int sIndex = intervals[k];
								int count = intervals[k + 1];
								bytesList.Clear();

								// Add bytes
								for (int l = preIndex; l < sIndex; l++)
								{
									// Each kept glyph code is written as CleanMemory bytes, high
									// byte first. With CleanMemory 2 and AddBuilder 0x0102, this
									// gives 0x01 and then 0x02.
									int bits = (glyphs[l].CleanMemory - 1) * 8;
									for (int m = 0; m < glyphs[l].CleanMemory; m++)
									{
										bytesList.Add((byte)((glyphs[l].AddBuilder >> bits) & 0xff));
										bits -= 8;
									}
								}
								if (bytesList.Count > 0)
								{
									tempCosString = new PDFCosString();
									tempCosString.BinaryValue = bytesList.ToArray();
									result.Add(tempCosString);
								}

								// Calculate width
								preWidth = 0.0;
								for (int l = sIndex; l < sIndex + count; l++)
								{
									preWidth += glyphs[l].Width;
								}
								// Add kerning
								if (preWidth > 0.0)
								{
									// Following PDF array rules, a negative number moves the text
									// position forward. A removed width of 6 with
									// TransformedFontSize 12 gives -500, which skips the same 6
									// units.
									PDFCosNumber cosNum = new PDFCosNumber(-preWidth * 1000 /
										run.TransformedFontSize);
									result.Add(cosNum);
								}

								// The next kept run starts right after the redacted interval.
								preIndex = sIndex + count;
							}

							preWidth = 0.0;
							bytesList.Clear();
							// Glyphs after the last interval are written as a final string, if
							// there are any.
							for (int l = preIndex; l < glyphs.Count; l++)
							{
								int bits = (glyphs[l].CleanMemory - 1) * 8;
								for (int m = 0; m < glyphs[l].CleanMemory; m++)
								{
									bytesList.Add((byte)((glyphs[l].AddBuilder >> bits) & 0xff));
									bits -= 8;
								}
							}

							if (bytesList.Count > 0)
							{
								tempCosString = new PDFCosString();
								tempCosString.BinaryValue = bytesList.ToArray();
								result.Add(tempCosString);
							}
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Changes the pixels of an image XObject under every area flagged for images, then
		/// re-encodes the stream in place. Nothing changes if no area intersects the image.
		/// </summary>
		private void RedactImage(PDFGraphicsState gs, NodeType redactResources, PDFCosStream cosStream)
		{
			// An image fills the unit square of its own space. The CTM maps these corners onto the
			// page for the intersection test.
			PDFPoint[] points = new PDFPoint[] {
				new PDFPoint(0,0), 
				new PDFPoint(1,0), 
				new PDFPoint(1,1), 
				new PDFPoint(0,1)
			};
			gs.CTM.TransformPoints(points);

			PDFVisualImage im = null;
			for (int i = 0; i < redactResources.CleanProcess.Count; i++)
			{
				if ((redactResources.InsertDisk[i] & PDFContentRedactType.Image) == PDFContentRedactType.Image)
				{
					PDFPoint[] intersections = redactResources.CleanProcess[i].SaveConfig(points);
					if (intersections != null && intersections.Length > 0)
					{
						// The intersection polygon is mapped back into unit image space.
						gs.CTM.InverseTransformPoints(intersections);

						if (im == null)
						{
							// The image is decoded only once, at the first hit, and later areas
							// change the same decoded image.
							im = PDFImageDecoder.ShowPane(cosStream);
						}

						// The bounds start inverted, so the first point sets them.
						int yMin = im.Height - 1; // min
						int yMax = 0; // max
						int xMin = im.Width - 1; // min
						int xMax = 0; // max
						// Scales each point to pixels, rounds it, clamps it, and flips Y, because
						// image rows run top-down. With Width 101, X 0.5 becomes 50. With Height
						// 101, Y 0.25 becomes 75.
						for (int j = 0; j < intersections.Length; j++)
						{
							// scale to im
							intersections[j].X = (int)(intersections[j].X * (im.Width - 1) + 0.5);
							intersections[j].X = (intersections[j].X < 0) ? 0 :
								(intersections[j].X > (im.Width - 1)) ? (im.Width - 1) : intersections[j].X;
							intersections[j].Y = (int)((1 - intersections[j].Y) * (im.Height - 1) + 0.5);
							intersections[j].Y = (intersections[j].Y < 0) ? 0 :
								(intersections[j].Y > (im.Height - 1)) ? (im.Height - 1) : intersections[j].Y;

							if (intersections[j].X < xMin)
								xMin = (int)intersections[j].X;
							if (intersections[j].X > xMax)
								xMax = (int)intersections[j].X;

							if (intersections[j].Y < yMin)
								yMin = (int)intersections[j].Y;
							if (intersections[j].Y > yMax)
								yMax = (int)intersections[j].Y;
						}

						// For a four-point polygon whose opposite corners span equal X and Y
						// distances, the bounding box is used directly. A box covering the whole
						// image calls ReplaceBuilder instead.
						if (intersections.Length == 4)
						{
							// horizonal
							if (Math.Abs(intersections[0].X - intersections[2].X) ==
									Math.Abs(intersections[1].X - intersections[3].X))
							{
								if (Math.Abs(intersections[0].Y - intersections[2].Y) ==
									Math.Abs(intersections[1].Y - intersections[3].Y))
								{
									if (xMin == 0)
									{
										if (xMax == im.Width - 1 && yMin == 0 && yMax == im.Height - 1)
										{
											im.ReplaceBuilder();
											continue;
										}
									}

									im.DisableQueue(xMin, yMin, xMax, yMax);

									continue;
								}
							}
						}

						// intervals
						int[][] interval = new int[yMax - yMin + 1][];
						// interval holds one slot per pixel row from yMin to yMax. Each edge,
						// including the closing edge from the last point back to the first, writes
						// the X where it crosses a row.
						for (int j = 0; j < intersections.Length - 1; j++)
						{
							GetInterval((int)intersections[j].X, (int)intersections[j].Y,
								(int)intersections[j + 1].X, (int)intersections[j + 1].Y, interval, yMin);
						}
						GetInterval((int)intersections[intersections.Length - 1].X,
							(int)intersections[intersections.Length - 1].Y,
							(int)intersections[0].X, (int)intersections[0].Y, interval, yMin);

						// Rows that no edge touched stay null and are left alone.
						for (int j = 0; j < interval.Length; j++)
						{
							if (interval[j] != null)
							{
								im.ReplaceStub(interval[j][0], interval[j][1], j + yMin);
							}
						}
					}
				}
			}

			if (im != null)
			{
				// For one-bit images, a filter name containing either of the two tested strings
				// leads to CCITT re-encoding. Any other filter leads to Flate.
				if (im.IsImageMask || im.BitsPerComponent *
					im.ColorSpace.ColorComponentCount == 1)
				{
					string filterName = cosStream.UpdateDevice(TreeNodeStack.SortEmulator(22938),
					""
						);
					if (filterName.IndexOf(TreeNodeStack.SortEmulator(22953)) != -1 ||
						filterName.IndexOf(TreeNodeStack.SortEmulator(22964)) != -1)
					{
						CcittEncoder encoder = new CcittEncoder(im.Width,
							im.Height, im.ImageStream, true);

						cosStream.InternalStream = encoder.Encode();
						cosStream[PDFNames.Filter] = PDFNames.CCITTFaxDecode;
						PDFCosDictionary decodeParms = cosStream[PDFNames.DecodeParms] as PDFCosDictionary;
						if (decodeParms == null)
						{
							decodeParms = new PDFCosDictionary();
							cosStream[PDFNames.DecodeParms] = decodeParms;
						}

						// BlackIs1 is set and Predictor is cleared in DecodeParms.
						decodeParms[PDFNames.BlackIs1] = PDFCosBoolean.True;
						decodeParms[PDFNames.Predictor] = null;
					}
					else
					{
						// For image masks, the bytes of the first strip are complemented before
						// Flate encoding.
						if (im.IsImageMask)
						{
							// Invert the image mask
							byte[] bits = (im.ImageStream as PDFImageStream).Strips[0];
							for (int i = 0; i < bits.Length; i++)
							{
								bits[i] = (byte)(~bits[i]);
							}
						}
						cosStream.InternalStream = Filter.UncheckAspect(im.ImageStream);
						cosStream[PDFNames.Filter] = PDFNames.FlateDecode;
						cosStream[PDFNames.DecodeParms] = null;
					}
				}
				else
				{
					// Images with more than one bit per pixel are written with FlateDecode, and
					// DecodeParms is cleared.
					cosStream.InternalStream = Filter.UncheckAspect(im.ImageStream);
					cosStream[PDFNames.Filter] = PDFNames.FlateDecode;
					cosStream[PDFNames.DecodeParms] = null;
				}
			}
		}

		/// <summary>
		/// Steps one polygon edge row by row with integer error terms. The first edge to reach a
		/// row sets [x, -1], and a later edge overwrites slot 1. Rows yStart through yEnd - 1 are
		/// written.
		/// </summary>
		private void GetInterval(int xStart, int yStart, int xEnd, int yEnd, int[][] intervals, int intervalStart)
		{
			// The endpoints are ordered so the loops always walk downward in Y.
			if (yStart > yEnd)
			{
				int temp = yEnd; yEnd = yStart; yStart = temp;
				temp = xEnd; xEnd = xStart; xStart = temp;
			}

			int xCount;
			int step;
			if ((xCount = xEnd - xStart) > 0)
				step = 1;
			else step = -1;
			int xAbsCount = Math.Abs(xCount);
			int yCount;
			// A horizontal edge writes only xStart, into row yEnd.
			if ((yCount = yEnd - yStart) <= 0)
			{
				if (intervals[yEnd - intervalStart] == null)
				{
					intervals[yEnd - intervalStart] = new int[] { xStart, -1 };
				}
				else
				{
					intervals[yEnd - intervalStart][1] = xStart;
				}

				return;
			}

			if (xAbsCount == 0)
			{
				for (int y = yCount; y > 0; y--)
				{
					if (intervals[(yStart - intervalStart) + (yCount - y)] == null)
					{
						intervals[(yStart - intervalStart) + (yCount - y)] = new int[] { xStart, -1 };
					}
					else
					{
						intervals[(yStart - intervalStart) + (yCount - y)][1] = xStart;
					}
				}
			}
			else if (xAbsCount == yCount)
			{
				// In the 45-degree case, X moves one pixel per row.
				for (int y = yCount; y > 0; y--)
				{
					if (intervals[(yStart - intervalStart) + (yCount - y)] == null)
					{
						intervals[(yStart - intervalStart) + (yCount - y)] = new int[] { xStart, -1 };
					}
					else
					{
						intervals[(yStart - intervalStart) + (yCount - y)][1] = xStart;
					}
					xStart += step;
				}
			}
			else if (yCount > xAbsCount)
			{
				// A steep edge moves X by at most one pixel per row. A leftward edge starts its
				// remainder at 1 - yCount, which changes the rounding direction.
				int remainder;
				if (xCount >= 0) remainder = 0;
				else remainder = -yCount + 1;

				for (int y = yCount; y > 0; y--)
				{
					if (intervals[(yStart - intervalStart) + (yCount - y)] == null)
					{
						intervals[(yStart - intervalStart) + (yCount - y)] = new int[] { xStart, -1 };
					}
					else
					{
						intervals[(yStart - intervalStart) + (yCount - y)][1] = xStart;
					}

					if ((remainder += xAbsCount) > 0)
					{
						xStart += step;
						remainder -= yCount;
					}
				}
			}
			else
			{
				// A shallow edge moves factA pixels per row, plus one more when the remainder goes
				// positive. From (0, 0) to (10, 4), the rows get X values 0, 3, 5 and 8.
				int factA = xAbsCount / yCount * step;
				int factB = xAbsCount % yCount;

				int remainder;
				if (xCount >= 0) remainder = 0;
				else remainder = -yCount + 1;

				for (int y = yCount; y > 0; y--)
				{
					if (intervals[(yStart - intervalStart) + (yCount - y)] == null)
					{
						intervals[(yStart - intervalStart) + (yCount - y)] = new int[] { xStart, -1 };
					}
					else
					{
						intervals[(yStart - intervalStart) + (yCount - y)][1] = xStart;
					}

					xStart += factA;
					if ((remainder += factB) > 0)
					{
						xStart += step;
						remainder -= yCount;
					}
				}
			}
		}

		/// <summary>
		/// Redacts a form XObject by parsing its content with a nested MemoryDesigner. The output
		/// then replaces the form's stream, which is Flate encoded.
		/// </summary>
		private void RedactForm(PDFGraphicsState gs, NodeType redactResources, PDFCosStream formStream)
		{
			PDFCosArray matrixOperands = (formStream[PDFNames.Matrix] as PDFCosArray);
			PDFMatrix formMatrix;
			if (matrixOperands != null)
			{
				formMatrix = new PDFMatrix(matrixOperands.Search());
				// Works on a copy of the graphics state, so concatenating the form Matrix does not
				// change the caller's CTM.
				gs = new PDFGraphicsState(gs);
				gs.CTM.Multiply(formMatrix);
			}

			MemoryDesigner rc = new MemoryDesigner
				(new PDFFormXObject(formStream), gs, workBuffer);
			NodeType newResources = new NodeType(formStream);
			// The three area lists are copied before parsing, with their indices kept in line,
			// because the nested parse reads them through its context.
			newResources.CleanProcess.AddRange(redactResources.CleanProcess);
			newResources.InsertDisk.AddRange(redactResources.InsertDisk);
			newResources.TestPartition.AddRange(redactResources.TestPartition);
			rc.Context = newResources;
			rc.IncreaseConnection = new PDFBlockStream();
			rc.ParseContent(formStream.DecodedStream, true, true);
			// Rewinds the output so it is read from the start when it is encoded.
			rc.IncreaseConnection.Position = 0;

			formStream[PDFNames.Filter] = PDFNames.FlateDecode;
			formStream[PDFNames.DecodeParms] = null;
			formStream.InternalStream = Filter.UncheckAspect(rc.IncreaseConnection);
		}
	}
}
