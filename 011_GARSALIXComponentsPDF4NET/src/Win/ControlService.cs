/*
 * Extracts text glyphs from PDF page content. BuilderEventArgs walks content-stream operators:
 * colour, colour-space, matrix and line-style operators update the graphics state on top of the
 * stack, and all other operators go to its OutlineTree base. RemoveControl then gives a text run a
 * brush and pen that match the text rendering mode. SelectionDictionary is the context object the
 * builder casts to; it carries the page resource dictionary, two dictionaries keyed by font
 * dictionary, the embedded encodings and the extraction options. IconHelper resolves a font
 * dictionary's encoding once, at construction, from the Encoding entry, its Differences and a
 * ToUnicode CMap; its FreePciture then splits string bytes into PDFTextGlyph items using one- or
 * two-byte codes, depending on the type of encoding it resolved.
 */
namespace GARSALIX.Components.PDF4NET.Win {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using GARSALIX.Components.PDF4NET.Content;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    /// Extends the OutlineTree operator walk so that colour, colour-space, matrix and line-style
    /// operators act on the current graphics state before anything reaches the base class.
    /// </summary>
    internal class BuilderEventArgs : OutlineTree {
        /// <summary>
        /// Initializes a new instance of the <see cref="BuilderEventArgs"/> class.
        /// </summary>
        public BuilderEventArgs() { }

        /// <summary>
        /// Initializes a new instance of the BuilderEventArgs class and sets the specified parameter as the context.
        /// </summary>
        /// <param name="currentSession">The initial graphics state.</param>
        internal BuilderEventArgs(GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState currentSession)
            : base(currentSession) { }

        /// <summary>
        /// The HandleOperator method is called one time for each operator encountered in the page content stream.
        /// The HandleOperator method validates operator first and if it is not valid returns without further execution.
        /// HandleOperator method checks the current operator type and if it is one of processed operators calls additional methods correspond to this type.
        /// </summary>
        /// <param name="op">The type of current operator.</param>
        /// <param name="doubleOperands">The double operand list for the current operator.</param>
        /// <param name="objectOperands">The  object operand list for the current operator.</param>
        public override void HandleOperator(GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType op, double[] doubleOperands, List<GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject> objectOperands) {
            // Validates operator first
            if (!this.IsValidOperator(op, doubleOperands, objectOperands)) {
                // An operator that IsValidOperator rejects changes no state and is not passed to
                // the base handler either.
                return;
            }

            // The context is cast to SelectionDictionary, and the cast yields null for any other
            // type. Only the two colour-space branches below use it, passing its ClearTreeNode
            // resource dictionary together with the name operand.
            SelectionDictionary dictionary = context as SelectionDictionary;
            // Each handler below receives the state at the top of the stack through Peek, so no
            // state is pushed or popped here.
            GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState prev = graphicsState.Peek();

            // Checks the operator type
            if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetStrokeColorSpace) {
                // Invokes the corresponding method.
                HandleSetStrokeColorSpace(prev, dictionary.ClearTreeNode, objectOperands[0] as PDFCosName);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetFillColorSpace) {
                // The first object operand is cast to a name, so the handler receives null when
                // that operand is not a PDFCosName.
                HandleSetFillColorSpace(prev, dictionary.ClearTreeNode, objectOperands[0] as PDFCosName);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetStrokeColor
                || op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetStrokeColorN) {
                // The plain and N variants share one handler, and only doubleOperands are
                // forwarded, so objectOperands play no part for these operators.
                HandleSetStrokeColor(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetFillColor
                || op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetFillColorN) {
                // The fill variants mirror the stroke ones: both operator kinds share one handler
                // and receive only the numeric operands.
                HandleSetFillColor(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetRgbStroke) {
                HandleSetRgbStroke(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetRgbFill) {
                HandleSetRgbFill(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetCmykStroke) {
                HandleSetCmykStroke(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetCmykFill) {
                HandleSetCmykFill(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetGrayStroke) {
                HandleSetGrayStroke(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetGrayFill) {
                HandleSetGrayFill(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.ConcatenateMatrix) {
                // The matrix operator is routed to HandleConcatenateMatrix with its numeric
                // operands, on the same peeked state as the colour handlers.
                HandleConcatenateMatrix(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetLineWidth) {
                HandleSetLineWidth(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetLineCap) {
                HandleSetLineCap(prev, doubleOperands);
            } else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetLineJoin) {
                HandleSetLineJoin(prev, doubleOperands);
            } else {
                // Any operator not matched by the branches above goes to the base implementation
                // unchanged.
                base.HandleOperator(op, doubleOperands, objectOperands);
            }
        }

        /// <summary>
        /// Sets the brush and the pen of a text run from the current graphics state.
        /// </summary>
        /// <param name="currentSession">The text run which receives the brush and the pen.</param>
        /// <param name="valuesDisposed">The current graphics state.</param>
        protected override void RemoveControl(PDFTextRun currentSession, GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState valuesDisposed) {
            // Simulates a paint operation if text rendering mode involves filling.
            if (valuesDisposed.TextRenderingMode == GARSALIX.Components.PDF4NET.Graphics.Text.PDFTextRenderingMode.FillText
                || valuesDisposed.TextRenderingMode == GARSALIX.Components.PDF4NET.Graphics.Text.PDFTextRenderingMode.FillAndClipText
                || valuesDisposed.TextRenderingMode == GARSALIX.Components.PDF4NET.Graphics.Text.PDFTextRenderingMode.FillStrokeText
                || valuesDisposed.TextRenderingMode == GARSALIX.Components.PDF4NET.Graphics.Text.PDFTextRenderingMode.FillStrokeAndClipText) {
                // A brush is built only when both the fill colour space and the fill colour are
                // set; otherwise the run keeps whatever Brush it already had.
                if (valuesDisposed.FillColorSpace != null && valuesDisposed.FillColor != null) {
                    // For a pattern colour space, the colour resolved through ClearTreeNode is
                    // wrapped in a PDFPatternBrush. The as cast yields null if the resolved colour
                    // is not a PDFPatternColor.
                    if (valuesDisposed.FillColorSpace.Type == GARSALIX.Components.PDF4NET.Graphics.PDFColorSpaceType.Pattern) {
                        currentSession.Brush = new GARSALIX.Components.PDF4NET.Graphics.PDFPatternBrush(valuesDisposed.FillColorSpace.ClearTreeNode(valuesDisposed.FillColor) as GARSALIX.Components.PDF4NET.Graphics.PDFPatternColor);
                    } else {
                        // Any non-pattern colour space produces a plain PDFBrush from the colour
                        // that the colour space resolves.
                        currentSession.Brush = new GARSALIX.Components.PDF4NET.Graphics.PDFBrush(valuesDisposed.FillColorSpace.ClearTreeNode(valuesDisposed.FillColor));
                    }
                }
            }

            // Simulates a stroke operation if text rendering mode involves stroking.
            if (valuesDisposed.TextRenderingMode == GARSALIX.Components.PDF4NET.Graphics.Text.PDFTextRenderingMode.StrokeText
                || valuesDisposed.TextRenderingMode == GARSALIX.Components.PDF4NET.Graphics.Text.PDFTextRenderingMode.StrokeAndClipText
                || valuesDisposed.TextRenderingMode == GARSALIX.Components.PDF4NET.Graphics.Text.PDFTextRenderingMode.FillStrokeText
                || valuesDisposed.TextRenderingMode == GARSALIX.Components.PDF4NET.Graphics.Text.PDFTextRenderingMode.FillStrokeAndClipText) {
                // A pen is built only when both the stroke colour space and the stroke colour are
                // set, mirroring the fill case above.
                if (valuesDisposed.StrokeColorSpace != null && valuesDisposed.StrokeColor != null) {
                    if (valuesDisposed.StrokeColorSpace.Type == GARSALIX.Components.PDF4NET.Graphics.PDFColorSpaceType.Pattern) {
                        // The pen width comes from the graphics state's LineWidth in both the
                        // pattern case and the plain case.
                        currentSession.Pen = new GARSALIX.Components.PDF4NET.Graphics.PDFPatternPen(valuesDisposed.StrokeColorSpace.ClearTreeNode(valuesDisposed.StrokeColor) as GARSALIX.Components.PDF4NET.Graphics.PDFPatternColor, valuesDisposed.LineWidth);
                    } else {
                        currentSession.Pen = new GARSALIX.Components.PDF4NET.Graphics.PDFPen(valuesDisposed.StrokeColorSpace.ClearTreeNode(valuesDisposed.StrokeColor), valuesDisposed.LineWidth);
                    }
                    // Cap and join are copied after either kind of pen is created, so both kinds
                    // carry the current line style. For FillStrokeText and FillStrokeAndClipText
                    // both blocks run and the run gets a brush and a pen; any mode outside both
                    // lists leaves Brush and Pen untouched.
                    currentSession.Pen.LineCap = valuesDisposed.LineCap;
                    currentSession.Pen.LineJoin = valuesDisposed.LineJoin;
                }
            }
        }
    }

    #region Helper Classes

    /// <summary>
    /// Holds the state that text extraction shares for one page. Both caches are created empty in
    /// the constructor; the encoding collection and the extraction options stay null until their
    /// setters are called.
    /// </summary>
    internal class SelectionDictionary {
        // Resource dictionary of current page
        private PDFCosDictionary wrapperLength;

        // Cache to store extracted fonts as IconHelper objects.
        private Dictionary<PDFCosDictionary, IconHelper> urlCache;

        // Cache of font metrics per font dictionary
        private Dictionary<PDFCosDictionary, GARSALIX.Components.PDF4NET.Graphics.PDFFontMetrics> variableHeader;

        // Encoding collection
        private GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncodingCollection sessionID;

        // TextExtractionOptions
        private GARSALIX.Components.PDF4NET.Content.PDFTextExtractionOptions nameCount;

        /// <summary>
        /// The given dictionary becomes the initial ClearTreeNode value. The setter can replace it
        /// later, while the two caches keep their contents.
        /// </summary>
        internal SelectionDictionary(PDFCosDictionary currentSession) {
            wrapperLength = currentSession;
            urlCache = new Dictionary<PDFCosDictionary, IconHelper>();
            variableHeader = new Dictionary<PDFCosDictionary, GARSALIX.Components.PDF4NET.Graphics.PDFFontMetrics>();
        }


        // Resource dictionary of current page
        internal PDFCosDictionary ClearTreeNode {
            get { return wrapperLength; }
            set { wrapperLength = value; }
        }

        // Cache to store extracted fonts as IconHelper objects.
        internal Dictionary<PDFCosDictionary, IconHelper> RebuildDeployment {
            // Only a getter is exposed, so callers add to this cache in place but cannot swap it;
            // the same instance lasts as long as the SelectionDictionary.
            get { return urlCache; }
        }
        // Cache of font metrics per font dictionary
        internal Dictionary<PDFCosDictionary, GARSALIX.Components.PDF4NET.Graphics.PDFFontMetrics> Change {
            // Like the font cache, this metrics dictionary is exposed read-only and is filled in
            // place by callers.
            get { return variableHeader; }
        }
        // Encoding collection
        internal GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncodingCollection ExtractContext {
            // Null until assigned. IconHelper accepts a null collection here and then skips the
            // embedded-encoding lookup.
            get { return sessionID; }
            set { sessionID = value; }
        }
        // TextExtractionOptions
        internal GARSALIX.Components.PDF4NET.Content.PDFTextExtractionOptions RebuildProcess {
            get { return nameCount; }
            set { nameCount = value; }
        }
    }

    /// <summary>
    /// Resolves the text encoding of one font dictionary when it is constructed, and uses it to
    /// turn the bytes of a string into glyphs that carry a character code and Unicode text.
    /// </summary>
    internal class IconHelper {
        // Encoding
        private GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncoding currentSession;

        internal IconHelper(PDFCosDictionary currentSession, GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncodingCollection valuesDisposed) {
            // UncheckAssembly assigns the field itself and also returns it, so this line stores
            // the same value again. The result is null when no branch of UncheckAssembly sets an
            // encoding and no ToUnicode stream applies.
            this.currentSession = UncheckAssembly(currentSession, valuesDisposed);
        }


        // Encoding
        internal GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncoding ToggleFile {
            get { return currentSession; }
        }
        // Returns a set of text glyphs based on the specified bytes.
        internal List<GARSALIX.Components.PDF4NET.Content.PDFTextGlyph> FreePciture(byte[] currentSession) {
            // Dispatches on the concrete type of the resolved encoding. Each branch adds one
            // PDFTextGlyph per character code, holding the code in HideAssistant and its text in
            // Text.
            List<GARSALIX.Components.PDF4NET.Content.PDFTextGlyph> retVal = new List<GARSALIX.Components.PDF4NET.Content.PDFTextGlyph>();
            // ControlService encodings treat every byte as one code and map it to text through
            // ClonePackage.
            if (this.currentSession is ControlService) {
                for (int i = 0; i < currentSession.Length; i++) {
                    GARSALIX.Components.PDF4NET.Content.PDFTextGlyph textGlyph = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
                    textGlyph.HideAssistant = currentSession[i];
                    textGlyph.Text = new string(this.currentSession.ClonePackage(currentSession[i]));
                    retVal.Add(textGlyph);
                }
            } else if (this.currentSession is AssistantSite) {
                // AssistantSite encodings decode the whole byte string themselves through
                // SearchRegistry.
                AssistantSite diff = this.currentSession as AssistantSite;
                retVal.AddRange(diff.SearchRegistry(currentSession));
            } else if (this.currentSession is RegistryInfo) {
                // RegistryInfo is the type UncheckAssembly wraps around an encoding when a
                // ToUnicode stream is used, and its codes can be one or two bytes long.
                RegistryInfo diff = this.currentSession as RegistryInfo;
                for (int i = 0; i < currentSession.Length; i++) {
                    GARSALIX.Components.PDF4NET.Content.PDFTextGlyph item = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
                    // A single byte is taken as the code only when ExtractContext accepts it;
                    // otherwise HideAssistant keeps the value a new glyph starts with.
                    if (diff.ExtractContext(currentSession[i])) {
                        item.HideAssistant = currentSession[i];
                    }

                    int code;
                    if (i + 1 < currentSession.Length) {
                        // A big-endian two-byte code is tried whenever a following byte exists,
                        // and it wins over the single-byte code. For bytes 0x01 0x41 the code is 1
                        // * 256 + 65 = 321; if RebuildProcess accepts it, i++ consumes the second
                        // byte and ConnectAssistant is set to 2.
                        code = currentSession[i] * 256 + currentSession[i + 1];
                        if (diff.RebuildProcess(code)) {
                            i++;
                            item.HideAssistant = code;
                            item.ConnectAssistant = 2;
                        }
                    }
                    char[] chars = this.currentSession.ClonePackage(item.HideAssistant);
                    // ClonePackage may return null for an unmapped code; the glyph is still added,
                    // just without Text.
                    if (chars != null) {
                        item.Text = new string(chars);
                    }
                    retVal.Add(item);
                }
            } else if (this.currentSession is MemoryFactory || this.currentSession is DatabaseOptions) {
                // These encodings always read two bytes per code, high byte first. The loop runs
                // Length / 2 times, so an odd trailing byte is dropped; bytes 0x00 0x20 give code
                // 32.
                for (int i = 0; i < currentSession.Length / 2; i++) {
                    GARSALIX.Components.PDF4NET.Content.PDFTextGlyph item = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
                    item.ConnectAssistant = 2;
                    item.HideAssistant = currentSession[2 * i] * 256 + currentSession[2 * i + 1];
                    item.Text = new string(this.currentSession.ClonePackage(item.HideAssistant));
                    retVal.Add(item);
                }
            } else {
                // With any other encoding, including a null one, each byte is its own code and its
                // Text is that byte cast straight to a char, so byte 0x41 gives the character with
                // code 65.
                for (int i = 0; i < currentSession.Length; i++) {
                    GARSALIX.Components.PDF4NET.Content.PDFTextGlyph textGlyph = new GARSALIX.Components.PDF4NET.Content.PDFTextGlyph();
                    textGlyph.HideAssistant = currentSession[i];
                    textGlyph.Text = Convert.ToString((char)currentSession[i]);
                    retVal.Add(textGlyph);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Checks the specified font and applies font settings based on required encoding features.
        /// </summary>
        /// <param name="currentSession">The font dictionary.</param>
        /// <param name="valuesDisposed">The embedded encodings.</param>
        /// <returns>The final IconHelper encoding.</returns>
        private GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncoding UncheckAssembly(PDFCosDictionary currentSession, GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncodingCollection valuesDisposed) {
            // The field is cleared first so the checks below can tell whether a name was
            // recognised, because HideAssistant leaves the field untouched for an unknown name.
            this.currentSession = null;

            // isDefault decides at the end whether a ToUnicode stream may replace the encoding. It
            // can only become true for a WinAnsiEncoding name.
            bool isDefault = false;

            // Checks the encoding entry in the font dictionary.
            if (currentSession[GARSALIX.Components.PDF4NET.Core.PDFNames.Encoding] != null) {
                // If it is name, (may be nonembeded font) processes it and the FontDescriptor dictionary.
                PDFCosName encoding = currentSession[GARSALIX.Components.PDF4NET.Core.PDFNames.Encoding] as PDFCosName;
                if (encoding != null) {
                    // The encoding counts as default when it is WinAnsiEncoding
                    // and no font program is embedded.
                    isDefault = (encoding.Value == GARSALIX.Components.PDF4NET.Core.PDFNames.WinAnsiEncoding.Value);
                    if (isDefault) {
                        // Without a FontDescriptor the name alone keeps isDefault true. With one,
                        // a FontFile, FontFile2 or FontFile3 stream being present makes it false.
                        var fontDescriptor = currentSession[GARSALIX.Components.PDF4NET.Core.PDFNames.FontDescriptor] as PDFCosDictionary;
                        if (fontDescriptor != null) {
                            var fontFile = fontDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile] as PDFCosStream;
                            var fontFile2 = fontDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile2] as PDFCosStream;
                            var fontFile3 = fontDescriptor[GARSALIX.Components.PDF4NET.Core.PDFNames.FontFile3] as PDFCosStream;

                            isDefault = ((fontFile == null) && (fontFile2 == null) && (fontFile3 == null));
                        }
                    }

                    // Gets encoding according its name.
                    HideAssistant(encoding, false);

                    // Checks whether the encoding is one of the embedded encodings.
                    if (this.currentSession == null && valuesDisposed != null) {
                        // Embedded encodings are tried only when the name matched none of the
                        // known groups, and the first entry whose DeletePath equals the name wins.
                        for (int i = 0; i < valuesDisposed.Count; i++) {
                            if (encoding.Value == valuesDisposed[i].DeletePath) {
                                this.currentSession = valuesDisposed[i];
                                break;
                            }
                        }
                    }
                } else {
                    // Determines the IconHelper encoding from dictionary.
                    PDFCosDictionary encodingDictionary = currentSession[GARSALIX.Components.PDF4NET.Core.PDFNames.Encoding] as PDFCosDictionary;
                    // A dictionary entry starts from a new instance of its base encoding and
                    // applies its Differences. An Encoding entry that is neither a name nor a
                    // dictionary leaves the field null.
                    if (encodingDictionary != null) {
                        HideAssistant(encodingDictionary);
                    }
                }
            } else {
                // Gets default encoding.
                HideAssistant(GARSALIX.Components.PDF4NET.Core.PDFNames.WinAnsiEncoding, false);
            }

            // Uses the ToUnicode CMap unless the encoding counts as default.
            var toUnicode = currentSession[GARSALIX.Components.PDF4NET.Core.PDFNames.ToUnicode] as PDFCosStream;
            // A ToUnicode stream wraps the current encoding in a RegistryInfo and fills it from
            // the CMap; the as cast hands RegistryInfo null when the current encoding is not a
            // ControlService. Example: a WinAnsiEncoding font with no font file ignores its
            // ToUnicode stream, while the same font with a FontFile2 stream uses it.
            if (!isDefault && toUnicode != null) {
                this.currentSession = new RegistryInfo(this.currentSession as ControlService);
                ConnectAssistant(toUnicode);
            }

            return this.currentSession;
        }

        /// <summary>
        /// Defines the IconHelper according to the specified source encoding name.
        /// </summary>
        /// <param name="currentSession">The encoding name</param>
        /// <param name="valuesDisposed">if set to <c>true</c> a new encoding instance is created.</param>
        private void HideAssistant(PDFCosName currentSession, bool valuesDisposed) {
            // Compares the name with library strings fetched by id. The first group that matches
            // decides the encoding, and a name matching no group leaves the field as it was.
            string name = currentSession.Value;

            if (IsNameOf(name, 566343, 566378, 417122)) {
                // When valuesDisposed is true a new ResourceResolver is built, which the caller
                // may then change with Differences; when it is false,
                // AssistantEditor.RebuildDeployment is used instead.
                this.currentSession = (valuesDisposed ? new ResourceResolver() : AssistantEditor.RebuildDeployment);
            } else if (IsNameOf(name, 414724)) {
                this.currentSession = (valuesDisposed ? new WindowFactory() : WindowFactory.RebuildDeployment);
            } else if (IsNameOf(name, 413866)) {
                this.currentSession = (valuesDisposed ? new RegistryService() : RegistryService.RebuildDeployment);
            } else if (IsNameOf(name,
                69778, 566423, 562392, 566450, 69749, 566479, 562361, 566508, 69662, 566539,
                566568, 566603, 69691, 566638, 69722, 566669, 562332, 566696, 25251, 418305)) {
                // This group takes DatabaseOptions.RebuildDeployment whatever valuesDisposed is,
                // and FreePciture later reads such fonts two bytes per code.
                this.currentSession = DatabaseOptions.RebuildDeployment;
            } else if (IsNameOf(name, 566725, 566750)) {
                // This group always gets a new PathType, also regardless of valuesDisposed.
                this.currentSession = new PathType();
            }
        }

        // Checks whether the name equals one of the specified library strings.
        private static bool IsNameOf(string name, params int[] stringIds) {
            // Scans the ids in order, fetching each library string on every call; an empty id list
            // returns false.
            for (int i = 0; i < stringIds.Length; i++) {
                if (name == AddinList.ToggleFile(stringIds[i])) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Defines the IconHelper according to the specified PDFCosDictionary.
        /// </summary>
        /// <param name="currentSession">The PDFCosDictionary.</param>
        private void HideAssistant(PDFCosDictionary currentSession) {
            // A missing BaseEncoding entry, or one that is not a name, falls back to
            // WinAnsiEncoding.
            var baseEncoding = currentSession[GARSALIX.Components.PDF4NET.Core.PDFNames.BaseEncoding] as PDFCosName;
            if (baseEncoding == null) {
                baseEncoding = GARSALIX.Components.PDF4NET.Core.PDFNames.WinAnsiEncoding;
            }

            // Passing true asks for a new instance, so that the Differences below change an object
            // that belongs to this font, except in the groups that ignore the flag.
            HideAssistant(baseEncoding, true);
            // An unrecognised BaseEncoding name also falls back to WinAnsiEncoding.
            if (this.currentSession == null) {
                HideAssistant(GARSALIX.Components.PDF4NET.Core.PDFNames.WinAnsiEncoding, true);
            }

            // Applies the Differences array over the base encoding.
            var differences = currentSession[GARSALIX.Components.PDF4NET.Core.PDFNames.Differences] as PDFCosArray;
            if (differences != null) {
                // code is the character code that the next glyph name is assigned to. It starts at
                // 0 and is reset by any number in the array.
                int code = 0;

                // Modifies the encoding.
                for (int i = 0; i < differences.Length; i++) {
                    // Each name is mapped to the current code and then advances it by one, so [32
                    // /a /b] assigns codes 32 and 33; a number sets the code for the names that
                    // follow it.
                    var name = differences[i] as PDFCosName;
                    if (name != null) {
                        // The first character of the name value is dropped before any lookup.
                        string glyphName = name.Value.Substring(1);

                        // Removes the three character suffix.
                        if (glyphName.EndsWith(AddinList.ToggleFile(566775))) {
                            glyphName = glyphName.Remove(glyphName.Length - 3);
                        }

                        char ch;
                        // Glyph names are looked up in the PDFAdobeGlyphList table first; only
                        // names missing from it are tried as numeric forms.
                        if (GARSALIX.Components.PDF4NET.Core.Encodings.PDFAdobeGlyphList.ToggleFile.TryGetValue(glyphName, out ch)) {
                            this.currentSession.ClearSymbol(code, ch.ToString());
                        } else if (glyphName.StartsWith(AddinList.ToggleFile(463530))) {
                            // After the three-character prefix, exactly four characters parsed as
                            // hexadecimal give one UTF-16 code unit, so 0041 yields code point 65.
                            // Any other length, or a failed parse, leaves the code unmapped.
                            glyphName = glyphName.Substring(3);
                            if (glyphName.Length == 4) {
                                int codePoint = 0;
                                if (int.TryParse(glyphName, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out codePoint)) {
                                    this.currentSession.ClearSymbol(code, ((char)codePoint).ToString());
                                }
                            }
                        } else if (glyphName.StartsWith(AddinList.ToggleFile(86743))) {
                            // This form drops one prefix character and accepts hexadecimal digits
                            // of any non-zero length.
                            glyphName = glyphName.Substring(1);

                            if (glyphName.Length > 0) {
                                int codePoint = 0;
                                if (int.TryParse(glyphName, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out codePoint)) {
                                    // Values up to 0xFFFF map to one char, except the surrogate
                                    // range 0xD800 to 0xDFFF, which is skipped. Values up to
                                    // 0x10FFFF become a surrogate pair through
                                    // char.ConvertFromUtf32, so 1F600 gives two chars; larger
                                    // values are ignored.
                                    if (codePoint <= 0xFFFF) {
                                        if (codePoint < 0xD800 || codePoint > 0xDFFF) {
                                            this.currentSession.ClearSymbol(code, ((char)codePoint).ToString());
                                        }
                                    } else if (codePoint <= 0x10FFFF) {
                                        this.currentSession.ClearSymbol(code, char.ConvertFromUtf32(codePoint));
                                    }
                                }
                            }
                        }

                        // The code advances even when a name could not be mapped, so later names
                        // stay aligned with their positions in the array.
                        code++;
                    } else {
                        var item = differences[i] as PDFCosNumber;
                        if (item != null) {
                            // The number is truncated to int and becomes the code for the next
                            // name. Array elements that are neither names nor numbers are ignored.
                            code = (int)item.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the ToUnicode CMap stream to set the codepoint-glyph mapping.
        /// </summary>
        /// <param name="currentSession">The ToUnicode CMap stream.</param>
        private void ConnectAssistant(PDFCosStream currentSession) {
            // buffer has a fixed size of 16384 bytes and receives one token at a time. inputraw
            // accumulates the tokens of one mapping entry and is grown through EnsureCapacity.
            byte[] buffer = new byte[16384];
            byte[] inputraw = new byte[16384];
            int inputrawLen = 0;

            // A sixteen-entry table. Each byte of a binary token is written as two entries from
            // it, indexed by the byte's high and low four bits.
            byte[] hexs =
            {
                0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46
            };

            // bfrange
            bool bfRangeFound = false;

            // bfchar
            bool bfcharFound = false;

            // Holds the kind of the token just read and is set by every ClonePackage call.
            PaneInvoker peek;

            // Iterate the tokens
            var cmap = currentSession.DecodedStream as GARSALIX.Components.PDF4NET.Core.PDFBlockStream;

            bool isFinish = false;
            int byteLen = 0;

            // mode counts the idID tokens gathered for the current entry. Two complete an entry
            // while bfcharFound is set, and three complete one while only bfRangeFound is set.
            int mode = 0;
            var inputStream = new IconTree(cmap);
            while (!isFinish) {
                // ClonePackage fills buffer with the next token and reports its kind; a negative
                // length marks the end of input and stops the loop.
                byteLen = inputStream.HideAssistant.ClonePackage(buffer, out peek);
                if (byteLen < 0) {
                    isFinish = true;
                    break;
                }

                switch (peek) {
                // These two token kinds end parsing at once, and any partly gathered entry is
                // discarded.
                case PaneInvoker.childQuery:
                case PaneInvoker.currentData: {
                        isFinish = true;
                        continue;
                    }

                // An array token starts a destination list. Tokens are gathered into inputraw
                // until a containerLength token closes it, with binary tokens framed by 0x3C and
                // 0x3E markers and written as two table bytes per byte.
                case PaneInvoker.lastOptions: {
                        // Look ahead until the end of the array
                        while (peek != PaneInvoker.containerLength && peek != PaneInvoker.childQuery && peek != PaneInvoker.currentData) {
                            if (peek == PaneInvoker.lastOptions) {
                                inputraw = EnsureCapacity(inputraw, inputrawLen + byteLen);
                                System.Array.Copy(buffer, 0, inputraw, inputrawLen, byteLen);
                                inputrawLen += byteLen;
                            } else if (peek == PaneInvoker.idID) {
                                // Reserves two bytes per input byte plus the two marker bytes, so
                                // a 3-byte token needs 8 bytes.
                                inputraw = EnsureCapacity(inputraw, inputrawLen + 2 * byteLen + 2);
                                inputraw[inputrawLen++] = 0x3C;
                                for (int h = 0; h < byteLen; h++) {
                                    inputraw[inputrawLen++] = hexs[buffer[h] / 0x10];
                                    inputraw[inputrawLen++] = hexs[buffer[h] % 0x10];
                                }

                                inputraw[inputrawLen++] = 0x3E;
                            }

                            byteLen = inputStream.HideAssistant.ClonePackage(buffer, out peek);
                        }

                        // On the closing token the whole entry (start, end and list) is handed to
                        // ClearDatabase when bfRangeFound is set, and the entry is reset either
                        // way.
                        if (peek == PaneInvoker.containerLength) {
                            inputraw = EnsureCapacity(inputraw, inputrawLen + byteLen);
                            System.Array.Copy(buffer, 0, inputraw, inputrawLen, byteLen);
                            inputrawLen += byteLen;
                            if (bfRangeFound) {
                                ClearDatabase(inputraw, inputrawLen);
                            }

                            mode = 0;
                            inputrawLen = 0;
                            continue;
                        }

                        // Input that ends inside the array, or an end token met there, stops
                        // parsing.
                        isFinish = true;
                        continue;
                    }

                case PaneInvoker.idID: {
                        // Each binary token outside an array becomes one framed group in inputraw:
                        // the bytes 0x12 0x34 are written as the opening marker, four table bytes
                        // and the closing marker.
                        inputraw = EnsureCapacity(inputraw, inputrawLen + 2 * byteLen + 2);
                        inputraw[inputrawLen++] = 0x3C;
                        for (int h = 0; h < byteLen; h++) {
                            inputraw[inputrawLen++] = hexs[buffer[h] / 0x10];
                            inputraw[inputrawLen++] = hexs[buffer[h] % 0x10];
                        }

                        inputraw[inputrawLen++] = 0x3E;
                        mode++;

                        // When bfcharFound is set, two groups form a complete pair for
                        // TestDeployment. When neither flag is set, the groups are discarded after
                        // two. When only bfRangeFound is set, they keep accumulating toward three.
                        if (mode == 2) {
                            if (bfcharFound) {
                                TestDeployment(inputraw, inputrawLen);
                                mode = 0;
                                inputrawLen = 0;
                            } else if (!bfRangeFound) {
                                mode = 0;
                                inputrawLen = 0;
                            }
                        }

                        // The third group completes a range entry whose destination is a single
                        // binary token; mode only reaches 3 when bfRangeFound kept the earlier
                        // groups.
                        if (mode == 3) {
                            if (bfRangeFound) {
                                ClearDatabase(inputraw, inputrawLen);
                            }

                            mode = 0;
                            inputrawLen = 0;
                        }

                        continue;
                    }

                case PaneInvoker.nameInstance: {
                        // Operator names are decoded with AssistantEditor.RebuildDeployment and
                        // compared with library strings. The first two ids set a section flag and
                        // clear any partial entry; the last two ids clear a flag.
                        string _name = AssistantEditor.RebuildDeployment.EnableForm(buffer, 0, byteLen);

                        // Only process bfchar and bfrange tags.
                        if (_name == AddinList.ToggleFile(566782)) {
                            bfcharFound = true;
                            mode = 0;
                            inputrawLen = 0;
                        }

                        if (_name == AddinList.ToggleFile(566805)) {
                            bfRangeFound = true;
                            mode = 0;
                            inputrawLen = 0;
                        }

                        if (_name == AddinList.ToggleFile(566830)) {
                            bfcharFound = false;
                        }

                        if (_name == AddinList.ToggleFile(566849)) {
                            bfRangeFound = false;
                        }

                        continue;
                    }

                // This token kind is skipped without touching the entry being gathered.
                case PaneInvoker.lastName: {
                        continue;
                    }

                case PaneInvoker.lineID: {
                        continue;
                    }

                // Any other token kind is also skipped, and the loop reads the next token.
                default: continue;
                }
            }
        }

        // Grows the token buffer so that it holds at least the required number of bytes.
        private static byte[] EnsureCapacity(byte[] data, int required) {
            // Doubles the array, or grows it to exactly the requirement when that is larger,
            // keeping its contents. A 16384-byte array asked for 20000 becomes 32768; asked for
            // 40000 it becomes 40000.
            if (required > data.Length) {
                Array.Resize(ref data, Math.Max(required, data.Length * 2));
            }
            return data;
        }

        /// <summary>
        /// Parses one range entry from its framed bytes. The first two groups outside brackets are
        /// the start and end codes, with their byte lengths stored in cLen; every later group
        /// becomes a destination list, with each four characters forming one char. Each code from
        /// start to end is then mapped through ClearSymbol, and HideMenuItem receives the start
        /// code's byte length.
        /// </summary>
        private void ClearDatabase(byte[] currentSession, int valuesDisposed) {
            int[] cCode = new int[2];
            int[] cLen = new int[2];
            int codeIndex = 0;
            var lists = new List<List<char>>();
            var list = new List<char>();
            int code = 0;
            int codelen = 0;
            bool isCode = false;
            bool isComma = false;

            // 0x3C opens a group and 0x3E closes it, while 0x5B and 0x5D bracket an array and
            // switch list collection on and off.
            for (int i = 0; i < valuesDisposed; i++) {
                if (currentSession[i] == 0x3C) {
                    isCode = true;
                } else if (currentSession[i] == 0x3E) {
                    isCode = false;
                    if (isComma) {
                        // A list group whose character count is not a multiple of four still
                        // contributes its leftover partial value as one final char.
                        if (codelen > 0) {
                            list.Add((char)code);
                            code = 0;
                            codelen = 0;
                        }

                        lists.Add(list);
                        list = new List<char>();
                    } else {
                        // Outside list mode the closed group is a code, and its byte length is
                        // half its character count, so a four-character group gives 2. After the
                        // second code, list mode stays on for the destination.
                        cLen[codeIndex] = codelen / 2;
                        cCode[codeIndex++] = code;
                        if (codeIndex >= 2) {
                            isComma = true;
                        }
                    }

                    code = 0;
                    codelen = 0;
                } else if (currentSession[i] == 0x5B) {
                    isComma = true;
                } else if (currentSession[i] == 0x5D) {
                    isComma = false;
                } else if (isCode) {
                    // Each character shifts the accumulator left four bits and adds the value
                    // ReferenceLoader.FreePciture returns for it. In list mode the accumulated
                    // value is flushed as a char after every fourth character.
                    code = (code << 4) + ReferenceLoader.FreePciture(currentSession[i]);
                    codelen++;
                    if (codelen == 4 & isComma) {
                        list.Add((char)code);
                        code = 0;
                        codelen = 0;
                    }
                }
            }

            // Character codes are at most two bytes long.
            if (cCode[0] < 0) {
                return;
            }
            // End codes above 0xFFFF are capped, so the loop never goes past 0xFFFF.
            int lastCode = Math.Min(cCode[1], 0xFFFF);

            // A single destination list yields consecutive mappings by incrementing its last char.
            // Start 0x20, end 0x22 and destination 0x0041 map codes 0x20, 0x21 and 0x22 to chars
            // 0x41, 0x42 and 0x43.
            if (lists.Count == 1) {
                var srcChars = lists[0];
                if (srcChars.Count > 0) {
                    // srcChars is the same list object held in lists[0], and its last char is
                    // changed in place on each step.
                    int srcNextChar = srcChars[srcChars.Count - 1];
                    for (int i = cCode[0]; i <= lastCode; i++) {
                        string s = new string(srcChars.ToArray());
                        this.currentSession.ClearSymbol(i, s);
                        (this.currentSession as RegistryInfo).HideMenuItem(i, cLen[0]);

                        srcNextChar++;
                        srcChars[srcChars.Count - 1] = (char)srcNextChar;
                    }
                }
            } else {
                // With several lists, code start + k gets list k. The loop stops at the end code
                // or at the last list, whichever comes first, and it does nothing when no list was
                // gathered.
                for (int i = cCode[0]; i <= lastCode && i - cCode[0] < lists.Count; i++) {
                    string s = new string(lists[i - cCode[0]].ToArray());
                    this.currentSession.ClearSymbol(i, s);
                    (this.currentSession as RegistryInfo).HideMenuItem(i, cLen[0]);
                }
            }
        }

        /// <summary>
        /// Parses one pair entry: the first group is the source code, and the second, collected in
        /// list mode, is its destination text. Only complete four-character sets become chars here,
        /// whereas ClearDatabase also flushes a shorter remainder.
        /// </summary>
        private void TestDeployment(byte[] currentSession, int valuesDisposed) {
            int[] cCode = new int[1];
            int[] cLen = new int[1];
            int codeIndex = 0;
            var lists = new List<List<char>>();
            var list = new List<char>();
            int code = 0;
            int codelen = 0;
            bool isCode = false;
            bool isComma = false;

            for (int i = 0; i < valuesDisposed; i++) {
                if (currentSession[i] == 0x3C) {
                    isCode = true;
                } else if (currentSession[i] == 0x3E) {
                    isCode = false;
                    if (isComma) {
                        lists.Add(list);
                        list = new List<char>();
                    } else {
                        // The single code group switches list mode on for the rest of the entry; a
                        // two-character group gives cLen 1.
                        cLen[codeIndex] = codelen / 2;
                        cCode[codeIndex++] = code;
                        if (codeIndex >= 1) {
                            isComma = true;
                        }
                    }

                    code = 0;
                    codelen = 0;
                } else if (isCode) {
                    code = (code << 4) + ReferenceLoader.FreePciture(currentSession[i]);
                    codelen++;
                    if (codelen == 4 & isComma) {
                        list.Add((char)code);
                        code = 0;
                        codelen = 0;
                    }
                }
            }

            // The mapping is written only when exactly one destination group was collected. For
            // source 0x0003 and destination 0x0041, code 3 maps to char 0x41 with length 2.
            if (lists.Count == 1) {
                string s = new string(lists[0].ToArray());
                this.currentSession.ClearSymbol(cCode[0], s);
                (this.currentSession as RegistryInfo).HideMenuItem(cCode[0], cLen[0]);
            }
        }
    }

    #endregion
}
