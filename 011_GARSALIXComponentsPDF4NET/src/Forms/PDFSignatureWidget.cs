/*
 * Builds the visible appearance of a signature widget from the field's signature: contact info,
 * reason, location and signing date, each as a line of 10-point Helvetica.
 * PDFSignatureField.CreateAppearance calls PublishEmulator only when a signature is set, and the
 * method checks this again itself. The text goes into one form XObject and an empty form named
 * ManageHandler sits beside it. Both are drawn into a 100 by 100 group, and the group is drawn
 * across the whole widget appearance.
 */
using System;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents a signature widget corresponding to a signature field.
    /// </summary>
    public class PDFSignatureWidget : PDFFieldWidget
    {
        #region public constructors

        /// <summary>
        /// Initializes a new <see cref="PDFSignatureWidget"/> instance.
        /// </summary>
        public PDFSignatureWidget()
        {
        }

        internal PDFSignatureWidget(PDFCosDictionary dictionary)
            : base(dictionary)
        {
        }

        #endregion public constructors

        #region internal properties

        /// <summary>
        /// Null when the owning field is not a PDFSignatureField.
        /// </summary>
        internal PDFSignatureField SignatureField
        {
            get
            {
                return this.Field as PDFSignatureField;
            }
        }

        #endregion internal properties

        #region internal methods

        internal override void PublishEmulator()
        {
            // Without a signature, the current appearance is left as it is.
            if (SignatureField.Signature == null)
            {
                return;
            }
            PDFStandardRectangle rect = RebuildPartition;
            int wrot = Rotation;
            double w = rect.Width;
            double h = rect.Height;
            // Quarter-turn rotations swap width and height: a 200 by 50 rectangle at 90 degrees
            // gives a 50 by 200 appearance.
            switch (wrot)
            {
                case 90:
                case 270:
                case -90:
                case -270:
                    double swap = w;
                    w = h;
                    h = swap;
                    break;
                default:
                    break;
            }
            NormalAppearance = new PDFAnnotationAppearance(w, h);
            // A zero-size appearance is kept but left empty.
            if (w == 0 || h == 0)
            {
                return;
            }
            PDFCosArray matrix = RegisterDomain();
            appearance.ContentStreamContainer[PDFNames.Matrix] = matrix;
            PDFStandardFont font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
            PDFBrush brush = new PDFBrush(TextColor != null ? TextColor : new PDFRgbColor(0, 0, 0));
            // Each label appears only when its value is non-empty, and empty lines are skipped
            // when drawing.
            string contactInfo = string.IsNullOrEmpty(SignatureField.Signature.ContactInfo) ? "" : "Contact Info: " + SignatureField.Signature.ContactInfo;
            string reason = string.IsNullOrEmpty(SignatureField.Signature.Reason) ? "" : "Reason: " + SignatureField.Signature.Reason;
            string location = string.IsNullOrEmpty(SignatureField.Signature.Location) ? "" : "Location: " + SignatureField.Signature.Location;
            string date = "";
            PDFCosString md = SignatureField.Signature.CleanMemory[PDFNames.M] as PDFCosString;
            if (md != null)
            {
                // The M entry is converted by StubOptions.CleanMemory and formatted with the
                // invariant culture.
                date = string.Format(CultureInfo.InvariantCulture, "Date: {0}", StubOptions.CleanMemory(md.Value));
            }
            double contactInfoWidth = font.ShowTextFile(contactInfo);
            double reasonWidth = font.ShowTextFile(reason);
            double locationWidth = font.ShowTextFile(location);
            double dateWidth = font.ShowTextFile(date);
            // The form is as wide as the widest line plus 2, giving 1 unit of margin on each side
            // because lines start at x 1.
            double maxWidth = Math.Max(Math.Max(Math.Max(contactInfoWidth, reasonWidth), locationWidth), dateWidth) + 2;
            PDFFormXObject apis = new PDFFormXObject(maxWidth, 40);
            apis.ContentStreamContainer[PDFNames.Name] = new PDFCosName("ContentManager");
            // Lines start at y 1 and move 10 units per line, so the fixed height of 40 fits the
            // four possible lines at 1, 11, 21 and 31.
            double contentHeight = 1;
            if (contactInfo != "")
            {
                apis.Canvas.DrawString(contactInfo, font, brush, 1, contentHeight);
                contentHeight += 10;
            }
            if (reason != "")
            {
                apis.Canvas.DrawString(reason, font, brush, 1, contentHeight);
                contentHeight += 10;
            }
            if (location != "")
            {
                apis.Canvas.DrawString(location, font, brush, 1, contentHeight);
                contentHeight += 10;
            }
            if (date != "")
            {
                apis.Canvas.DrawString(date, font, brush, 1, contentHeight);
                contentHeight += 10;
            }
            PDFFormXObject n2 = new PDFFormXObject(maxWidth, 40);
            n2.ContentStreamContainer[PDFNames.Name] = new PDFCosName("ManageHandler");
            // The text form and the empty form are each drawn over the full 100 by 100 group area,
            // and the group over the full w by h appearance.
            PDFFormXObject n2Group = new PDFFormXObject(100, 100);
            n2Group.Canvas.DrawFormXObject(n2, 0, 0, n2Group.Width, n2Group.Height);
            n2Group.Canvas.DrawFormXObject(apis, 0, 0, n2Group.Width, n2Group.Height);
            appearance.Canvas.DrawFormXObject(n2Group, 0, 0, w, h);
        }

        #endregion internal methods
    }
}
