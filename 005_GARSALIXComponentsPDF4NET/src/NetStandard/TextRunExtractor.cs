/*
 * Walks a PDF content stream and turns each text-showing operator into a PDFTextRun whose glyphs
 * carry device-space boxes and whose Text holds the decoded string. HandleOperator keeps graphics
 * states on the base class stack and applies text, font and matrix operators to the top one. For
 * ShowText, ShowText2, ShowText3 and ShowText4 it gets glyphs from a per-font AssistantList cached
 * on the ImageDesigner in context, and RebuildMenuItem then places them, advances the text line
 * matrix and adds spaces at wide gaps. Form XObjects are parsed by a nested DriveContext, with the
 * form swapped in as the active resources, and its runs are appended to this parser's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

#pragma warning disable 1591
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Content parser that collects text runs in stream order, including runs from nested forms.
	/// </summary>
	class TextRunExtractor : PDFContentParser
	{
		/// <summary>
		/// Every run built by this parser or merged from a form subparser, in the order it was
		/// produced.
		/// </summary>
		protected List<PDFTextRun> activeVersion;

        /// <summary>
        /// Holds the operator handled most recently; it starts as Stroke before any operator has
        /// been seen.
        /// </summary>
        private PDFContentStreamOperatorType filterMap;

        #region TextRunExtractor

        /// <summary>
        /// Starts with an empty run list and uses whatever initial graphics state the base
        /// constructor sets up.
        /// </summary>
        public TextRunExtractor() : base()
		{
			activeVersion = new List<PDFTextRun>();
			filterMap = PDFContentStreamOperatorType.Stroke;
		}

		/// <summary>
		/// Starts from the given graphics state, which lets a form's content continue with the
		/// caller's matrix and text parameters.
		/// </summary>
		internal TextRunExtractor(PDFGraphicsState activeManager) : base(activeManager)
		{
			activeVersion = new List<PDFTextRun>();
			filterMap = PDFContentStreamOperatorType.Stroke;
		}

		#endregion

		#region TextRuns
		/// <summary>
		/// Returns the live list rather than a copy, so the form merge in HandleOperator reads a
		/// subparser's runs straight from this property.
		/// </summary>
		internal List<PDFTextRun> TextRuns
		{
			get { return activeVersion; }
		}

		#endregion

		#region HandleOperator
		/// <summary>
		/// Dispatches one operator. Most branches change the state on top of the stack, so those
		/// changes are undone when a later RestoreGraphicsState pops it.
		/// </summary>
		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Operators that IsValidOperator rejects change nothing, and they also leave filterMap
            // unchanged, because the early return skips the final assignment.
            if (!IsValidOperator(op, doubleOperands, objectOperands))
            {
                return;
            }

            ImageDesigner activeTheme = context as ImageDesigner;
            // The top state is read once here; every branch below mutates this object unless it
            // replaces it with a copy.
            PDFGraphicsState currentState = graphicsState.Peek ();
			
			if (op == PDFContentStreamOperatorType.SaveGraphicsState) 
			{
				// Pushes a copy, so changes made before the matching RestoreGraphicsState affect
				// only the copy and the saved state comes back intact.
				graphicsState.Push(new PDFGraphicsState(currentState));		// q
			}
			else if (op == PDFContentStreamOperatorType.RestoreGraphicsState) 
			{
				// The popped state is dropped; the next call peeks whatever state is now on top.
				PDFGraphicsState poppedState = graphicsState.Pop ();				// Q
			}
			else if (op == PDFContentStreamOperatorType.ConcatenateMatrix) 
			{
				HandleConcatenateMatrix (currentState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.BeginText) 
			{
				HandleBeginText (currentState);
			}
			else if (op == PDFContentStreamOperatorType.SetTextMatrix) 
			{
				HandleSetTextMatrix (currentState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveTextPosition) 
			{
				HandleMoveTextPosition (currentState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading) 
			{
				HandleMoveTextPositionSetLeading (currentState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine) 
			{
				HandleMoveStartNextTextLine (currentState);
			}
			else if (op == PDFContentStreamOperatorType.SetCharacterSpacing) 
			{
				HandleSetCharacterSpacing (currentState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetWordSpacing) 
			{
				HandleSetWordSpacing (currentState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling) 
			{
				HandleSetTextHorizontalScaling (currentState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextLeading) 
			{
				HandleSetTextLeading (currentState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextRendering) 
			{
				HandleSetTextRendering (currentState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetTextRise) 
			{
				HandleSetTextRise (currentState, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.BeginImage) 
			{
				// inline image dictionary will be an alias !!!
				PDFVisualImage inlineImage = HandleInlineImage (new PDFContentStreamContainer (activeTheme.ChangeMemory as PDFCosDictionaryContainer), null, false, null);
			}
			else if (op == PDFContentStreamOperatorType.DisplayXObject) 
			{
				activeTheme = context as ImageDesigner;
				PDFCosDictionary memory = activeTheme.ChangeMemory;
				// If the operand is not a name, strHandler is null and the lookup result decides
				// what happens.
				PDFCosName strHandler = objectOperands [0] as PDFCosName;
				PDFCosStream template = PDFContentStreamContainer.UpdateTemplate(memory, PDFNames.XObject, strHandler) as PDFCosStream;
				// Skips anything that is not a stream, and also skips a form already in the chain
				// of resources being parsed, so a form that draws itself cannot recurse without
				// end.
				if (template != null && !IsFormInUse(memory, template)) 
				{
					if (template.QuoteContext ("/Subtype", "") == "/Form") 
					{
						// An optional /Matrix is applied to a fresh copy of the state, so the
						// caller's state on the stack keeps its CTM.
						PDFCosArray tmpObj = template[PDFNames.Matrix] as PDFCosArray;
						if (tmpObj != null) 
						{
              var memberId = tmpObj.AllocateBuilder();
              PDFMatrix mat = new PDFMatrix(memberId);
						  currentState = new PDFGraphicsState (currentState);
						  currentState.CTM.Multiply (mat);
						}

            DriveContext subparser = new DriveContext(currentState);
						// The Parent link lets IsFormInUse, and any lookup that walks Parent,
						// climb from the form back to the page resources while the form is parsed.
						template [PDFNames.Parent] = memory;
						// The form becomes the active resource dictionary for the nested parse.
						// The old dictionary and the cleared Parent are restored afterwards, so
						// later operators resolve names against the caller's resources again.
						activeTheme.ChangeMemory = template;
						subparser.Context = activeTheme;
						subparser.ParseContent (template.DecodedStream, true, true);
						template [PDFNames.Parent] = null;
						activeTheme.ChangeMemory = memory;

						// merge the vector from the subparser
						for (int i = 0; i < subparser.TextRuns.Count; i++) 
						{
							activeVersion.Add (subparser.TextRuns [i]);
						}
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.SetTextFontAndSize) 
			{
				activeTheme = context as ImageDesigner;
				// Tf carries the size as the second numeric operand and the font resource name as
				// the first object operand.
				currentState.FontSize = doubleOperands [1];
				PDFCosName nameResource = objectOperands [0] as PDFCosName;
				// A non-name operand leaves an empty FontDictionaryID.
				currentState.FontDictionaryID = nameResource != null ? nameResource.Value : "";
				currentState.FontDictionary = PDFContentStreamContainer.UpdateTemplate(activeTheme.ChangeMemory, PDFNames.Font, nameResource) as PDFCosDictionary;
				if (currentState.FontDictionary != null) 
				{
					// The AssistantList for a font dictionary is built once and reused by every
					// later text operator that uses the same font.
					if (!activeTheme.UnregisterDisk.ContainsKey (currentState.FontDictionary)) 
					{
						activeTheme.UnregisterDisk [currentState.FontDictionary] = new AssistantList (currentState.FontDictionary, activeTheme.FindTreeNode);
					}
					if (!activeTheme.CleanProject.ContainsKey (currentState.FontDictionary)) 
					{
						// Metrics are cached only when FromFontDictionary returns a value; after a
						// null result, the next Tf with that font tries again.
						PDFFontMetrics fontMetrics = PDFFontMetrics.FromFontDictionary (currentState.FontDictionary, activeTheme.UnregisterDisk [currentState.FontDictionary].CloneServer);
						if (fontMetrics != null) 
						{
							activeTheme.CleanProject [currentState.FontDictionary] = fontMetrics;
						}
					}
				}
			}
			else if (op == PDFContentStreamOperatorType.ShowText) 
			{
				PDFCosString strHandler = objectOperands [0] as PDFCosString;
				PublishIcon (currentState, context as ImageDesigner, strHandler, op);
			}
			else if (op == PDFContentStreamOperatorType.ShowText3) 
			{
				// Moves to the next line first, and only then shows the string at the new
				// position.
				HandleMoveStartNextTextLine (currentState);
				PDFCosString strHandler = objectOperands [0] as PDFCosString;
				PublishIcon (currentState, context as ImageDesigner, strHandler, op);
			}
			else if (op == PDFContentStreamOperatorType.ShowText4) 
			{
				// The spacing values come from numeric operands 1 and 2 and are set before the
				// line move, so they stay in the state for later text as well.
				currentState.WordSpacing = doubleOperands [1];
				currentState.CharacterSpacing = doubleOperands [2];
				HandleMoveStartNextTextLine (currentState);
				PDFCosString strHandler = objectOperands [0] as PDFCosString;
				PublishIcon (currentState, context as ImageDesigner, strHandler, op);
			}
			else if (op == PDFContentStreamOperatorType.ShowText2) 
			{
				// TJ array: strings and numbers mixed. A whole array becomes one run, and nothing
				// is produced unless the font has been set up by a prior SetTextFontAndSize.
				PDFCosArray entries = objectOperands [0] as PDFCosArray;
                activeTheme = context as ImageDesigner;
                if ((entries != null) && (currentState.FontDictionary != null))
                {
                    if ((activeTheme.UnregisterDisk.ContainsKey(currentState.FontDictionary)))
                    {
                        List<PDFTextGlyph> glyphs = new List<PDFTextGlyph>();
                        AssistantList library = activeTheme.UnregisterDisk[currentState.FontDictionary];


                        // accDx is the running sum of every number in the array; accX keeps only
                        // the numbers after the most recent string.
                        double accDx = 0.0D;
                        double accX = 0.0D;
                        int i;
                        for (i = 0; (i < entries.Length); i++)
                        {
                            var strHandler = (entries[i] as PDFCosString);
                            if ((strHandler != null))
                            {
                                var fontGlyphs = library.AddAddin(strHandler.BinaryValue);
                                int index = 0;
                                for (; index < fontGlyphs.Count; index++)
                                {
                                    // Every glyph of this string gets accDx, the total of all
                                    // numeric entries seen before it, as the X of its first
                                    // corner.
                                    fontGlyphs[index].GlyphCorners[0].X = accDx;
                                }
                                // Resets after each string, so at the end accX holds only the
                                // trailing numbers, which the position shift below applies.
                                accX = 0.0D;
                                glyphs.AddRange(fontGlyphs);
                            }
                            else
                            {
                                PDFCosNumber item = (entries[i] as PDFCosNumber);
                                if ((item != null))
                                {
                                    accDx = (accDx + (item.Value));
                                    accX = (accX + (item.Value));
                                }
                            }
                        }

                        // create a text parameters
                        PDFMatrix modelPointList = new PDFMatrix(currentState.CTM);
                        modelPointList.Multiply(currentState.Tm);
                        PDFPoint pointScale = modelPointList.GetScaleFactor();
                        PDFTextRun textRun = new PDFTextRun();
                        textRun.FontSize = currentState.FontSize;
                        textRun.TransformedFontSize = (currentState.FontSize * pointScale.Y);
                        textRun.PostScriptFontName = currentState.GetFontName();
                        textRun.ResolveContext = currentState.FontDictionary;
                        textRun.Glyphs = new PDFTextGlyphCollection(glyphs);
                        this.activeVersion.Add(textRun);
                        // virtual call to allow inspection of text
                        Find(textRun, currentState);

                        if ((activeTheme.CleanProject.ContainsKey(currentState.FontDictionary)))
                        {
                            PDFFontMetrics libraryType = activeTheme.CleanProject[currentState.FontDictionary];
                            // Corners and Text are filled in only when metrics could be built for
                            // the font; otherwise the run keeps its raw glyphs.
                            RebuildMenuItem(textRun, currentState, libraryType, activeTheme.IncreaseDirectory);
                        }

                        // Example: [(AB) -250] at font size 12 leaves accX = -250, and the line
                        // matrix moves by 250 * 12 / 1000 = 3 units to the right.
                        if ((accX != 0.0D))
                        {
                            // perform horizontal shift
                            currentState.Tlm.Translate((-accX * currentState.FontSize / 1000.0D), 0.0D);
                        }

                    }
                }
			}
			// Set last, so it holds the operator handled in this call.
			this.filterMap = op;
		}

		#endregion

		#region IsFormInUse
		/// <summary>
		/// Returns true when form is resources itself or any dictionary reached by following Parent
		/// links. The seen set stops the walk if those links ever form a loop.
		/// </summary>
		private static bool IsFormInUse(PDFCosDictionary resources, PDFCosDictionary form)
		{
			HashSet<PDFCosDictionary> seen = new HashSet<PDFCosDictionary>();
			for (PDFCosDictionary d = resources; d != null && seen.Add(d); d = d[PDFNames.Parent] as PDFCosDictionary)
			{
				if (ReferenceEquals(d, form))
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region PublishIcon
		/// <summary>
		/// Builds one run for a single string operand. Nothing is produced unless the current font
		/// dictionary has an AssistantList, which only SetTextFontAndSize creates.
		/// </summary>
		protected internal virtual void PublishIcon(PDFGraphicsState currentState, ImageDesigner activeTheme, PDFCosString strHandler, PDFContentStreamOperatorType op)
		{
			byte [] bytes = strHandler.BinaryValue;
			if (currentState.FontDictionary != null) 
			{
				if (activeTheme.UnregisterDisk.ContainsKey (currentState.FontDictionary)) 
				{
					List<PDFTextGlyph> glyphs = activeTheme.UnregisterDisk [currentState.FontDictionary].AddAddin (bytes);
					PDFMatrix modelPointList = new PDFMatrix (currentState.CTM);	
					modelPointList.Multiply (currentState.Tm);
					// The scale factor of CTM times Tm gives the rendered size; for example, a
					// vertical scale of 2 turns a 10 pt font into a TransformedFontSize of 20.
					PDFPoint pointScale = modelPointList.GetScaleFactor ();
					PDFTextRun textRun = new PDFTextRun ();
					textRun.FontSize = currentState.FontSize;
					textRun.TransformedFontSize = currentState.FontSize * pointScale.Y;
					textRun.PostScriptFontName = currentState.GetFontName();
					textRun.ResolveContext = currentState.FontDictionary;
					textRun.Glyphs = new PDFTextGlyphCollection (glyphs);
					this.activeVersion.Add (textRun);

					// virtual call to allow inspection of text
					Find (textRun, currentState);

					if (activeTheme.CleanProject.ContainsKey (currentState.FontDictionary)) 
					{
						PDFFontMetrics libraryType = activeTheme.CleanProject [currentState.FontDictionary];
						RebuildMenuItem (textRun, currentState, libraryType, activeTheme.IncreaseDirectory);
					}
				}
			}
		}

		#endregion

		#region Find
		/// <summary>
		/// Hook for derived parsers. It does nothing here and runs once per new run, right after
		/// the run is added to the list.
		/// </summary>
		protected virtual void Find(PDFTextRun activeManager, PDFGraphicsState parentSyncObject)
		{
		}

		#endregion

		#region RebuildMenuItem
		/// <summary>
		/// Lays out the glyphs of a run in text space (font units divided by 1000 times the font
		/// size), maps them to device space, advances Tlm by the run's width, and builds Text with
		/// inferred spaces.
		/// </summary>
		protected void RebuildMenuItem(PDFTextRun activeManager, PDFGraphicsState parentSyncObject, PDFFontMetrics currentHandler, PDFTextExtractionOptions variableInstance)
		{
			activeManager.FontMetrics = currentHandler;
			PDFTextGlyphCollection glyphs = activeManager.Glyphs;
			double totalWidth = 0.0;
			double displacement = 0.0;
			double centerAdvance = 0.0;
			
			// A missing or tiny ascent falls back to 750 font units, and a positive descent is
			// treated as 0, so glyph boxes always have height.
			double asc = currentHandler.Ascent > 1.0 ? currentHandler.Ascent : 750.0;
			double dsc = currentHandler.Descent < 0.0 ? currentHandler.Descent : 0.0;
			double scale = parentSyncObject.FontSize / 1000.0;
            // Two entries per glyph: its start position and its advance, both in thousandths of
            // the font size, before any scaling.
            double[] offsets = new double[(glyphs.Count * 2)];

			// Placement is based on the line matrix Tlm, not Tm, raised by the text rise.
			PDFMatrix verticesplay = new PDFMatrix (parentSyncObject.CTM);
			verticesplay.Multiply(parentSyncObject.Tlm);
			verticesplay.Translate(0.0, parentSyncObject.TextRise);

			bool vertical = currentHandler.HasVerticalMetrics;
			activeManager.IsMirrorImage = vertical;
            int k = 0;
            PDFPoint[] gp;
            PDFPoint[] tgp;
            while (k < glyphs.Count)
            {
                gp = glyphs[k].GlyphCorners;
                tgp = glyphs[k].TypographicGlyphCorners;
                if (!vertical)
                {
                    displacement = currentHandler.GetWidth(glyphs[k].ResolveDisk);
                    // Word spacing applies only to a single-byte code 32 that decodes to a space.
                    // Example: font size 10 and word spacing 2 add 2 * 1000 / 10 = 200 units.
                    if (glyphs[k].ResolveDisk == ' ')
                    {
                        if (glyphs[k].Text == " ")
                        {
                            displacement = (displacement + ((parentSyncObject.WordSpacing * 1000.0) / parentSyncObject.FontSize));
                        }
                    }

                    // The first corner's activeManager value is subtracted from the running width
                    // to give this glyph's start offset.
                    offsets[2 * k] = (totalWidth - gp[0].activeManager);
                    offsets[2 * k + 1] = displacement;

                    // gp is the box from the baseline up to the ascent; tgp below is the same
                    // width, spanning descent to ascent.
                    gp[0].activeManager = ((totalWidth - gp[0].activeManager) * scale * parentSyncObject.HorizontalScaling);
                    gp[0].parentSyncObject = 0.0;

                    gp[1].activeManager = (gp[0].activeManager + (displacement * scale * parentSyncObject.HorizontalScaling));
                    gp[1].parentSyncObject = 0.0;

                    gp[2].activeManager = gp[1].activeManager;
                    gp[2].parentSyncObject = (asc * scale);

                    gp[3].activeManager = gp[0].activeManager;
                    gp[3].parentSyncObject = (asc * scale);

                    tgp[0].activeManager = gp[0].activeManager;
                    tgp[0].parentSyncObject = (dsc * scale);

                    tgp[1].activeManager = gp[1].activeManager;
                    tgp[1].parentSyncObject = (dsc * scale);

                    tgp[2].activeManager = tgp[1].activeManager;
                    tgp[2].parentSyncObject = (asc * scale);

                    tgp[3].activeManager = tgp[0].activeManager;
                    tgp[3].parentSyncObject = (asc * scale);

                    // Character spacing is added after every glyph, converted to thousandths of
                    // the font size, like word spacing.
                    totalWidth = (totalWidth + (displacement + ((parentSyncObject.CharacterSpacing * 1000.0) / parentSyncObject.FontSize)));
                }

                else
                {
                    double[] mags = currentHandler.GetVerticalMetrics(glyphs[k].ResolveDisk);
                    // In vertical mode the glyph box is centred on the origin: it runs from
                    // -mags[1] to +mags[1], so the advance stored is twice mags[1].
                    displacement = mags[1] * 2.0;

                    offsets[2 * k] = 0.0;
                    offsets[2 * k + 1] = displacement;

                    gp[0].activeManager = ((-mags[1] * scale * parentSyncObject.HorizontalScaling));
                    gp[0].parentSyncObject = (((-mags[2] + centerAdvance) - gp[0].activeManager) * scale);

                    gp[1].activeManager = (gp[0].activeManager + (displacement * scale * parentSyncObject.HorizontalScaling));
                    gp[1].parentSyncObject = gp[0].parentSyncObject;

                    gp[2].activeManager = gp[1].activeManager;
                    gp[2].parentSyncObject = (gp[1].parentSyncObject + (mags[2] * scale));

                    gp[3].activeManager = gp[0].activeManager;
                    gp[3].parentSyncObject = (gp[0].parentSyncObject + (mags[2] * scale));

                    tgp[0].activeManager = gp[0].activeManager;
                    tgp[0].parentSyncObject = (gp[0].parentSyncObject + ((mags[0] + mags[2]) * scale));

                    tgp[1].activeManager = gp[1].activeManager;
                    tgp[1].parentSyncObject = (gp[0].parentSyncObject + ((mags[0] + mags[2]) * scale));

                    tgp[2].activeManager = tgp[1].activeManager;
                    tgp[2].parentSyncObject = gp[2].parentSyncObject;

                    tgp[3].activeManager = tgp[0].activeManager;
                    tgp[3].parentSyncObject = gp[3].parentSyncObject;

                    double width = mags[0];
                    // A glyph with a zero value in mags[0] falls back to -mags[2] for its vertical
                    // advance.
                    if ((width == 0.0))
                    {
                        width = -mags[2];
                    }
                    centerAdvance = (centerAdvance + (width + ((parentSyncObject.CharacterSpacing * 1000.0) / parentSyncObject.FontSize)));
                }

                // Corners are computed in text space and converted to device space in place, one
                // glyph at a time.
                verticesplay.TransformPoints(gp);
                verticesplay.TransformPoints(tgp);

                k = (k + 1);
            }

            double adv = 0.0;
            if ((glyphs.Count > 0))
            {
                // The run's width is the last glyph's start plus its advance. Example: start 1500
                // and advance 500 at size 12 with scaling 1 move Tlm by 2000 * 0.012 = 24 units.
                adv = (offsets[(offsets.Length - 2)] + offsets[(offsets.Length - 1)]);
            }

            parentSyncObject.Tlm.Translate((adv * scale * parentSyncObject.HorizontalScaling), 0.0);

            if ((variableInstance != null))
            {
                if ((variableInstance.ResolvePartition != null))
                {
                    // With a region set, glyphs outside it are dropped and offsets are rebased, so
                    // the gap test below looks only at what is left.
                    offsets = ExitMethod(glyphs, variableInstance.ResolvePartition, variableInstance.IncludePartialMatches, offsets);
                }
            }

            System.Text.StringBuilder vx = new StringBuilder();

            List<int> spaceInserts = new List<int>();

            int sp;
            for (sp = 0; (sp < offsets.Length); sp = (sp + 2))
            {
                // A space is inserted when the gap after the previous glyph exceeds 170 units and
                // neither glyph is already a space. Example: previous start 0 and advance 500,
                // next start 700, gives a gap of 200, so a space is inserted.
                if (((sp != 0)
                                && (((offsets[sp] - (offsets[(sp - 2)] + offsets[(sp - 1)])) > 170.0) && (glyphs[(sp / 2)].Text != " ") && (glyphs[((sp - 2) / 2)].Text != " "))))
                {
                    vx.Append(" ");
                    spaceInserts.Add((sp / 2));
                }
                vx.Append(glyphs[(sp / 2)].Text);
            }

            // spaceInserts holds positions in the order before any inserts. Adding j shifts each
            // position by the space glyphs already handed to JoinNetwork; for example, recorded 3
            // and 7 become 3 and 8.
            int j = 0;
            while ((j < spaceInserts.Count))
            {
                JoinNetwork(glyphs, (spaceInserts[j] + j));
                j = (j + 1);
            }
			
			activeManager.Text = vx.ToString();


		}
		
		#endregion

		#region JoinNetwork
		/// <summary>
		/// Builds a space glyph that fills the gap in front of the glyph at the given index, so
		/// glyph boxes line up with the spaces added to Text.
		/// </summary>
		private void JoinNetwork(PDFTextGlyphCollection activeManager, int parentSyncObject) 
		{
            PDFTextGlyph newGlyph = new PDFTextGlyph();
            newGlyph.Text = " ";
            newGlyph.ResolveDisk = 0;
            newGlyph.ClearEditor = 1;
            newGlyph.GlyphCorners = (new PDFPoint[] { new PDFPoint(), new PDFPoint(), new PDFPoint(), new PDFPoint() });
            // At the very start there is no previous glyph, so the box runs from X = 0 to the left
            // edge of the first glyph.
            if ((parentSyncObject == 0))
            {
                newGlyph.GlyphCorners[0].X = 0.0;
                newGlyph.GlyphCorners[0].Y = activeManager[0].GlyphCorners[0].Y;
                newGlyph.GlyphCorners[1].X = activeManager[0].GlyphCorners[0].X;
                newGlyph.GlyphCorners[1].Y = activeManager[0].GlyphCorners[0].Y;
                newGlyph.GlyphCorners[2].X = activeManager[0].GlyphCorners[3].X;
                newGlyph.GlyphCorners[2].Y = activeManager[0].GlyphCorners[3].Y;
                newGlyph.GlyphCorners[3].X = 0.0;
                newGlyph.GlyphCorners[3].Y = activeManager[0].GlyphCorners[3].Y;

                newGlyph.TypographicGlyphCorners[0].X = 0.0;
                newGlyph.TypographicGlyphCorners[0].Y = activeManager[0].TypographicGlyphCorners[0].Y;
                newGlyph.TypographicGlyphCorners[1].X = activeManager[0].TypographicGlyphCorners[0].X;
                newGlyph.TypographicGlyphCorners[1].Y = activeManager[0].TypographicGlyphCorners[0].Y;
                newGlyph.TypographicGlyphCorners[2].X = activeManager[0].TypographicGlyphCorners[3].X;
                newGlyph.TypographicGlyphCorners[2].Y = activeManager[0].TypographicGlyphCorners[3].Y;
                newGlyph.TypographicGlyphCorners[3].X = 0.0;
                newGlyph.TypographicGlyphCorners[3].Y = activeManager[0].TypographicGlyphCorners[3].Y;
            }
            else
            {
                // The box spans from the previous glyph's right edge (corners 1 and 2) to the next
                // glyph's left edge (corners 0 and 3).
                newGlyph.GlyphCorners[0].X = activeManager[(parentSyncObject - 1)].GlyphCorners[1].X;
                newGlyph.GlyphCorners[0].Y = activeManager[(parentSyncObject - 1)].GlyphCorners[1].Y;
                newGlyph.GlyphCorners[1].X = activeManager[parentSyncObject].GlyphCorners[0].X;
                newGlyph.GlyphCorners[1].Y = activeManager[parentSyncObject].GlyphCorners[0].Y;
                newGlyph.GlyphCorners[2].X = activeManager[parentSyncObject].GlyphCorners[3].X;
                newGlyph.GlyphCorners[2].Y = activeManager[parentSyncObject].GlyphCorners[3].Y;
                newGlyph.GlyphCorners[3].X = activeManager[(parentSyncObject - 1)].GlyphCorners[2].X;
                newGlyph.GlyphCorners[3].Y = activeManager[(parentSyncObject - 1)].GlyphCorners[2].Y;

                newGlyph.TypographicGlyphCorners[0].X = activeManager[(parentSyncObject - 1)].TypographicGlyphCorners[1].X;
                newGlyph.TypographicGlyphCorners[0].Y = activeManager[(parentSyncObject - 1)].TypographicGlyphCorners[1].Y;
                newGlyph.TypographicGlyphCorners[1].X = activeManager[parentSyncObject].TypographicGlyphCorners[0].X;
                newGlyph.TypographicGlyphCorners[1].Y = activeManager[parentSyncObject].TypographicGlyphCorners[0].Y;
                newGlyph.TypographicGlyphCorners[2].X = activeManager[parentSyncObject].TypographicGlyphCorners[3].X;
                newGlyph.TypographicGlyphCorners[2].Y = activeManager[parentSyncObject].TypographicGlyphCorners[3].Y;
                newGlyph.TypographicGlyphCorners[3].X = activeManager[(parentSyncObject - 1)].TypographicGlyphCorners[2].X;
                newGlyph.TypographicGlyphCorners[3].Y = activeManager[(parentSyncObject - 1)].TypographicGlyphCorners[2].Y;
            }
            activeManager.GenerateContext(parentSyncObject, newGlyph);

		}

		#endregion

		#region ExitMethod

		/// <summary>
		/// Keeps only the glyphs whose corners fall inside the rectangle. With currentHandler true,
		/// one corner inside is enough; otherwise all four must be inside. It returns the offset
		/// pairs of the kept glyphs.
		/// </summary>
		private double[] ExitMethod(PDFTextGlyphCollection activeManager, PDFStandardRectangle parentSyncObject, bool currentHandler, double[] variableInstance) 
		{
			int ptsInside = 0;

			List<double> newOffsets = new List<double> (variableInstance.Length);

			// Walks backwards so removing a glyph by index never shifts glyphs that have not been
			// checked yet.
			for (int glyphIndex = activeManager.Count - 1; glyphIndex >= 0; glyphIndex--) 
			{
				ptsInside = 0;

				for (int rectNum = 0; rectNum < activeManager[glyphIndex].GlyphCorners.Length; rectNum++) 
				{
					if (parentSyncObject.IsPointInRectangle (activeManager[glyphIndex].GlyphCorners[rectNum])) 
					{
						ptsInside++;

						if (currentHandler) 
						{
							break;		// only need one pt inside to count this glyph
						}
					}
				}

				if (ptsInside == 4 || (ptsInside > 0 && currentHandler)) 
				{
					// Inserting each kept pair at the front while walking backwards leaves
					// newOffsets in the original glyph order.
					newOffsets.Insert (0, variableInstance[2 * glyphIndex]);
					newOffsets.Insert (1, variableInstance[2 * glyphIndex + 1]);
				}
				else 
				{	// remove this glyph (actually cluster, since only the first glyph in a cluster can be removed as an entity)
					activeManager.CloneServer (glyphIndex);
				}
			}

			variableInstance = newOffsets.ToArray ();

			// fix the relative termini of each glyphs
			if (variableInstance.Length != 0) 
			{
				// Starts are rebased on the first kept glyph. Example: kept starts 1200 and 1700
				// become 0 and 500. When nothing is kept, the result is empty and the run's Text
				// ends up empty.
				double registerWatchList = variableInstance [0];

				for (int i = 0; i < variableInstance.Length; i += 2) 
				{
					variableInstance[i] = variableInstance[i] - registerWatchList;
				}
			}

			return variableInstance;
		}
		#endregion
	}
}
