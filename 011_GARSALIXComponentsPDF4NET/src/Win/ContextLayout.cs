/*
 * Walks a PDF content stream operator by operator and turns its text-showing operators into
 * PDFTextRun objects. Each run's glyph boxes are transformed by the CTM and text line matrix, and
 * its Text has spaces rebuilt from gaps between glyphs. HandleOperator keeps the graphics-state
 * stack and text matrices current, caches per-font objects and metrics in the EmulatorType
 * context, and recurses into form XObjects through a nested ConfigType parser whose runs it
 * appends. Each shown string goes through ReplaceVector or the array branch, then the
 * DeleteNetwork hook, then CloseToolbar. CloseToolbar lays out glyph boxes, advances Tlm,
 * optionally filters glyphs by a region through RegisterStream, and inserts space glyphs through
 * ListMethod.
 */
using System.Collections.Generic;
using System.Text;

using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ContextLayout : PDFContentParser
	{
		/// <summary>
		/// Runs collected so far, exposed through FreeStore, in the order they were shown; runs
		/// from nested forms are appended once their form finishes parsing.
		/// </summary>
		protected List<PDFTextRun> addressMap;
		private PDFContentStreamOperatorType childCategory;
		public ContextLayout()
		{
			addressMap = new List<PDFTextRun>();
			childCategory  = PDFContentStreamOperatorType.Stroke;
		}

		/// <summary>
		/// Takes a starting graphics state for the base parser instead of the default one.
		/// </summary>
		internal ContextLayout(PDFGraphicsState cancelCache)
			: base(cancelCache)
		{
			addressMap = new List<PDFTextRun>();
			childCategory  = PDFContentStreamOperatorType.Stroke;
		}

		internal List<PDFTextRun> FreeStore 
		{
			get
			{
				return addressMap;
			}
		}

		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
			//Check that the passed Parameters are consistent within themselves.
			if (!IsValidOperator(op, doubleOperands, objectOperands))
			{
				return;
			}

			EmulatorType context2 = context as EmulatorType;
			// Handlers change the top state in place, so their changes last until a later restore
			// pops it.
			PDFGraphicsState cancelCache = graphicsState.Peek();

			if (op == PDFContentStreamOperatorType.SaveGraphicsState)
			{
				// Pushes a state built from the current top, so changes made after this point
				// affect only the new top until the matching Pop.
				graphicsState.Push(new PDFGraphicsState(cancelCache));
			}
			else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
			{
				graphicsState.Pop();
			}
			else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
			{
				HandleConcatenateMatrix(cancelCache, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.BeginText)
			{
				HandleBeginText(cancelCache);
			}
			else if (op == PDFContentStreamOperatorType.SetTextMatrix)
			{
				HandleSetTextMatrix(cancelCache, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveTextPosition)
			{
				HandleMoveTextPosition(cancelCache, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
			{
				HandleMoveTextPositionSetLeading(cancelCache, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
			{
				HandleMoveStartNextTextLine(cancelCache);
			}
			else if (op == PDFContentStreamOperatorType.SetCharacterSpacing)
			{
				HandleSetCharacterSpacing(cancelCache, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetWordSpacing)
			{
				HandleSetWordSpacing(cancelCache, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling)
			{
				HandleSetTextHorizontalScaling(cancelCache, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextLeading)
			{
				HandleSetTextLeading(cancelCache, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextRendering)
			{
				HandleSetTextRendering(cancelCache, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextRise)
			{
				HandleSetTextRise(cancelCache, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.BeginImage)
			{
				PDFVisualImage image = HandleInlineImage(new PDFContentStreamContainer(context2.NavigatePartition as PDFCosDictionaryContainer), null, false, null);
			}
			else if (op == PDFContentStreamOperatorType.DisplayXObject)
			{
				context2 = context as EmulatorType;
				PDFCosDictionary resources = context2.NavigatePartition;
				// The first object operand names the XObject to look up in the current resources.
				PDFCosName name = objectOperands[0] as PDFCosName;
				PDFCosStream xobject = this.FindXObjectInResources(resources, name);

				// Skips a stream that is already on the Parent chain of the resources being
				// parsed, so a form that draws itself, directly or through other forms, is not
				// parsed again.
				if (xobject != null && !IsFormInParentChain(resources, xobject))
				{
					// Only streams whose value under the key from TextFileType.RemoveWindow(484)
					// equals TextFileType.RemoveWindow(14029) are parsed; any other XObject is
					// ignored.
					if (xobject.UpdateServer(
						TextFileType.RemoveWindow(484), "") 
						== TextFileType.RemoveWindow(14029))
					{
						PDFCosArray matrix = xobject[PDFNames.Matrix] as PDFCosArray;
						if (matrix != null)
						{
							PDFMatrix m = new PDFMatrix(matrix.DeleteAssembly());
							// The form's Matrix is multiplied into the CTM of a new
							// PDFGraphicsState built from the current one, and that state is
							// handed to the nested parser.
							cancelCache = new PDFGraphicsState(cancelCache);
							cancelCache.CTM.Multiply(m);
						}

						ConfigType contentParser = new ConfigType(cancelCache);
						// The Parent link is set before parsing so nested lookups and
						// IsFormInParentChain can climb from the form back to these resources. It
						// is cleared and the resources restored afterwards, with no try/finally,
						// so an exception in ParseContent leaves both in place.
						xobject[PDFNames.Parent] = resources;
						context2.NavigatePartition = xobject;
						contentParser.Context = context2;
						contentParser.ParseContent(xobject.DecodedStream, true, true);
						xobject[PDFNames.Parent] = null;
						context2.NavigatePartition = resources;

						// Appends the nested parser's runs after this parser's earlier runs,
						// keeping them in drawing order.
						for (int i = 0; i < contentParser.FreeStore.Count; i++)
						{
							addressMap.Add(contentParser.FreeStore[i]);
						}
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
			{
				context2 = context as EmulatorType;
				// The size comes from doubleOperands[1] and the font name from objectOperands[0].
				// A non-name operand gives an empty FontDictionaryID and a null name passed to
				// FindFontInResources.
				cancelCache.FontSize = doubleOperands[1];
				PDFCosName font = objectOperands[0] as PDFCosName;
				cancelCache.FontDictionaryID = font != null ? font.Value : "";
				cancelCache.FontDictionary = FindFontInResources(context2.NavigatePartition, font);

				if (cancelCache.FontDictionary != null)
				{
					// One AspectToken is created per font dictionary and reused by every later
					// string shown in that font.
					if (!context2.CloseDeployment.ContainsKey(cancelCache.FontDictionary))
					{
						context2.CloseDeployment[cancelCache.FontDictionary] = 
							new AspectToken(cancelCache.FontDictionary, context2.CopyProject);
					}

					if (!context2.NavigateNode.ContainsKey(cancelCache.FontDictionary))
					{
						PDFFontMetrics fontMetrics = PDFFontMetrics.CloseDeployment(cancelCache.FontDictionary, 
							context2.CloseDeployment[cancelCache.FontDictionary].RemoveWindow);
						
						// Metrics are stored only when found, so a font without metrics is looked
						// up again on each font change and its runs get no Text or glyph boxes.
						if (fontMetrics != null)
						{
							context2.NavigateNode[cancelCache.FontDictionary] = fontMetrics;
						}
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.ShowText)
			{
				PDFCosString cosString = objectOperands[0] as PDFCosString;
				ReplaceVector(cancelCache, context as EmulatorType, cosString, op);
			}
			else if (op == PDFContentStreamOperatorType.ShowText3)
			{
				HandleMoveStartNextTextLine(cancelCache);
				PDFCosString cosString = objectOperands[0] as PDFCosString;
				ReplaceVector(cancelCache, context as EmulatorType, cosString, op);
			}
			else if (op == PDFContentStreamOperatorType.ShowText4)
			{
				// Word and character spacing are taken from doubleOperands[1] and [2] before
				// moving to the next line and showing objectOperands[0].
				cancelCache.WordSpacing = doubleOperands[1];
				cancelCache.CharacterSpacing = doubleOperands[2];
				HandleMoveStartNextTextLine(cancelCache);
				PDFCosString cosString = objectOperands[0] as PDFCosString;
				ReplaceVector(cancelCache, context as EmulatorType, cosString, op);
			}
			else if (op == PDFContentStreamOperatorType.ShowText2)
			{
				PDFCosArray arr = objectOperands[0] as PDFCosArray;
				context2 = context as EmulatorType;
				// If the current font has no cached AspectToken, the whole array is skipped and no
				// run is produced.
				if (cancelCache.FontDictionary != null
					&& context2.CloseDeployment.ContainsKey(cancelCache.FontDictionary))
				{
					List<PDFTextGlyph> glyphs = new List<PDFTextGlyph>();
					AspectToken font = context2.CloseDeployment[cancelCache.FontDictionary];

					// gDxCumulative totals every number seen so far in the array. gDxCumulative2
					// totals only the numbers after the most recent string and is used to move Tlm
					// at the end.
					double gDxCumulative = 0.0;
					double gDxCumulative2 = 0.0;

					for (int j = 0; j < arr.Length; j++)
					{
						PDFCosString cosString = arr[j] as PDFCosString;

						if (cosString != null)
						{
							List<PDFTextGlyph> list = font.UnregisterSolution(
								cosString.BinaryValue);

							for (int k = 0; k < list.Count; k++)
							{
								// Stores the running adjustment in the first corner's X;
								// CloseToolbar subtracts it from the glyph's start. Example:
								// strings of 500-wide glyphs separated by -250 give the second
								// string an offset of -250, so it starts at 500 - (-250) = 750.
								list[k].GlyphCorners[0].X = gDxCumulative;
							}

							gDxCumulative2 = 0.0;
							glyphs.AddRange(list);
						}
						else
						{
							PDFCosNumber cosDxDy = arr[j] as PDFCosNumber;
							if (cosDxDy != null)
							{
								gDxCumulative += cosDxDy.Value;
								gDxCumulative2 += cosDxDy.Value;
							}
						}
					}

					PDFMatrix m = new PDFMatrix(cancelCache.CTM);
					m.Multiply(cancelCache.Tm);
					PDFPoint tfs = m.AttachSymbol();

					PDFTextRun textRun = new PDFTextRun();
					textRun.FontSize = cancelCache.FontSize;
					textRun.TransformedFontSize = cancelCache.FontSize * tfs.Y;
					textRun.PostScriptFontName = cancelCache.DeleteAssembly();
					textRun.TestIcon = cancelCache.FontDictionary;
					textRun.Glyphs = new PDFTextGlyphCollection(glyphs);
					addressMap.Add(textRun);
					// The hook runs after the run joins the list but before CloseToolbar, so Text
					// and the glyph boxes are not yet filled in when derived classes see it.
					this.DeleteNetwork(textRun, cancelCache);

					if (context2.NavigateNode.ContainsKey(cancelCache.FontDictionary))
					{
						PDFFontMetrics fontMetrics = 
							context2.NavigateNode[cancelCache.FontDictionary];

						CloseToolbar(textRun, cancelCache, fontMetrics, context2.ReduceAspect);
					}

					if (gDxCumulative2 != 0.0)
					{
						// Numbers after the last string are not reflected in any glyph start, so
						// they move Tlm here, scaled from thousandths by FontSize/1000 and
						// negated; 100 at size 10 moves it -1 unit.
						cancelCache.Tlm.Translate(-gDxCumulative2 * cancelCache.FontSize / 1000, 0);
					}
				}
			}

			childCategory = op;
		}


		/// <summary>
		/// Builds a text run from the glyphs of a string and adds it to the collected runs.
		/// </summary>
		/// <param name="cancelCache">The current graphics state.</param>
		/// <param name="messageLength">The context information.</param>
		/// <param name="versionEnabled">The PDF content containing the glyphs.</param>
		/// <param name="optionsHeader">The PDF operator requiring the searching of glyphs.</param>
		protected internal virtual void ReplaceVector(PDFGraphicsState cancelCache, EmulatorType messageLength, PDFCosString versionEnabled, PDFContentStreamOperatorType optionsHeader)
		{
			// Strings shown in a font with no cached AspectToken produce no run.
			byte[] binaryValue = versionEnabled.BinaryValue;

			if (cancelCache.FontDictionary != null
				&& messageLength.CloseDeployment.ContainsKey(cancelCache.FontDictionary))
			{
				List<PDFTextGlyph> glyphs = messageLength.CloseDeployment[cancelCache.FontDictionary].UnregisterSolution(binaryValue);

				PDFMatrix m = new PDFMatrix(cancelCache.CTM);
				m.Multiply(cancelCache.Tm);
				// TransformedFontSize scales FontSize by the Y of the point AttachSymbol returns
				// for the combined CTM and Tm matrix.
				PDFPoint tfs = m.AttachSymbol();

				PDFTextRun textRun = new PDFTextRun();
				textRun.FontSize = cancelCache.FontSize;
				textRun.TransformedFontSize = cancelCache.FontSize * tfs.Y;
				textRun.PostScriptFontName = cancelCache.DeleteAssembly();
				textRun.TestIcon = cancelCache.FontDictionary;
				textRun.Glyphs = new PDFTextGlyphCollection(glyphs);
				addressMap.Add(textRun);
				this.DeleteNetwork(textRun, cancelCache);

				if (messageLength.NavigateNode.ContainsKey(cancelCache.FontDictionary))
				{
					PDFFontMetrics fontMetrics = 
						messageLength.NavigateNode[cancelCache.FontDictionary];

					CloseToolbar(textRun, cancelCache, fontMetrics, messageLength.ReduceAspect);
				}
			}
		}

		/// <summary>
		/// Tells whether a form is already among the dictionaries being parsed.
		/// </summary>
		/// <param name="resources">The dictionary currently being parsed.</param>
		/// <param name="xobject">The form to look for.</param>
		/// <returns>True if the form is reachable through the parent links.</returns>
		private static bool IsFormInParentChain(PDFCosDictionary resources, PDFCosStream xobject)
		{
			// visited stops the walk, returning false, when Parent links form a loop that does not
			// include xobject.
			List<PDFCosDictionary> visited = new List<PDFCosDictionary>();
			PDFCosDictionary current = resources;
			while (current != null)
			{
				if (object.ReferenceEquals(current, xobject))
				{
					return true;
				}
				for (int i = 0; i < visited.Count; i++)
				{
					if (object.ReferenceEquals(visited[i], current))
					{
						return false;
					}
				}
				visited.Add(current);
				current = current[PDFNames.Parent] as PDFCosDictionary;
			}
			return false;
		}

		/// <summary>
		/// Called for each new text run; derived classes may process it.
		/// </summary>
		/// <param name="textRun">The new text run.</param>
		/// <param name="gs">The current graphics state.</param>
		protected virtual void DeleteNetwork(PDFTextRun textRun, PDFGraphicsState gs)
		{
		}

		/// <summary>
		/// Inserts spaces into the extracted text, and sets the text of the passed PDFTextRun.
		/// </summary>
		/// <param name="textRun">PDFTextRun being populated.</param>
		/// <param name="cancelCache">The current graphics state.</param>
		/// <param name="versionEnabled">The metrics of the glyphs in the string.</param>
		/// <param name="optionsHeader">The text extraction options.</param>
		protected void CloseToolbar(PDFTextRun textRun, PDFGraphicsState cancelCache, PDFFontMetrics versionEnabled, PDFTextExtractionOptions optionsHeader)
		{
			PDFTextGlyphCollection glyphs = textRun.Glyphs;

			//Add space text and glyphs to the PDFTextGlyphCollection to represent white space between PDFTextGlyphs.

			double gDxCumulative = 0;
			double dx = 0;
			// Uses 750 when Ascent is 1 or less. Box height is this value times FontSize/1000; for
			// example 750 at size 12 gives 9.
			double ascentPlusDescent = versionEnabled.Ascent > 1 ? versionEnabled.Ascent : 750;
			// Converts thousandths of text space into text space units. A FontSize of zero
			// produces infinite or NaN values, since double division does not throw.
			double unitSizeTimesScalar = cancelCache.FontSize / 1000;

			// Holds a start and an advance for each glyph, both in thousandths, as consecutive
			// pairs.
			double[] glyphLimits = new double[glyphs.Count * 2];

			PDFMatrix cumulativMatrix = new PDFMatrix(cancelCache.CTM);
			// Boxes are placed from Tlm shifted up by TextRise, not from Tm, and Tlm is then
			// advanced past the string.
			cumulativMatrix.Multiply(cancelCache.Tlm);
			cumulativMatrix.Translate(0, cancelCache.TextRise);

			PDFPoint[] points = null;

			for (int j = 0; j < glyphs.Count; j++)
			{
				points = glyphs[j].GlyphCorners;

				// dx is what versionEnabled.HideDevice returns for the glyph's FindMenu value,
				// used in the same thousandths units as the offsets.
				dx = versionEnabled.HideDevice(glyphs[j].FindMenu);

				// Apply word spacing to single byte spaces
				if (glyphs[j].FindMenu == 32) // if char = SPACE
				{
					if (glyphs[j].Text == TextFileType.RemoveWindow(17205)) //Single byte space
					{
						// Word spacing is converted to thousandths: WordSpacing 3 at FontSize 12
						// adds 250.
						dx += cancelCache.WordSpacing * 1000 / cancelCache.FontSize;
					}
				}

				// The start is the running position minus the adjustment stored by the array
				// branch, or minus whatever X the glyph already carried.
				glyphLimits[2 * j] = gDxCumulative - points[0].X;
				glyphLimits[2 * j + 1] = dx;

				//Set the bounding box of the character.
				points[0].X = (gDxCumulative - points[0].X) * unitSizeTimesScalar * cancelCache.HorizontalScaling;
				points[0].Y = 0;

				points[1].X = points[0].X + dx * unitSizeTimesScalar * cancelCache.HorizontalScaling;
				points[1].Y = 0;

				points[2].X = points[1].X;
				points[2].Y = ascentPlusDescent * unitSizeTimesScalar;

				points[3].X = points[0].X;
				points[3].Y = ascentPlusDescent * unitSizeTimesScalar;

				// Character spacing is added after each glyph, in thousandths: 0.6 at size 12 adds
				// 50.
				gDxCumulative = gDxCumulative + dx + (cancelCache.CharacterSpacing * 1000 / cancelCache.FontSize);

				// Transforms the corners in place, so each glyph's GlyphCorners end up holding
				// transformed coordinates.
				cumulativMatrix.TransformPoints(points);
			}

			double gDxCumulative2 = 0;

			if (glyphs.Count > 0)
			{
				// Tlm moves to the end of the last glyph (start plus advance), leaving out
				// trailing character spacing; an empty collection moves it by zero.
				gDxCumulative2 = glyphLimits[glyphLimits.Length - 2] + glyphLimits[glyphLimits.Length - 1];
			}

			cancelCache.Tlm.Translate(gDxCumulative2 * unitSizeTimesScalar, 0);

			if (optionsHeader != null)
			{
				if (optionsHeader.ReduceGroup != null)
				{
					// Glyphs outside the region are removed, and glyphLimits is replaced by the
					// kept pairs with starts rebased to the first kept glyph.
					glyphLimits = RegisterStream(glyphs, optionsHeader.ReduceGroup, optionsHeader.IncludePartialMatches, glyphLimits);
				}
			}

			// Reconstruct the string.
			StringBuilder builder = new StringBuilder();
			System.Collections.Generic.List<int> spaces =  new System.Collections.Generic.List<int>();
			for (int i = 0; i < glyphLimits.Length; i += 2)
			{
				if (i != 0
					&& (glyphLimits[i] - (glyphLimits[i - 2] + glyphLimits[i - 1])) > 170)
				{
					// No space is added next to a glyph whose Text already equals
					// TextFileType.RemoveWindow(17205).
					if (glyphs[i / 2].Text != TextFileType.RemoveWindow(17205)
						&& glyphs[(i - 2) / 2].Text != TextFileType.RemoveWindow(17205))
					{
						builder.Append(TextFileType.RemoveWindow(17205));
						spaces.Add(i / 2);
					}
				}
				builder.Append(glyphs[i / 2].Text);
			}

			for (int i = 0; i < spaces.Count; i++)
			{
				// Adding i keeps each recorded index pointing at the glyph it was recorded for
				// once earlier calls have added glyphs ahead of it.
				ListMethod(glyphs, spaces[i] + i);
			}

			textRun.Text = builder.ToString();
		}

		/// <summary>
		/// Builds a glyph with FindMenu 0 and GenerateStub 1 to fill a gap, then hands it and the
		/// index to DisconnectAssistant. Its corners come from the already transformed boxes,
		/// spanning from the previous glyph's right edge (corners 1 and 2) to this glyph's left
		/// edge (corners 0 and 3).
		/// </summary>
		private void ListMethod(PDFTextGlyphCollection cancelCache, int messageLength)
		{
			//Give the space PDFTextGlyph a bounding box.
			PDFTextGlyph spaceGlyph = new PDFTextGlyph();
			spaceGlyph.Text = TextFileType.RemoveWindow(17205);
			spaceGlyph.FindMenu = 0;
			spaceGlyph.GenerateStub = 1;
			spaceGlyph.GlyphCorners = new PDFPoint[] { new PDFPoint(),
													 new PDFPoint(),
													 new PDFPoint(),
													 new PDFPoint()};
			if (messageLength == 0)
			{
				spaceGlyph.GlyphCorners[0].X = 0;
				spaceGlyph.GlyphCorners[0].Y = cancelCache[0].GlyphCorners[0].Y;
				spaceGlyph.GlyphCorners[1].X = cancelCache[0].GlyphCorners[0].X;
				spaceGlyph.GlyphCorners[1].Y = cancelCache[0].GlyphCorners[0].Y;
				spaceGlyph.GlyphCorners[2].X = cancelCache[0].GlyphCorners[3].X;
				spaceGlyph.GlyphCorners[2].Y = cancelCache[0].GlyphCorners[3].Y;
				spaceGlyph.GlyphCorners[3].X = 0;
				spaceGlyph.GlyphCorners[3].Y = cancelCache[0].GlyphCorners[3].Y;
			}
			else
			{
				spaceGlyph.GlyphCorners[0].X = cancelCache[messageLength - 1].GlyphCorners[1].X;
				spaceGlyph.GlyphCorners[0].Y = cancelCache[messageLength - 1].GlyphCorners[1].Y;
				spaceGlyph.GlyphCorners[1].X = cancelCache[messageLength].GlyphCorners[0].X;
				spaceGlyph.GlyphCorners[1].Y = cancelCache[messageLength].GlyphCorners[0].Y;
				spaceGlyph.GlyphCorners[2].X = cancelCache[messageLength].GlyphCorners[3].X;
				spaceGlyph.GlyphCorners[2].Y = cancelCache[messageLength].GlyphCorners[3].Y;
				spaceGlyph.GlyphCorners[3].X = cancelCache[messageLength - 1].GlyphCorners[2].X;
				spaceGlyph.GlyphCorners[3].Y = cancelCache[messageLength - 1].GlyphCorners[2].Y;
			}

			cancelCache.DisconnectAssistant(messageLength, spaceGlyph);
		}

		/// <summary>
		/// Rejects glyphs not falling within the region parameter.
		/// </summary>
		/// <param name="cancelCache">Glyphs available to parse.</param>
		/// <param name="messageLength">The bounding region.</param>
		/// <param name="versionEnabled">Include glyph overlapped by area.</param>
		/// <param name="optionsHeader">An array containing glyph spacing values.</param>
		/// <returns>The dx dy values for the remaining glyphs.</returns>
		private double[] RegisterStream(PDFTextGlyphCollection cancelCache,
			PDFStandardRectangle messageLength,
			bool versionEnabled,
			double[] optionsHeader)
		{
			int inRectangle = 0;
			List<double> returnVal = new List<double>(optionsHeader.Length);
			// Walks backwards so removing glyph i leaves the indices of glyphs not yet visited
			// unchanged.
			for (int i = cancelCache.Count - 1; i >= 0; i--)
			{
				inRectangle = 0;

				for (int j = 0; j < cancelCache[i].GlyphCorners.Length; j++)
				{
					if (messageLength.IsPointInRectangle(cancelCache[i].GlyphCorners[j]))
					{
						inRectangle++;
						// With partial matches, counting stops at the first corner inside, so one
						// corner is enough to keep the glyph.
						if (versionEnabled)
						{
							break;
						}
					}
				}

				if (inRectangle == 4 // All of the points are in the rectangle (full inclusion)
					|| (inRectangle > 0 & versionEnabled)) //Some points are in the rectangle and we accept partial hits.
				{
					// Inserting at the front while walking backwards keeps the kept pairs in their
					// original order.
					returnVal.Insert(0, optionsHeader[2 * i]);
					returnVal.Insert(1, optionsHeader[2 * i + 1]);
				}
				else
				{
					cancelCache.RemoveWindow(i);
				}
			}

			optionsHeader = returnVal.ToArray();

			// Make the dx dy array relative to the first glyph. 
			if (optionsHeader.Length != 0)
			{
				// Rebases every start on the first kept glyph while advances stay as they are;
				// starts 600 and 1100 become 0 and 500.
				double xdy0 = optionsHeader[0];
				for (int j = 0; j < optionsHeader.Length; j += 2)
				{
					optionsHeader[j] = optionsHeader[j] - xdy0;
				}
			}
			return optionsHeader;
		}
	}
}
