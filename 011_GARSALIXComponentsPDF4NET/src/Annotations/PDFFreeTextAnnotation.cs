/*
 * Implements a PDF free text annotation: the text, colours, border and font are kept as entries of
 * the annotation dictionary reached through QuoteComponent, and the visible look is redrawn into a
 * fresh normal appearance stream by PublishEmulator. Most setters write their entry and then call
 * PublishEmulator, so the appearance follows each change; the AppearanceFont setter does not, and
 * the Contents and BorderWidth setters skip it when the value is unchanged. The text colour has no
 * field of its own and lives only in the default appearance (DA) string, which TextColor parses
 * back on read. The private font field is shared by Font, DeleteIcon and PublishEmulator. For an
 * annotation loaded from a dictionary, DeleteIcon rebuilds that field from the DA string.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Represents a free text annotation.
    /// </summary>
    public class PDFFreeTextAnnotation : PDFMarkupAnnotation
    {
        /// <summary>
        /// Creates a new instance of the free text annotation class.
        /// </summary>
        public PDFFreeTextAnnotation()
            : base()
        {
            // The order of these steps matters because each setter below rebuilds the appearance.
            // The DA entry must exist before Font is set, since the Font setter reads TextColor,
            // and TextColor is parsed from DA.
            QuoteComponent[PDFNames.Subtype] = PDFNames.FreeText;
            QuoteComponent[PDFNames.DA] = new PDFCosString(TreeNodeStack.SortEmulator(568116));
            // BorderColor creates the border style dictionary if it is missing, so BorderWidth
            // then finds it and only adds the width.
            BorderColor = new PDFRgbColor(0, 0, 0);
            BorderWidth = 1;
            Font = new PDFStandardFont(PDFStandardFontFace.Courier, 12);
            annotationType = PDFAnnotationType.FreeText;
        }        

        /// <summary>
        /// Creates an instance of the free text annotation class with existing dictionary.
        /// </summary>
        /// <param name="dictionary">Annotation dictionary.</param>
        internal PDFFreeTextAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            // No defaults are written here; everything comes from the loaded dictionary, and
            // DeleteIcon then rebuilds the font field from the DA string.
            annotationType = PDFAnnotationType.FreeText;
            DeleteIcon();
        }        

        /// <summary>
        /// Sets or gets text of the free text annotation.
        /// </summary>
        public override string Contents
        {
            get
            {
                return base.Contents;
            }
            set
            {
                // A value equal to the current text leaves the dictionary and appearance
                // untouched; otherwise the appearance is rebuilt so the drawn text matches.
                if (value != this.Contents)
                {
                    if (value != null)
                    {
                        QuoteComponent[PDFNames.Contents] = new PDFCosString(value);
                    }
                    else
                    {
                        QuoteComponent[PDFNames.Contents] = null;
                    }
                    PublishEmulator();
                }
            }
        }


        /// <summary>
        /// Sets or gets font appearance of the free text annotation.
        /// </summary>
        public PDFFont AppearanceFont
        {
            get
            {
                return appearanceFont;
            }
            set
            {
                // Only the field is set here and no rebuild happens, so the new font shows on the
                // next call to PublishEmulator, for example after a Contents or Font change.
                appearanceFont = value;
            }
        }

        /// <summary>
        /// Sets or gets interior color of the free text annotation.
        /// </summary>
        public PDFColor InteriorColor
        {
            set
            {
                if (value != null)
                {
                    // Only gray, RGB and CMYK colours are accepted, because the getter can rebuild
                    // colours only from 1, 3 or 4 components.
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(567964), TreeNodeStack.SortEmulator(567991));
                    }
                    // The colour is stored as its raw component array, so the number of components
                    // also records the colour space.
                    double[] transArgs = value.FormatActivity;
                    QuoteComponent[PDFNames.C] = new PDFCosArray(transArgs);
                }
                else
                {
                    QuoteComponent[PDFNames.C] = null;
                }
                PublishEmulator();
            }
            get
            {
                PDFColor result = null;
                PDFCosArray dict = QuoteComponent[PDFNames.C] as PDFCosArray;
                if (dict != null)
                {
                    double[] components = dict.Search();
                    // Any other component count, such as 2 or 5, falls through and the getter
                    // returns null.
                    switch (components.Length)
                    {
                        case 1:
                            result = new PDFGrayColor(components[0]);
                            break;
                        case 3:
                            // Components in the 0 to 1 range are scaled to bytes with rounding:
                            // for 0.5, 255 * 0.5 + 0.5 = 128.0, giving 128.
                            result = new PDFRgbColor((byte)(255 * components[0] + 0.5), (byte)(255 * components[1] + 0.5), (byte)(255 * components[2] + 0.5));
                            break;
                        case 4:
                            result = new PDFCmykColor(components[0], components[1], components[2], components[3]);
                            break;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Sets or gets border color of the free text annotation.
        /// </summary>
        public PDFColor BorderColor
        {
            set
            {
                // The border style dictionary is created on first use and shared with BorderWidth.
                PDFCosDictionary bs = QuoteComponent[PDFNames.BS] as PDFCosDictionary;
                if (bs == null)
                {
                    bs = new PDFCosDictionary();
                    QuoteComponent[PDFNames.BS] = bs;
                    bs[PDFNames.S] = PDFNames.S;
                }
                if (value != null)
                {
                    // Only gray, RGB and CMYK colours are accepted, so the getter can read the
                    // array back as a PDFGrayColor, PDFRgbColor or PDFCmykColor.
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(94741), TreeNodeStack.SortEmulator(94764));
                    }
                    double[] transArgs = value.FormatActivity;
                    bs[PDFNames.BC] = new PDFCosArray(transArgs);
                }
                else
                {
                    // A null colour stores null under the BC key. DrawBorder then gets a null
                    // BorderColor and draws no border.
                    bs[PDFNames.BC] = null;
                }
                PublishEmulator();
            }
            get
            {
                PDFColor result = null;
                PDFCosDictionary dict = QuoteComponent[PDFNames.BS] as PDFCosDictionary;
                if (dict != null)
                {
                    // If the BC entry is missing or is not an array, the result stays null and
                    // DrawBorder skips the border.
                    PDFCosArray bc = dict[PDFNames.BC] as PDFCosArray;
                    if (bc != null)
                    {
                        double[] components = bc.Search();
                        switch (components.Length)
                        {
                            case 1:
                                result = new PDFGrayColor(components[0]);
                                break;
                            case 3:
                                result = new PDFRgbColor((byte)(255 * components[0] + 0.5), (byte)(255 * components[1] + 0.5), (byte)(255 * components[2] + 0.5));
                                break;
                            case 4:
                                result = new PDFCmykColor(components[0], components[1], components[2], components[3]);
                                break;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Sets or gets border width of the free text annotation.
        /// </summary>
        public double BorderWidth
        {
            set
            {
                // Zero is allowed and means no border is drawn, because DrawBorder requires a
                // width greater than 0.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(94841));
                }
                // Comparing against the getter means a width equal to the current one, including
                // the default 1, neither writes W nor rebuilds the appearance.
                if (value != this.BorderWidth)
                {
                    PDFCosDictionary bs = QuoteComponent[PDFNames.BS] as PDFCosDictionary;
                    if (bs == null)
                    {
                        bs = new PDFCosDictionary();
                        QuoteComponent[PDFNames.BS] = bs;
                        bs[PDFNames.S] = PDFNames.S;
                    }
                    bs[PDFNames.W] = new PDFCosNumber(value);
                    PublishEmulator();
                }
            }
            get
            {
                // When there is no border style dictionary the width reads as 1. Otherwise the
                // value comes from DeleteDomain, which is given 1 as its second argument.
                double result = 1;
                PDFCosDictionary dict = QuoteComponent[PDFNames.BS] as PDFCosDictionary;
                if (dict != null)
                {
                    result = dict.DeleteDomain(TreeNodeStack.SortEmulator(13111), 1);
                }
                return result;
            }
        }
        
        /// <summary>
        /// Sets or gets font of the free text annotation.
        /// </summary>
        public PDFFont Font
        {
            set
            {
                // The font is written into the DA string together with the current text colour,
                // and into the DR font resources. A null font still rewrites DA with only the
                // colour part and leaves DR unchanged.
                font = value;
                SetDefaultAppearance(font, TextColor);
                PublishEmulator();
            }
            get
            {
                return font;
            }
        }

        /// <summary>
        /// Sets or gets text color of the free text annotation.
        /// </summary>
        public PDFColor TextColor
        {
            set
            {
                // Null is accepted here: BuildDefaultAppearance then leaves out the colour part,
                // so TextColor reads back as null unless DA still has another colour operator.
                if (value != null)
                {
                    if (value.ColorSpace.Type != PDFColorSpaceType.Gray && value.ColorSpace.Type != PDFColorSpaceType.Rgb && value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                    {
                        throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(94987), TreeNodeStack.SortEmulator(95006));
                    }
                }
                // The colour is not kept in a field. It survives only inside the DA string written
                // here, together with the current font.
                SetDefaultAppearance(font, value);
                PublishEmulator();
            }
            get
            {
                PDFColor result = null;
                // The DA string is split on spaces and line breaks, and the tokens are scanned
                // from the end backwards. The first colour operator found there, which is the last
                // one in the string, decides the result.
                string strFont = MemoryProvider.FindProject(QuoteComponent);
                if (strFont != string.Empty)
                {
                    string[] strArray = strFont.Split(new char[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = strArray.Length - 1; i >= 0; --i)
                    {
                        string token = strArray[i];
                        // The first operator takes one preceding number as a gray level, the
                        // second takes three as red, green and blue, and the third takes four as
                        // CMYK.
                        if (token == TreeNodeStack.SortEmulator(81150))
                        {
                            double g;
                            bool success = double.TryParse(strArray[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out g);
                            result = new PDFGrayColor(g);
                        }
                        else if (token == TreeNodeStack.SortEmulator(86171))
                        {
                            double r , gg, b;
                            bool success = double.TryParse(strArray[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out b);
                            success = double.TryParse(strArray[i - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out gg);
                            success = double.TryParse(strArray[i - 3], NumberStyles.Float, CultureInfo.InvariantCulture, out r);
                            // Each component is scaled to a byte with rounding; for example 0.2
                            // gives 0.2 * 255 + 0.5 = 51.5, which becomes 51.
                            result = new PDFRgbColor((byte)(r * 255 + 0.5), (byte)(gg * 255 + 0.5), (byte)(b * 255 + 0.5));
                        }
                        else if (token == TreeNodeStack.SortEmulator(86149))
                        {
                            double d, c, m, y;
                            bool success = double.TryParse(strArray[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                            success = double.TryParse(strArray[i - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out c);
                            success = double.TryParse(strArray[i - 3], NumberStyles.Float, CultureInfo.InvariantCulture, out m);
                            success = double.TryParse(strArray[i - 4], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
                            // The variables are named in the reverse of their token order. Passing
                            // (y, m, c, d) hands the four numbers over in their left-to-right
                            // order from the string.
                            result = new PDFCmykColor(y, m, c, d);
                        }
                        else if (token == TreeNodeStack.SortEmulator(34104))
                        {
                            // For this operator the number of components is not fixed. Numbers are
                            // collected backwards until the first token that does not parse, and
                            // Insert(0, ...) keeps them in string order.
                            List<double> list = new List<double>();
                            for (int j = i - 1; j >= 0; --j)
                            {
                                double temp = 0;
                                if (!double.TryParse(strArray[j], out temp))
                                {
                                    break;
                                }
                                list.Insert(0, temp);
                            }
                            // The count picks the colour space. For example, tokens 0 0 1 before
                            // the operator give three values and an RGB colour of (0, 0, 255);
                            // other counts leave the result null and the scan goes on.
                            switch (list.Count)
                            {
                                case 1:
                                    result = new PDFGrayColor(list[0]);
                                    break;
                                case 3:
                                    result = new PDFRgbColor((byte)(list[0] * 255 + 0.5), (byte)(list[1] * 255 + 0.5), (byte)(list[2] * 255 + 0.5));
                                    break;
                                case 4:
                                    result = new PDFCmykColor(list[0], list[1], list[2], list[3]);
                                    break;
                            }
                        }
                        // Stops at the first colour recognised from the end, so earlier colour
                        // operators in DA are ignored.
                        if (result != null)
                        {
                            break;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Sets or gets rectangle of the free text annotation relative to its page.
        /// </summary>
        internal override PDFStandardRectangle RebuildPartition
        {
            get
            {
                return base.RebuildPartition;
            }
            set
            {
                // Moving or resizing the rectangle changes the appearance size, so the appearance
                // is rebuilt.
                base.RebuildPartition = value;
                PublishEmulator();
            }
        }

        /// <summary>
        /// Removes icon of the annotation.
        /// </summary>
        internal override void DeleteIcon()
        {
            base.DeleteIcon();
            // The font name and size are read back from the DA string of a loaded annotation.
            // Nothing changes if DA is empty or has no matching operator.
            string font = string.Empty;
            double height = 0;
            string strFont = MemoryProvider.FindProject(QuoteComponent);
            if (strFont != string.Empty)
            {
                // Splitting on '/' as well as spaces strips the name marker from the font resource
                // name, so the code below adds a prefix back before the lookup.
                string[] strArray = strFont.Split(new char[] { ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = strArray.Length - 1; i >= 0; --i)
                {
                    // The loop does not stop at a match. Each earlier match overwrites the values,
                    // so the first occurrence in the string wins.
                    if (strArray[i] == TreeNodeStack.SortEmulator(86209))
                    {
                        // The name sits two tokens before the operator and the size one token
                        // before; the index check guards only the name.
                        if (i - 2 >= 0)
                        {
                            font = TreeNodeStack.SortEmulator(177) + strArray[i - 2];
                        }
                        bool success = double.TryParse(strArray[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out height);
                    }
                }
            }
            if (font != string.Empty)
            {
                // The font dictionary is looked up by that resource name. If none is found, the
                // font field keeps its earlier value, which is null for a freshly loaded
                // annotation.
                PDFCosDictionary dict = MemoryProvider.ToggleFunction(QuoteComponent, font);
                if (dict != null)
                {
                    this.font = PDFFont.ConnectStub(dict);
                    if (this.font != null)
                    {
                        // The size comes from DA and not from the font dictionary, so the rebuilt
                        // font matches the size used when DA was written.
                        this.font.Size = height;
                    }                    
                }
            }
        }

        /// <summary>
        /// Sets default appearance of the free text annotation.
        /// </summary>
        private void SetDefaultAppearance(PDFFont textFont, PDFColor textColor)
        {
            // The DA entry is replaced as a whole and is never edited in place.
            string s = BuildDefaultAppearance(textFont, textColor);
            QuoteComponent[PDFNames.DA] = new PDFCosString(s);
            if (textFont != null)
            {
                PDFCosDictionary dr = QuoteComponent[PDFNames.DR] as PDFCosDictionary;
                if (dr == null)
                {
                    dr = new PDFCosDictionary();
                    QuoteComponent[PDFNames.DR] = dr;
                }
                // A new font resource dictionary replaces the old one, so DR lists only the
                // current font under its resource name.
                PDFCosDictionary flist = new PDFCosDictionary();
                flist[textFont.FreeStream] = textFont.RebuildSolution;
                dr[PDFNames.Font] = flist;
            }
        }
                
        /// <summary>
        /// Gets default appearance of the free text annotation.
        /// </summary>
        private string BuildDefaultAppearance(PDFFont textFont, PDFColor textColor)
        {
            // The result is the font part followed by the colour part. Each part is empty when its
            // argument is null, so two nulls give an empty string.
            string s = string.Empty;
            if (textFont != null)
            {
                // Invariant culture keeps '.' as the decimal separator in the size, whatever the
                // thread culture is.
                s = string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(95079), textFont.FreeStream, textFont.Size);
            }
            string colorString = string.Empty;
            if (textColor != null)
            {
                double[] transArgs = textColor.FormatActivity;
                // The number of colour components picks the format string, one for each of 1, 3 or
                // 4 components; any other count adds no colour part.
                switch (transArgs.Length )
                {
                    case 1:
                        colorString = string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(95120), new object[] { transArgs[0] });
                        break;
                    case 3:
                        colorString = string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(95151), new object[] { transArgs[0], transArgs[1], transArgs[2] });
                        break;
                    case 4:
                        colorString = string.Format(CultureInfo.InvariantCulture, TreeNodeStack.SortEmulator(95236), new object[] { transArgs[0], transArgs[1], transArgs[2], transArgs[3] });
                        break;
                }
            }
            return s + colorString;
        }

        /// <summary>
        /// Builds normal appearance of the annotation.
        /// </summary>
        internal override void PublishEmulator()
        {
            // Nothing is rebuilt when the rectangle reports ToggleFunction as true, so the
            // existing appearance is kept.
            if (RebuildPartition.ToggleFunction)
            {
                return;
            }
            PDFStandardRectangle rect = RebuildPartition;
            int rotation = this.Rotation;
            double width = rect.Width;
            double height = rect.Height;
            // For quarter turns the box is drawn with width and height swapped. For example, a 200
            // by 50 rectangle at rotation 90 gets a 50 by 200 appearance, and the matrix below
            // turns it back onto the page.
            switch (rotation)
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
            // Each rebuild replaces the normal appearance with a new one, so nothing from an
            // earlier drawing is kept.
            NormalAppearance = new PDFAnnotationAppearance(width, height);
            NormalAppearance.Canvas.ShowPane();

            PDFCosArray matrix = RegisterDomain();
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
            resources[PDFNames.ProcSet] = procSet;

            // A graphics state with both the stroking (CA) and non-stroking (ca) alpha is added
            // only for opacity from 0 up to below 1. The next write into the stream refers to it
            // by the resource name registered here.
            if (this.Opacity < 1)
            {
                if (this.Opacity >= 0)
                {
                    PDFCosDictionaryContainer gs = new PDFCosDictionaryContainer();
                    gs[PDFNames.Type] = PDFNames.ExtGState;
                    gs[PDFNames.CA] = new PDFCosNumber(this.Opacity);
                    gs[PDFNames.ca] = new PDFCosNumber(this.Opacity);
                    PDFCosDictionary dict = new PDFCosDictionary();
                    dict[TreeNodeStack.SortEmulator(568072)] = gs;
                    resources[PDFNames.ExtGState] = dict;
                    ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(568089));
                }
            }

            // The border is drawn first. Its padding, equal to the border width on every side or
            // zero when no border is drawn, then insets the rectangle written next.
            double[] padding = DrawBorder(appearance);
            // For example, a 100 by 40 box with a 2 point border gives a rectangle at (2, 2) sized
            // 96 by 36.
            PageHelper.FreeEditor(appearance.Canvas.ToggleFunction.InternalStream, padding[0], padding[1], width - padding[0] - padding[2], height - padding[1] - padding[3], 0);
            PageHelper.ReplaceStub(appearance.Canvas.ToggleFunction.InternalStream);
            // The background is filled after the border and inset rectangle, and only when an
            // interior colour is set.
            PDFColor inColor = this.InteriorColor;
            if (inColor != null)
            {
                DrawBackground(appearance, inColor);
            }
            
            // Without a font the appearance holds only the border and background, and no text is
            // written.
            if (this.Font == null)
            {
                return;
            }
            
            PDFCosDictionary dr = QuoteComponent[PDFNames.DR] as PDFCosDictionary;
            if (dr == null)
            {
                dr = new PDFCosDictionary();
                QuoteComponent[PDFNames.DR] = dr;
            }
            
            // The DR font resources and the DA string are refreshed here too, so the dictionary
            // always matches the font used for drawing.
            PDFCosDictionary fosList = new PDFCosDictionary();
            dr[PDFNames.Font] = fosList;
            fosList[font.FreeStream] = font.RebuildSolution;

            string strFont = BuildDefaultAppearance(Font, TextColor);
            QuoteComponent[PDFNames.DA] = new PDFCosString(strFont);

            string hostName = Contents;
            
            // AppearanceFont, when set, overrides Font for drawing only; the DA and DR entries
            // above still name Font.
            PDFFont ft = this.appearanceFont;
            if (ft == null)
            {                
                ft = this.Font;
                PDFTrueTypeFont tt = ft as PDFTrueTypeFont;
                if (tt != null)
                {
                    // A TrueType font is swapped for the result of BatchBuildMenu when any
                    // character is above 0xFF, or when SortPartition.BuildForm rejects the text.
                    bool needSubSet = false;
                    // Contents may be null here, in which case no character needs a subset.
                    for (int i = 0; hostName != null && i < hostName.Length; ++i)
                    {
                        if (hostName[i] > 0xFF)
                        {
                            needSubSet = true;
                            break;
                        }
                    }
                    if (needSubSet || !tt.SortPartition.BuildForm(hostName))
                    {
                        ft = tt.BatchBuildMenu();
                    }
                }
            }
            // The chosen font is handed the text, which may be null, before its resource entry is
            // added below.
            ft.FindControl(hostName);            
            PDFCosDictionary fonts = resources[PDFNames.Font] as PDFCosDictionary;
            if (fonts == null)
            {
                fonts = new PDFCosDictionary();
                resources[PDFNames.Font] = fonts;
            }
            fonts[ft.FreeStream] = ft.RebuildSolution;
            // The text part of the stream starts here. The default appearance string for the
            // chosen font and colour follows, so the drawn text uses the same operators as DA.
            ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94268));
            
            string s = BuildDefaultAppearance(ft, TextColor);
            ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, s);            
            ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(22935));
            List<string> lineList = null;
            double curX = 0;
            // Line spacing factor: each line after the first moves down by 1.2 times the font
            // size, so a 12 point font gives steps of about 14.4. The f suffix makes it a float
            // constant widened to double.
            double curY = 1.2f;
            PDFStringLayoutOptions options = new PDFStringLayoutOptions();
            options.Width = width;
            // The text is split into lines by FileInvoker.SaveConfig, using the full appearance
            // width as the layout width.
            lineList = FileInvoker.SaveConfig(hostName, ft, options);
            // The first baseline sits one font size below the top. For example, a height of 50
            // with 12 point text gives 38, and when the result is negative, as with height 10 and
            // size 12, it becomes 1.
            curX = height - ft.Size;
            if (curX < 0)
            {
                curX = 1;
            }
            double editY = curX;
            // The left edge is twice the border padding, but never less than 2 points, so a box
            // without a border still gets a 2 point margin.
            double curLineX = padding[0] * 2;
            double oldLineX = 0;
            for (int i = 0; i < lineList.Count; ++i)
            {
                curLineX = Math.Max(padding[0] * 2, 2f);
                // Positions are relative to the previous line. The first move is (curLineX, first
                // baseline), and later ones are (0, -size * 1.2) because curLineX does not change
                // between lines.
                ToolboxService.FindProject(appearance.Canvas.ToggleFunction.InternalStream, new double[] { curLineX - oldLineX, editY });
                ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(25074));
                // Trailing CR and LF characters are trimmed so line breaks are not encoded as
                // glyphs. The bytes produced by the font are written straight into the content
                // stream.
                byte[] buffer = ft.ReplaceStub(lineList[i].TrimEnd('\r', '\n'), false);
                appearance.Canvas.ToggleFunction.InternalStream.Write(buffer, 0, buffer.Length);
                ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94291));
                oldLineX = curLineX;
                // From the second line on, the vertical offset is relative to the line before.
                editY = -ft.Size * curY;
            }            
            // The text part is closed, and the canvas is then compressed and closed. This path is
            // reached only when a font is set.
            ToolboxService.SortEmulator(appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94300));
            appearance.Canvas.CompressAndClose();
        }

        /// <summary>
        /// Draws border of the free text annotation.
        /// </summary>
        /// <param name="annotationAppearance">Annotation appearance of the free text annotation.</param>
        /// <returns>The padding of the annotation.</returns>
        private double[] DrawBorder(PDFAnnotationAppearance annotationAppearance)
        {
            PDFColor bc = this.BorderColor;
            double bw = this.BorderWidth;
            double left = 0;
            double bottom = 0;
            double right = 0;
            double top = 0;
            // A border is drawn only when it has both a colour and a positive width; otherwise the
            // padding is all zeros.
            if (bc != null && bw > 0)
            {
                double width2 = annotationAppearance.Width;
                double height2 = annotationAppearance.Height;
                // The outline runs along the middle of the stroke, bw / 2 in from each edge, so
                // the whole stroke stays inside the box. For example, with bw 2 on a 100 by 40 box
                // the corners are (1,1), (99,1), (99,39) and (1,39).
                PageHelper.RemoveWindow(annotationAppearance.Canvas.ToggleFunction.InternalStream, bw / 2, bw / 2);
                PageHelper.SaveDirectory(annotationAppearance.Canvas.ToggleFunction.InternalStream, width2 - bw / 2, bw / 2);
                PageHelper.SaveDirectory(annotationAppearance.Canvas.ToggleFunction.InternalStream, width2 - bw / 2, height2 - bw / 2);
                PageHelper.SaveDirectory(annotationAppearance.Canvas.ToggleFunction.InternalStream, bw / 2, height2 - bw / 2);
                PageHelper.BatchBuildMenu(annotationAppearance.Canvas.ToggleFunction.InternalStream);
                PageHelper.DisconnectCondition(annotationAppearance.Canvas.ToggleFunction.InternalStream, bc.ColorSpace.OrderNetwork);
                // The colour components are copied into the shared doubleBuffer, and formLength
                // says how many of its entries are valid for the colour operator.
                int formLength = bc.BuildForm(doubleBuffer, 0);
                PageHelper.FindControl(annotationAppearance.Canvas.ToggleFunction.InternalStream, bc.ColorSpace, doubleBuffer, 0, formLength);
                PageHelper.DeleteToolbar(annotationAppearance.Canvas.ToggleFunction.InternalStream, bw);
                PageHelper.GenerateWindow(annotationAppearance.Canvas.ToggleFunction.InternalStream);
                // The full border width is reported as padding on all four sides, which insets the
                // rectangle and text in PublishEmulator.
                top = right = bottom = left = bw;
            }
            return new double[] { left, bottom, right, top };
        }
                
        /// <summary>
        /// Draws the annotation's rectangle.
        /// </summary>
        private void DrawBackground(PDFAnnotationAppearance annotationAppearance, PDFColor color)
        {
            double width = annotationAppearance.Width;
            double height = annotationAppearance.Height;
            
            // The fill covers the whole appearance box, from (0, 0) to (width, height), including
            // the area under the border.
            PageHelper.RemoveWindow(annotationAppearance.Canvas.ToggleFunction.InternalStream, 0, 0);
            PageHelper.SaveDirectory(annotationAppearance.Canvas.ToggleFunction.InternalStream, width, 0);
            PageHelper.SaveDirectory(annotationAppearance.Canvas.ToggleFunction.InternalStream, width, height);
            PageHelper.SaveDirectory(annotationAppearance.Canvas.ToggleFunction.InternalStream, 0, height);
            PageHelper.BatchBuildMenu(annotationAppearance.Canvas.ToggleFunction.InternalStream);
            PageHelper.ShowTextFile(annotationAppearance.Canvas.ToggleFunction.InternalStream, color.ColorSpace.OrderNetwork);
            // The fill colour goes through the same doubleBuffer, with formLength giving how many
            // components of it are used.
            int formLength = color.BuildForm(doubleBuffer, 0);
            PageHelper.CheckAssembly(annotationAppearance.Canvas.ToggleFunction.InternalStream, color.ColorSpace, doubleBuffer, 0, formLength);
            PageHelper.AllocateStore(annotationAppearance.Canvas.ToggleFunction.InternalStream);
        }

        /// <summary>
        /// Font appearance of the free text annotation.
        /// </summary>
        protected PDFFont appearanceFont;
        /// <summary>
        /// Font of the free text annotation.
        /// </summary>
        private PDFFont font;
    }
}
