/*
 * Abstract colour that renders to a System.Drawing colour; the base ToColor yields black at the
 * given alpha, and subclasses supply the real channels.
 */
namespace GARSALIX.Components.PDFRender4NET
{
    using System.Drawing;

    /// <summary>
    /// Summary description for Color.
    /// </summary>
    internal abstract class PdfColor
    {
        public virtual Color Color
        {
            get
            {
                return this.ToColor(1);
            }
        }

        public virtual Color ToColor(double alpha)
        {
            // Alpha is scaled by 255 and rounded half up: 0.5 gives 128 and 1 gives 255.
            byte a = (byte)((255 * alpha) + 0.5);
            return Color.FromArgb(a, 0, 0, 0);
        }

        internal string ToHexString(double alpha)
        {
            Color color = this.ToColor(alpha);
            // Alpha comes first, so opaque black is written as #FF000000.
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
        }

        internal virtual PdfColor Clone()
        {
            // Returns the same instance; CmykColor overrides this to copy its settable channels.
            return this;
        }
    }
}
