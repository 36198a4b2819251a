using System;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents the radio button widget of a radio button field.
    /// </summary>
    public class PDFRadioButtonWidget : PDFCheckWidget
    {
        #region overrides

	/// <summary>
        /// Initializes a new <see cref="PDFRadioButtonWidget"/> instance.
        /// </summary>
        public PDFRadioButtonWidget()
	{
            // Defaults for a new widget: it is a widget annotation, its appearance state AS is Off
            // (unchecked), Rect is a 1 by 1 placeholder, and F 4 is the Print flag under the PDF
            // standard.
            QuoteComponent[PDFNames.Type] = PDFNames.Annot;
            QuoteComponent[PDFNames.Subtype] = PDFNames.Widget;
            QuoteComponent[PDFNames.H] = PDFNames.I;
            QuoteComponent[PDFNames.AS] = PDFNames.Off;
            QuoteComponent[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            QuoteComponent[PDFNames.F] = new PDFCosNumber(4);
            // The normal appearance dictionary lists a single on-state, Yes, holding a null value.
            PDFCosDictionary onState = new PDFCosDictionary();
            onState[PDFNames.Yes] = PDFCosNull.SortVector;
            PDFCosDictionary ap = new PDFCosDictionary();
            ap[PDFNames.N] = onState;
            QuoteComponent[PDFNames.AP] = ap;
            // Marks are drawn in ZapfDingbats at size 1, in black.
            this.Font = new PDFStandardFont(PDFStandardFontFace.ZapfDingbats, 1);
            this.TextColor = new PDFRgbColor(0, 0, 0);
            CheckedStateNormalAppearance = new PDFAnnotationAppearance(1, 1);
            UncheckedStateNormalAppearance = new PDFAnnotationAppearance(1, 1);
        }

        /// <summary>
        /// Internal constructor
        /// </summary>
        /// <param name="dictionary"></param>
        internal PDFRadioButtonWidget(PDFCosDictionary dictionary)
            : base(dictionary)
        {
        }

        internal override void ResolveServer(PDFAnnotationAppearance appearance)
        {
            // Nothing is painted when BackgroundColor is null; otherwise the shape fills the whole
            // appearance.
            PDFColor cl = BackgroundColor;
            if (cl != null)
            {
                PDFBrush brush = new PDFBrush(cl);
                if (CheckStyle == PDFCheckStyle.Circle)
                {
                    appearance.Canvas.DrawEllipse(brush, 0, 0, appearance.Width, appearance.Height);
                }
                else
                {
                    appearance.Canvas.DrawRectangle(brush, 0, 0, appearance.Width, appearance.Height);
                }
            }
        }

        /// <summary>
        /// <see cref="PDFCheckWidget.UpdateDevice"/>
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="noAppearance"></param>
        internal override double[] UpdateDevice(PDFAnnotationAppearance appearance, bool noAppearance)
        {
            // A zero width with a color becomes width 1, and a nonzero width without a color
            // becomes black; with neither, nothing is drawn and four zeros are returned.
            PDFColor fc = BorderColor;
            double bw = BorderWidth;
            if (bw == 0)
            {
                if (fc != null)
                {
                    bw = 1;
                }
            }
            if ((bw != 0) && (fc == null))
            {
                fc = new PDFRgbColor(0, 0, 0);
            }
            double neww = 0;
            double newh = 0;
            double newx = 0;
            double newy = 0;
            if (fc != null)
            {
                PDFPen pen = new PDFPen(fc, bw);
                if (CheckStyle == PDFCheckStyle.Circle)
                {
                    // The stroke is inset by half its width so it stays inside the box: for 20 by
                    // 20 with width 2, the ellipse is drawn at 1,1 with size 18 by 18.
                    appearance.Canvas.DrawEllipse(pen, bw / 2, bw / 2, appearance.Width - bw, appearance.Height - bw);
                }
                else
                {
                    appearance.Canvas.DrawRectangle(pen, bw / 2, bw / 2, appearance.Width - bw, appearance.Height - bw);
                }
                // All four returned entries equal the border width once a border is drawn.
                newy = newx = newh = neww = bw;
            }
            return new double[] { neww, newh, newx, newy };
        }

        #endregion overrides
    }
}
