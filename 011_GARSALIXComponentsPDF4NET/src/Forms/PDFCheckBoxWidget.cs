/*
 * A checkbox widget that adds nothing to PDFCheckWidget: one constructor makes a new widget, the
 * other wraps an existing dictionary.
 */
namespace GARSALIX.Components.PDF4NET.Forms
{
    using Annotations;
    using Core.Cos;
    using Graphics;
    using System.Drawing.Drawing2D;

    public class PDFCheckBoxWidget : PDFCheckWidget
    {
        public PDFCheckBoxWidget()
        {
        }

        internal PDFCheckBoxWidget(PDFCosDictionary dictionary) : base(dictionary)
        {
        }
    }
}
