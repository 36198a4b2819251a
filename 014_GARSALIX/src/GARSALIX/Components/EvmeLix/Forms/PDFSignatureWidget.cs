/*
 * Builds a signature widget appearance from nested form XObjects, and only when the signature
 * field holds a signature. A text layer named n2 stacks up to four lines: "Digitally signed by"
 * plus ContactInfo, "Reason:" plus Reason, "Location:" plus Location, and the current time. Its
 * width is the widest line plus 2. An empty layer named n0 is built alongside it. Both layers are
 * stretched onto a 100 by 100 XObject, which is then stretched onto the appearance sized from
 * PDFRectangle.
 */
using System;
using System.Drawing;
using System.Globalization;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.PDFEngine.PDFObjects;
using Annotations.Handles;
using PdfForms;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents PDF signature widget.
    /// </summary>
    public class PDFSignatureWidget : PDFFieldWidget
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFSignatureWidget"/> class.
        /// </summary>
        public PDFSignatureWidget()
        {
            // Unlike the other widgets shown, both constructors switch appearance-change
            // notification on.
            enableAppearanceChangedNotification = true;
        }

        internal PDFSignatureWidget(PDFCosObject pdfcosObject)
            : base(pdfcosObject)
        {
            enableAppearanceChangedNotification = true;
        }

        internal PDFSignatureField SignatureField()
        {
            return Field as PDFSignatureField;
        }

        internal override void CreateAppearance()
        {
            // Without a signature the method returns before touching any existing appearance.
            if (SignatureField().Signature == null)
                return;

            // Release unmanaged resources
            if (appearance != null)
            {
                appearance.GetCosObject().SetRenderedMetafile(null);
                appearance = null;
            }

            // Create new appearance
            enableAppearanceChangedNotification = false;
            Appearance = new PDFAnnotationAppearance();
            enableAppearanceChangedNotification = true;

            // A non-positive rectangle side falls back to 100.
            Appearance.Width = this.PDFRectangle.Width > 0 ? this.PDFRectangle.Width : 100;
            Appearance.Height = this.PDFRectangle.Height > 0 ? this.PDFRectangle.Height : 100;

            // Set the matrix
            PDFArray pdfArrayMatrix = GetMatrix();

            appearance.GetCosObject().Dictionary.SetArray("/Matrix", pdfArrayMatrix);

            // Create the sub-appearance
            FormXObject xobject2 = new FormXObject();
            // The /Name entry tags this XObject as n2; the n0 object below is tagged the same way.
            xobject2.GetCosObject().Dictionary.SetNameEntry("/Name", "/n2");

            // Check the font
            if (Font == null)
                Font = new PDFFont(PDFFontFace.Helvetica, 10);

            // Check the font size
            if (Font.Size == 0)
                Font.Size = 10;

            PDFDeviceColor colorText = TextColor;
            // A null text colour falls back to RGB black.
            ColorHolder brushText = new ColorHolder(colorText != null ? (PDFColor)colorText : new PDFRgbColor(0, 0, 0));

            // A null background colour means no fill rectangle is drawn.
            PDFDeviceColor colorBack = BackColor;

            // Calculate the width of the background rectangle
            string reason = string.IsNullOrEmpty(SignatureField().Signature.ContactInfo) ? "" :
                "Digitally signed by " + this.SignatureField().Signature.ContactInfo;
            string location = string.IsNullOrEmpty(SignatureField().Signature.Reason) ? "" :
                "Reason: " + this.SignatureField().Signature.Reason;
            string contactInfo = string.IsNullOrEmpty(SignatureField().Signature.Location) ? "" :
                "Location: " + this.SignatureField().Signature.Location;

            // The time line is never empty, so it is always drawn, even when every signature
            // property is empty.
            string time = string.Format(CultureInfo.InvariantCulture, "{0}", DateTime.Now);

            double reasonWidth = Font.MeasureString(reason);
            double locationWidth = Font.MeasureString(location);
            double contactInfoWidth = Font.MeasureString(contactInfo);
            double timeWidth = Font.MeasureString(time);

            // Example: line widths 80, 120, 0 and 95 give a layer width of 120 + 2 = 122.
            double width = Math.Max(reasonWidth, locationWidth);
            width = Math.Max(width, contactInfoWidth);
            width = Math.Max(width, timeWidth) + 2;// right indent
            xobject2.Width = width;

            if (colorBack != null)
            {
                ColorHolder brushBk = new ColorHolder(colorBack);
                // The fill height is five font sizes regardless of how many lines follow: 50 for a
                // size-10 font.
                xobject2.GetContentWriter().FillRectangle(brushBk, 0, 0, width, Font.Size * 5);
            }

            // Each non-empty line advances posY by one font size, starting from 1.
            double posY = 1;
            if (reason != "")
            {
                xobject2.GetContentWriter().DrawText(reason, Font, brushText, 1, posY);
                posY += Font.Size;
            }
            if (location != "")
            {
                xobject2.GetContentWriter().DrawText(location, Font, brushText, 1, posY);
                posY += Font.Size;
            }
            if (contactInfo != "")
            {
                xobject2.GetContentWriter().DrawText(contactInfo, Font, brushText, 1, posY);
                posY += Font.Size;
            }
            if (time != "")
            {
                xobject2.GetContentWriter().DrawText(time, Font, brushText, 1, posY);
                posY += Font.Size;
            }

            // With all four lines at size 10, the height is 1 + 4 × 10 = 41.
            xobject2.Height = posY;

            FormXObject xobject0 = new FormXObject();
            xobject0.GetCosObject().Dictionary.SetNameEntry("/Name", "/n0");

            xobject0.Width = width;
            // n0 gets a size but no content.
            xobject0.Height = Font.Size * 4;

            FormXObject xobject1 = new FormXObject();
            xobject1.Width = 100;
            xobject1.Height = 100;
            // Both layers are drawn at 0,0 and scaled to the full 100 by 100 box, so they overlap
            // rather than stack.
            xobject1.GetContentWriter().DrawFormXObject(xobject0, 0, 0, xobject1.Width, xobject1.Height);
            xobject1.GetContentWriter().DrawFormXObject(xobject2, 0, 0, xobject1.Width, xobject1.Height);

            // The composite is scaled once more, to the appearance's own width and height.
            Appearance.GetContentWriter().DrawFormXObject(xobject1, 0, 0, Appearance.Width, Appearance.Height);
        }
    }
}
