/*
 * Keeps a free text annotation's dictionary and its drawn appearance in step with its properties.
 * Every property setter writes its value into the dictionary (or into the BS sub-dictionary for
 * the border) and then calls ProcessStub, which rebuilds the normal appearance stream from
 * scratch. TextColor has no backing field: it is parsed back out of the string
 * MethodSerializer.AddAddin returns for the dictionary. The Font and TextColor setters rewrite the
 * DA string through SetDefaultAppearance, and ProcessStub writes it again before drawing.
 * ProcessStub emits, in order: an optional opacity state, the border, a call on the area inside
 * the border, the interior fill, and finally the wrapped text lines inside a marked content block.
 * When an existing dictionary is wrapped, DisconnectGroup rebuilds the font from the Tf operator
 * in that string.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{

    /// <summary>
    /// Free text annotation whose appearance is regenerated after each property change rather than
    /// drawn lazily.
    /// </summary>
    public class PDFFreeTextAnnotation : PDFMarkupAnnotation
    {

        /// <summary>
        /// Optional font used only to draw the text in the appearance stream. When it is null,
        /// ProcessStub falls back to Font. It is never written into DA or DR.
        /// </summary>
        protected PDFFont appearanceFont;

        /// <summary>
        /// The internal font instance.
        /// </summary>
        PDFFont fontSet;

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public PDFFreeTextAnnotation()
        {
            dictionary[PDFNames.Subtype] = PDFNames.FreeText;
            dictionary[PDFNames.DA] = new PDFCosString("/Courier 12 Tf 0 0 0 rg");

            BorderColor = new PDFRgbColor(0, 0, 0);
            // The BorderWidth setter writes W only when the value differs from what the getter
            // currently reports, and the getter falls back to 1. So this call may leave W unset.
            BorderWidth = 1d;

            // Assigning through the property rather than the field is what writes DA and DR and
            // draws the first complete appearance.
            Font = new PDFStandardFont(PDFStandardFontFace.Courier, 12d);

            annotationType = PDFAnnotationType.FreeText;

        }

        /// <summary>
        /// Wraps a dictionary that already exists. This constructor does not itself call
        /// ProcessStub, so no new appearance is generated here.
        /// </summary>
        internal PDFFreeTextAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            this.annotationType = PDFAnnotationType.FreeText;
            // Recovers fontSet from the DA font operator. Without this, Font would stay null and
            // ProcessStub would draw no text.
            DisconnectGroup();
        }

        #region PDFMarkupAnnotation implementation

        /// <summary>
        /// Gets or sets free text annotation content.
        /// </summary>
        public override string Contents
        {
            get { return base.Contents; }
            set
            {
                // Skipping unchanged values avoids rebuilding the whole appearance stream when the
                // same text is assigned again.
                if (value != this.Contents)
                {
                    if (value != null)
                    {
                        dictionary[PDFNames.Contents] = new PDFCosString(value);
                    }
                    else
                    {
                        // Null assigns null to the Contents entry rather than an empty string.
                        // ProcessStub then draws the contents as empty text.
                        dictionary[PDFNames.Contents] = null;
                    }
                    // Regenerates the appearance so the drawn text matches the new contents.
                    ProcessStub();
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the appearance font that is used to draw current free text annotation contents.
        /// </summary>
        /// <remarks>
        /// <para>For example, the free text annotation can display the glyphs that are not supported by font used in appearance dictionary.</para>
        /// </remarks> 
        public PDFFont AppearanceFont
        {
            get { return this.appearanceFont; }
            set
            {
                // There is no equality check here, so every assignment rebuilds the appearance,
                // including assigning the same font.
                this.appearanceFont = value;
                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets interior color of current free text annotation.
        /// </summary>
        public PDFColor InteriorColor
        {
            get
            {
                PDFColor result = null;

                PDFCosArray array = dictionary[PDFNames.C] as PDFCosArray;
                if (array != null)
                {
                    // The component count alone picks the colour space: 1 gives gray, 3 gives RGB
                    // and 4 gives CMYK. Any other length leaves the result null.
                    double[] builder = array.AllocateBuilder();
                    switch (builder.Length)
                    {
                        case 1:
                            result = new PDFGrayColor(builder[0]);
                            break;
                        // RGB components are scaled to bytes with rounding. For example, 0.5
                        // becomes 255 × 0.5 + 0.5 = 128.0, which casts to 128.
                        case 3:
                            result = new PDFRgbColor(
                                (byte)(255 * builder[0] + 0.5d),
                                (byte)(255 * builder[1] + 0.5d),
                                (byte)(255 * builder[2] + 0.5d));
                            break;
                        case 4:
                            result = new PDFCmykColor(builder[0], builder[1], builder[2], builder[3]);
                            break;
                    }
                }

                return result;
            }

            set
            {
                if (value != null)
                {
                    // Only gray, RGB and CMYK are accepted, because these are the only component
                    // counts the getter can map back to a colour.
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray
                        && value.ColorSpace.Type != PDFColorSpaceType.Rgb
                        && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException("InteriorColor", "InteriorColor must be Gray, RGB or CMYK.");
                    }

                    // The colour's component values are stored as a numeric array under C.
                    double[] array = value.InsertQueue;
                    dictionary[PDFNames.C] = new PDFCosArray(array);
                }
                else
                {
                    // Null assigns null to C, so the getter returns null and ProcessStub skips the
                    // interior fill.
                    dictionary[PDFNames.C] = null;
                }
                // Regenerates even when the colour is unchanged, since no comparison is made.
                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets border color of current free text annotation.
        /// </summary>
        public PDFColor BorderColor
        {
            get
            {
                PDFColor result = null;

                // The border colour is kept under BC inside the BS dictionary rather than at the
                // top level. It reads as null if either BS or BC is missing.
                PDFCosDictionary borderStyle = dictionary[PDFNames.BS] as PDFCosDictionary;
                if (borderStyle != null)
                {
                    PDFCosArray array = borderStyle[PDFNames.BC] as PDFCosArray;
                    if (array != null)
                    {
                        double[] builder = array.AllocateBuilder();
                        switch (builder.Length)
                        {
                            case 1:
                                result = new PDFGrayColor(builder[0]);
                                break;
                            case 3:
                                result = new PDFRgbColor(
                                    (byte)(255 * builder[0] + 0.5d),
                                    (byte)(255 * builder[1] + 0.5d),
                                    (byte)(255 * builder[2] + 0.5d));
                                break;
                            case 4:
                                result = new PDFCmykColor(builder[0], builder[1], builder[2], builder[3]);
                                break;
                        }
                    }
                }
                return result;
            }

            set
            {
                PDFCosDictionary borderStyle = dictionary[PDFNames.BS] as PDFCosDictionary;
                // Creates the BS dictionary lazily, setting its S entry at the same time.
                // BorderWidth does the same, so whichever setter runs first creates it.
                if (borderStyle == null)
                {
                    borderStyle = new PDFCosDictionary();
                    dictionary[PDFNames.BS] = borderStyle;
                    borderStyle[PDFNames.S] = PDFNames.S;
                }

                // Null assigns null to BC. DrawBorder then draws no border and reports zero
                // insets, which lets the text start closer to the edge.
                if (value != null)
                {
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray
                        && value.ColorSpace.Type != PDFColorSpaceType.Rgb
                        && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException("BorderColor", "BorderColor must be Gray, RGB or CMYK.");
                    }

                    double[] array = value.InsertQueue;
                    borderStyle[PDFNames.BC] = new PDFCosArray(array);
                }
                else
                {
                    borderStyle[PDFNames.BC] = null;
                }
                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets width of border of free text annotation.
        /// </summary>
        public double BorderWidth
        {
            get
            {
                // Without a BS dictionary the width reads as 1.
                double result = 1d;

                PDFCosDictionary borderStyle = dictionary[PDFNames.BS] as PDFCosDictionary;
                if (borderStyle != null)
                {
                    // The "/W" entry is read from BS with 1 as the value passed for a missing
                    // entry.
                    result = borderStyle.ProcessStub("/W", 1d);
                }

                return result;
            }

            set
            {
                // Zero is allowed. DrawBorder skips the border when the width is 0 and returns
                // zero insets.
                if (value < 0d)
                {
                    throw new ArgumentOutOfRangeException("BorderWidth");
                }

                // Comparing against the getter means a value equal to the fallback of 1 is not
                // written when W is absent.
                if (value != this.BorderWidth)
                {
                    PDFCosDictionary borderStyle = dictionary[PDFNames.BS] as PDFCosDictionary;
                    if (borderStyle == null)
                    {
                        borderStyle = new PDFCosDictionary();
                        dictionary[PDFNames.BS] = borderStyle;
                        borderStyle[PDFNames.S] = PDFNames.S;
                    }

                    // The width is stored as a number under W in BS. ProcessStub then uses it for
                    // both the stroke and the text inset.
                    borderStyle[PDFNames.W] = new PDFCosNumber(value);
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Gets or sets font of text of current free text annotation.
        /// </summary>
        public PDFFont Font
        {
            get { return fontSet; }
            set
            {
                // Stores the font, then writes DA and DR using the current text colour. Because
                // TextColor is parsed from DA, the colour survives the rewrite only if it can
                // still be parsed. A null font writes DA with the colour only, leaves DR
                // untouched, and makes ProcessStub skip the text.
                fontSet = value;
                SetDefaultAppearance(this.fontSet, TextColor);
                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets color of text of current free text annotation.
        /// </summary>
        public PDFColor TextColor
        {
            get
            {
                PDFColor result = null;

                // Parses the string obtained from the dictionary. When it is empty, the colour is
                // reported as null.
                string text = MethodSerializer.AddAddin(dictionary);
                if (text != "")
                {
                    // Splitting on spaces and line breaks with empty entries removed gives one
                    // token per operand or operator.
                    string[] words = text.Split(new char[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

                    // Scans backwards so the last colour operator in the string wins. For example,
                    // "/Courier 12 Tf 0 0 0 rg" splits into 7 tokens; "rg" at index 6 reads blue
                    // from index 5, green from 4 and red from 3, giving RGB (0, 0, 0).
                    for (int i = words.Length - 1; i >= 0; i--)
                    {
                        string word = words[i];
                        switch (word)
                        {
                            case "g":
                                {
                                    double grey;
                                    // double.TryParse sets its out value to 0 when parsing fails,
                                    // so a component that cannot be parsed reads as 0.
                                    bool r = double.TryParse(words[i - 1],
                                    System.Globalization.NumberStyles.Float,
                                    CultureInfo.InvariantCulture,
                                    out grey);

                                    result = new PDFGrayColor(grey);
                                }
                                break;
                            case "rg":
                                {
                                    double b;
                                    bool r = double.TryParse(words[i - 1],
                                    System.Globalization.NumberStyles.Float,
                                    CultureInfo.InvariantCulture,
                                    out b);
                                    double g;
                                    r = double.TryParse(words[i - 2],
                                    System.Globalization.NumberStyles.Float,
                                    CultureInfo.InvariantCulture,
                                    out g);
                                    double r1;
                                    r = double.TryParse(words[i - 3],
                                    System.Globalization.NumberStyles.Float,
                                    CultureInfo.InvariantCulture,
                                    out r1);

                                    // The operands appear in red, green, blue order, so reading
                                    // backwards from the operator assigns them in reverse.
                                    result = new PDFRgbColor((byte)(r1 * 255 + 0.5d), (byte)(g * 255 + 0.5d), (byte)(b * 255 + 0.5d));
                                }
                                break;
                            case "k":
                                {
                                    double k;
                                    bool r = double.TryParse(words[i - 1],
                                    System.Globalization.NumberStyles.Float,
                                    CultureInfo.InvariantCulture,
                                    out k);
                                    double y;
                                    r = double.TryParse(words[i - 2],
                                    System.Globalization.NumberStyles.Float,
                                    CultureInfo.InvariantCulture,
                                    out y);
                                    double m;
                                    r = double.TryParse(words[i - 3],
                                    System.Globalization.NumberStyles.Float,
                                    CultureInfo.InvariantCulture,
                                    out m);
                                    double c;
                                    r = double.TryParse(words[i - 4],
                                    System.Globalization.NumberStyles.Float,
                                    CultureInfo.InvariantCulture,
                                    out c);

                                    // The CMYK operands are likewise read from k back to c and
                                    // then passed in forward order.
                                    result = new PDFCmykColor(c, m, y, k);
                                }
                                break;
                            case "sc":
                                {
                                    List<double> list = new List<double>();
                                    // Collects the consecutive numeric tokens before sc until the
                                    // first non-number, inserting at the front to keep their
                                    // original order.
                                    for (int j = i - 1; j >= 0; j--)
                                    {
                                        double d = 0d;
                                        if (!double.TryParse(words[j], out d))
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            list.Insert(0, d);
                                        }
                                    }

                                    // The number of collected operands picks the colour space. Any
                                    // other count leaves the result null, and the scan continues
                                    // to earlier tokens.
                                    switch (list.Count)
                                    {
                                        case 1:
                                            result = new PDFGrayColor(list[0]);
                                            break;
                                        case 3:
                                            result = new PDFRgbColor((byte)(list[0] * 255 + 0.5d),
                                                (byte)(list[1] * 255 + 0.5d),
                                                (byte)(list[2] * 255 + 0.5d));
                                            break;
                                        case 4:
                                            result = new PDFCmykColor(list[0], list[1], list[2], list[3]);
                                            break;
                                    }
                                }
                                break;
                        }
                        // Stops at the first operator, counting from the end, that produced a
                        // colour.
                        if (result != null)
                        {
                            break;
                        }
                    }
                }

                return result;
            }

            set
            {
                // Null passes validation. GetDefaultAppearanceString then emits no colour
                // operator, so the getter later reports null.
                if (value != null)
                {
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray
                        && value.ColorSpace.Type != PDFColorSpaceType.Rgb
                        && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException("TextColor", "TextColor must be Gray, RGB or CMYK.");
                    }
                }

                // The colour is not stored anywhere except inside the DA string built here, which
                // is why the getter has to parse it.
                SetDefaultAppearance(this.fontSet, value);
                ProcessStub();
            }
        }

        /// <summary>
        /// Gets or sets the rectangle of this annotation.
        /// </summary>
        internal override PDFStandardRectangle ClearConnection
        {
            get { return base.ClearConnection; }
            set
            {
                // The appearance size is derived from this rectangle, so any change to it
                // regenerates the appearance.
                base.ClearConnection = value;
                ProcessStub();
            }
        }

        /// <summary>
        /// Sets the data for this annotation from the stored dictionary.
        /// </summary>
        internal override void DisconnectGroup()
        {
            // Runs the base class's own load from the dictionary first. The font is then rebuilt
            // from the Tf operator.
            base.DisconnectGroup();

            // Parse default appearance to get font and font size.
            string fontName = "";
            double fontSize = 0;
            string text = MethodSerializer.AddAddin(dictionary);
            if (text != "")
            {
                string[] words = text.Split(new char[] { ' ', '\n', '\r', '/' }, StringSplitOptions.RemoveEmptyEntries);

                // The loop never breaks. With several Tf operators, the last values assigned come
                // from the first Tf in the string.
                for (int i = words.Length - 1; i >= 0; i--)
                {
                    if (words[i] == "Tf")
                    {
                        // Get font name.
                        if (i - 2 >= 0)
                        {
                            fontName = '/' + words[i - 2];
                        }

                        // Get font size.
                        bool r = double.TryParse(words[i - 1], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out fontSize);
                    }
                }
            }

            // Without a Tf operator, fontSet keeps its current value.
            if (fontName != "")
            {
                // The font dictionary is looked up by its resource name. If it cannot be found,
                // fontSet is left as it was.
                PDFCosDictionary fontDictionary = MethodSerializer.ResolvePartition(dictionary, fontName);
                if (fontDictionary != null)
                {
                    fontSet = PDFFont.CloneMethod(fontDictionary);
                    if (fontSet != null)
                    {
                        // The size comes from the DA string, because the font dictionary found by
                        // name does not carry it.
                        fontSet.Size = fontSize;
                    }
                }
            }
        }

        /// <summary>
        /// Generates appearance (i.e font type and size) dictionary entry.
        /// </summary>
        /// <param name="font">The font of the text.</param>
        /// <param name="textColor">The color of the text.</param>
        private void SetDefaultAppearance(PDFFont font, PDFColor textColor)
        {
            // Build default appearance.
            string da = GetDefaultAppearanceString(font, textColor);

            // DA is rebuilt in full from the font and colour. Anything else the previous string
            // contained is dropped.
            dictionary[PDFNames.DA] = new PDFCosString(da);

            // Prepare default resource.
            if (font != null)
            {
                PDFCosDictionary resources = dictionary[PDFNames.DR] as PDFCosDictionary;
                if (resources == null)
                {
                    resources = new PDFCosDictionary();
                    dictionary[PDFNames.DR] = resources;
                }

                // Replaces the whole Font sub-dictionary of DR with a single entry for this font,
                // so fonts registered earlier are no longer listed there.
                PDFCosDictionary fonts = new PDFCosDictionary();
                fonts[font.DisableCondition] = font.PublishDatabase;
                resources[PDFNames.Font] = fonts;
            }
        }

        /// <summary>
        /// Gets the default appearance string.
        /// </summary>
        /// <param name="font">The font of the text.</param>
        /// <param name="textColor">The color of the text.</param>
        /// <returns>The font and color operators.</returns>
        private string GetDefaultAppearanceString(PDFFont font, PDFColor textColor)
        {
            string fontSpec = "";
            if (font != null)
            {
                // The format "0.######" drops trailing zeros and keeps at most six decimals. A
                // size of 12 writes "12" and a size of 10.5 writes "10.5". The trailing space lets
                // the colour part follow directly.
                fontSpec = string.Format(CultureInfo.InvariantCulture,
                    "{0} {1:0.######} Tf ", font.DisableCondition, font.Size);
            }

            string colorSpec = "";
            if (textColor != null)
            {
                double[] array = textColor.InsertQueue;
                // The number of components picks the operator: g for 1, rg for 3 and k for 4. Any
                // other length produces no colour operator.
                switch (array.Length)
                {
                    case 1:
                        colorSpec = string.Format(CultureInfo.InvariantCulture,
                            "{0:0.######} g ",
                            array[0]);
                        break;
                    case 3:
                        colorSpec = string.Format(CultureInfo.InvariantCulture,
                            "{0:0.######} {1:0.######} {2:0.######} rg ",
                            array[0], array[1], array[2]);
                        break;
                    case 4:
                        colorSpec = string.Format(CultureInfo.InvariantCulture,
                            "{0:0.######} {1:0.######} {2:0.######} {3:0.######} k ",
                            array[0], array[1], array[2], array[3]);
                        break;
                }
            }

            // Returns an empty string when both the font and the colour are null. Otherwise the
            // result ends with a space.
            return fontSpec + colorSpec;
        }

        /// <summary>
        /// Processes the annotation stub to build the appearance dictionary.
        /// </summary>
        internal override void ProcessStub()
        {
            // Nothing is regenerated while the rectangle's ResolvePartition flag is set, and the
            // previous appearance is left in place.
            if (ClearConnection.ResolvePartition)
            {
                return;
            }

            // Adjust ClearConnection to rotation.
            PDFStandardRectangle tempRect = ClearConnection;
            int rotate = Rotation;
            double width = tempRect.Width;
            double height = tempRect.Height;
            // For quarter-turn rotations, the appearance box swaps width and height. A 200 × 50
            // rectangle with Rotation 90 gets a 50 × 200 appearance, while 0, 180 and other values
            // keep 200 × 50.
            switch (rotate)
            {
                case 90:
                case 270:
                case -90:
                case -270:
                    double temp = width;
                    width = height;
                    height = temp;
                    break;
            }

            // Rebuild the normal appearance dictionary
            NormalAppearance = new PDFAnnotationAppearance(width, height);

            // Prepare the appearance rendering surface.
            NormalAppearance.Canvas.ResolvePartition();

            // Prepare the appearance dictionary.
            PDFCosArray matrix = EnableActivity();
            // The matrix returned by EnableActivity is stored on the appearance's content stream
            // container.
            appearance.ContentStreamContainer[PDFNames.Matrix] = matrix;
            PDFCosDictionary resources = appearance.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
            if (resources == null)
            {
                resources = new PDFCosDictionary();
                appearance.ContentStreamContainer[PDFNames.Resources] = resources;
            }
            PDFCosArray procSet = new PDFCosArray();
            procSet.Add(PDFNames.PDF);
            procSet.Add(PDFNames.Text);
            procSet.Add(PDFNames.ImageC);
            procSet.Add(PDFNames.ImageB);
            procSet.Add(PDFNames.ImageI);
            // The ProcSet array is rebuilt on every regeneration, replacing whatever was there
            // before.
            resources[PDFNames.ProcSet] = procSet;


            // Adjust opacity if needed.
            if (Opacity < 1.0d)
            {
                // A graphics state is added only for opacities in the range 0 to just under 1. A
                // value of 1 or more, or a negative value, writes no state.
                if (Opacity >= 0)
                {
                    PDFCosDictionaryContainer extGState = new PDFCosDictionaryContainer();
                    extGState[PDFNames.Type] = PDFNames.ExtGState;
                    extGState[PDFNames.CA] = new PDFCosNumber(Opacity); // Stroking opacity.
                    extGState[PDFNames.ca] = new PDFCosNumber(Opacity); // Non stroking opacity.

                    // This local shadows the dictionary field only inside this block. After the
                    // block, "dictionary" again means the annotation's own dictionary.
                    PDFCosDictionary dictionary = new PDFCosDictionary();
                    dictionary["/Opacity"] = extGState;

                    resources[PDFNames.ExtGState] = dictionary;

                    // The gs operator is written before the border and the text, so the opacity
                    // applies to everything drawn after it.
                    AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "/Opacity gs\r\n");
                }
            }

            // Begin adding commands to the content stream.
            double[] offset = DrawBorder(appearance, false);
            // Passes the area inside the border. For a 200 × 50 box with border width 1, this is x
            // 1, y 1, width 198 and height 48.
            SelectionLoader.DisableCondition(appearance.Canvas.ClearEditor.InternalStream,
                offset[0], offset[1], width - offset[0] - offset[2], height - offset[1] - offset[3], 0);

            SelectionLoader.RegisterMethod(appearance.Canvas.ClearEditor.InternalStream);

            // Draw interior color if any.
            PDFColor interiorColor = InteriorColor;
            if (interiorColor != null)
            {
                // The interior is filled over the full box, not just the inner area, and after the
                // border has been written.
                DrawInterior(appearance, interiorColor);
            }

            // Draw contents.
            if (this.Font != null)
            {
                // Prepare annotation default resource.
                PDFCosDictionary resouce = dictionary[PDFNames.DR] as PDFCosDictionary;
                if (resouce == null)
                {
                    resouce = new PDFCosDictionary();
                    dictionary[PDFNames.DR] = resouce;
                }

                PDFCosDictionary fonts = new PDFCosDictionary();
                resouce[PDFNames.Font] = fonts;
                fonts[this.Font.DisableCondition] = this.Font.PublishDatabase;
                string da = GetDefaultAppearanceString(this.Font, TextColor);
                dictionary[PDFNames.DA] = new PDFCosString(da);


                // Contents is indexed directly below, so a null Contents is drawn as empty text.
                string text = Contents ?? "";

                // Select font to draw text.
                PDFFont contentFont = appearanceFont;
                if (contentFont == null)
                {
                    contentFont = Font;
                    
                    PDFTrueTypeFont trueTypeFont = contentFont as PDFTrueTypeFont;
                    if (trueTypeFont != null)
                    {
                        bool containsHi = false;
                        for (int i = 0; i < text.Length; i++)
                        {
                            if (text[i] > 255)
                            {
                                containsHi = true;
                                break;
                            }
                        }

                        if ((containsHi == true) || (!trueTypeFont.BuildEmulator.CanEncode(text)))
                        {
                            contentFont = trueTypeFont.EnableOutline();
                        }

                        contentFont.BuildWindow(text);
                    }
                }
                else
                {
                    contentFont.BuildWindow(text);
                }

                // Prepare font in resources
                PDFCosDictionary fd = resources[PDFNames.Font] as PDFCosDictionary;
                if (fd == null)
                {
                    fd = new PDFCosDictionary();
                    resources[PDFNames.Font] = fd;
                }
                fd[contentFont.DisableCondition] = contentFont.PublishDatabase;


                AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "/Tx BMC\nBT\n");

                // Set text color.
                string textColorSpec = GetDefaultAppearanceString(contentFont, TextColor);
                AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, textColorSpec);
                AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "\n");

                // Draw text line by line
                List<string> lines = null;
                double tol = 0;
                double scale = 1.2f; // Default line spacing.

                // Lines are wrapped to the full appearance width, not the width inside the border.
                PDFStringLayoutOptions slo = new PDFStringLayoutOptions();
                slo.Width = width;
                lines = DatabaseList.OpenIcon(text, contentFont, slo);

                // Draw text.
                tol = height - contentFont.Size;
                if (tol < 0)
                {
                    tol = 1;
                }

                double ty = tol;
                double tx = offset[0] * 2;
                double lastX = 0;
                for (int i = 0; i < lines.Count; i++)
                {
                    // The left margin is twice the left inset, but at least 2. Border width 1
                    // gives 2, and border width 3 gives 6.
                    tx = Math.Max(offset[0] * 2, 2);

                    // Td offsets are relative to the previous line. The first line moves by (tx,
                    // baseline); later lines move by (0, −size × 1.2), because lastX equals tx,
                    // which is −14.4 for size 12.
                    AspectType.ResolvePartition(appearance.Canvas.ClearEditor.InternalStream,
                        new double[] { tx - lastX, ty });

                    AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "Td\n");

                    // Trailing line breaks are trimmed before the line is encoded by the font. The
                    // bytes are then written directly to the stream as the Tj operand.
                    byte[] buffer = contentFont.RegisterMethod(lines[i].TrimEnd('\r', '\n'), false);
                    appearance.Canvas.ClearEditor.InternalStream.Write(buffer, 0, buffer.Length);
                    AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, " Tj\n");

                    lastX = tx;
                    ty = -contentFont.Size * scale;
                }

                AspectType.CloneServer(appearance.Canvas.ClearEditor.InternalStream, "ET\nEMC\n");

                // Finish appending.
                appearance.Canvas.CompressAndClose();
            }
        }

        /// <summary>
        /// Internal method of drawing border if needed.
        /// </summary>
        /// <param name="annotationAppearance">The appearance to draw on.</param>
        /// <param name="clear">Not used.</param>
        /// <returns>The space taken by the border on the left, bottom, right and top sides.</returns>
        private double[] DrawBorder(PDFAnnotationAppearance annotationAppearance, bool clear)
        {
            // Draw border if needed.
            PDFColor borderColor = BorderColor;
            // Both values come through the getters, so a missing BS dictionary means width 1 and a
            // null colour, and then nothing is drawn.
            double borderWidth = BorderWidth;

            double lineWidthExpended = 0;
            double leftExpended = 0;
            double rightExpended = 0;
            double bottomExpended = 0;

            if ((borderColor != null) && (borderWidth > 0))
            {
                double width = annotationAppearance.Width;
                double height = annotationAppearance.Height;

                // Draw four lines for the border first.
                // The line width is in user space units and therefore begin at the edges.
                SelectionLoader.InsertTreeNode(annotationAppearance.Canvas.ClearEditor.InternalStream, borderWidth / 2, borderWidth / 2);
                SelectionLoader.EnablePciture(annotationAppearance.Canvas.ClearEditor.InternalStream, width - borderWidth / 2, borderWidth / 2);
                SelectionLoader.EnablePciture(annotationAppearance.Canvas.ClearEditor.InternalStream, width - borderWidth / 2, height - borderWidth / 2);
                SelectionLoader.EnablePciture(annotationAppearance.Canvas.ClearEditor.InternalStream, borderWidth / 2, height - borderWidth / 2);
                SelectionLoader.EnableOutline(annotationAppearance.Canvas.ClearEditor.InternalStream);

                SelectionLoader.TestTextFile(annotationAppearance.Canvas.ClearEditor.InternalStream, borderColor.ColorSpace.FindTreeNode);
                // The colour's component values are written into the inherited doubleBuffer field,
                // and the returned count tells BuildWindow how many of them to use.
                int nValues = borderColor.IncreaseDirectory(doubleBuffer, 0);
                SelectionLoader.BuildWindow(annotationAppearance.Canvas.ClearEditor.InternalStream,
                    borderColor.ColorSpace, doubleBuffer, 0, nValues);
                SelectionLoader.UnregisterDisk(annotationAppearance.Canvas.ClearEditor.InternalStream, borderWidth);
                SelectionLoader.CleanConnection(annotationAppearance.Canvas.ClearEditor.InternalStream);

                lineWidthExpended = borderWidth;
                // Every inset equals the full border width, so the text and the inner area start
                // one whole line width in from each side.
                bottomExpended = rightExpended = leftExpended = rightExpended = lineWidthExpended;
            }

            // The four values are ordered left, bottom, right, top, as ProcessStub reads them when
            // computing the inner area and the text margin.
            return new double[] { leftExpended, bottomExpended, rightExpended, rightExpended };
        }

        /// <summary>
        /// Internal method of drawing interior background if needed
        /// </summary>
        /// <param name="annotationAppearance">The appearance to draw on.</param>
        /// <param name="color">The interior color.</param>
        private void DrawInterior(PDFAnnotationAppearance annotationAppearance, PDFColor color)
        {
            double width = annotationAppearance.Width;
            double height = annotationAppearance.Height;

            // Traces the whole box from (0, 0) to (width, height), with no inset for the border.
            SelectionLoader.InsertTreeNode(annotationAppearance.Canvas.ClearEditor.InternalStream, 0, 0);
            SelectionLoader.EnablePciture(annotationAppearance.Canvas.ClearEditor.InternalStream, width, 0);
            SelectionLoader.EnablePciture(annotationAppearance.Canvas.ClearEditor.InternalStream, width, height);
            SelectionLoader.EnablePciture(annotationAppearance.Canvas.ClearEditor.InternalStream, 0, height);
            SelectionLoader.EnableOutline(annotationAppearance.Canvas.ClearEditor.InternalStream);

            SelectionLoader.DisposeReference(annotationAppearance.Canvas.ClearEditor.InternalStream, color.ColorSpace.FindTreeNode);
            // The same doubleBuffer is reused here, and the component count keeps stale entries
            // from earlier calls out of the colour operator.
            int nValues = color.IncreaseDirectory(doubleBuffer, 0);
            SelectionLoader.DeployAction(annotationAppearance.Canvas.ClearEditor.InternalStream,
                color.ColorSpace, doubleBuffer, 0, nValues);
            SelectionLoader.CloseNode(annotationAppearance.Canvas.ClearEditor.InternalStream);
        }

    }

}
