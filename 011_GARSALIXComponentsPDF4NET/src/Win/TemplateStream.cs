/*
 * Two content-stream parsers walk a page's operators and keep a stack of graphics states. The
 * first collects image placements from image XObjects and inline images, with their page-space
 * corners, pixel sizes and resolutions. The second turns text-showing operators into text runs
 * with positioned glyphs and rebuilt strings. Both handle q, Q and cm themselves, and both recurse
 * into form XObjects by parsing the form's stream with a child parser seeded with the current
 * state, then appending the child's results to their own list. The text parser shares one context
 * object with its children, swapping the resource dictionary for the form's and restoring it
 * afterwards, so cached fonts and metrics are reused across nesting levels.
 */
using System.Collections.Generic;
using System.Text;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Imaging;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Collects image placements from a content stream into SplitDevice, one PDFVisualImage per
    /// image met, in drawing order, including images drawn inside nested forms.
    /// </summary>
    internal class TemplateStream : PDFContentParser
	{
        /// <summary>
        /// When true, XObject images are fully decoded and the flag passes on to nested form
        /// parsers and to HandleInlineImage; when false only dictionary metadata is read for
        /// XObject images.
        /// </summary>
        private bool versionPosition;
        private List<PDFVisualImage> containerToken;

        internal TemplateStream()
        {
            containerToken = new List<PDFVisualImage>();
        }

        /// <summary>
        /// Seeds the state stack with the given state; nested forms use this so their images are
        /// placed with the caller's CTM plus the form matrix.
        /// </summary>
        internal TemplateStream(PDFGraphicsState currentSession)
            : base(currentSession)
        {
            containerToken = new List<PDFVisualImage>();
        }

        internal bool ResolveGroup
        {
            get { return versionPosition; }
            set { versionPosition = value; }
        }

        internal List<PDFVisualImage> SplitDevice
        {
            get { return containerToken; }
        }

        /// <summary>
        /// Only q, Q, cm, Do and BI are handled here; any other operator leaves the state and the
        /// image list unchanged.
        /// </summary>
        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // q pushes a copy of the top state so later cm changes can be undone by the
                // matching Q.
                PDFGraphicsState currentSession = graphicsState.Peek();
                graphicsState.Push(new PDFGraphicsState(currentSession));
            }
            else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                graphicsState.Pop();
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                // The six matrix operands are read from indexes 1 to 6 of doubleOperands, and the
                // result is multiplied into the CTM of the state on top of the stack.
                PDFMatrix matrixRequest = new PDFMatrix(
                    doubleOperands[1], doubleOperands[2],
                    doubleOperands[3], doubleOperands[4],
                    doubleOperands[5], doubleOperands[6]);

                graphicsState.Peek().CTM.Multiply(matrixRequest);
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                PDFCosName name = objectOperands[0] as PDFCosName;

                // The name is looked up in the current context's resources; a name that resolves
                // to nothing is skipped.
                PDFCosStream xObject = this.FindXObjectInResources(context as PDFCosDictionary, name);

                if (xObject != null)
                {
                    PDFGraphicsState currentSession = graphicsState.Peek();

                    // Subtype defaults to an empty string, so an XObject without one matches
                    // neither branch and is ignored.
                    string xType = xObject.AllocateVector("Subtype", "");

                    if (xType == "Image")
                    {
                        PDFVisualImage messageInstance = null;
                        PDFCosObject cs;

                        if (versionPosition)
                        {
                            // Full decode through PDFImageDecoder; the result may carry a Mask,
                            // which is handled below.
                            messageInstance = PDFImageDecoder.Decode(xObject, false, true, false, null);
                        }
                        else
                        {
                            // Metadata-only path: the raw stream is kept on Change, and bit depth,
                            // color space (when present) and the image-mask flag are read from the
                            // dictionary.
                            messageInstance = new PDFVisualImage();
                            messageInstance.BitsPerComponent = xObject.ExitDisk(PDFNames.BitsPerComponent, 0);
                            cs = xObject[PDFNames.ColorSpace];

                            if (cs != null)
                            {
                                messageInstance.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(cs);
                            }
                            messageInstance.IsImageMask = xObject.GetKeyValueAsBool(PDFNames.ImageMask, false);

                            messageInstance.Change = xObject;
                        }

                        messageInstance.ImageID = name.Value;
                        // Images are painted into the unit square of user space, so mapping its
                        // four corners through the CTM gives the image's quad on the page. For
                        // example, a CTM scaling by 200 and 100 and translating by (50, 60) gives
                        // (50,60), (250,60), (250,160), (50,160).
                        PDFPoint[] numArray = new PDFPoint[] { new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
                        currentSession.CTM.TransformPoints(numArray);
                        messageInstance.ImageCorners = numArray;

                        // Width and Height are the pixel dimensions from the image dictionary and
                        // default to 0.
                        messageInstance.Width = xObject.ExitDisk("Width", 0);
                        messageInstance.Height = xObject.ExitDisk("Height", 0);
                        
                        
                        // Resolution is pixels per inch at 72 units per inch: 600 pixels shown 144
                        // units wide gives 600*72/144 = 300. A zero display size leaves the DPI
                        // unset instead of dividing by zero.
                        if (messageInstance.DisplayWidth != 0)
                        {
                            messageInstance.DpiX = (messageInstance.Width * 72) / messageInstance.DisplayWidth;
                        }

                        if (messageInstance.DisplayHeight != 0)
                        {
                            messageInstance.DpiY = (messageInstance.Height * 72) / messageInstance.DisplayHeight;
                        }

                        // A mask takes the display size of its image but keeps its own pixel size,
                        // so its DPI can differ from the image's.
                        if (messageInstance.Mask != null)
                        {
                            messageInstance.Mask.DisplayWidth = messageInstance.DisplayWidth;
                            messageInstance.Mask.DisplayHeight = messageInstance.DisplayHeight;

                            messageInstance.ImageCorners = numArray;

                            if (messageInstance.Mask.DisplayWidth != 0)
                            {
                                messageInstance.Mask.DpiX = (messageInstance.Mask.Width * 72) / messageInstance.Mask.DisplayWidth;
                            }

                            if (messageInstance.Mask.DisplayHeight != 0)
                            {
                                messageInstance.Mask.DpiY = (messageInstance.Mask.Height * 72) / messageInstance.Mask.DisplayHeight;
                            }
                        }
                        containerToken.Add(messageInstance);
                    } //xType==image
                    else if (xType == "Form")
                    {
                        // A form's optional Matrix is multiplied into a new state built from the
                        // current one, leaving the state on the stack as it was.
                        PDFCosArray matrix = xObject[PDFNames.Matrix] as PDFCosArray;
                        PDFMatrix matrixIsValid;

                        if (matrix != null)
                        {
                            matrixIsValid = new PDFMatrix(matrix.EnableBookmark());
                            currentSession = new PDFGraphicsState(currentSession);
                            currentSession.CTM.Multiply(matrixIsValid);
                        }
                        // The child parser gets the form stream as its context and the same decode
                        // flag, and its images are appended after those already found here.
                        TemplateStream startup = new TemplateStream(currentSession);
                        // The Parent entry links the form to the enclosing resources only for the
                        // nested parse and is cleared right after it.
                        xObject[PDFNames.Parent] = context as PDFCosDictionary;
                        startup.Context = xObject;
                        startup.ResolveGroup = versionPosition;

                        startup.ParseContent(xObject.DecodedStream, false, true);

                        xObject[PDFNames.Parent] = null;

                        for (int i = 0; i < startup.SplitDevice.Count; i++)
                        {
                            containerToken.Add(startup.SplitDevice[i]);
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // Builds the inline image's parameter dictionary through idCache from workBuffer;
                // inline images have no name, so ImageID stays null.
                PDFCosDictionary value = idCache.TestDeployment(workBuffer, 0, 0);

                PDFVisualImage valuebatchIsValid = new PDFVisualImage();
                valuebatchIsValid.ImageID = null;

                PDFPoint[] p = new PDFPoint[] { new PDFPoint(0, 0), new PDFPoint(1, 0), new PDFPoint(1, 1), new PDFPoint(0, 1) };
                graphicsState.Peek().CTM.TransformPoints(p);
                valuebatchIsValid.ImageCorners = p;

                // Inline images may use abbreviated keys, so W and H are tried when Width or
                // Height is missing or zero.
                valuebatchIsValid.Width = value.ExitDisk("Width", 0);
                if (valuebatchIsValid.Width == 0)
                {
                    valuebatchIsValid.Width = value.ExitDisk("W", 0);
                }
                valuebatchIsValid.Height = value.ExitDisk("Height", 0);
                if (valuebatchIsValid.Height == 0)
                {
                    valuebatchIsValid.Height = value.ExitDisk("H", 0);
                }
                if (valuebatchIsValid.DisplayWidth != 0)
                {
                    valuebatchIsValid.DpiX = (valuebatchIsValid.Width * 72) / valuebatchIsValid.DisplayWidth;
                }

                if (valuebatchIsValid.DisplayHeight != 0)
                {
                    valuebatchIsValid.DpiY = (valuebatchIsValid.Height * 72) / valuebatchIsValid.DisplayHeight;
                }

                // One byte after the dictionary is always consumed; if it is a CR and the next
                // byte is LF, the LF is consumed too, so the data starts after a CR LF pair as
                // well as after a single separator byte.
                if (idCache.UncheckAssembly.ReadByte() == 13)
                {
                    if (idCache.UncheckAssembly.Peek() == 10)
                    {
                        int irt = idCache.UncheckAssembly.ReadByte();                        
                    }
                }

                // When HandleInlineImage returns an image, its stream, color space and bit depth
                // are used. Otherwise these fall back to the dictionary, trying the full key names
                // before the abbreviations CS and BPC.
                PDFVisualImage assignTime = this.HandleInlineImage(new PDFContentStreamContainer(context as PDFCosDictionaryContainer), value, versionPosition, null);

                if (assignTime != null)
                {
                    valuebatchIsValid.ImageStream = assignTime.ImageStream;
                    valuebatchIsValid.ColorSpace = assignTime.ColorSpace;
                    valuebatchIsValid.BitsPerComponent = assignTime.BitsPerComponent;
                }
                else
                {
                    PDFCosObject colorSpaceValue = value[PDFNames.ColorSpace];
                    if (colorSpaceValue == null)
                    {
                        colorSpaceValue = value["CS"];
                    }

                    if (colorSpaceValue != null)
                    {
                        valuebatchIsValid.ColorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpaceValue);
                    }

                    valuebatchIsValid.BitsPerComponent = value.ExitDisk(PDFNames.BitsPerComponent, 0);

                    if (valuebatchIsValid.BitsPerComponent == 0)
                    {
                        valuebatchIsValid.BitsPerComponent = value.ExitDisk("BPC", 0);
                    }
                }
                containerToken.Add(valuebatchIsValid);
            }
        }
	}
	/// <summary>
    /// Represents a content stream parser that extracts text from PDF documents.
    /// </summary>
    internal class OutlineTree : PDFContentParser
    {
        /// <summary>
        /// Text runs in drawing order, exposed through PrintProcess; runs from nested forms are
        /// appended after the runs collected before the form was drawn.
        /// </summary>
        protected List<PDFTextRun> messageInstance;
        /// <summary>
        /// Holds the most recent operator that passed validation; it starts as Stroke and is
        /// updated at the end of HandleOperator.
        /// </summary>
        private PDFContentStreamOperatorType urlMap;

        public OutlineTree()
        {
            this.messageInstance = new List<PDFTextRun>();
            this.urlMap = PDFContentStreamOperatorType.Stroke;

        }
        
        /// <summary>
        /// Seeds the state stack with the given state, for parsing a nested form under the caller's
        /// transform.
        /// </summary>
        internal OutlineTree(PDFGraphicsState currentSession)
            : base(currentSession)
        {
            this.messageInstance = new List<PDFTextRun>();
            this.urlMap = PDFContentStreamOperatorType.Stroke;
        }

        internal List<PDFTextRun> PrintProcess
        {
            get { return messageInstance; }
        }

        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Operators rejected by IsValidOperator return before any state change and leave
            // urlMap unchanged.
            if (!this.IsValidOperator(op, doubleOperands, objectOperands))
            {
                return;
            }

            // context is used as a SelectionDictionary: its ClearTreeNode is the current resource
            // dictionary, and its maps cache font decoders and metrics per font dictionary.
            SelectionDictionary valuesDisposed = context as SelectionDictionary;

            // The top state is read once here, so every text-state handler below changes the state
            // on top of the stack.
            PDFGraphicsState currentSession = graphicsState.Peek();

            if (op == PDFContentStreamOperatorType.SaveGraphicsState)
            {
                graphicsState.Push(new PDFGraphicsState(currentSession));
            }
            else if (op == PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                graphicsState.Pop();
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                this.HandleConcatenateMatrix(currentSession, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.BeginText)
            {
                this.HandleBeginText(currentSession);
            }
            else if (op == PDFContentStreamOperatorType.SetTextMatrix)
            {
                this.HandleSetTextMatrix(currentSession, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.MoveTextPosition)
            {
                this.HandleMoveTextPosition(currentSession, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.MoveTextPositionSetLeading)
            {
                this.HandleMoveTextPositionSetLeading(currentSession, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.MoveStartNextTextLine)
            {
                this.HandleMoveStartNextTextLine(currentSession);
            }
            else if (op == PDFContentStreamOperatorType.SetCharacterSpacing)
            {
                this.HandleSetCharacterSpacing(currentSession, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetWordSpacing)
            {
                this.HandleSetWordSpacing(currentSession, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextHorizontalScaling)
            {
                this.HandleSetTextHorizontalScaling(currentSession, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextLeading)
            {
                this.HandleSetTextLeading(currentSession, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextRendering)
            {
                this.HandleSetTextRendering(currentSession, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetTextRise)
            {
                this.HandleSetTextRise(currentSession, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.BeginImage)
            {
                // The inline image goes through HandleInlineImage with the current resources; the
                // returned image is not kept, because only text is collected.
                this.HandleInlineImage(new PDFContentStreamContainer(valuesDisposed.ClearTreeNode as PDFCosDictionaryContainer), null, false, null);
            
            }
            else if (op == PDFContentStreamOperatorType.DisplayXObject)
            {
                valuesDisposed = context as SelectionDictionary;
                PDFCosDictionary pageResource = valuesDisposed.ClearTreeNode;
                
                PDFCosName name = objectOperands[0] as PDFCosName;

                // Only Form XObjects matter for text; other XObjects are looked up but produce
                // nothing.
                PDFCosStream xObject = this.FindXObjectInResources(pageResource, name );

                if (xObject != null)
                {
                    string xType = xObject.AllocateVector("Subtype", "");
                    if (xType == "Form")
                    {
                        PDFCosArray matrix = xObject[PDFNames.Matrix] as PDFCosArray;
                        PDFMatrix matrixIsValid;

                        if (matrix != null)
                        {
                            matrixIsValid = new PDFMatrix(matrix.EnableBookmark());
                            currentSession = new PDFGraphicsState(currentSession);
                            currentSession.CTM.Multiply(matrixIsValid);
                        }

                        // The child parser shares this context, so it reuses fonts and metrics
                        // already cached. ClearTreeNode is switched to the form stream so the
                        // form's own resources are searched, then restored together with Parent
                        // after the parse.
                        BuilderEventArgs assistanceCycle_onChangeDisposed = new BuilderEventArgs(currentSession);

                        xObject[PDFNames.Parent] = pageResource;
                        valuesDisposed.ClearTreeNode = xObject;

                        assistanceCycle_onChangeDisposed.Context = valuesDisposed;
                        assistanceCycle_onChangeDisposed.ParseContent(xObject.DecodedStream, true, true);

                        xObject[PDFNames.Parent] = null;
                        valuesDisposed.ClearTreeNode = pageResource;

                        for (int i = 0; i < assistanceCycle_onChangeDisposed.PrintProcess.Count; i++)
                        {
                            messageInstance.Add(assistanceCycle_onChangeDisposed.PrintProcess[i]);
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.SetTextFontAndSize)
            {
                valuesDisposed = context as SelectionDictionary;
                // Tf operands: font size at doubleOperands[1] and font name at objectOperands[0];
                // a non-name operand gives an empty FontDictionaryID.
                currentSession.FontSize = doubleOperands[1];
                PDFCosName nameOperand = objectOperands[0] as PDFCosName;
                currentSession.FontDictionaryID = nameOperand != null ? nameOperand.Value : "";
                currentSession.FontDictionary = this.FindFontInResources(valuesDisposed.ClearTreeNode, nameOperand);

                if (currentSession.FontDictionary != null)
                {
                    // Each font dictionary gets one IconHelper, created on first use and cached in
                    // RebuildDeployment for later text operators and nested forms.
                    if (!valuesDisposed.RebuildDeployment.ContainsKey(currentSession.FontDictionary))
                    {
                        valuesDisposed.RebuildDeployment[currentSession.FontDictionary] = new IconHelper(currentSession.FontDictionary, valuesDisposed.ExtractContext);
                    }

                    // Metrics are cached only when RebuildProcess returns non-null, so a font
                    // without metrics is retried at every Tf and ShowQueue is skipped for its
                    // runs.
                    if (!valuesDisposed.Change.ContainsKey(currentSession.FontDictionary))
                    {
                        PDFFontMetrics mr = PDFFontMetrics.RebuildProcess(currentSession.FontDictionary, valuesDisposed.RebuildDeployment[currentSession.FontDictionary].ToggleFile);
                        if (mr != null)
                        {
                            valuesDisposed.Change[currentSession.FontDictionary] = mr;
                        }
                    }
                }
            }
            else if (op == PDFContentStreamOperatorType.ShowText)
            {
                // Tj shows one string at the current text position.
                PDFCosString cosString = objectOperands[0] as PDFCosString;
                this.AttachBitmap(currentSession, context as SelectionDictionary, cosString, op );
            }
            else if (op == PDFContentStreamOperatorType.ShowText3)
            {
                // The ' operator moves to the next line before showing the string.
                this.HandleMoveStartNextTextLine(currentSession);
                PDFCosString cosString = objectOperands[0] as PDFCosString;
                this.AttachBitmap(currentSession, context as SelectionDictionary, cosString, op);
            }
            else if (op == PDFContentStreamOperatorType.ShowText4)
            {
                // The " operator takes word spacing at index 1 and character spacing at index 2,
                // applies both, moves to the next line and shows the string.
                currentSession.WordSpacing = doubleOperands[1];
                currentSession.CharacterSpacing = doubleOperands[2];
                this.HandleMoveStartNextTextLine(currentSession);
                PDFCosString cosString = objectOperands[0] as PDFCosString;
                this.AttachBitmap(currentSession, context as SelectionDictionary, cosString, op);

            }
            else if (op == PDFContentStreamOperatorType.ShowText2)
            {
                PDFCosArray assemblyTicket = objectOperands[0] as PDFCosArray;
                valuesDisposed = context as SelectionDictionary;
                // Text shown with no font set, or with a font that has no cached decoder, is
                // skipped.
                if (currentSession.FontDictionary != null)
                {
                    if (valuesDisposed.RebuildDeployment.ContainsKey(currentSession.FontDictionary))
                    {
                        List<PDFTextGlyph> currentBurstResult = new List<PDFTextGlyph>();
                        IconHelper messageListenerClockIsValid = valuesDisposed.RebuildDeployment[currentSession.FontDictionary];

                        double runClickTab = 0;
                        double maceSon = 0;
                        PDFCosString cs;
                        List<PDFTextGlyph> valueRank;
                        PDFCosNumber cn;

                        for (int i = 0; i < assemblyTicket.Length; i++)
                        {
                            cs = assemblyTicket[i] as PDFCosString;
                            if (cs != null)
                            {
                                // Each glyph decoded from a string gets the running total of
                                // adjustments seen so far stored in its first corner's X.
                                valueRank = messageListenerClockIsValid.FreePciture(cs.BinaryValue);
                                for (int g = 0; g < valueRank.Count; g++)
                                {
                                    valueRank[g].GlyphCorners[0].X = runClickTab;
                                }
                                // maceSon is reset after each string, so at the end it holds only
                                // the adjustments that follow the last string.
                                maceSon = 0;
                                currentBurstResult.AddRange(valueRank);
                            }
                            else
                            {
                                cn = assemblyTicket[i] as PDFCosNumber;
                                if (cn != null)
                                {
                                    runClickTab += cn.Value;
                                    maceSon += cn.Value;
                                }
                            }
                        }

                        // The transformed font size scales FontSize by the Y of the point
                        // NavigateProject returns for CTM times Tm.
                        PDFMatrix aoBlocked = new PDFMatrix(currentSession.CTM);
                        aoBlocked.Multiply(currentSession.Tm);
                        PDFPoint signatureEnt = aoBlocked.NavigateProject();
                        PDFTextRun messageDispatch = new PDFTextRun();
                        messageDispatch.FontSize = currentSession.FontSize;
                        messageDispatch.TransformedFontSize = currentSession.FontSize * signatureEnt.Y;

                        // PDFFont postscript name
                        messageDispatch.PostScriptFontName = currentSession.BatchBuildGroup();
                        messageDispatch.NavigateProject = currentSession.FontDictionary;

                        messageDispatch.Glyphs = new PDFTextGlyphCollection(currentBurstResult);

                        messageInstance.Add(messageDispatch);
                        // RemoveControl runs after the run is added and before ShowQueue fills in
                        // geometry and Text, giving subclasses a hook on the raw run.
                        this.RemoveControl(messageDispatch, currentSession);
                        if (valuesDisposed.Change.ContainsKey(currentSession.FontDictionary))
                        {
                            PDFFontMetrics mr = valuesDisposed.Change[currentSession.FontDictionary];
                            this.ShowQueue(messageDispatch, currentSession, mr, valuesDisposed.RebuildProcess);
                        }

                        // For [(AB) -250 (C) 120], the glyphs of AB get 0, C gets -250, and
                        // maceSon ends as 120. At font size 12, the line matrix then moves by
                        // -120*12/1000 = -1.44 after the run is measured.
                        if (maceSon != 0)
                        {
                            currentSession.Tlm.Translate(-maceSon * currentSession.FontSize / 1000, 0);
                        }
                    }
                }
            }
            urlMap = op;
        }
        /// <summary>
        /// Single-string path: decodes the bytes with the font's cached decoder, builds one run the
        /// same way as the TJ branch, and measures it with ShowQueue when metrics are cached.
        /// </summary>
        protected internal virtual void AttachBitmap(PDFGraphicsState currentSession, SelectionDictionary valuesDisposed, PDFCosString urlDisposed, PDFContentStreamOperatorType messageInitialized)
        {
            byte[] s = urlDisposed.BinaryValue;

            if (currentSession.FontDictionary != null)
            {
                if (valuesDisposed.RebuildDeployment.ContainsKey(currentSession.FontDictionary))
                {
                    List<PDFTextGlyph> currentBurstResult = valuesDisposed.RebuildDeployment[currentSession.FontDictionary].FreePciture(s);

                    PDFMatrix aoBlocked = new PDFMatrix(currentSession.CTM);
                    aoBlocked.Multiply(currentSession.Tm);
                    PDFPoint signatureEnt = aoBlocked.NavigateProject();
                    PDFTextRun messageDispatch = new PDFTextRun();
                    messageDispatch.FontSize = currentSession.FontSize;
                    messageDispatch.TransformedFontSize = currentSession.FontSize * signatureEnt.Y;

                    // PDFFont postscript name
                    messageDispatch.PostScriptFontName = currentSession.BatchBuildGroup();
                    messageDispatch.NavigateProject = currentSession.FontDictionary;

                    messageDispatch.Glyphs = new PDFTextGlyphCollection(currentBurstResult);

                    messageInstance.Add(messageDispatch);
                    this.RemoveControl(messageDispatch, currentSession);
                    if (valuesDisposed.Change.ContainsKey(currentSession.FontDictionary))
                    {
                        PDFFontMetrics mr = valuesDisposed.Change[currentSession.FontDictionary];
                        this.ShowQueue(messageDispatch, currentSession, mr, valuesDisposed.RebuildProcess);
                    }
                }
            }
        }

        /// <summary>
        /// Empty hook; the base parser does nothing with the run here.
        /// </summary>
        protected virtual void RemoveControl(PDFTextRun currentSession, PDFGraphicsState valuesDisposed)
        {
        }

        /// <summary>
        /// Lays out one run. It computes each glyph's quad from font metrics and the text state,
        /// advances the text line matrix by the run's width, optionally drops glyphs outside a
        /// rectangle, and rebuilds the run's Text with spaces inserted at wide gaps.
        /// </summary>
        protected void ShowQueue(PDFTextRun currentSession, PDFGraphicsState valuesDisposed, PDFFontMetrics urlDisposed, PDFTextExtractionOptions messageInitialized)
        {
            PDFTextGlyphCollection glyphArrayIsValid = currentSession.Glyphs;

            double xOffset = 0.0;

            double width = 0f;
            // Widths and ascent are in thousandths of the font size; an ascent of 1 or less is
            // replaced by 750.
            double ascent = urlDisposed.Ascent > 1 ? urlDisposed.Ascent : 750.0;
            double fontSizeIsValid = (valuesDisposed.FontSize / 1000.0);
            // glyphWidths holds one pair per glyph: the start offset at 2*i and the advance width
            // at 2*i+1, both in thousandths.
            double[] glyphWidths = new double[glyphArrayIsValid.Count * 2];

            // Quads are built in text space and mapped through CTM times Tlm, shifted up by the
            // text rise.
            PDFMatrix matrix = new PDFMatrix(valuesDisposed.CTM);
            matrix.Multiply(valuesDisposed.Tlm);
            matrix.Translate(0, valuesDisposed.TextRise);

            PDFPoint[] p = null;
            for (int i = 0; i < (int)glyphArrayIsValid.Count; i++)
            {
                p = glyphArrayIsValid[i].GlyphCorners;

                width = urlDisposed.ClearTreeNode(glyphArrayIsValid[i].HideAssistant);
                // Word spacing applies only to code 32 whose text is a space. It is converted to
                // thousandths by 1000/FontSize, so 2 at size 10 adds 200.
                if ((glyphArrayIsValid[i].HideAssistant == 32) && (glyphArrayIsValid[i].Text == " "))
                {
                    width += (valuesDisposed.WordSpacing * 1000.0 / valuesDisposed.FontSize);
                }

                glyphWidths[2 * i] = (xOffset - p[0].currentSession);
                glyphWidths[2 * i + 1] = width;

                // With font size 10, horizontal scaling 1, width 500 and no stored adjustment, the
                // first glyph spans x 0 to 5 and, with ascent 750, y 0 to 7.5; the next glyph
                // starts at offset 500, which is x 5.
                p[0].currentSession = (xOffset - p[0].currentSession) * fontSizeIsValid * valuesDisposed.HorizontalScaling;
                p[0].valuesDisposed = 0;
                p[1].currentSession = p[0].currentSession + (width * fontSizeIsValid * valuesDisposed.HorizontalScaling);
                p[1].valuesDisposed = 0;
                p[2].currentSession = p[1].currentSession;
                p[2].valuesDisposed = ascent * fontSizeIsValid;
                p[3].currentSession = p[0].currentSession;
                p[3].valuesDisposed = ascent * fontSizeIsValid;

                // Character spacing is added after every glyph, also converted to thousandths by
                // 1000/FontSize.
                xOffset += width + (valuesDisposed.CharacterSpacing * 1000.0) / valuesDisposed.FontSize;

                matrix.TransformPoints(p);
            }

            double totalWidth = 0f;
            if (glyphArrayIsValid.Count > 0)
            {
                // The run's width is the last glyph's start plus its width; an empty run gives 0,
                // so the line matrix does not move.
                totalWidth = glyphWidths[glyphWidths.Length - 2] + glyphWidths[glyphWidths.Length - 1];
            }
            // Advancing the text line matrix by the run width places the next shown string after
            // this run.
            valuesDisposed.Tlm.Translate(totalWidth * fontSizeIsValid, 0);

            if (messageInitialized != null)
            {
                if (messageInitialized.UncheckAssembly != null)
                {
                    // With a rectangle in the options, glyphs outside it are removed from the
                    // collection and their pairs dropped from glyphWidths, keeping both in the
                    // same order.
                    glyphWidths = AllocateDomain(glyphArrayIsValid, messageInitialized.UncheckAssembly, messageInitialized.IncludePartialMatches, glyphWidths);
                }
            }

            StringBuilder resultString = new StringBuilder();
            List<int> currentToken = new List<int>();

            for (int i = 0; i < glyphWidths.Length; i += 2)
            {
                if (i != 0)
                {
                    // The gap is the current glyph's start minus the previous glyph's end. Above
                    // 170 thousandths a space is inserted unless either side already is a space;
                    // for example, previous start 0 and width 500 with current start 700 gives a
                    // gap of 200 and adds a space.
                    double n0 = glyphWidths[i] - (glyphWidths[i - 2] + glyphWidths[i - 1]);
                    if (n0 > 170)
                    {
                        if ((glyphArrayIsValid[i / 2].Text != " ") && (glyphArrayIsValid[(i - 2) / 2].Text != " "))
                        {
                            StringBuilder actor = resultString.Append(" ");
                            currentToken.Add(i / 2);
                        }
                    }
                }
                resultString.Append(glyphArrayIsValid[i / 2].Text);

            }

            // Positions are recorded against the glyph list before insertion; each earlier
            // insertion shifts later positions by one, hence the + k.
            for (int k = 0; k < currentToken.Count; k++)
            {
                this.UnregisterProject(glyphArrayIsValid, currentToken[k] + k);
            }
            // The rebuilt string, including inserted spaces, becomes the run's Text.
            currentSession.Text = resultString.ToString();
        }

        /// <summary>
        /// Inserts a synthetic space glyph at the given index, spanning the gap between its
        /// neighbours. It runs from the previous glyph's right edge (corners 1 and 2) to the next
        /// glyph's left edge (corners 0 and 3), or from x 0 to the first glyph's left edge at index
        /// 0.
        /// </summary>
        private void UnregisterProject(PDFTextGlyphCollection currentSession, int valuesDisposed)
        {
            PDFTextGlyph glyph = new PDFTextGlyph();
            glyph.Text = " ";
            glyph.HideAssistant = 0;
            glyph.ConnectAssistant = 1;

            glyph.GlyphCorners = new PDFPoint[] { new PDFPoint(), new PDFPoint(), new PDFPoint(), new PDFPoint() };

            if (valuesDisposed == 0)
            {
                glyph.GlyphCorners[0].X = 0;
                glyph.GlyphCorners[0].Y = currentSession[0].GlyphCorners[0].Y;
                glyph.GlyphCorners[1].X = currentSession[0].GlyphCorners[0].X;
                glyph.GlyphCorners[1].Y = currentSession[0].GlyphCorners[0].Y;
                glyph.GlyphCorners[2].X = currentSession[0].GlyphCorners[3].X;
                glyph.GlyphCorners[2].Y = currentSession[0].GlyphCorners[3].Y;
                glyph.GlyphCorners[3].X = 0;
                glyph.GlyphCorners[3].Y = currentSession[0].GlyphCorners[3].Y;
            }
            else
            {
                glyph.GlyphCorners[0].X = currentSession[valuesDisposed - 1].GlyphCorners[1].X;
                glyph.GlyphCorners[0].Y = currentSession[valuesDisposed - 1].GlyphCorners[1].Y;

                glyph.GlyphCorners[1].X = currentSession[valuesDisposed].GlyphCorners[0].X;
                glyph.GlyphCorners[1].Y = currentSession[valuesDisposed].GlyphCorners[0].Y;

                glyph.GlyphCorners[2].X = currentSession[valuesDisposed].GlyphCorners[3].X;
                glyph.GlyphCorners[2].Y = currentSession[valuesDisposed].GlyphCorners[3].Y;

                glyph.GlyphCorners[3].X = currentSession[valuesDisposed - 1].GlyphCorners[2].X;
                glyph.GlyphCorners[3].Y = currentSession[valuesDisposed - 1].GlyphCorners[2].Y;
            }
            currentSession.JoinConnection(valuesDisposed, glyph);
        }

        /// <summary>
        /// Filters glyphs against a rectangle and returns the start and width pairs of the glyphs
        /// kept. A glyph is kept when all four corners fall inside or, when partial matches are
        /// allowed, as soon as one corner does.
        /// </summary>
        private double[] AllocateDomain(PDFTextGlyphCollection currentSession, PDFStandardRectangle valuesDisposed, bool urlDisposed, double[] messageInitialized)
        {
            int mark = 0;

            List<double> validWidths = new List<double>(messageInitialized.Length);
            int j = currentSession.Count - 1;

            // Walking backwards keeps the indexes of unvisited glyphs valid while others are
            // removed, and inserting each kept pair at the front restores the original order.
            for (; j >= 0; j--)
            {
                mark = 0;
                for (int i = 0; i < currentSession[j].GlyphCorners.Length; i++)
                {
                    if (valuesDisposed.IsPointInRectangle(currentSession[j].GlyphCorners[i]))
                    {
                        mark++;

                        if (urlDisposed == true)
                        {
                            break;
                        }
                    }
                }

                if ((mark == 4) || ((mark > 0) && (urlDisposed == true)))
                {
                    validWidths.Insert(0, messageInitialized[2 * j]);
                    validWidths.Insert(1, messageInitialized[(2 * j) + 1]);
                }
                else
                {
                    //Invalid glyph
                    // remove them
                    currentSession.ToggleFile(j);
                }
            }
            messageInitialized = validWidths.ToArray();

            // Starts are rebased so the first kept glyph begins at 0; for example, kept starts 300
            // and 800 become 0 and 500, so the gap test in ShowQueue works on the kept glyphs
            // alone.
            if (messageInitialized.Length != 0)
            {
                double runClickTab = messageInitialized[0];
                j = 0;
                for (; j < messageInitialized.Length; j += 2)
                {
                    messageInitialized[j] = messageInitialized[j] - runClickTab;
                }
            }
            return messageInitialized;
        }
    }
}
