/*
 * Sets up the appearance of a radio button field. It always starts with the ZapfDingbats font at
 * size 0; the internal constructor also stores the owning widget annotation and sets that
 * annotation's text alignment to center.
 */
using System.Drawing;

using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// The radiobutton appearance.
    /// </summary>
    public class PDFRadioButtonAppearance : PDFFieldAppearance
    {
        public PDFRadioButtonAppearance()
        {
            font = new GARSALIX.Components.PDF4NET.Graphics.PDFFont(GARSALIX.Components.PDF4NET.Graphics.FontFace.ZapfDingbats, 0f);
        }

        #region Constructors
        /// <summary>
        /// Chains to the public constructor, so the font is already set before the widget
        /// annotation is stored and aligned.
        /// </summary>
        internal PDFRadioButtonAppearance(PDFWidgetAnnotation widgetAnnotation) : this()
        {
            _widgetAnnotation = widgetAnnotation;
            widgetAnnotation.SetTextAlign(FieldTextAlign.Center);
        }
        #endregion
    }
}
