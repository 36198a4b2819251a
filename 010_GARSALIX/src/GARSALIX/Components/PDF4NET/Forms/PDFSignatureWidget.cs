/*
 * Draws the visible stamp of a signature field from its signature data. UpdateAppearance lays out
 * lines for contact info, reason, location and the current time in one layer and adds a second
 * empty layer. It draws both into a 100 by 100 stamp and scales the stamp to the widget's
 * appearance box. Both the size change and the rebuild are skipped when the widget's appearance is
 * not the standard one, so a custom appearance is kept as it is.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents a graphical representation of the <see cref="PDFSignatureField" />
    /// in a PDF file. 
    /// </summary>
    public class PDFSignatureWidget : PDFFieldWidget
    {
        /// <summary>
        /// Initializes a new instance of the PDFSignatureWidget class.
        /// </summary>
        public PDFSignatureWidget()
        {
        }

        internal PDFSignatureWidget(PDFCosObject rawWidget)
            : base(rawWidget)
        {
        }

        /// <summary>
        /// Gives the owning field as a signature field, or null when the field is of another type.
        /// </summary>
        internal PDFSignatureField SignatureField
        {
            get { return Field as PDFSignatureField; }
        }

        internal override void SetAppearanceSize(double width, double height)
        {
            if (!isStandardAppearance) return;
            base.SetAppearanceSize(width, height);
        }

        internal override void UpdateAppearance()
        {
            if (!isStandardAppearance) return;

            // With no signature there is nothing to show, and the current appearance is left in
            // place.
            if (SignatureField.Signature == null) return;

            Appearance = new PDFAnnotationAppearance();
            isStandardAppearance = true;
            // A rectangle with no positive width or height falls back to 100 units on that side.
            Appearance.Width = PDFRectangle.Width > 0 ? PDFRectangle.Width : 100;
            Appearance.Height = PDFRectangle.Height > 0 ? PDFRectangle.Height : 100;

            // Defines matrix for scaling
            PDFArray matrix = CreateMatrix();
            appearance.GraphicsContainerObject.Dictionary.AddIndirect("/Matrix", matrix);

            PDFFormXObject n2 = new PDFFormXObject();
            n2.GraphicsContainerObject.Dictionary.AddName("/Name", "/n2");
            // Text is Helvetica at size 10 in TextColor, or black when TextColor is null.
            PDFFont font = new PDFFont(PDFFontFace.Helvetica, 10);
            PDFBrush brush = new PDFBrush(TextColor != null ? TextColor : new PDFRgbColor(0, 0, 0));
            // Each label is empty when its value is null or empty, and empty labels are skipped
            // below, so only present values take a line.
            string text = string.IsNullOrEmpty(SignatureField.Signature.ContactInfo) ? "" : "Digitally signed by " + SignatureField.Signature.ContactInfo;
            string text2 = string.IsNullOrEmpty(SignatureField.Signature.Reason) ? "" : "Reason: " + SignatureField.Signature.Reason;
            string text3 = string.IsNullOrEmpty(SignatureField.Signature.Location) ? "" : "Location: " + SignatureField.Signature.Location;
            // The time is formatted with the invariant culture at drawing time, so each rebuild
            // shows the moment it ran.
            string text4 = string.Format(System.Globalization.CultureInfo.InvariantCulture, @"{0}", DateTime.Now);
            double w0 = font.MeasureString(text);
            double w1 = font.MeasureString(text2);
            double w2 = font.MeasureString(text3);
            double w3 = font.MeasureString(text4);
            // The layer is as wide as the widest line plus 2; measured widths of 80, 60, 95 and 70
            // give 97.
            double wt = Math.Max(w0, w1);
            wt = Math.Max(wt, w2);
            wt = Math.Max(wt, w3) + 2;
            n2.Width = wt;
            // Lines start at y = 1 and step by 10, so with all four present the height ends at 41.
            double yPos = 1;
            if (text != "")
            {
                n2.Canvas.DrawText(text, font, brush, 1, yPos);
                yPos += 10;
            }
            if (text2 != "")
            {
                n2.Canvas.DrawText(text2, font, brush, 1, yPos);
                yPos += 10;
            }
            if (text3 != "")
            {
                n2.Canvas.DrawText(text3, font, brush, 1, yPos);
                yPos += 10;
            }
            if (text4 != "")
            {
                n2.Canvas.DrawText(text4, font, brush, 1, yPos);
                yPos += 10;
            }
            n2.Height = yPos;

            // The n0 layer has no drawing of its own; it shares n2's width and has a height of 40.
            PDFFormXObject n0 = new PDFFormXObject();
            n0.GraphicsContainerObject.Dictionary.AddName("/Name", "/n0");
            n0.Width = wt;
            n0.Height = 40;

            PDFFormXObject stampXObj = new PDFFormXObject();
            stampXObj.Width = 100;
            stampXObj.Height = 100;
            // Both layers are stretched to the full 100 by 100 stamp whatever their own sizes, and
            // the stamp is then stretched to the appearance box.
            stampXObj.Canvas.DrawFormXObject(n0, 0, 0, stampXObj.Width, stampXObj.Height);
            stampXObj.Canvas.DrawFormXObject(n2, 0, 0, stampXObj.Width, stampXObj.Height);

            Appearance.Canvas.DrawFormXObject(stampXObj, 0, 0, Appearance.Width, Appearance.Height);
        }
    }
}
