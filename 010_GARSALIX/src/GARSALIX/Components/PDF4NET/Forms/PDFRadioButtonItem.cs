/*
 * Builds and draws a radio button widget. The public constructor writes a fresh annotation
 * dictionary, and the internal one wraps an existing widget object. DrawBackground fills the
 * widget area, and DrawBackgroundBorder strokes the border; each chooses an ellipse or a rectangle
 * from CheckSymbolStyle. DrawBackgroundBorder returns the rectangle left inside the stroked border
 * and any bevel or inset band, and callers can use it to place content within those edges.
 */
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Defines a possible value of a radio button field represented as a radio button widget with a unique appearance. 
    /// <para>Note that radio button widget cannot have a name and does not represent a field. </para>
    /// <para>If you want work with value of the PDF form field containing radio button widgets, 
    /// <see cref="PDFRadioButtonField" />
    /// .</para>
    /// </summary>
	public class PDFRadioButtonItem : PDFCheckWidget
	{
		/// <summary>
		/// Initializes a new instance of the PDFRadioButtonItem class.
		/// </summary>
		public PDFRadioButtonItem()
		{
			// A new item starts as a /Widget annotation in the /Off state, with /H set to /I and
			// the /Print flag on.
			RawAnnotation.AddName("/Type", "/Annot");
			RawAnnotation.AddName("/Subtype", "/Widget");
			RawAnnotation.AddName("/H", "/I");
			RawAnnotation.AddName("/AS", "/Off");
		    // The /Rect entry starts as four zeros and is stored as an indirect object.
		    var rect = new PDFArray(new double[] {0, 0, 0, 0});
			RawAnnotation.AddIndirect("/Rect", rect);
			RawAnnotation.AddNumber("/F", (int) PDFAnnotationFlags.Print);
		    // The normal appearance dictionary /N gets a single key built from ExportValue,
		    // holding a PDFNull value; /AS names which /N key is shown.
		    var nDictionary = new PDFDictionary();
		    nDictionary.Add("/" + ExportValue, new PDFNull());
		    var apDictionary = new PDFDictionary();
		    apDictionary.AddIndirect("/N", nDictionary);
			RawAnnotation.AddIndirect("/AP", apDictionary);

			// Defaults are ZapfDingbats at size 1 and black text, with empty checked and unchecked
			// appearances.
			Font = new PDFFont(PDFFontFace.ZapfDingbats, 1);
			TextColor = new PDFRgbColor(0, 0, 0);
            CheckedNormalAppearance = new PDFAnnotationAppearance();
            UncheckedNormalAppearance = new PDFAnnotationAppearance();
		}

		/// <summary>
		/// Wraps a loaded widget object; none of the defaults above are written, so its dictionary
		/// is left as read.
		/// </summary>
		internal PDFRadioButtonItem(PDFCosObject rawWidget)
			: base(rawWidget)
		{
		}

		/// <summary>
		/// Draws nothing when BackColor is null; otherwise it fills the whole appearance box, using
		/// an ellipse for the circle style.
		/// </summary>
		internal override void DrawBackground(PDFAnnotationAppearance appearance)
		{
			PDFBrush brush;
			PDFDeviceColor color;

			color = BackColor;
			if (color != null)
			{
				brush = new PDFBrush(color);
			    if (CheckSymbolStyle == PDFCheckSymbolStyle.Circle)
				    appearance.Canvas.DrawEllipse(brush, 0, 0,
					    appearance.Width, appearance.Height);
                else
                    appearance.Canvas.DrawRectangle(brush, 0, 0,
				        appearance.Width, appearance.Height);
			}
		}

		/// <summary>
		/// Strokes the border, then adds a two-shade band for Beveled or Inset styles, growing the
		/// margins at each step; the margins give the returned inner rectangle.
		/// </summary>
		internal override PDFRectangle DrawBackgroundBorder(PDFAnnotationAppearance appearance, bool pressed)
		{
            PDFDeviceColor borderColor = BorderColor;
            double borderWidth = BorderWidth;
            PDFBorderStyle borderStyle = BorderStyle;

            // Width and color are normalized. A color with zero width strokes at width 1, and a
            // width with no color strokes in black; zero width and no color draw no stroke.
            if (borderWidth == 0 && borderColor != null) borderWidth = 1;
            if (borderWidth != 0 && borderColor == null) borderColor = new PDFRgbColor(0, 0, 0);

            double marginLeft = 0;
            double marginBottom = 0;
            double marginRight = 0;
            double marginTop = 0;

            if (borderColor != null)
            {
                PDFPen pen = new PDFPen(borderColor, borderWidth);
                // Underline draws one line half a pen width above the bottom edge so the stroke
                // stays inside the box; only the bottom margin grows.
                if (borderStyle == PDFBorderStyle.Underline)
                {
                    appearance.Canvas.DrawLine(pen, 0, borderWidth / 2, appearance.Width, borderWidth / 2);
                    marginBottom = borderWidth;
                }
                else
                {
                    // Dashed uses one dash length of three times the border width, so width 2
                    // gives 6-unit dashes.
                    if (borderStyle == PDFBorderStyle.Dashed)
                    {
                        pen.DashStyle = PDFDashStyle.Custom;
                        pen.DashPattern = new double[] { 3 * borderWidth };
                    }
                    // The outline is inset by half the pen width on every side so the full stroke
                    // fits in the box, and all four margins become the border width.
                    if (CheckSymbolStyle == PDFCheckSymbolStyle.Circle)
                        appearance.Canvas.DrawEllipse(pen, borderWidth / 2, borderWidth / 2,
                            appearance.Width - borderWidth, appearance.Height - borderWidth);
                    else
                        appearance.Canvas.DrawRectangle(pen, borderWidth / 2, borderWidth / 2,
                            appearance.Width - borderWidth, appearance.Height - borderWidth);
                    marginLeft = marginBottom = marginRight = marginTop = borderWidth;
                }
            }
            if (borderStyle == PDFBorderStyle.Beveled || borderStyle == PDFBorderStyle.Inset)
            {
                PDFGrayColor color1 = null;
                PDFGrayColor color2 = null;

                // When pressed, the two gray shades trade places, and Inset uses the opposite
                // order from Beveled, so each style flips on press.
                switch (borderStyle)
                {
                    case PDFBorderStyle.Beveled:
                        if (!pressed)
                        {
                            color1 = new PDFGrayColor(0.75293);
                            color2 = new PDFGrayColor(0.501953);
                        }
                        else
                        {
                            color1 = new PDFGrayColor(0.501953);
                            color2 = new PDFGrayColor(0.75293);
                        }
                        break;
                    case PDFBorderStyle.Inset:
                        if (!pressed)
                        {
                            color1 = new PDFGrayColor(0.501953);
                            color2 = new PDFGrayColor(0.75293);
                        }
                        else
                        {
                            color1 = new PDFGrayColor(0.75293);
                            color2 = new PDFGrayColor(0.501953);
                        }
                        break;
                }
                // For circles, the band is two 180-degree arcs starting at 45 and 225 degrees, one
                // half in each shade, inside the current margins.
                if (CheckSymbolStyle == PDFCheckSymbolStyle.Circle)
                {
                    PDFPen pen1 = new PDFPen(color1, borderWidth);
                    PDFPen pen2 = new PDFPen(color2, borderWidth);
                    appearance.Canvas.DrawArc(pen1, borderWidth / 2 + marginLeft, borderWidth / 2 + marginBottom,
                        appearance.Width - borderWidth - marginLeft - marginRight, appearance.Height - borderWidth - marginBottom - marginTop,
                        45, 180);
                    appearance.Canvas.DrawArc(pen2, borderWidth / 2 + marginLeft, borderWidth / 2 + marginBottom,
                        appearance.Width - borderWidth - marginLeft - marginRight, appearance.Height - borderWidth - marginBottom - marginTop,
                        225, 180);
                }
                else
                {
                    PDFBrush brush1 = new PDFBrush(color1);
                    PDFBrush brush2 = new PDFBrush(color2);

                    // points1 outlines the left and top band as an L-shaped polygon between the
                    // current margins and a line one border width further in.
                    PDFPoint[] points1 = new PDFPoint[] { 
                        new PDFPoint(marginLeft, marginBottom), 
                        new PDFPoint(marginLeft, appearance.Height - marginTop), 
                        new PDFPoint(appearance.Width - marginRight, appearance.Height - marginTop), 
                        new PDFPoint(appearance.Width - marginRight - borderWidth, appearance.Height - marginTop - borderWidth), 
                        new PDFPoint(marginLeft + borderWidth, appearance.Height - marginTop - borderWidth),
                        new PDFPoint(marginLeft + borderWidth, marginBottom + borderWidth) 
                    };

                    appearance.Canvas.DrawPolygon(brush1, points1);

                    // points2 outlines the bottom and right band; it shares the lower-left and
                    // upper-right corners with points1, so the two meet on the diagonal.
                    PDFPoint[] points2 = new PDFPoint[] { 
                        new PDFPoint(marginLeft, marginBottom), 
                        new PDFPoint(appearance.Width - marginRight, marginBottom), 
                        new PDFPoint(appearance.Width - marginRight, appearance.Height - marginTop), 
                        new PDFPoint(appearance.Width - marginRight - borderWidth, appearance.Height - marginTop - borderWidth), 
                        new PDFPoint(appearance.Width - marginRight - borderWidth, marginBottom + borderWidth),
                        new PDFPoint(marginLeft + borderWidth, marginBottom + borderWidth) 
                    };                
                    appearance.Canvas.DrawPolygon(brush2, points2);
                }

                // The band is one border width thick on each side, so every margin grows by that
                // width.
                marginLeft += borderWidth;
                marginBottom += borderWidth;
                marginRight += borderWidth;
                marginTop += borderWidth;
            }

            // For example, a 20 by 20 beveled widget with a colored border of width 1 reaches
            // margins of 1 after the stroke and 2 after the band, so it returns (2, 2, 18, 18).
            return new PDFRectangle(marginLeft, marginBottom,
                appearance.Width - marginRight, appearance.Height - marginTop);
		}
	}
}
