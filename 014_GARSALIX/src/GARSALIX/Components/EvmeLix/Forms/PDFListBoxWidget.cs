using System;
using App.Pdf.PageMerging;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using GARSALIX.Components.PDFEngine.PDFObjects;
using Annotations.Handles;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents PDF list box widget annotation.
    /// </summary>
    public class PDFListBoxWidget : PDFFieldWidget
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFListBoxWidget"/> class.
        /// </summary>
        public PDFListBoxWidget()
        {
        }

        /// <summary>
        /// Initializes the instance of the <see cref="PDFListBoxWidget"/> class with initialized PDF Cos object.
        /// </summary>
        /// <param name="pdfcosObject">PDF Cos object.</param>
        internal PDFListBoxWidget(PDFCosObject pdfcosObject)
            : base(pdfcosObject)
        {
        }

        /// <summary>
        /// Returns null when the bound field is not a list box field.
        /// </summary>
        internal PDFListBoxField ListBoxField()
        {
            return Field as PDFListBoxField;
        }

        /// <summary>
        /// Rebuilds the appearance by drawing as many items as fit in the crop rectangle, scrolled
        /// so that the selected item stays visible.
        /// </summary>
        internal override void CreateAppearance()
        {
            // Check if the rectangle is valid
            if (PDFRectangle.IsEmpty)
                return;

            // Release unmanaged resources
            if (appearance != null)
            {
                // Detaches the cached metafile image from the appearance being replaced.
                appearance.GetCosObject().SetRenderedMetafile(null);
                appearance = null;
            }

            // Create new appearance
            enableAppearanceChangedNotification = false;
            // Notifications are off so that swapping the appearance raises no change event.
            Appearance = new PDFAnnotationAppearance();
            enableAppearanceChangedNotification = true;

            // Check the width and height
            PDFRectangle rect = GetRectangle();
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
            // Clipping is set before text, so items past the bottom edge are cut off and do not
            // spill outside the widget.
            ContentOperators.Clip(appearance.GetContentWriter().GetContentObject().InternalStream);

            // Without a font only the clipped frame is produced, and no resources or text are
            // written.
            if (Font == null)
                return;

            // Create the resource dictionary
            PDFDictionary dicResources = appearance.GetCosObject().Dictionary.GetDictionary("/Resources", null);
            if (dicResources == null)
            {
                dicResources = new PDFDictionary();
                appearance.GetCosObject().Dictionary.SetDictionary("/Resources", dicResources);
            }

            // Add the resource font
            PDFDictionary dicFont = new PDFDictionary();
            dicResources.SetDictionary("/Font", dicFont);
            // Replaces any /Font resources with just the widget font.
            dicFont.SetCosObject(Font.FontName, Font.GetCosObject());

            // Create procedures sets
            PDFArray pdfArrayProcSets = new PDFArray();
            pdfArrayProcSets.Add(new PDFName("/PDF"));
            pdfArrayProcSets.Add(new PDFName("/Text"));
            pdfArrayProcSets.Add(new PDFName("/ImageC"));
            pdfArrayProcSets.Add(new PDFName("/ImageB"));
            pdfArrayProcSets.Add(new PDFName("/ImageI"));

            // Add the procedures sets
            dicResources.SetArray("/ProcSet", pdfArrayProcSets);

            // Update the DR-dictionary
            PDFDictionary dicDR = GetAnnotationDictionary().GetDictionary("/DR", null);
            if (dicDR == null)
            {
                dicDR = new PDFDictionary();
                GetAnnotationDictionary().SetDictionary("/DR", dicDR);
            }

            PDFDictionary dicDRFont = new PDFDictionary();
            dicDR.SetDictionary("/Font", dicDRFont);
            // The widget's /DR font dictionary is replaced in the same way and holds only this
            // font.
            dicDRFont.SetCosObject(Font.FontName, Font.GetCosObject());


            // The line height is 1.2 times the font size; for example, a 10 pt font gives 12-unit
            // rows.
            double ls = 1.2f;
            double fsize = Font.Size * ls;

            // Puts the first baseline one font size below the crop top (rectCrop.URY); it is
            // clamped to 1 if that would go negative.
            double pos = rect.Height - (rect.Height - rectCrop.URY) - Font.Size;
            if (pos < 0)
                pos = 1;

            // This is the number of whole rows that fit; for a crop height of 50 with 12-unit rows
            // it is 4. A font size of 0 counts every item as fitting.
            int numOfRows = fsize > 0 ? (int)(rectCrop.Height / fsize) : ListBoxField().Items.Count;

            int startIndex = 0;
            int endIndex = ListBoxField().Items.Count - 1;
            // Items are scrolled only when they do not all fit. If the selection lies beyond the
            // first page, the window ends on it; for example, with 4 rows and selected index 6,
            // indices 3 to 6 are shown.
            if (numOfRows < ListBoxField().Items.Count)
            {
                if (ListBoxField().SelectedIndex != -1 &&
                    ListBoxField().SelectedIndex >= numOfRows)
                {
                    endIndex = ListBoxField().SelectedIndex;
                    startIndex = (endIndex - numOfRows) + 1;
                }
                else
                    endIndex = numOfRows - 1;
            }

            // begin text - set color and font
            FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, "/Tx BMC\nBT\n");

            string color = GetDefaultAppearance(Font, TextColor);
            GetAnnotationDictionary().SetString("/DA", color);
            FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, color);

            double pos1 = pos;
            double x = Math.Max(rectCrop.LLX * 2, 2);

            string text;
            // An empty item list gives endIndex -1, so the loop does not run and only the empty
            // text block is written.
            for (int i = startIndex; i <= endIndex; ++i)
            {
                // Move the point
                text = string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} Td\n", x, pos1);
                FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, text);

                // Write text
                byte[] cb = Font.EncodeText(ListBoxField().Items[i].Name);
                appearance.GetContentWriter().GetContentObject().InternalStream.Write(cb, 0, cb.Length);
                FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, " Tj\n");

                // After the first row there is no horizontal shift, so the rows keep the first
                // row's left indent.
                x = 0f;
                pos1 = -Font.Size * ls;
            }

            // end text
            FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, "ET\nEMC\n");

            // Compress the content
            appearance.GetContentWriter().GetContentObject().Stream = FilterHelpers.CompressWithCipher(appearance.GetContentWriter().GetContentObject().Stream, null, 0);

            // Add the filter
            appearance.GetContentWriter().GetContentObject().Dictionary.SetNameEntry("/Filter", "/FlateDecode");
        }
    }
}
