/*
 * Represents a text box widget whose CreateAppearance rebuilds the normal appearance stream from
 * the field's current text. It sizes the appearance from the widget rectangle, draws background
 * and border, and clips to the border's inner rectangle. It records the font in the widget's /DR
 * and /DA, then writes a marked /Tx text block with one Td/Tj pair per wrapped line, or per
 * character for a comb field. A font size of 0 means auto size: a size is computed for this
 * drawing only and set back to 0 at the end. The finished stream is Flate-compressed.
 */
using System;
using App.Pdf.PageMerging;
using System.Collections.Generic;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Graphics;
using System.Drawing;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using GARSALIX.Components.EvmeLix.Text;
using Annotations.Handles;
using PdfForms;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents a text box field widget annotation.
    /// </summary>
    public class PDFTextBoxWidget : PDFFieldWidget
    {
        public PDFTextBoxWidget()
            : base()
        {
        }

        internal PDFTextBoxWidget(PDFCosObject pdfcosObject)
            : base(pdfcosObject)
        {
        }

        internal PDFTextBoxField GetTextBoxField()
        {
            // Returns null when the owning field is not a PDFTextBoxField.
            return Field as PDFTextBoxField;
        }

        /// <summary>
        /// Gets or sets text alignment in an variable text field.
        /// </summary>
        public PDFFieldTextAlign Align
        {
            get
            {
                // A value of -1 marks a missing widget /Q, so the field's /Q is used instead, and
                // 0 when that is missing too.
                int nAlign = GetAnnotationDictionary().GetInt("/Q", -1);
                if (nAlign == -1)
                    nAlign = Field.GetCosObject().Dictionary.GetInt("/Q", 0);
                return (PDFFieldTextAlign)nAlign;
            }
            set
            {
                if (value != this.Align)
                {
                    GetAnnotationDictionary().SetInt("/Q", (int)value);
                    // Unlike the push button, no appearance is rebuilt here; the change is only
                    // reported, with true, through NotifyPropertyChanged.
                    NotifyPropertyChanged("Align", true);
                }
            }
        }

        internal override void CreateAppearance()
        {
            // An empty rectangle returns before the old appearance is discarded, leaving it as it
            // was.
            if (this.PDFRectangle.IsEmpty)
                return;

            if (appearance != null)
            {
                appearance.GetCosObject().SetRenderedMetafile(null);
                appearance = null;
            }

            enableAppearanceChangedNotification = false;
            this.Appearance = new PDFAnnotationAppearance();
            enableAppearanceChangedNotification = true;

            PDFRectangle PDFRectangle = this.GetRectangle();

            if (PDFRectangle.Width > 0)
                this.Appearance.Width = PDFRectangle.Width;
            if (PDFRectangle.Height > 0)
                this.Appearance.Height = PDFRectangle.Height;

            appearance.GetContent().Reset();

            PDFArray matrixArray = this.GetMatrix();
            appearance.GetCosObject().Dictionary.SetArray("/Matrix", matrixArray);

            this.DrawBackground(appearance);

            PDFRectangle vals = this.DrawBorder(appearance, false);
            ContentOperators.AppendRectangle(appearance.GetContent().GetCosObject().InternalStream, vals.LLX, vals.LLY, vals.Width, vals.Height, 0);
            ContentOperators.Clip(appearance.GetContent().GetCosObject().InternalStream);

            double dSpace = 0;
            // Comb fields give each character an equal cell; e.g. width 100 and MaxLength 10 give
            // dSpace 10.
            if (GetTextBoxField().Comb)
                dSpace = PDFRectangle.Width / GetTextBoxField().MaxLength;

            // Without a font the appearance holds only the background, border and clip.
            if (Font == null)
                return;

            PDFDictionary drDict = GetAnnotationDictionary().GetDictionary("/DR", null);
            if (drDict == null)
            {
                drDict = new PDFDictionary();
                GetAnnotationDictionary().SetDictionary("/DR", drDict);
            }

            PDFDictionary fontDict = drDict.GetDictionary("/Font", null);
            if (fontDict == null)
            {
                fontDict = new PDFDictionary();
                drDict.SetDictionary("/Font", fontDict);
            }

            // The widget's own /DR gets the font so the font name written into /DA can be
            // resolved.
            fontDict.SetCosObject(Font.FontName, Font.GetCosObject());

            string sAppearance = GetDefaultAppearance(Font, TextColor);
            // /DA is built from Font before the auto-size step below changes any size.
            GetAnnotationDictionary().SetString("/DA", sAppearance);

            Dictionary<string, object> dicDoc = Field.Form == null ? null : Field.Form.Document.GetValueCache();
            PDFFontBase embeddedFont = PDFFontBase.ResolveFont(Font, GetTextBoxField().Value as string, dicDoc);
            if (embeddedFont != Font ||
                embeddedFont.GetCosObject().Dictionary["/DescendantFonts"] != null)
            {
                embeddedFont.RegisterText(GetTextBoxField().Value as string);
            }

            PDFDictionary appResources = appearance.GetCosObject().Dictionary.GetDictionary("/Resources", null);
            if (appResources == null)
            {
                appResources = new PDFDictionary();
                appearance.GetCosObject().Dictionary.SetDictionary("/Resources", appResources);
            }
            PDFDictionary appFontDict = new PDFDictionary();
            appResources.SetDictionary("/Font", appFontDict);
            appFontDict.SetCosObject(embeddedFont.FontName, embeddedFont.GetCosObject());

            PDFArray procSetArray = new PDFArray();
            procSetArray.Add(new PDFName("/PDF"));
            procSetArray.Add(new PDFName("/Text"));
            procSetArray.Add(new PDFName("/ImageC"));
            procSetArray.Add(new PDFName("/ImageB"));
            procSetArray.Add(new PDFName("/ImageI"));

            appResources.SetArray("/ProcSet", procSetArray);

            // /Tx BMC and the closing EMC mark the variable-text region of a text field
            // appearance; BT opens the text object inside it.
            FilterHelpers.WriteAsciiString(appearance.GetContent().GetCosObject().InternalStream, "/Tx BMC\nBT\n");

            sAppearance = GetDefaultAppearance(embeddedFont, TextColor);

            // Auto size starts at 10 points. For one-line, non-empty text it scales to fill the
            // width minus 4 points; e.g. width 104 and text 200 wide at size 10 give scale 0.5 and
            // size 5. The result is capped at 80% of the box height.
            bool autoSize = Font.Size == 0;
            if (autoSize)
            {
                embeddedFont.Size = 10;

                if (!GetTextBoxField().Multiline && ((string)GetTextBoxField().Value) != "")
                {
                    double dWidth = embeddedFont.MeasureString((string)GetTextBoxField().Value);
                    double scale = (PDFRectangle.Width - 4) / dWidth;

                    embeddedFont.Size *= scale;
                    double dHeight = embeddedFont.GetAscent();
                    if (dHeight >= PDFRectangle.Height || embeddedFont.Size > 0.8 * PDFRectangle.Height)
                        embeddedFont.Size = 0.8 * PDFRectangle.Height;
                }
                sAppearance = GetDefaultAppearance(embeddedFont, TextColor);
            }
            FilterHelpers.WriteAsciiString(appearance.GetContent().GetCosObject().InternalStream, sAppearance);
            FilterHelpers.WriteAsciiString(appearance.GetContent().GetCosObject().InternalStream, "\n");

            List<string> text = null;
            double ty = 0;
            // Line spacing is 1.2 times the font size.
            double leadingFactor = 1.2f;
            if (GetTextBoxField().Multiline)
            {
                text = TextWrapper.WordWrap(GetTextBoxField().Text, embeddedFont, PDFRectangle.Width, new LineBreakPolicy());
                // Multiline text starts one line below the top with a 2-point margin; e.g. height
                // 50 and size 10 give ty 36.
                ty = PDFRectangle.Height - 2 - embeddedFont.Size * leadingFactor;
            }
            else
            {
                text = new List<string>();
                text.Add(GetTextBoxField().Text);
                ty = (PDFRectangle.Height - embeddedFont.GetAscent()) / 2;
            }
            // A negative start position from a box too small for the text becomes 1.
            if (ty < 0)
                ty = 1;

            double y = ty;

            double tx = vals.LLX * 2;
            // tx1 keeps the previous line's x because Td moves relative to the last line start, so
            // each line writes only the difference.
            double tx1 = 0;

            if (!GetTextBoxField().Comb)
            {
                for (int i = 0; i < text.Count; i++)
                {
                    switch (Align)
                    {
                        case PDFFieldTextAlign.Left:
                            tx = Math.Max(vals.LLX * 2, 2);
                            break;
                        case PDFFieldTextAlign.Center:
                            tx = (PDFRectangle.Width - embeddedFont.MeasureString(text[i])) / 2;
                            break;
                        case PDFFieldTextAlign.Right:
                            tx = vals.URX - embeddedFont.MeasureString(text[i]);
                            break;
                    }

                    // The first Td carries the absolute start y; later ones move down one line,
                    // e.g. -12 at size 10.
                    string sPosition = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} Td\n", tx - tx1, y);
                    FilterHelpers.WriteAsciiString(appearance.GetContent().GetCosObject().InternalStream, sPosition);
                    // Trailing line breaks are trimmed before encoding.
                    byte[] textBuff = embeddedFont.EncodeText(text[i].TrimEnd('\r', '\n'));
                    appearance.GetContent().GetCosObject().InternalStream.Write(textBuff, 0, textBuff.Length);
                    FilterHelpers.WriteAsciiString(appearance.GetContent().GetCosObject().InternalStream, " Tj\n");

                    tx1 = tx;
                    y = -embeddedFont.Size * leadingFactor;
                }
            }
            else
            {
                switch (Align)
                {
                    case PDFFieldTextAlign.Left:
                        tx = 0;
                        break;
                    case PDFFieldTextAlign.Right:
                        tx = PDFRectangle.Width - (vals.LLY + 2) - embeddedFont.MeasureString(GetTextBoxField().Text);
                        break;
                }

                double lastPosition = 0;

                for (int j = 0; j < GetTextBoxField().Text.Length; j++)
                {
                    string s = GetTextBoxField().Text.Substring(j, 1);
                    double symbolWidth = embeddedFont.MeasureString(s);

                    // Each character is centred in its cell, and Td gets the offset from the
                    // previous one; e.g. with dSpace 10 and 6-wide glyphs, index 1 sits at 12 and
                    // index 2 at 22, a move of 10.
                    double symbolPositionX = (j) * dSpace + (dSpace - symbolWidth) / 2.0f;
                    double deltaX = symbolPositionX - lastPosition;

                    string sPosition = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} Td\n", deltaX, y);
                    FilterHelpers.WriteAsciiString(appearance.GetContent().GetCosObject().InternalStream, sPosition);

                    byte[] textBuff = embeddedFont.EncodeText(GetTextBoxField().Text.Substring(j, 1));
                    appearance.GetContent().GetCosObject().InternalStream.Write(textBuff, 0, textBuff.Length);
                    FilterHelpers.WriteAsciiString(appearance.GetContent().GetCosObject().InternalStream, " Tj\n");

                    lastPosition = symbolPositionX;
                    // Only the first character's Td moves vertically.
                    y = 0;
                }
            }

            FilterHelpers.WriteAsciiString(appearance.GetContent().GetCosObject().InternalStream, "ET\nEMC\n");

            // The stream is Flate-compressed and /Filter is set to match so readers decode it.
            appearance.GetContent().GetCosObject().Stream = FilterHelpers.CompressWithCipher(appearance.GetContent().GetCosObject().Stream, null, 0);
            appearance.GetContent().GetCosObject().Dictionary.SetNameEntry("/Filter", "/FlateDecode");

            // An auto-sized font is set back to 0 so the field stays auto-sized on the next
            // rebuild.
            if (autoSize)
                embeddedFont.Size = 0;
        }
    }
}
