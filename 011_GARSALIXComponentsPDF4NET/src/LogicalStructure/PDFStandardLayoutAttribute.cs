using System;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shading;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Attribute Owner: Layout
    /// Structure attribute reflecting page layout (A description of page layout is provided in Section 9.3, “Page Granularity,”). 
    /// The general layout attributes contained in this dictionary apply to the element that bears them, 
    /// whereas the table-specific attributes apply to table, row group, row, header, and data elements.
    /// </summary>
    public class PDFStandardLayoutAttribute : PDFStructureElementAttribute
    {
        #region Constructor
        /// <summary>
        /// Constructs a new PDFStandardLayoutAttribute.
        /// </summary>
        public PDFStandardLayoutAttribute()
		{
            // The owner entry marks this attribute dictionary as belonging to the Layout owner. It
            // is set once at construction so that every instance carries it.
            CosDictionary[PDFNames.O] = PDFNames.Layout;
		}
        #endregion

        #region Properties
        #region General Layout Attributes
        /// <summary>
        /// (Optional) The positioning of the element with respect to the enclosing reference area and parent element.
        /// </summary>
        /// <value>The positioning of the element with respect to the enclosing reference area and parent element.</value>
        public PDFStandardLayoutPlacement Placement
        {
            get
            {
                // A missing or unrecognised name reads as Block. The setter writes the enum member
                // name itself, so the member names must match the stored names exactly.
                return EnumNameParser.Parse<PDFStandardLayoutPlacement>(CosDictionary.GetKeyValueAsString(PDFNames.Placement, ""), PDFStandardLayoutPlacement.Block);
            }
            set
            {
                // The slash is prepended because the name object takes the slash-prefixed form, as
                // used throughout this class.
                CosDictionary[PDFNames.Placement] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// (Optional) The direction of ilateral progression of characters within a line. 
        /// This attribute also determines the block-progression direction
        /// </summary>
        /// <value>The direction of ilateral progression of characters within a line.</value>
        public PDFStandardLayoutWritingMode WritingMode
        {
            get
            {
                PDFStandardLayoutWritingMode res = PDFStandardLayoutWritingMode.LeftToRightTopToBottom;

                string att = CosDictionary.GetKeyValueAsString(PDFNames.WritingMode, "");

                // Stored names keep their leading slash, so each case compares against the
                // slash-prefixed form. Unknown or missing names fall back to LrTb.
                switch (att)
                {
                    case "/LrTb":
                        res = PDFStandardLayoutWritingMode.LeftToRightTopToBottom;
                        break;
                    case "/RlTb":
                        res = PDFStandardLayoutWritingMode.RightToLeftTopToBottom;
                        break;
                    case "/TbRl":
                        res = PDFStandardLayoutWritingMode.TopToBottomRightToLeft;
                        break;
                    case "/TbLr":
                        res = PDFStandardLayoutWritingMode.TopToBottomLeftToRight;
                        break;
                    case "/LrBt":
                        res = PDFStandardLayoutWritingMode.LeftToRightBottomToTop;
                        break;
                    case "/RlBt":
                        res = PDFStandardLayoutWritingMode.RightToLeftBottomToTop;
                        break;
                    case "/BtRl":
                        res = PDFStandardLayoutWritingMode.BottomToTopRightToLeft;
                        break;
                    case "/BtLr":
                        res = PDFStandardLayoutWritingMode.BottomToTopLeftToRight;
                        break;
                }

                return res;
            }
            set
            {
                // LrTb is written when the enum value is not matched by any case.
                string att = "/LrTb";

                // The switch maps the enum to the short two-letter pair names. An enum value not
                // covered keeps the LrTb default set above.
                switch (value)
                {
                    case PDFStandardLayoutWritingMode.LeftToRightTopToBottom:
                        att = "/LrTb";
                        break;
                    case PDFStandardLayoutWritingMode.RightToLeftTopToBottom:
                        att = "/RlTb";
                        break;
                    case PDFStandardLayoutWritingMode.TopToBottomRightToLeft:
                        att = "/TbRl";
                        break;
                    case PDFStandardLayoutWritingMode.TopToBottomLeftToRight:
                        att = "/TbLr";
                        break;
                    case PDFStandardLayoutWritingMode.LeftToRightBottomToTop:
                        att = "/LrBt";
                        break;
                    case PDFStandardLayoutWritingMode.RightToLeftBottomToTop:
                        att = "/RlBt";
                        break;
                    case PDFStandardLayoutWritingMode.BottomToTopRightToLeft:
                        att = "/BtRl";
                        break;
                    case PDFStandardLayoutWritingMode.BottomToTopLeftToRight:
                        att = "/BtLr";
                        break;
                }

                CosDictionary[PDFNames.WritingMode] = new PDFCosName(att);
            }
        }

        /// <summary>
        /// (Optional) The background color of the element. 
        /// If this attribute is present, the background extends throughout the content-rectangle and the padding-rectangle; 
        /// however, if it has a BackgroundImage attribute, the background is drawn first followed by the background image.
        /// </summary>
        /// <value>The background color of the element.</value>
        public PDFRgbColor BackgroundColor
        {
            get
            {
                PDFRgbColor res = null;

                PDFCosArray xDict = CosDictionary[PDFNames.BackgroundColor] as PDFCosArray;

                if (xDict != null)
                {
                    // Only a three-element array is read as RGB. Any other length, or a value that
                    // is not an array, yields null rather than an exception.
                    if (xDict.Length == 3)
                    {
                        double[] components = xDict.ToDoubleArray();

                        // Each stored component is a fraction from 0 to 1, scaled to 0..255 and
                        // rounded by adding 0.5 before truncation. For example, 0.2 gives 51.5,
                        // which becomes 51, and 1.0 gives 255.5, which becomes 255.
                        res = new PDFRgbColor((byte)(0.5 + 255 * components[0]),
                            (byte)(0.5 + 255 * components[1]),
                            (byte)(0.5 + 255 * components[2]));
                    }
                }

                return res;
            }
            set
            {
                // Assigning null removes the colour entry. Otherwise the colour's RGB components
                // are written as an array.
                CosDictionary[PDFNames.BackgroundColor] = value != null ? new PDFCosArray(value.RgbComponents) : null;
                
            }
        }

        /// <summary>
        /// (Optional) The border color on all four sides of the element.
        /// </summary>
        /// <value>The border color on all four sides of the element.</value>
        public PDFRgbColor BorderColor
        {
            get
            {
                PDFRgbColor res = null;

                PDFCosArray xDict = CosDictionary[PDFNames.BorderColor] as PDFCosArray;

                if (xDict != null)
                {
                    if (xDict.Length == 3)
                    {
                        double[] components = xDict.ToDoubleArray();

                        res = new PDFRgbColor((byte)(0.5 + 255 * components[0]),
                            (byte)(0.5 + 255 * components[1]),
                            (byte)(0.5 + 255 * components[2]));
                    }
                }

                return res;
            }
            set
            {
                // Assigning null removes the entry.
                this.CosDictionary[PDFNames.BorderColor] = value != null ? new PDFCosArray(value.RgbComponents) : null;
            }
        }

        /// <summary>
        /// (Optional) The border style on all four sides of the element.
        /// </summary>
        /// <value>The border style on all four sides of the element.</value>
        public PDFStandardLayoutBorderStyle BorderStyle
        {
            get
            {
                // A missing or unrecognised name reads as None.
                return EnumNameParser.Parse<PDFStandardLayoutBorderStyle>(CosDictionary.GetKeyValueAsString(PDFNames.BorderStyle, ""), PDFStandardLayoutBorderStyle.None);
            }
            set
            {
                CosDictionary[PDFNames.BorderStyle] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// (Optional) Border thickness on all four sides of the element. 
        /// </summary>
        /// <value>Border thickness on all four sides of the element.</value>
        public Double BorderThickness
        {
            get
            {
                Double res = 0;

                // Only a numeric entry is read. Anything else is reported as 0.
                PDFCosNumber xDict = CosDictionary[PDFNames.BorderThickness] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                CosDictionary[PDFNames.BorderThickness] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// (Optional) The extent of padding on all four sides of the element. 
        /// </summary>
        /// <value>The extent of padding on all four sides of the element.</value>
        public Double Padding
        {
            get
            {
                Double res = 0;

                // A missing or non-numeric entry reads as 0.
                PDFCosNumber xDict = CosDictionary[PDFNames.Padding] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                CosDictionary[PDFNames.Padding] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// (Optional) The color of text glyphs.If this attribute is not specified, the parent's value is inherited.
        /// </summary>
        /// <value>The color of text glyphs.</value>
        public PDFRgbColor Color
        {
            get
            {
                PDFRgbColor res = null;

                PDFCosArray xDict = CosDictionary[PDFNames.Color] as PDFCosArray;

                if (xDict != null)
                {
                    if (xDict.Length == 3)
                    {
                        double[] components = xDict.ToDoubleArray();

                        res = new PDFRgbColor((byte)(0.5 + 255 * components[0]),
                            (byte)(0.5 + 255 * components[1]),
                            (byte)(0.5 + 255 * components[2]));
                    }
                }

                return res;
            }
            set
            {
                // Assigning null removes the entry. A null read also means the value is inherited
                // from the parent.
                CosDictionary[PDFNames.Color] = value != null ? new PDFCosArray(value.RgbComponents) : null;   
            }
        }

        /// <summary>
        /// (Optional) The extra space preceding the element in the block-progression direction.
        /// </summary>
        /// <value>The extra space preceding the element in the block-progression direction.</value>
        public Double SpaceBefore
        {
            get
            {
                Double res = 0;

                // A missing entry reads as 0. The same rule holds for the other spacing and indent
                // properties.
                PDFCosNumber xDict = CosDictionary[PDFNames.SpaceBefore] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                CosDictionary[PDFNames.SpaceBefore] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// (Optional) The extra space following the element in the block-progression direction.
        /// </summary>
        /// <value>The extra space following the element in the block-progression direction.</value>
        public Double SpaceAfter
        {
            get
            {
                Double res = 0;

                PDFCosNumber xDict = CosDictionary[PDFNames.SpaceAfter] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                CosDictionary[PDFNames.SpaceAfter] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// (Optional) The extra space preceding the initial edge of the element's content 
        /// in the inline-progression direction.
        /// </summary>
        /// <value>The extra space preceding the initial edge of the element's content in the inline-progression direction.</value>
        public Double StartIndent
        {
            get
            {
                Double res = 0;

                PDFCosNumber xDict = CosDictionary[PDFNames.StartIndent] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                CosDictionary[PDFNames.StartIndent] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// (Optional) The extra space following the final edge of the element's content in the inline-progression direction.
        /// </summary>
        /// <value>The extra space following the final edge of the element's content in the inline-progression direction.</value>
        public Double EndIndent
        {
            get
            {
                Double res = 0;

                PDFCosNumber xDict = CosDictionary[PDFNames.EndIndent] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                CosDictionary[PDFNames.EndIndent] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// (Optional) The extra space preceding the initial edge of the element's first line, in the inline-progression direction.
        /// </summary>
        /// <value>The extra space preceding the initial edge of the element's first line, in the inline-progression direction.</value>
        public Double TextIndent
        {
            get
            {
                Double res = 0;

                PDFCosNumber xDict = CosDictionary[PDFNames.TextIndent] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                CosDictionary[PDFNames.TextIndent] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// (Optional) The alignment of the element within the enclosing reference area, 
        ///  either perpendicular or parallel to the inline-progression direction.
        /// </summary>
        /// <value>The alignment of the element within the enclosing reference area.</value>
        public PDFStandardLayoutTextAlign TextAlign
        {
            get
            {
                // A missing or unrecognised name reads as Start.
                return EnumNameParser.Parse<PDFStandardLayoutTextAlign>(CosDictionary.GetKeyValueAsString(PDFNames.TextAlign, ""), PDFStandardLayoutTextAlign.Start);
            }
            set
            {
                CosDictionary[PDFNames.TextAlign] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// (Optional) The dimensions of the element's content-rectangle. The values of width and height shall not include padding, 
        /// border, space before, space after, start indent, and end indent, regardless of the values of the Placement and 
        /// WritingMode attributes.
        /// A width or height of 0 means that the element occupies no space in that dimension; 
        /// in particular, a width of 0 means that the content has zero width, not that it collapses to its minimum width.
        /// </summary>
        /// <value>The dimensions of the element's content-rectangle.A width or height of 0 means that the element occupies no space in that dimension</value>
        public PDFStandardRectangle BoundingBox
        {
            get
            {
                PDFStandardRectangle res = null;

                PDFCosArray xDict = CosDictionary[PDFNames.BBox] as PDFCosArray;

                if (xDict != null)
                {
                    // Only a four-number array is turned into a rectangle. Any other length or
                    // type yields null.
                    if (xDict.Length == 4)
                    {
                        xDict.ToDoubleArray();
                        res = new PDFStandardRectangle(xDict.ToDoubleArray());
                    }
                }

                return res;
            }
            set
            {
                // Assigning null removes the entry. Otherwise the rectangle's own array object is
                // stored.
                this.CosDictionary[PDFNames.BBox] = value != null ? value.CosArray : null;
            }
        }

        /// <summary>
        /// (Optional) The extent of the element in the inline-progression direction. 
        /// The extent shall be an absolute value, relative to the current stage in transforming the width 
        /// from an attribute number to an absolute length (see Section 9.5.3.1, “Absolute Length Determination,”). 
        /// If the attribute is omitted or its value is Auto, the width is computed from properties of the element and its parent.
        /// </summary>
        /// <value>The extent of the element in the inline-progression direction.</value>
        public Double Width
        {
            get
            {
                // The value -1 stands for both an absent entry and Auto, since neither holds a
                // number.
                Double res = -1;

                PDFCosNumber xDict = CosDictionary[PDFNames.Width] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                // Any negative value stores the name Auto instead of a number, and 0 is kept as a
                // real zero extent. Reading Auto back gives -1, so -1 round-trips but -7 comes
                // back as -1.
                if (value < 0)
                {
                    CosDictionary[PDFNames.Width] = new PDFCosName("/Auto");
                }
                else
                {
                    CosDictionary[PDFNames.Width] = new PDFCosNumber(value);
                }
            }
        }

        /// <summary>
        /// (Optional) The extent of the element in the block-progression direction. 
        /// The extent shall be an absolute value, relative to the current stage in transforming the height 
        /// from an attribute number to an absolute length (see Section 9.5.3.1, Absolute Length Determination). 
        /// If the attribute is omitted or its value is Auto, the height is computed from properties of the element and its parent.
        /// </summary>
        /// <value>The extent of the element in the block-progression direction.</value>
        public Double Height
        {
            get
            {
                // A missing entry or Auto is reported as -1.
                Double res = -1;

                PDFCosNumber xDict = CosDictionary[PDFNames.Height] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                // This follows the same convention as Width. A negative value writes Auto, and 0
                // or more is written as a number.
                if (value < 0)
                {
                    CosDictionary[PDFNames.Height] = new PDFCosName("/Auto");
                }
                else
                {
                    CosDictionary[PDFNames.Height] = new PDFCosNumber(value);
                }
            }
        }

        /// <summary>
        /// (Optional) The alignment of the enclosing reference area, perpendicular to the block-progression direction.
        /// </summary>
        /// <value>The alignment of the enclosing reference area, perpendicular to the block-progression direction.</value>
        public PDFStandardLayoutBlockAlign BlockAlign
        {
            get
            {
                // A missing or unrecognised name reads as Before.
                return EnumNameParser.Parse<PDFStandardLayoutBlockAlign>(CosDictionary.GetKeyValueAsString(PDFNames.BlockAlign, ""), PDFStandardLayoutBlockAlign.Before);
            }
            set
            {
                CosDictionary[PDFNames.BlockAlign] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// (Optional) The alignment of the enclosing reference area, parallel to the inline-progression direction.
        /// </summary>
        /// <value>The alignment of the enclosing reference area, parallel to the inline-progression direction.</value>
        public PDFStandardLayoutInlineAlign InlineAlign
        {
            get
            {
                // A missing or unrecognised name reads as Start.
                return EnumNameParser.Parse<PDFStandardLayoutInlineAlign>(CosDictionary.GetKeyValueAsString(PDFNames.InlineAlign, ""), PDFStandardLayoutInlineAlign.Start);
            }
            set
            {
                CosDictionary[PDFNames.InlineAlign] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// (Optional) The border style on all four sides of the element.
        /// </summary>
        /// <value>The border style on all four sides of the element.</value>
        public PDFStandardLayoutBorderStyle TableCellBorderStyle
        {
            get
            {
                // This uses the table-specific key rather than the general border style key. A
                // missing or unrecognised name reads as None.
                return EnumNameParser.Parse<PDFStandardLayoutBorderStyle>(CosDictionary.GetKeyValueAsString(PDFNames.TBorderStyle, ""), PDFStandardLayoutBorderStyle.None);
            }
            set
            {
                CosDictionary[PDFNames.TBorderStyle] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// (Optional) The extent of padding on all four sides of the element. 
        /// </summary>
        /// <value>The extent of padding on all four sides of the element.</value>
        public Double TableCellPadding
        {
            get
            {
                Double res = 0;

                // This uses the table-specific key rather than the general padding key. A missing
                // entry reads as 0.
                PDFCosNumber xDict = CosDictionary[PDFNames.TPadding] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                CosDictionary[PDFNames.TPadding] = new PDFCosNumber(value);
            }
        }

        #endregion 

        #region Inline-Level Layout Attributes
        /// <summary>
        /// (Optional) Distance to shift the dominant baseline for a line of text above or below its position along the 
        /// block-progression direction. If the WritingMode attribute is LrTb or RlTb, a BaselineShift value will shift up or down, 
        /// respectively. If an element has a Matrix attribute (see Section 9.4.4.2, “Transformation Matrixes,”), 
        /// the BaselineShift value shall be transformed by the bottom half of the matrix.
        /// </summary>
        /// <value>Distance to shift the dominant baseline for a line of text above or below its position along the 
        /// block-progression direction.</value>
        public Double BaselineShift
        {
            get
            {
                Double res = 0;

                // A missing entry reads as 0, meaning no shift.
                PDFCosNumber xDict = CosDictionary[PDFNames.BaselineShift] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                CosDictionary[PDFNames.BaselineShift] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// (Optional) The distance a line moves in the block-progression direction. 
        /// Each line is positioned normally (without this attribute) and then shifted the requested distance.
        /// </summary>
        /// <value>The distance a line moves in the block-progression direction. </value>
        public Double LineHeight
        {
            get
            {
                // A missing entry, Normal and Auto all read back as -1, because none of them is a
                // number. Setting -2 and then reading therefore gives -1, not -2.
                Double res = -1;

                PDFCosNumber xDict = CosDictionary[PDFNames.LineHeight] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                // A single double encodes three states. Values of -2 or less store the name
                // Normal, values from just above -2 up to 0 store the name Auto, and positive
                // values are stored as a number. For example, -5 writes Normal, -1 and 0 write
                // Auto, and 12 writes 12.
                if (value <= -2)
                {
                    CosDictionary[PDFNames.LineHeight] = new PDFCosName("/Normal");
                }
                else if (value <= 0)
                {
                    CosDictionary[PDFNames.LineHeight] = new PDFCosName("/Auto");
                }
                else
                {
                    CosDictionary[PDFNames.LineHeight] = new PDFCosNumber(value);
                }
            }
        }

        /// <summary>
        /// (Optional) Whether the text baseline for a line should be normal or shifted to a position appropriate for subscipt or superscript text.
        /// </summary>
        /// <value>Whether the text baseline for a line should be normal or shifted to a position appropriate for subscipt or superscript text.</value>
        public PDFStandardLayoutTextPosition TextPosition
        {
            get
            {
                PDFStandardLayoutTextPosition res = PDFStandardLayoutTextPosition.Normal;

                string att = CosDictionary.GetKeyValueAsString(PDFNames.TextPosition, "");

                // Stored names are Sub and Sup, not the enum member names, so the generic enum
                // parser cannot be used. Anything unrecognised reads as Normal.
                switch (att)
                {
                    case "/Sub":
                        res = PDFStandardLayoutTextPosition.Subscript;
                        break;
                    case "/Sup":
                        res = PDFStandardLayoutTextPosition.Superscript;
                        break;
                    case "/Normal":
                        res = PDFStandardLayoutTextPosition.Normal;
                        break;
                }

                return res;
            }
            set
            {
                string att = "/Normal";

                // The enum names differ from the stored names, so they are translated explicitly.
                // An unmatched value writes Normal.
                switch (value)
                {
                    case PDFStandardLayoutTextPosition.Normal:
                        att = "/Normal";
                        break;
                    case PDFStandardLayoutTextPosition.Subscript:
                        att = "/Sub";
                        break;
                    case PDFStandardLayoutTextPosition.Superscript:
                        att = "/Sup";
                        break;
                }

                CosDictionary[PDFNames.TextPosition] = new PDFCosName(att);
            }
        }

        /// <summary>
        /// (Optional) The color of the decoration line through text.
        /// If the attribute's value is Auto (the default), the value of the Color attribute should be used.
        /// </summary>
        /// <value>The color of the decoration line through text. </value>
        public PDFRgbColor TextDecorationColor
        {
            get
            {
                PDFRgbColor res = null;

                PDFCosArray xDict = CosDictionary[PDFNames.TextDecorationColor] as PDFCosArray;

                if (xDict != null)
                {
                    if (xDict.Length == 3)
                    {
                        double[] components = xDict.ToDoubleArray();

                        res = new PDFRgbColor((byte)(0.5 + 255 * components[0]),
                            (byte)(0.5 + 255 * components[1]),
                            (byte)(0.5 + 255 * components[2]));
                    }
                }

                return res;
            }
            set
            {
                // Assigning null removes the entry. A null read corresponds to Auto, where the
                // Color attribute applies.
                this.CosDictionary[PDFNames.TextDecorationColor] = value != null ? new PDFCosArray(value.RgbComponents) : null;
            }
        }

        /// <summary>
        /// (Optional) The stroke thickness of the decoration line through text, in unscaled text space units. 
        /// If the attribute's value is Auto (the default), the stroke thickness should be implementation specific.
        /// </summary>
        /// <value>The stroke thickness of the decoration line through text, in unscaled text space units.</value>
        public Double TextDecorationThickness
        {
            get
            {
                // An absent entry or the name Auto both read as 0, because only a number is
                // accepted here.
                Double res = 0;

                PDFCosNumber xDict = CosDictionary[PDFNames.TextDecorationThickness] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                // Negative thicknesses are clamped to 0 before storing, so no negative number is
                // ever written under this key.
                if (value < 0)
                {
                    value = 0;
                }

                CosDictionary[PDFNames.TextDecorationThickness] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// (Optional) The value indicating whether and how to decorate text with a single line through the text. 
        /// </summary>
        /// <value>The value indicating whether and how to decorate text with a single line through the text. </value>
        public PDFStandardLayoutTextDecorationType TextDecorationType
        {
            get
            {
                // A missing or unrecognised name reads as None.
                return EnumNameParser.Parse<PDFStandardLayoutTextDecorationType>(CosDictionary.GetKeyValueAsString(PDFNames.TextDecorationType, ""), PDFStandardLayoutTextDecorationType.None);
            }
            set
            {
                CosDictionary[PDFNames.TextDecorationType] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// (Optional) The justification of the lines within a ruby assembly.
        /// </summary>
        /// <value>The justification of the lines within a ruby assembly.</value>
        public PDFStandardLayoutRubyAlign RubyAlign
        {
            get
            {
                // A missing or unrecognised name reads as Distribute.
                return EnumNameParser.Parse<PDFStandardLayoutRubyAlign>(CosDictionary.GetKeyValueAsString(PDFNames.RubyAlign, ""), PDFStandardLayoutRubyAlign.Distribute);
            }
            set
            {
                CosDictionary[PDFNames.RubyAlign] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// (Optional) The placement of the ruby text relative to the ruby base text.
        /// </summary>
        /// <value>The placement of the ruby text relative to the ruby base text.</value>
        public PDFStandardLayoutRubyPosition RubyPosition
        {
            get
            {
                // A missing or unrecognised name reads as Before.
                return EnumNameParser.Parse<PDFStandardLayoutRubyPosition>(CosDictionary.GetKeyValueAsString(PDFNames.RubyPosition, ""), PDFStandardLayoutRubyPosition.Before);
            }
            set
            {
                CosDictionary[PDFNames.RubyPosition] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// (Optional) If the inline-progression direction is vertical, the number of degrees clockwise that 
        /// Latin glyphs are rotated from their default orientation. 
        /// The only allowed values for this attribute are integer multiples of 90°. 
        /// If the attribute is not specified, the nearest value is used that maintains the alignment of the 
        /// Latin characters' dominant baseline with the Chinese, Japanese, or Korean (CJK) glyphs. 
        /// A negative value stores Auto; -1 is returned when the attribute is not a number.
        /// </summary>
        /// <value> If the inline-progression direction is vertical, the number of degrees clockwise that 
        /// Latin glyphs are rotated from their default orientation. </value>
        public int GlyphOrientationVertical
        {
            get
            {
                // The value -1 covers both an absent entry and Auto, matching what the setter
                // writes for negative input.
                int res = -1;

                PDFCosNumber xDict = CosDictionary[PDFNames.GlyphOrientationVertical] as PDFCosNumber;

                if (xDict != null)
                {
                    // A stored number is truncated to an integer, so 90.7 reads as 90.
                    res = (int)xDict.Value;
                }

                return res;
            }
            set
            {
                // Any negative value stores the name Auto. Non-negative values are written
                // unchanged and are not checked against multiples of 90.
                if (value < 0)
                {
                    CosDictionary[PDFNames.GlyphOrientationVertical] = new PDFCosName("/Auto");
                }
                else
                {
                    CosDictionary[PDFNames.GlyphOrientationVertical] = new PDFCosNumber(value);
                }
            }
        }
        #endregion

        #region Column-assign Attributes

        /// <summary>
        /// (Optional) The number of columns across which content in the element should be distributed for layout purposes. 
        /// Values less than 1 are ignored.
        /// </summary>
        /// <value>The number of columns across which content in the element should be distributed for layout purposes.</value>
        public int ColumnCount
        {
            get
            {
                // With no numeric entry the element is treated as a single column.
                int res = 1;

                PDFCosNumber xDict = CosDictionary[PDFNames.ColumnCount] as PDFCosNumber;

                if (xDict != null)
                {
                    // A fractional stored value is truncated toward zero, so 2.9 reads as 2.
                    res = (int)xDict.Value;
                }

                return res;
            }
            set
            {
                // Values below 1 remove the entry. A later read then returns the default of 1, so
                // setting 0 reads back as 1.
                CosDictionary[PDFNames.ColumnCount] = value >= 1 ? new PDFCosNumber(value) : null;
            }
        }

        /// <summary>
        /// (Optional) The gutter between columns. 
        /// The value shall be an absolute value, relative to the current stage in transforming the ColumnGap 
        /// from an attribute number to an absolute length (see Section 9.5.3.1, “Absolute Length Determination,”).       
        /// </summary>
        /// <value>The gutter between columns. </value>
        public Double ColumnGap
        {
            get
            {
                // With no numeric entry the gap reads as 1, not 0.
                Double res = 1;

                PDFCosNumber xDict = CosDictionary[PDFNames.ColumnGap] as PDFCosNumber;

                if (xDict != null)
                {
                    res = xDict.Value;
                }

                return res;
            }
            set
            {
                CosDictionary[PDFNames.ColumnGap] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// (Optional) An array of numbers identifying the relative widths of the columns, 
        /// proceeding in the inline-progression direction.
        /// </summary>
        /// <value>An array of numbers identifying the relative widths of the columns.</value>
        public Double[] ColumnWidths
        {
            get
            {
                // The entry may hold either a single number or an array. A single number is
                // returned as a one-element array, so callers always receive an array or null.
                Double[] res = null;
                
                // The number form is checked first. Any other object type leaves the result null.
                PDFCosNumber xDict1 = CosDictionary[PDFNames.ColumnWidths] as PDFCosNumber;

                if (xDict1 != null)
                {
                    res = new double[] { xDict1.Value };
                }
                else
                {
                    PDFCosArray xDict = CosDictionary[PDFNames.ColumnWidths] as PDFCosArray;

                    if (xDict != null)
                    {
                        res = xDict.ToDoubleArray();
                    }
                }

                return res;
            }
            set
            {
                // A null or empty array removes the entry instead of writing an empty array.
                if (value == null  || value.Length == 0)
                {
                    CosDictionary[PDFNames.ColumnWidths] = null;
                }
                else if (value.Length == 1)
                {
                    CosDictionary[PDFNames.ColumnWidths] = new PDFCosNumber(value[0]);
                }
                else
                {
                    CosDictionary[PDFNames.ColumnWidths] = new PDFCosArray(value);
                }
            }
        }
        #endregion
        #endregion

    }
}
