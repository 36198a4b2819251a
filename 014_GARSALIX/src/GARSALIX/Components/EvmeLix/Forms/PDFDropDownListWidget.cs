/*
 * Rebuilds the appearance stream of a drop-down list widget so that it shows the text of the
 * selected item. CreateAppearance works in order: it discards the old appearance, sizes a new one
 * to the widget rectangle, and sets its matrix. It then draws the background and border and clips
 * to the area the border leaves. Next it writes the /DA string, resolves a font for the selected
 * text, and registers that font in both the appearance /Resources and the annotation /DR. Finally
 * it emits one Td/Tj text run and compresses the stream with a FlateDecode filter.
 */
using System;
using App.Pdf.PageMerging;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using GARSALIX.Components.PDFEngine.PDFObjects;
using Annotations.Handles;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents PDF drop-down list widget annotation.
    /// </summary>
    public class PDFDropDownListWidget : PDFFieldWidget
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFDropDownListWidget"/> class.
        /// </summary>
        public PDFDropDownListWidget()
        {
        }

        /// <summary>
        /// Initializes the instance of the <see cref="PDFDropDownListWidget"/> class with initialized PDF Cos object.
        /// </summary>
        /// <param name="pdfcosObject">PDF Cos object.</param>
        internal PDFDropDownListWidget(PDFCosObject pdfcosObject)
            : base(pdfcosObject)
        {
        }

        /// <summary>
        /// The as-cast yields null when the widget's field is of another type.
        /// </summary>
        internal PDFDropDownListField DropDownField()
        {
            return Field as PDFDropDownListField;
        }

        /// <summary>
        /// An empty widget rectangle leaves any existing appearance untouched.
        /// </summary>
        internal override void CreateAppearance()
        {
            // Check if the rectangle is valid
            if (PDFRectangle.IsEmpty)
                return;

            // Release unmanaged resources
            if (appearance != null)
            {
                // The rendered metafile of the old appearance is cleared before the reference is
                // dropped.
                appearance.GetCosObject().SetRenderedMetafile(null);
                appearance = null;
            }

            // Create new appearance
            enableAppearanceChangedNotification = false;
            // Notification is off only while the new appearance is assigned through the Appearance
            // property, and it is switched back on right after.
            Appearance = new PDFAnnotationAppearance();
            enableAppearanceChangedNotification = true;

            // Check the width and height
            PDFRectangle rect = GetRectangle();
            // Only positive dimensions are copied; a zero or negative width or height keeps the
            // appearance default.
            if (rect.Width > 0)
                Appearance.Width = rect.Width;
            if (rect.Height > 0)
                Appearance.Height = rect.Height;

            // Clear the content stream
            appearance.GetContentWriter().Reset();

            // Set the matrix
            PDFArray pdfArrayMatrix = GetMatrix();
            appearance.GetCosObject().Dictionary.SetArray("/Matrix", pdfArrayMatrix);

            // Overlay and/or caption graphical objects
            DrawBackground(appearance);

            // Crop the content
            PDFRectangle rectCrop = DrawBorder(appearance, false);

            // Crop the content
            ContentOperators.CropRect(appearance.GetContentWriter().GetContentObject().InternalStream,
                rectCrop.LLX,
                rectCrop.LLY,
                rectCrop.Width,
                rectCrop.Height,
                0d);
            // Clip follows the crop rectangle, so the text drawn later is confined to the area
            // inside the border.
            ContentOperators.Clip(appearance.GetContentWriter().GetContentObject().InternalStream);

            // Update the drawing color
            string color = GetDefaultAppearance(Font, TextColor);
            // /DA is written from Font and TextColor before the size check below, so it keeps the
            // string built from Font even when the content stream later uses size 10.
            GetAnnotationDictionary().SetString("/DA", color);

            // The document value cache is passed only when the field belongs to a form; otherwise
            // ResolveFont gets null.
            Dictionary<string, object> documentFonts = Field.Form != null ? Field.Form.Document.GetValueCache() : null;
            // This value is the selected item's Name, or an empty string when nothing is selected.
            string fontName = DropDownField().SelectedItem != null ? DropDownField().SelectedItem.Name : "";
            PDFFontBase fontBase = PDFFontBase.ResolveFont(Font, fontName, documentFonts);
            // The selected text is registered only when ResolveFont returns a font other than
            // Font.
            if (fontBase != Font)
                fontBase.RegisterText(DropDownField().SelectedItem.Name);

            // Create the resource dictionary
            PDFDictionary dicResources = appearance.GetCosObject().Dictionary.GetDictionary("/Resources", null);
            // An existing /Resources dictionary is reused. Its /Font entry is replaced below with
            // a fresh dictionary holding only the resolved font.
            if (dicResources == null)
            {
                dicResources = new PDFDictionary();
                appearance.GetCosObject().Dictionary.SetDictionary("/Resources", dicResources);
            }

            // Add the resource font
            PDFDictionary dicFont = new PDFDictionary();
            dicResources.SetDictionary("/Font", dicFont);
            dicFont.SetCosObject(fontBase.FontName, fontBase.GetCosObject());

            // Create procedures sets
            PDFArray pdfArrayProcSets = new PDFArray();
            // The same five procedure set names are written on every rebuild.
            pdfArrayProcSets.Add(new PDFName("/PDF"));
            pdfArrayProcSets.Add(new PDFName("/Text"));
            pdfArrayProcSets.Add(new PDFName("/ImageC"));
            pdfArrayProcSets.Add(new PDFName("/ImageB"));
            pdfArrayProcSets.Add(new PDFName("/ImageI"));

            // Add the procedures sets
            dicResources.SetArray("/ProcSet", pdfArrayProcSets);

            // Update the DR-dictionary
            PDFDictionary dicDR = GetAnnotationDictionary().GetDictionary("/DR", null);
            // /DR on the annotation is created if missing, and its /Font entry is likewise
            // replaced with one holding only the resolved font.
            if (dicDR == null)
            {
                dicDR = new PDFDictionary();
                GetAnnotationDictionary().SetDictionary("/DR", dicDR);
            }

            PDFDictionary dicDRFont = new PDFDictionary();
            dicDR.SetDictionary("/Font", dicDRFont);
            dicDRFont.SetCosObject(fontBase.FontName, fontBase.GetCosObject());

            // Get item value
            string itemValue = string.Empty;
            // With SelectedIndex -1 the text run is still written, with an empty string.
            if (fontBase != null && DropDownField().SelectedIndex != -1)
                itemValue = DropDownField().SelectedItem.Name;

            // begin text - set color and font
            FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, "/Tx BMC\nBT\n");

            // Check the font size
            if (fontBase.Size == 0)
            {
                // Use the default font size
                fontBase.Size = 10;
                // A zero size is swapped for 10 only long enough to build the text-state string,
                // then restored to 0, so the font object keeps size 0.
                color = GetDefaultAppearance(fontBase, TextColor);
                fontBase.Size = 0;
            }

            FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, color);

            // Move the point
            double dPos = (rect.Height - fontBase.GetAscent()) / 2;
            // The text is roughly centred on the ascent: for a height of 20 and an ascent of 8,
            // dPos is 6. A negative result becomes 1.
            if (dPos < 0)
                dPos = 1;

            // The indent is twice the crop origin, with a floor of 2: an LLX of 1.5 gives 3, and
            // an LLX of 0 gives 2.
            double x = Math.Max(rectCrop.LLX * 2, 2);
            // The invariant culture keeps a dot as the decimal separator, and at most six decimals
            // are written, so for example the output is "3 6 Td".
            string text = string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} Td\n", x, dPos);
            FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, text);

            // Write text
            byte[] cb = fontBase.EncodeText(itemValue);
            // The encoded bytes go straight into the stream between the Td line and the Tj
            // operator.
            appearance.GetContentWriter().GetContentObject().InternalStream.Write(cb, 0, cb.Length);
            FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, " Tj\n");

            // end text
            FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, "ET\nEMC\n");

            // Compress the content
            appearance.GetContentWriter().GetContentObject().Stream = FilterHelpers.CompressWithCipher(appearance.GetContentWriter().GetContentObject().Stream, null, 0);

            // Add the filter
            appearance.GetContentWriter().GetContentObject().Dictionary.SetNameEntry("/Filter", "/FlateDecode");
        }
    }
}
