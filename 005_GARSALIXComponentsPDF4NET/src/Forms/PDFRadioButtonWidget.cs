using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Annotations;

namespace GARSALIX.Components.PDF4NET.Forms {
    /// <summary>
    /// Represents the individual buttons in a radio button field.
    /// </summary>
    public class PDFRadioButtonWidget : PDFCheckWidget {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFRadioButtonWidget"/> class.
        /// </summary>
        public PDFRadioButtonWidget() {
            // /Type /Annot with /Subtype /Widget makes the dictionary a widget annotation.
            FindFunction[PDFNames.Type] = PDFNames.Annot;
            FindFunction[PDFNames.Subtype] = PDFNames.Widget;
            FindFunction[PDFNames.H] = PDFNames.I;
            // /AS /Off starts every new button unchecked.
            FindFunction[PDFNames.AS] = PDFNames.Off;
            // A 0,0,1,1 rectangle matches the 1x1 appearances created at the end of the
            // constructor until the button is sized.
            FindFunction[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            FindFunction[PDFNames.F] = new PDFCosNumber(4d);

            // The on-state entry is named by the export value when the checked appearance is set
            // below (a placeholder key would be read back as every button's export value).
            PDFCosDictionary apCosDictionary = new PDFCosDictionary();
            // The /N entry of the /AP dictionary holds the normal appearances and starts empty.
            PDFCosDictionary apDictionary = new PDFCosDictionary();
            apDictionary[PDFNames.N] = apCosDictionary;
            FindFunction[PDFNames.AP] = apDictionary;

            this.Font = new PDFStandardFont(PDFStandardFontFace.ZapfDingbats, 1);
            this.TextColor = new PDFRgbColor(0x00, 0x00, 0x00);
            this.CheckedStateNormalAppearance = new PDFAnnotationAppearance(1, 1);
            this.UncheckedStateNormalAppearance = new PDFAnnotationAppearance(1, 1);
        }

        internal PDFRadioButtonWidget(PDFCosDictionary dictionary)
            : base(dictionary) {
        }

        #region ProcessStubs
        internal override void DrawBackground(PDFAnnotationAppearance appearance) {
            PDFColor backColor = BackgroundColor;

            // A null BackgroundColor leaves the appearance unfilled.
            if (backColor != null) {
                PDFBrush backBrush = new PDFBrush(backColor);

                if (CheckStyle == PDFCheckStyle.Circle)
                    appearance.Canvas.DrawEllipse(backBrush, 0, 0, appearance.Width, appearance.Height);
                else
                    appearance.Canvas.DrawRectangle(backBrush, 0, 0, appearance.Width, appearance.Height);
            }
        }
        #endregion

        internal override double[] DrawBorder(PDFAnnotationAppearance appearance, bool addCreatedBy) {
            PDFColor outlineColor = BorderColor;
            double outlineWidth = BorderWidth;

            // A border color with zero width still gets a 1-point outline, and a width without a
            // color is drawn in black; with neither, no border is drawn.
            if (outlineWidth == 0 && outlineColor != null) {
                outlineWidth = 1;
            }

            if (outlineWidth != 0) {
                if (outlineColor == null)
                    outlineColor = new PDFRgbColor(0x00, 0x00, 0x00);
            }

            double offset = 0;
            double top = 0;
            double right = 0;
            double left = 0;

            if (outlineColor != null) {
                PDFPen outlinePen = new PDFPen(outlineColor, outlineWidth);

                // The stroke is inset by half the pen width so it stays inside the appearance:
                // width 2 on a 20x20 box draws at (1,1) with size 18x18.
                if (CheckStyle == PDFCheckStyle.Circle)
                    appearance.Canvas.DrawEllipse(outlinePen, outlineWidth / 2, outlineWidth / 2, appearance.Width - outlineWidth,
                        appearance.Height - outlineWidth);
                else
                    appearance.Canvas.DrawRectangle(outlinePen, outlineWidth / 2, outlineWidth / 2, appearance.Width - outlineWidth,
                        appearance.Height - outlineWidth);
                // All four insets equal the outline width when a border is drawn and stay 0
                // otherwise, returned in the order offset, top, right, left.
                top = right = left = offset = outlineWidth;
            }

            return new double[] { offset, top, right, left };
        }
    }
}
