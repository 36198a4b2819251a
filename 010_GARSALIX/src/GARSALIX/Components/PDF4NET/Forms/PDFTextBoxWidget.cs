/*
 * Draws the appearance stream of a text box field widget. Align reads and writes /Q and redraws
 * when the value changes. UpdateAppearance paints the background and border and clips to the inner
 * rectangle. It draws comb separators where needed, registers fonts in the widget's /DR and /DA
 * and in the stream resources, and writes raw text operators for one line, wrapped lines or one
 * character per comb cell. A font size of 0 means auto-size, and the stream is Flate-compressed at
 * the end.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents a graphical representation of the <see cref="PDFTextBoxField" />
    /// in a PDF file. 
    /// </summary>
    public class PDFTextBoxWidget : PDFFieldWidget
    {
        /// <summary>
        /// Initializes a new instance of the PDFTextBoxWidget class.
        /// </summary>
        public PDFTextBoxWidget()
        {
        }

        internal PDFTextBoxWidget(PDFCosObject rawWidget)
            : base(rawWidget)
        {
        }

        /// <summary>
        /// Gives the owning field as a text box field, or null when the field is of another type.
        /// </summary>
        internal PDFTextBoxField TextBoxField
        {
            get { return Field as PDFTextBoxField; }
        }

        /// <summary>
        /// Gets or sets the text alignment.
        /// </summary>
        public PDFFieldTextAlign Align
        {
            get 
            {
                // A missing /Q reads as 0 and is cast to the alignment enum.
                return (PDFFieldTextAlign)RawAnnotation.GetValue("/Q", 0);
            }
            set
            {
                // Assigning the current value does nothing, so no redraw happens.
                if (value != Align)
                {
                    RawAnnotation.AddNumber("/Q", (int)value);
                    UpdateAppearance();
                }
            }
        }

        internal override void UpdateAppearance()
        {
            // An empty widget rectangle gets no appearance at all.
            if (PDFRectangle.IsEmpty) return;

            PDFRectangle fieldWidgetRect = LogicalRectangle;
            // The first call creates an appearance sized from the logical rectangle, using only
            // positive dimensions. Later calls clear the existing canvas and redraw into it.
            if (appearance == null)
            {
                Appearance = new PDFAnnotationAppearance();
                if (fieldWidgetRect.Width > 0)
                    Appearance.Width = fieldWidgetRect.Width;
                if (fieldWidgetRect.Height > 0)
                    Appearance.Height = fieldWidgetRect.Height;
            }
            else
            {
                appearance.Canvas.Clear();
            }

            PDFArray matrix = CreateMatrix();
            appearance.GraphicsContainerObject.Dictionary.AddIndirect("/Matrix", matrix);

            DrawBackground(appearance);
            // The clip is the inner rectangle returned by DrawBackgroundBorder, so the text drawn
            // later cannot paint over the border.
            PDFRectangle borderRectangle = DrawBackgroundBorder(appearance, false);
            ContentStreamWriter.AppendRectangle(appearance.Canvas.RawStream.InternalStream, borderRectangle.LLX, borderRectangle.LLY,
                borderRectangle.Width, borderRectangle.Height, 0);
            ContentStreamWriter.AppendClip(appearance.Canvas.RawStream.InternalStream);

            double lineLength = 0;

            //If this is a comb field, draw separator lines
            if (TextBoxField.Comb)
            {
                // Each comb cell is the width divided by MaxLength, so 100 / 10 gives 10.
                // Separators appear only when /XFld is present and the inner rectangle starts
                // right of x = 0, but the cell width is still used for character placement.
                lineLength = fieldWidgetRect.Width / TextBoxField.MaxLength;
                if (TextBoxField.FieldObject.Dictionary["/XFld"] != null
                    && borderRectangle.LLX > 0)
                {
                    PDFPen pen = new PDFPen(BorderColor, 1);
                    for (int k = 1; k < TextBoxField.MaxLength; k++)
                        appearance.Canvas.DrawLine(pen, k * lineLength,
                            0, k * lineLength, fieldWidgetRect.Height);
                }
            }

            // Without a font, only the background, border and separators are drawn, and no text
            // operators are written.
            if (Font == null)
                return;
           
            //Update the default resource dictionary for this widget with the selected font.
            PDFDictionary drDictionary = (PDFDictionary)RawAnnotation.GetValue("/DR", (PDFDictionary)null);
            if (drDictionary == null)
            {
                drDictionary = new PDFDictionary();
                RawAnnotation.AddIndirect("/DR", drDictionary);
            }
            // A new /Font dictionary replaces any earlier one in /DR and holds only the current
            // Font.
            PDFDictionary fontDictionary = new PDFDictionary();
            drDictionary.AddIndirect("/Font", fontDictionary);
            fontDictionary.AddNotIndirect(Font.FontName, Font.FontDictionaryObject);

            // /DA names Font, while the text in the stream uses calcTextDA built from actualFont,
            // which may differ.
            string calcDA = GetDefaultAppearanceStreamText(Font, TextColor);
            RawAnnotation.AddString("/DA", calcDA);

            //Write the text in the widget's appearance stream
            string text = TextBoxField.Text;

            Dictionary<string, object> garsalixResourceDictionaries = Field.Form != null ? Field.Form.Document.SharedObjectsCache : null;
            // GetFontToUse may choose a different font for this text; when it does, that font is
            // told which text it must cover.
            PDFFontBase actualFont = PDFUtilities.GetFontToUse(Font, text, garsalixResourceDictionaries);
            if(actualFont!=Font)
                actualFont.EnsureFontUsed(text);
            PDFDictionary resources = appearance.GraphicsContainerObject.Dictionary.GetValue("/Resources", (PDFDictionary)null);
            if (resources == null)
            {
                resources = new PDFDictionary();
                appearance.GraphicsContainerObject.Dictionary.AddIndirect("/Resources", resources);
            }
            // The stream resources likewise get a fresh /Font dictionary holding only actualFont.
            PDFDictionary fontsDictionary = new PDFDictionary();
            resources.AddIndirect("/Font", fontsDictionary);
            fontsDictionary.AddNotIndirect(actualFont.FontName, actualFont.FontDictionaryObject);

            PDFArray procSet = new PDFArray();
            procSet.Add(new PDFName("/PDF"));
            procSet.Add(new PDFName("/Text"));
            procSet.Add(new PDFName("/ImageC"));
            procSet.Add(new PDFName("/ImageB"));
            procSet.Add(new PDFName("/ImageI"));
            resources.AddIndirect("/ProcSet", procSet);

            // The text is wrapped in /Tx marked content and a BT text object, both closed after
            // the loops.
            PDFUtilities.WriteText(appearance.Canvas.RawStream.InternalStream, "/Tx BMC\nBT\n");
            string calcTextDA = GetDefaultAppearanceStreamText(actualFont, TextColor);

            //Calculate the font size, if auto-size is selected.
            bool setAutoSize = Font.Size == 0;
            // Auto-size example for one line: a 104-wide field whose text measures 50 at size 10
            // gets size 10 × (104 − 4) / 50 = 20. With a bounding box 1000 units tall, maxHeight
            // is 20, so a field 18 high scales it to 20 × 0.8 × 18 / 20 = 14.4. Multiline or empty
            // text stays at size 10.
            if (setAutoSize)
            {
                actualFont.Size = 10; //Default value while the physical font is not initialized.
                if (!TextBoxField.Multiline && text != "")
                {
                    double w0 = actualFont.MeasureString(text);
                    double fwidth = (fieldWidgetRect.Width - 4) / w0;
                    actualFont.Size = actualFont.Size * fwidth;
                    double maxHeight = (actualFont.Metrics.BoundingBox.URY - actualFont.Metrics.BoundingBox.LLY) * actualFont.Size / 1000;
                    if (maxHeight >= fieldWidgetRect.Height)
                        actualFont.Size = actualFont.Size * (0.8 * fieldWidgetRect.Height / maxHeight);
                }
                calcTextDA = GetDefaultAppearanceStreamText(actualFont, TextColor);
            }
            PDFUtilities.WriteText(appearance.Canvas.RawStream.InternalStream, calcTextDA);

            // Trailing CR and LF characters are trimmed from each line before it is written.
            char[] fillRows = {'\r', '\n'};

            PDFUtilities.WriteText(appearance.Canvas.RawStream.InternalStream, "\n");

            bool isXfaForm = Field.Form != null && Field.Form.FormObject.Dictionary["/XFA"] != null;

            List<string> lines = null;
            double yPos = 0;
            double lineSpacing = 1.2f;
            // In multiline mode, the first baseline sits 2 + 1.2 × size below the top, so height
            // 50 and size 10 give 36. XFA forms use 1 plus the font's absolute height instead. A
            // single line is centered vertically.
            if (TextBoxField.Multiline)
            {
                lines = TextLineBreaker.BreakLines(text, actualFont, fieldWidgetRect.Width, new PDFTextFormatOptions());
                if (!isXfaForm)
                    yPos = fieldWidgetRect.Height - 2 - actualFont.Size * lineSpacing;
                else
                    yPos = fieldWidgetRect.Height - 1 - actualFont.AbsoluteHeight;
            }
            else
            {
                lines = new List<string>();
                lines.Add(text);
                yPos = (fieldWidgetRect.Height - actualFont.AbsoluteHeight) / 2;
            }
            // A negative start, such as a font taller than the field, is moved up to y = 1.
            if (yPos < 0)
                yPos = 1;

            // Td moves are relative to the previous line start. The x offset written is therefore
            // charX minus the previous charX, and after the first line y is always −1.2 × size.
            double charX = borderRectangle.LLX * 2;
            double charXPreviouslyUsed = 0;
            if (!TextBoxField.Comb)
            {
                for (int k = 0; k < lines.Count; k++)
                {
                    // Left starts at twice the inner left inset, but no less than 2. Center splits
                    // the free width evenly. Right ends the text at the inner left inset plus 2
                    // from the right edge. Any other value keeps the previous charX.
                    switch (Align)
                    {
                        case PDFFieldTextAlign.Left:
                            charX = System.Math.Max(borderRectangle.LLX * 2, 2);
                            break;
                        case PDFFieldTextAlign.Center:
                            charX = (fieldWidgetRect.Width - actualFont.MeasureString(lines[k])) / 2;
                            break;
                        case PDFFieldTextAlign.Right:
                            charX = (fieldWidgetRect.Width - (borderRectangle.LLX + 2)) -
                                    actualFont.MeasureString(lines[k]);
                            break;
                        default:
                            break;
                    }
                    PDFUtilities.WriteText(appearance.Canvas.RawStream.InternalStream,
                        string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} Td\n", charX - charXPreviouslyUsed, yPos));
                    // Each line is encoded by the font and written as a string operand followed by
                    // Tj.
                    byte[] buf =
                        actualFont.StringToBytes(lines[k].TrimEnd(fillRows));
                    appearance.Canvas.RawStream.InternalStream.Write(buf, 0, buf.Length);
                    PDFUtilities.WriteText(appearance.Canvas.RawStream.InternalStream, " Tj\n");
                    charXPreviouslyUsed = charX;

                    yPos = -actualFont.Size * lineSpacing;
                }
            }
            else
            {
                // Right alignment skips the empty cells, so MaxLength 10 with 4 characters starts
                // at cell 6. Every other alignment starts at cell 0.
                int align = 0;
                switch (Align)
                {
                    case PDFFieldTextAlign.Left:
                        align = 0;
                        break;
                    case PDFFieldTextAlign.Right:
                        align = TextBoxField.MaxLength - TextBoxField.Text.Length;
                        break;
                    default:
                        break;
                }
                double yBegin = 0;
                for (int k = 0; k < text.Length; k++)
                {
                    string text2 = TextBoxField.Text.Substring(k, 1);
                    double realWidth = actualFont.MeasureString(text2);
                    // Each character is centered in its cell. With cell width 10 and a glyph 6
                    // wide, character 0 lands at x = 2; yBegin holds the previous absolute x, so
                    // Td receives the difference, and only the first move carries yPos.
                    double newX = (align + k) * lineLength + (lineLength - realWidth) / 2; 
                    double diffX = newX - yBegin;
                    PDFUtilities.WriteText(appearance.Canvas.RawStream.InternalStream,
                        string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} Td\n", diffX, yPos));

                    byte[] buf = actualFont.StringToBytes(text.Substring(k, 1));
                    appearance.Canvas.RawStream.InternalStream.Write(buf, 0, buf.Length);
                    PDFUtilities.WriteText(appearance.Canvas.RawStream.InternalStream, " Tj\n");

                    yBegin = newX;
                    yPos = 0;
                }
            }

            // Restore font size, if it is just temporal/internal.
            if (setAutoSize == true && Font == actualFont)
                Font.Size = 0;
            
            // Closes the text object and the /Tx marked content opened before the font setting.
            PDFUtilities.WriteText(appearance.Canvas.RawStream.InternalStream, "ET\nEMC\n");

            // The stream is compressed, and /Filter /FlateDecode is set so readers know how to
            // decode it.
            appearance.Canvas.RawStream.Stream = PDFUtilities.CompressStream(appearance.Canvas.RawStream.Stream);
            appearance.Canvas.RawStream.Dictionary.AddName("/Filter", "/FlateDecode");
        }
    }
}
