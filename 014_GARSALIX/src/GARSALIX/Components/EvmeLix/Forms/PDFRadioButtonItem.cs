/*
 * Builds one radio button widget of a radio button group and draws its background and border
 * appearance. The public constructor fills the annotation dictionary with widget entries, the
 * unchecked appearance state and a normal-appearance dictionary, then applies the default look: a
 * ZapfDingbats font, black text and border, a white background, border width 1 and a circle
 * symbol. DrawBackground and DrawBorder override the check widget's drawing so that the circle
 * style paints ellipses and arcs, while other styles paint rectangles and polygons. DrawBorder
 * returns the rectangle left inside the outline and any bevel shading.
 */
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using Annotations.Handles;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Radio button item as part of radio button collection.
    /// </summary>
    public class PDFRadioButtonItem : PDFCheckWidget
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PDFRadioButtonItem()
        {
            GetAnnotationDictionary().SetNameEntry("/Type", "/Annot");
            GetAnnotationDictionary().SetNameEntry("/Subtype", "/Widget");

            //set default values
            GetAnnotationDictionary().SetNameEntry("/H", "/I");
            // The appearance state starts as /Off, so a new item is unchecked until something sets
            // it.
            GetAnnotationDictionary().SetNameEntry("/AS", "/Off");
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray array = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray(new[] { 0.0, 0.0, 0.0, 0.0 });
            // The rectangle starts as all zeros and only gets a real size when its owner sets one.
            GetAnnotationDictionary().SetArray("/Rect", array);
            GetAnnotationDictionary().SetInt("/F", 4);
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary normaldictionary = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
            // The normal appearance dictionary is keyed by the export value and holds a null
            // placeholder in place of an appearance stream.
            normaldictionary.SetEntry("/" + this.ExportValue, new PDFNull());
            GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary apdictionary = new GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary();
            apdictionary.SetDictionary("/N", normaldictionary);
            GetAnnotationDictionary().SetDictionary("/AP", apdictionary);
            //appearance
            CheckedNormalAppearance = new PDFAnnotationAppearance();
            UncheckedNormalAppearance = new PDFAnnotationAppearance();

            // default values
            Font = new PDFFont(PDFFontFace.ZapfDingbats, 0);
            TextColor = new PDFRgbColor(0, 0, 0);
            BackColor = new PDFRgbColor(255, 255, 255);
            BorderColor = new PDFRgbColor(0, 0, 0);
            BorderWidth = 1;
            ExportValue = "Yes";
            CheckSymbolStyle = PDFCheckSymbolStyle.Circle;
        }

        /// <summary>
        /// Wraps an existing object and sets none of the defaults that the public constructor
        /// writes.
        /// </summary>
        internal PDFRadioButtonItem(GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject cosObject)
            : base(cosObject)
        {
        }

        internal override void DrawBackground(PDFAnnotationAppearance annotationAppearance)
        {
            PDFDeviceColor backColor = BackColor;
            // With a null back color nothing is filled, so the background stays see-through.
            if (backColor != null) {
                ColorHolder brush = new ColorHolder(backColor);
                // The fill shape matches the symbol style, so a circle item gets a round
                // background that fills the full width and height.
                if (CheckSymbolStyle == PDFCheckSymbolStyle.Circle)
                    annotationAppearance.GetContentWriter().FillEllipse(brush, 0, 0, annotationAppearance.Width, annotationAppearance.Height);
                else
                    annotationAppearance.GetContentWriter().FillRectangle(brush, 0, 0, annotationAppearance.Width, annotationAppearance.Height);
            }
        }

        internal override PDFRectangle DrawBorder(PDFAnnotationAppearance annotationAppearance, bool nValue)
        {
            PDFDeviceColor pdfDeviceColor = this.BorderColor;
            double borderWidth = this.BorderWidth;
            PDFBorderStyle borderStyle = this.BorderStyle;
            // A border color with width zero still gets a width of 1. A width with no color is
            // drawn in black. With neither, no outline is drawn and every inset stays 0.
            if (borderWidth == 0.0 && pdfDeviceColor != null)
                borderWidth = 1.0;
            if (borderWidth != 0.0 && pdfDeviceColor == null)
                pdfDeviceColor = new PDFRgbColor(0, 0, 0);
            double squareBottomLeftPointX = 0.0;
            double squareTopLeftPointY = 0.0;
            double squareBottomRightPointX = 0.0;
            double squareTopRightPointY = 0.0;
            if (pdfDeviceColor != null)
            {
                StrokePen pdfPen = new StrokePen(pdfDeviceColor, borderWidth);
                // Underline draws only one line, centred half a border width above the lower edge,
                // and insets just that edge by the border width.
                if (borderStyle == PDFBorderStyle.Underline)
                {
                    annotationAppearance.GetContentWriter().DrawLine(pdfPen, 0.0, borderWidth / 2.0, (double)annotationAppearance.Width, borderWidth / 2.0);
                    squareTopLeftPointY = borderWidth;
                }
                else
                {
                    if (borderStyle == PDFBorderStyle.Dashed)
                    {
                        // Dashed borders use a single dash length of three border widths, for
                        // example 3 for a width of 1.
                        pdfPen.SetDashStyle(DashStyle2.Undefined);
                        pdfPen.SetDashPattern(new double[] {
              3.0 * borderWidth
            });
                    }
                    // The outline is stroked half a border width inside the edges, so the full
                    // stroke stays within the appearance. With a width of 20, a height of 20 and a
                    // border width of 1, the shape starts at (0.5, 0.5) and is 19 by 19.
                    if (this.CheckSymbolStyle == PDFCheckSymbolStyle.Circle)
                        annotationAppearance.GetContentWriter().StrokeEllipse(pdfPen, borderWidth / 2.0, borderWidth / 2.0, (double)(annotationAppearance.Width) - borderWidth, (double)(annotationAppearance.Height) - borderWidth);
                    else
                        annotationAppearance.GetContentWriter().DrawRectangle(pdfPen, borderWidth / 2.0, borderWidth / 2.0, (double)(annotationAppearance.Width) - borderWidth, (double)(annotationAppearance.Height) - borderWidth);
                    // After a full outline, all four insets equal the border width.
                    squareBottomRightPointX = squareTopRightPointY = (squareTopLeftPointY = (squareBottomLeftPointX = borderWidth));
                }
            }
            // Beveled and inset styles add a two-tone band inside any outline, offset by the
            // insets set above.
            if (borderStyle == PDFBorderStyle.Beveled || borderStyle == PDFBorderStyle.Inset)
            {
                PDFGrayColor pdfGrayColor1 = null;
                PDFGrayColor pdfGrayColor2 = null;
                switch (borderStyle)
                {
                    case PDFBorderStyle.Beveled:
                        // nValue swaps the two grays between the two halves, and inset uses the
                        // reverse order of beveled.
                        if (nValue)
                        {
                            pdfGrayColor1 = new PDFGrayColor(0.501953);
                            pdfGrayColor2 = new PDFGrayColor(0.75293);
                            break;
                        }

                        pdfGrayColor1 = new PDFGrayColor(0.75293);
                        pdfGrayColor2 = new PDFGrayColor(0.501953);
                        break;
                    case PDFBorderStyle.Inset:
                        if (nValue)
                        {
                            pdfGrayColor1 = new PDFGrayColor(0.75293);
                            pdfGrayColor2 = new PDFGrayColor(0.501953);
                            break;
                        }

                        pdfGrayColor1 = new PDFGrayColor(0.501953);
                        pdfGrayColor2 = new PDFGrayColor(0.75293);
                        break;
                }

                if (CheckSymbolStyle == PDFCheckSymbolStyle.Circle)
                {
                    StrokePen lightPen = new StrokePen(pdfGrayColor1, borderWidth);
                    StrokePen darkPen = new StrokePen(pdfGrayColor2, borderWidth);
                    // The two arcs each cover 180 degrees, one starting at 45 and one at 225, so
                    // together they close the circle with one gray on each half.
                    annotationAppearance.GetContentWriter().DrawArc(lightPen, borderWidth / 2.0 + squareBottomLeftPointX, borderWidth / 2.0 + squareTopLeftPointY, (double)(annotationAppearance.Width) - borderWidth - squareBottomLeftPointX - squareBottomRightPointX, (double)(annotationAppearance.Height) - borderWidth - squareTopLeftPointY - squareTopRightPointY, 45.0, 180.0);
                    annotationAppearance.GetContentWriter().DrawArc(darkPen, borderWidth / 2.0 + squareBottomLeftPointX, borderWidth / 2.0 + squareTopLeftPointY, (double)(annotationAppearance.Width) - borderWidth - squareBottomLeftPointX - squareBottomRightPointX, (double)(annotationAppearance.Height) - borderWidth - squareTopLeftPointY - squareTopRightPointY, 225.0, 180.0);
                }
                else
                {
                    var light_Brush = new ColorHolder(pdfGrayColor1);
                    var dark_Brush = new ColorHolder(pdfGrayColor2);
                    // The first polygon covers the band along the left and upper edges, one border
                    // width deep.
                    var points = new[]{
                        new PDFPoint(squareBottomLeftPointX, squareTopLeftPointY), 
                        new PDFPoint(squareBottomLeftPointX, (double)annotationAppearance.Height - squareTopRightPointY), 
                        new PDFPoint((double)annotationAppearance.Width - squareBottomRightPointX, (double)annotationAppearance.Height - squareTopRightPointY), 
                        new PDFPoint((double)annotationAppearance.Width - squareBottomRightPointX - borderWidth, (double)annotationAppearance.Height - squareTopRightPointY - borderWidth), 
                        new PDFPoint(squareBottomLeftPointX + borderWidth, (double)annotationAppearance.Height - squareTopRightPointY - borderWidth),
                        new PDFPoint(squareBottomLeftPointX + borderWidth, squareTopLeftPointY + borderWidth)
                        };
                    annotationAppearance.GetContentWriter().PaintPolygon(null, light_Brush, points, Pair.Beta);
                    // The second polygon covers the band along the lower and right edges, and it
                    // meets the first at the diagonal corners.
                    var points2 = new[]{
                        new PDFPoint(squareBottomLeftPointX, squareTopLeftPointY), 
                        new PDFPoint((double)annotationAppearance.Width - squareBottomRightPointX, squareTopLeftPointY), 
                        new PDFPoint((double)annotationAppearance.Width - squareBottomRightPointX, (double)annotationAppearance.Height - squareTopRightPointY), 
                        new PDFPoint((double)annotationAppearance.Width - squareBottomRightPointX - borderWidth, (double)annotationAppearance.Height - squareTopRightPointY - borderWidth), 
                        new PDFPoint((double)annotationAppearance.Width - squareBottomRightPointX - borderWidth, squareTopLeftPointY + borderWidth),
                        new PDFPoint(squareBottomLeftPointX + borderWidth, squareTopLeftPointY + borderWidth)
                        };
                    annotationAppearance.GetContentWriter().PaintPolygon(null, dark_Brush, points2, Pair.Beta);
                }

                // The insets grow by one more border width, so the returned area also excludes the
                // shading band. Tracing the 20 by 20 example with a border width of 1, a beveled
                // style ends with every inset at 2.
                squareBottomLeftPointX += borderWidth;
                squareTopLeftPointY += borderWidth;
                squareBottomRightPointX += borderWidth;
                squareTopRightPointY += borderWidth;
            }
            // The rectangle is built from the left and lower insets and from the width and height
            // minus the right and upper insets. For the beveled example that gives (2, 2, 18, 18),
            // and a plain solid border gives (1, 1, 19, 19).
            return new PDFRectangle(squareBottomLeftPointX, squareTopLeftPointY, (double)annotationAppearance.Width - squareBottomRightPointX, (double)annotationAppearance.Height - squareTopRightPointY);
        }
    }
}
