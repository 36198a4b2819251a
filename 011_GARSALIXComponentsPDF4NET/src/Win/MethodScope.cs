/*
 * Replays a PDF content stream through the base parser while keeping a stack of graphics states,
 * and copies out only the marked-content section whose property list carries the identifier in
 * markedContentId. HandleOperator is called once per operator. It updates the current state,
 * tracks marked-content nesting in markedContentDepth, and re-serializes the operator into
 * outputStream while that depth is above zero. On entering the matching section it first writes
 * the saved graphics states and, inside a text object, the text state, so the copied operators
 * start from the same state; on leaving it writes closing tokens. Named resources that operators
 * refer to are copied from context into the category dictionaries gathered under resources.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// graphicsState, context, optionsEnabled and workBuffer used below come from the base parser;
	/// graphicsState is used as a stack whose top is the current state.
	/// </summary>
	class MethodScope: GARSALIX.Components.PDF4NET.Content.PDFContentParser
    {
        /// <summary>
        /// Compared with the entry read from a BDC property list; the section whose entry equals it
        /// is the one extracted. It is read only when a BDC is handled, so set it before parsing
        /// starts.
        /// </summary>
        private string markedContentId;
     
        /// <summary>
        /// 0 outside the extracted section, 1 right after its opening BDC, plus one for each nested
        /// BDC or BMC and minus one per EMC. Copying operators, inline images and XObject, shading
        /// and property resources all depends on it being above zero.
        /// </summary>
        private int markedContentDepth = 0;
        /// <summary>
        /// Set by BeginText and cleared by EndText. At section start it decides whether a text
        /// object is reopened, and at section end whether the text-closing token is written.
        /// </summary>
        private bool inTextObject = false;

        /// <summary>
        /// Serializer used to write Cos operands and inline-image dictionaries into the output.
        /// </summary>
        private ConfigSite contentWriter;
        private GARSALIX.Components.PDF4NET.Core.PDFBlockStream outputStream;
        /// <summary>
        /// Resource dictionary for the extracted content, holding the seven category dictionaries
        /// under their standard resource names.
        /// </summary>
        private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary resources;

		/// <summary>
		/// Starts from a new default graphics state.
		/// </summary>
		internal MethodScope()
            : this(new GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState())
		{
		}
		internal MethodScope(GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState initialState)
			: base(initialState)
		{
            this.outputStream = new GARSALIX.Components.PDF4NET.Core.PDFBlockStream();
            // contentWriter is built over the stream created on the line before, so both write
            // into the same output.
            this.contentWriter = new GARSALIX.Components.PDF4NET.Win.ConfigSite(0, this.outputStream, new SolutionEditor(), false);

            // Each category starts empty and gets only the entries that handled operators name.
            xObjects = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
            fonts = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
            colorSpaces = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
            extGStates = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
            shadings = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
            patterns = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
            properties = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();
            resources = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary();

            // The categories are registered once here and then filled through their own fields, so
            // HandleOperator never indexes resources directly.
            this.resources[GARSALIX.Components.PDF4NET.Core.PDFNames.XObject] = this.xObjects;
            this.resources[GARSALIX.Components.PDF4NET.Core.PDFNames.Font] = this.fonts;
            this.resources[GARSALIX.Components.PDF4NET.Core.PDFNames.ColorSpace] = this.colorSpaces;
            this.resources[GARSALIX.Components.PDF4NET.Core.PDFNames.ExtGState] = this.extGStates;
            this.resources[GARSALIX.Components.PDF4NET.Core.PDFNames.Shading] = this.shadings;
            this.resources[GARSALIX.Components.PDF4NET.Core.PDFNames.Pattern] = this.patterns;
            this.resources[GARSALIX.Components.PDF4NET.Core.PDFNames.Properties] = this.properties;
		}		

        /// <summary>
        /// Gets or sets markedContentId, the identifier of the section to extract.
        /// </summary>
        internal string ProcessTextFile
        {
            get { return this.markedContentId; }
            set { this.markedContentId = value; }
        }

        /// <summary>
        /// Gets or sets the stream that extracted operators and image data are written to.
        /// </summary>
        internal GARSALIX.Components.PDF4NET.Core.PDFBlockStream ChangeFile
        {
            get { return this.outputStream; }
            set { this.outputStream = value; }
        }

        /// <summary>
        /// Gets or sets the resource dictionary built for the extracted content.
        /// </summary>
        internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary BuildMenuItem
        {
            get { return this.resources; }
            set { this.resources = value; }
        }



        /// <summary>
        /// Each maps the name used by an operator to the resource found in context; a later
        /// operator using the same name overwrites the entry.
        /// </summary>
        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary xObjects;
        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary fonts;
        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary colorSpaces;
        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary extGStates;
        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary shadings;
        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary patterns;
        GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary properties;


        /// <summary>
        /// doubleOperands[0] holds the count of numeric operands, which start at index 1;
        /// objectOperands holds the other operands, such as names. The first chain updates state
        /// and collects resources, and the tail then writes the operator back out when inside the
        /// section.
        /// </summary>
        public override void HandleOperator(
            GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType op, 
            double[] doubleOperands, 
            List<GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject> objectOperands)
        {
            GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState gs;

            // gs is the state in effect before this operator; state-setting branches modify it in
            // place.
            gs = this.graphicsState.Peek();


            if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SaveGraphicsState)
            {
                // Pushes a new state built from the current one, so later changes go to the new
                // top and the old state comes back on RestoreGraphicsState.
                this.graphicsState.Push(new GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState(gs));
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.RestoreGraphicsState)
            {
                // Drops the top state; the next operator peeks the one below it.
                this.graphicsState.Pop();
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                this.HandleConcatenateMatrix(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetLineWidth)
            {
                this.HandleSetLineWidth(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetLineCap)
            {
                this.HandleSetLineCap(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetLineJoin)
            {
                this.HandleSetLineJoin(gs, doubleOperands);
            }


            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.DisplayXObject)
            {
                // XObjects are collected only inside the section; DisplayXObject outside it
                // changes nothing.
                if (this.markedContentDepth > 0)
                {
                    // the operand is the name of the object
                    GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName name;

                    // XObject resources
                    GARSALIX.Components.PDF4NET.Core.Cos.PDFCosStream str;

                    name = objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;

                    // context holds the resources of the content being parsed; a name missing
                    // there leaves xObjects unchanged.
                    str = this.FindXObjectInResources(this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, name);

                    if (str != null)
                    {
                        this.xObjects[name] = str;
                    }
                }
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.BeginText)
            {
                // the behavior for textmatrix and linematrix starts here
                this.inTextObject = true;

                // A new text object starts its text matrix and text line matrix from the identity matrix.
                this.HandleBeginText(gs);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.EndText)
            {
                // Only the flag is cleared; the text matrix kept in gs stays as it was.
                this.inTextObject = false;
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetTextRendering)
            {
                this.HandleSetTextRendering(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetTextMatrix)
            {
                this.HandleSetTextMatrix(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.MoveStartNextTextLine)
            {
                this.HandleMoveStartNextTextLine(gs);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.MoveTextPosition)
            {
                this.HandleMoveTextPosition(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.MoveTextPositionSetLeading)
            {
                this.HandleMoveTextPositionSetLeading(gs, doubleOperands);
            }


            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetTextFontAndSize)
            {
                // the operand is the name of the font object
                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName fontName;

                // font resources
                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary resFont;

                fontName = objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;

                // Fonts are looked up and copied at any depth, not only inside the section.
                resFont = this.FindFontInResources(this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, fontName);

                if (resFont != null)
                {
                    this.fonts[fontName] = resFont;
                }

                // doubleOperands[1] is the first numeric operand, the size. Recording the size and
                // name in gs lets a section that starts later write them again.
                gs.FontSize = doubleOperands[1];
                gs.FontDictionaryID = fontName.Value;
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetGraphicsState)
            {
                // the operand is the name of the ExtGState object
                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName gsn;

                // ExtGState resources
                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary extGSt;

                gsn = objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;

                // ExtGState resources are copied at any depth, like fonts.
                extGSt = this.FindExtGStateInResources(this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, gsn);

                if (extGSt != null)
                {
                    this.extGStates[gsn] = extGSt;
                }
            }


            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                this.HandleSetStrokeColorSpace(gs, this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName);

                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName csn; 

                csn = objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName; 

                // StrokeColorSpaceID keeps the operand name so HandleGraphicsState can write it
                // back at section start.
                gs.StrokeColorSpaceID = csn.Value;

                // Names equal to any of three fixed names are not looked up. Any other name is
                // searched in resources and, if found, copied into colorSpaces at any depth.
                if (csn.Value != StubEventArgs.EnableReference(13765))
                {
                    if (csn.Value != StubEventArgs.EnableReference(13786))
                    {
                        if (csn.Value != StubEventArgs.EnableReference(13742))
                        {
                            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject colorSpace;

                            colorSpace = this.FindColorSpaceInResources(this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, csn);

                            if (colorSpace != null)
                            {
                                this.colorSpaces[csn] = colorSpace;
                            }
                        }
                    }
                }
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetFillColorSpace)
            {
                this.HandleSetFillColorSpace(gs, this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName);

                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName csn; 

                csn = objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName; 

                // Same as the stroke case, for the fill color space and FillColorSpaceID.
                gs.FillColorSpaceID = csn.Value;

                if (csn.Value != StubEventArgs.EnableReference(13765))
                {
                    if (csn.Value != StubEventArgs.EnableReference(13786))
                    {
                        if (csn.Value != StubEventArgs.EnableReference(13742))
                        {
                            GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject colorSpace;

                            colorSpace = this.FindColorSpaceInResources(this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, csn);

                            if (colorSpace != null)
                            {
                                this.colorSpaces[csn] = colorSpace;
                            }
                        }
                    }
                }
            }
            

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetShading)
            {
                // Shadings are collected only inside the section, like XObjects.
                if (this.markedContentDepth > 0)
                {
                    // the operand is the name of the object
                    GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName msn;

                    // Shading resources
                    GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary shDict;

                    msn = objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;

                    shDict = this.FindShadingInResources(this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, msn);

                    if (shDict != null)
                    {
                        this.shadings[msn] = shDict;
                    }
                }
            }


            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.BeginImage)
            {
                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary options;
                // Parses the inline image dictionary from the parser's input. The image bytes
                // below are read at every depth so the input moves past them; they are echoed to
                // outputStream only inside the section.
                options = this.optionsEnabled.ReduceWindow(this.workBuffer, 0, 0);

                if (this.markedContentDepth > 0)
                {
                    // The dictionary is written between two fixed tokens. This replaces the
                    // generic operator output, which the tail skips for BeginImage.
                    ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(574631));

                    options.DeployRegistry(this.contentWriter, 0);

                    ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(574640));
                }

                int b;

                // The single byte after the dictionary separates it from the data; a CR followed
                // by LF is consumed as one separator, and either way the separator is echoed.
                b = this.optionsEnabled.RegisterPath.ReadByte();
                if (this.markedContentDepth > 0)
                    this.outputStream.WriteByte((byte)b);

                if (b == 13)
                {
                    if ((int)this.optionsEnabled.RegisterPath.Peek() == 10)
                    {
                        // consume 0x0A char
                        b = this.optionsEnabled.RegisterPath.ReadByte();
                        if (this.markedContentDepth > 0)
                            this.outputStream.WriteByte((byte)b);
                    }
                }

                // read a block of data based on the image dimensions
                long blockLength = 0;
                // Expected data length comes from width, height, bits per component and color
                // space. With 8 bits it is 3, 4 or 1 byte per pixel, depending on which of three
                // fixed names matches: W=10, H=4 with the first name gives 120. With 1 bit, rows
                // are padded to whole bytes: W=10, H=4 gives ((10+7)/8)*4 = 8. A zero W, H or BPC,
                // or any other combination, leaves 0.
                int w = options.CloneOptions(GARSALIX.Components.PDF4NET.Core.PDFNames.W, 0);
                int h = options.CloneOptions(GARSALIX.Components.PDF4NET.Core.PDFNames.H, 0);
                int bpc = options.CloneOptions(StubEventArgs.EnableReference(574647), 0);
                string cosStr = options.DetachIcon(StubEventArgs.EnableReference(409580), StubEventArgs.EnableReference(411822));

                if (w != 0 && h != 0 && bpc != 0)
                {
                    if (bpc == 8)
                    {
                        if (cosStr != null)
                        {
                            if (cosStr == StubEventArgs.EnableReference(33696))
                            {
                                // Casting to long before multiplying keeps large dimensions from
                                // overflowing int.
                                blockLength = (long)w * h * 3;
                            }
                            else if (cosStr == StubEventArgs.EnableReference(33705))
                            {
                                blockLength = (long)w * h * 4;
                            }
                            else if (cosStr == StubEventArgs.EnableReference(574656))
                            {
                                blockLength = (long)w * h;
                            }
                        }
                    }

                    if (bpc == 1)
                    {
                        if (cosStr == StubEventArgs.EnableReference(574656) || cosStr == StubEventArgs.EnableReference(411822))
                        {
                            // 8 means the width of 1 byte in bits
                            blockLength = (((long)w + 7) / 8) * h;
                        }
                    }
                }

                if (blockLength > 0)
                {
                    // The buffer is at most 4096 bytes, and smaller when the whole block is
                    // shorter.
                    byte[] b1 = new byte[(int)Math.Min(blockLength, 4096L)];

                    int n;
                    long remaining = blockLength;

                    // try to read the whole block of data, the data read may be smaller than blockLength for wrong arguments in BeginImage
                    while (remaining > 0)
                    {
                        // Read may return fewer bytes than asked for. A return of 0 or less ends
                        // the loop early, and the EI scan below then continues from wherever input
                        // stands.
                        n = this.optionsEnabled.RegisterPath.Read(b1, 0, (int)Math.Min(remaining, (long)b1.Length));
                        if (n <= 0)
                            break;

                        if (this.markedContentDepth > 0)
                            this.outputStream.Write(b1, 0, n);

                        remaining -= n;
                    }
                }
                else
                {
                    // With no known length, one byte is read so that b holds a value for the EI
                    // scan to start from.
                    b = this.optionsEnabled.RegisterPath.ReadByte();

                    if (this.markedContentDepth > 0)
                        this.outputStream.WriteByte((byte)b);
                }

                // c1 holds the byte read before the current one; it starts at 0, so the first E
                // has no preceding byte to match.
                int c1; c1 = 0;

                // looking for "EI"
                while (b != -1)
                {
                    if (b == 'E')
                    {
                        // The byte after E is consumed and echoed even when it is not I; the scan
                        // then carries on with c1 set to that byte.
                        b = this.optionsEnabled.RegisterPath.ReadByte();

                        if (this.markedContentDepth > 0)
                            this.outputStream.WriteByte((byte)b);

                        if (b == 'I')
                        {
                            if (MethodProvider.UpdateLine(this.optionsEnabled.RegisterPath.Peek()))
                            {
                                // "EI" or "\r\nEI" or "\nEI" is found here

                                if (MethodProvider.UpdateLine(c1) ||
                                    c1 == '>' ||
                                    c1 == '~')
                                {
                                    // we choose to write \012EI so the following character may be a
                                    // < or ~ so we can still properly process the inlineimage

                                    // c > 0x20 is considered as data

                                    // the consumed \n of "EI\n"  or "\012EI" will be added!
                                    // so taht the following character is not changed by this fix!

                                    if (this.markedContentDepth > 0)
                                    {
                                        this.outputStream.WriteByte((byte)10);
                                    }

                                    break;
                                }
                            }
                        }
                    }

                    // Reached only when the end test fails, so the scan moves one byte forward.
                    c1 = b;

                    b = this.optionsEnabled.RegisterPath.ReadByte();
                    if (this.markedContentDepth > 0)
                        this.outputStream.WriteByte((byte)b);
                }
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetStrokeColor)
            {
                // Numeric color components only; the handler receives the operand array with its
                // leading count.
                this.HandleSetStrokeColor(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetStrokeColorN)
            {
                // Components go through the same handler as SetStrokeColor. A trailing name is
                // treated as a pattern: it is copied into patterns at any depth and stored as
                // StrokePatternColorID for HandleGraphicsState.
                this.HandleSetStrokeColor(gs, doubleOperands);

                // there may have pattern name
                if (objectOperands.Count > 0)
                {
                    GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName rsn;

                    rsn = objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;

                    GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary patern;

                    patern = this.FindPatternInResources(this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, rsn);

                    if (patern != null)
                    {
                        this.patterns[rsn] = patern;
                    }

                    gs.StrokePatternColorID = rsn.Value;
                }
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetFillColor)
            {
                this.HandleSetFillColor(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetFillColorN)
            {
                // Same as SetStrokeColorN, for the fill color and FillPatternColorID.
                this.HandleSetFillColor(gs, doubleOperands);

                // there may have pattern name
                if (objectOperands.Count > 0)
                {
                    GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName rsn;

                    rsn = objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;

                    GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary patern;

                    patern = this.FindPatternInResources(this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, rsn);

                    if (patern != null)
                    {
                        this.patterns[rsn] = patern;
                    }

                    gs.FillPatternColorID = rsn.Value;
                }
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetRgbStroke)
            {
                this.HandleSetRgbStroke(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetRgbFill)
            {
                this.HandleSetRgbFill(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetCmykStroke)
            {
                this.HandleSetCmykStroke(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetCmykFill)
            {
                this.HandleSetCmykFill(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetGrayStroke)
            {
                this.HandleSetGrayStroke(gs, doubleOperands);
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetGrayFill)
            {
                this.HandleSetGrayFill(gs, doubleOperands);
            }


            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.BeginMarkedContentPropertyList)
            {
                // fe starts true when already inside the section, so any nested BDC counts one
                // more level whether or not it matches.
                bool fe = this.markedContentDepth > 0;

                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary md = null;

                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName tagName = objectOperands[0] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;

                // objectOperands[0] is the tag and [1] the property list. Only a name is looked up
                // in the Properties resources; any other operand leaves md null, and then this BDC
                // cannot start extraction.
                GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName cns = objectOperands[1] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;


                if (cns != null)
                {
                    md = this.FindPropertyInResources(this.context as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary, cns);
                }

                // Extraction starts only when the tag equals a fixed name and the property list's
                // entry under a fixed key equals markedContentId.
                if (tagName.Value == StubEventArgs.EnableReference(412254) && md != null)
                {
                    string cs = md.DetachIcon(StubEventArgs.EnableReference(22673), "");

                    if (cs == this.markedContentId)
                    {
                        fe = true;

                        // Only a match at depth 0 writes the prologue; a matching BDC already
                        // inside the section just nests.
                        if (this.markedContentDepth == 0)
                        {
                            ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(22700));

                            // The stack is popped into ls bottom first, because Insert(0) reverses
                            // the pop order. Every state except the top is written, each followed
                            // by a fixed token. For example, with 3 states, ls[0] and ls[1] are
                            // written. The states are then pushed back in the same order, so the
                            // stack is unchanged.
                            int count = this.graphicsState.Count;
                            List<GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState> ls = new List<GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState>();

                            while (this.graphicsState.Count > 0)
                                ls.Insert(0, this.graphicsState.Pop());


                            for (int i = 0; i < count - 1; i++)
                            {
                                this.HandleGraphicsState(this.outputStream, ls[i]);
                                ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(24556));
                            }

                            for (int i = 0; i < ls.Count; i++)
                                this.graphicsState.Push(ls[i]);

                            // The current state, the top, is written last and gets no trailing
                            // token.
                            this.HandleGraphicsState(this.outputStream, gs);

                            // HandleGraphicsState writes a text block that is already closed.
                            // Inside a text object, the opening token, font, rendering mode and
                            // text matrix are written again without the closing token, which
                            // leaves a text object open until EndMarkedContent writes that token.
                            if (this.inTextObject)
                            {
                                ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(24708));

                                if (!string.IsNullOrEmpty(gs.FontDictionaryID))
                                {
                                    ConnectionQueue.EnableReference(this.outputStream, gs.FontDictionaryID + StubEventArgs.EnableReference(17015));
                                    ConnectionQueue.PrintDatabase((System.IO.Stream)this.outputStream, new double[] { gs.FontSize });

                                    ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(24763));
                                }

                                ConnectionQueue.SortIcon(this.outputStream, new long[] { (int)gs.TextRenderingMode });

                                ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(24731));

                                ConnectionQueue.PrintDatabase((System.IO.Stream)this.outputStream, new double[] { gs.Tm.M11, gs.Tm.M12,
                                    gs.Tm.M21, gs.Tm.M22, gs.Tm.TX, gs.Tm.TY });

                                ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(24715));
                            }
                        }
                    }
                }

                // For the outermost match, depth goes from 0 to 1 here, so the tail below writes
                // this BDC as the first copied operator.
                if (fe)
                {
                    this.markedContentDepth++;
                }

                // The property list is copied whenever md was found and the depth is now above
                // zero, which includes the BDC that opened the section.
                if (this.markedContentDepth > 0 && md != null)
                {
                    this.properties[cns] = md;
                }
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.BeginMarkedContent)
            {
                // BMC nests only inside the section; outside it, it is ignored, and the EMC that
                // closes it finds depth 0 and changes nothing.
                if (this.markedContentDepth > 0)
                {
                    this.markedContentDepth++;
                }
            }

            else if (op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.EndMarkedContent)
            {
                // The EMC closing the section writes the text-closing token when in a text object,
                // then a fixed token, then one token per state below the top. When the stack depth
                // is unchanged, that balances the count - 1 tokens written at section start.
                if (this.markedContentDepth == 1)
                {
                    if (this.inTextObject)
                    {
                        ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(24770));
                    }

                    ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(574667));

                    for (int i = 0; i < this.graphicsState.Count - 1; i++)
                    {
                        ConnectionQueue.EnableReference(this.outputStream, StubEventArgs.EnableReference(24561));
                    }
                }

                // Depth reaches 0 before the tail, so the tail does not write the section's
                // closing EMC. An EMC outside the section leaves depth at 0.
                if (this.markedContentDepth > 0)
                {
                    this.markedContentDepth--;
                }
            }

            

            // Re-serializes the current operator while inside the section. BeginImage is excluded
            // because its dictionary and data were already written above.
            if (this.markedContentDepth > 0 && op != GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.BeginImage)
            {
                // save non-image operators
                if (
                    op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetStrokeColorN ||
                    op == GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType.SetFillColorN)
                {
                    // For SetStrokeColorN and SetFillColorN the numeric components are written
                    // before the pattern name. For all other operators, object operands come first
                    // and numbers after, matching their operand order.
                    if (doubleOperands[0] > 0)
                    {
                        ConnectionQueue.PrintDatabase((System.IO.Stream)this.outputStream, doubleOperands, 1, (int)doubleOperands[0]);
                    }

                    for (int i = 0; i < objectOperands.Count; i++)
                    {
                        // Each object operand is serialized through contentWriter and followed by
                        // a space (byte 32).
                        objectOperands[i].SortActivator(this.contentWriter, 0);
                        this.outputStream.WriteByte((byte)32);
                    }

                    // no operator after the name
                }
                else
                {



                    for (int i = 0; i < objectOperands.Count; i++)
                    {
                        objectOperands[i].SortActivator(this.contentWriter, 0);
                        this.outputStream.WriteByte((byte)32);
                    }

                    if (doubleOperands[0] > 0)
                    {
                        ConnectionQueue.PrintDatabase((System.IO.Stream)this.outputStream, doubleOperands, 1, (int)doubleOperands[0]);
                    }
                }

                string opStr;

                // The operator's text from CleanRegistry is written with a fixed suffix after the
                // operands.
                opStr = GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperator.CleanRegistry(op);

                ConnectionQueue.EnableReference(this.outputStream, opStr + StubEventArgs.EnableReference(22700));
            }
        }



        /// <summary>
        /// Writes operators that rebuild gs on sw: the CTM, line cap, join, width and miter limit,
        /// the stroke and fill color spaces and colors, and the dash pattern. It then writes a
        /// self-contained text block with font, rendering mode and text matrix, opened by the 24708
        /// token and closed by the 24770 token. It is called for each saved state and for the
        /// current one when a section starts.
        /// </summary>
        private void HandleGraphicsState(System.IO.Stream sw, GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState gs)
        {
            MemoryAttribute.ViewAssistant(sw, gs.CTM.M11, gs.CTM.M12,
                gs.CTM.M21, gs.CTM.M22, gs.CTM.TX, gs.CTM.TY);

            MemoryAttribute.ResolveSelection(sw, (int)gs.LineCap);

            MemoryAttribute.SaveOptions(sw, (int)gs.LineJoin);

            MemoryAttribute.SplitForm(sw, gs.LineWidth);

            MemoryAttribute.BuildMenu(sw, gs.MiterLimit);


            // begin write some operators which may be needed by the marked content
            // set fill and stroke color, font

            // stroke color
            MemoryAttribute.UncheckBuilder(sw, gs.StrokeColorSpaceID);

            // Pattern colors are written with the pattern name as well as the components. That
            // path is taken when the ID equals a fixed name or the resolved space has type
            // Pattern; otherwise only the components are written.
            if (gs.StrokeColorSpaceID == StubEventArgs.EnableReference(25045) ||
                (
                    gs.StrokeColorSpace != null && gs.StrokeColorSpace.Type == GARSALIX.Components.PDF4NET.Graphics.PDFColorSpaceType.Pattern
                )
                )
            {
                MemoryAttribute.HideVector(sw, gs.StrokeColorSpace, gs.StrokePatternColorID, gs.StrokeColor, 0, gs.StrokeColor.Length);
            }
            else
            {
                MemoryAttribute.HidePackage(sw, gs.StrokeColorSpace, gs.StrokeColor, 0, gs.StrokeColor.Length);
            }

            // fill color
            MemoryAttribute.RebuildRegistry(sw, gs.FillColorSpaceID);

            // Same choice as for stroke, using the fill color space, pattern name and components.
            if (gs.FillColorSpaceID == StubEventArgs.EnableReference(25045) ||
                (
                    gs.FillColorSpace != null && gs.FillColorSpace.Type == GARSALIX.Components.PDF4NET.Graphics.PDFColorSpaceType.Pattern
                )
                )
            {
                MemoryAttribute.GenerateClient(sw, gs.FillColorSpace, gs.FillPatternColorID, gs.FillColor, 0, gs.FillColor.Length);
            }
            else
            {
                MemoryAttribute.SortActivator(sw, gs.FillColorSpace, gs.FillColor, 0, gs.FillColor.Length);
            }


            MemoryAttribute.CheckPartition(sw, gs.DashPattern, gs.DashPhase);

            // set the font

            ConnectionQueue.EnableReference(sw, StubEventArgs.EnableReference(24708));
            // The font is written only when one has been set; a null or empty ID skips the font
            // operands.
            if (!string.IsNullOrEmpty(gs.FontDictionaryID))
            {
                ConnectionQueue.EnableReference(sw, gs.FontDictionaryID + StubEventArgs.EnableReference(17015));
                ConnectionQueue.PrintDatabase(sw, new double[] { gs.FontSize });

                ConnectionQueue.EnableReference(sw, StubEventArgs.EnableReference(24763));
            }
            // end write some operators which may be needed by the marked content
            // set fill and stroke color, font

            ConnectionQueue.SortIcon(sw, new long[] { (int)gs.TextRenderingMode });

            // Written after the rendering mode and before the six text matrix values.
            ConnectionQueue.EnableReference(sw, StubEventArgs.EnableReference(24731));


            ConnectionQueue.PrintDatabase(sw, new double[] { gs.Tm.M11, gs.Tm.M12,
                gs.Tm.M21, gs.Tm.M22, gs.Tm.TX, gs.Tm.TY });

            ConnectionQueue.EnableReference(sw, StubEventArgs.EnableReference(24715));


            // Closes the text block, so each state written here leaves no text object open.
            ConnectionQueue.EnableReference(sw, StubEventArgs.EnableReference(24770));
        }
	}
}
