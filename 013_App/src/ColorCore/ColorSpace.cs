/*
 * Base for color models: FullColor and ToHexString both go through the overridable ToColor, which
 * here yields black at the given alpha. WriteBytes writes nothing and Clone returns the same
 * instance.
 */
using System.Drawing;

namespace ColorCore
{
    internal abstract class ColorSpace
    {
        public virtual Color FullColor()
        {
            return this.ToColor(1d);
        }

        public virtual Color ToColor(double alpha)
        {
            // Alpha 0.5 gives 255 × 0.5 + 0.5 = 128 after truncation to a byte.
            return Color.FromArgb((byte)(255d * alpha + 0.5), 0, 0, 0);
        }

        internal string ToHexString(double alpha)
        {
            Color color = this.ToColor(alpha);
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", new object[]
				{
					color.A, 
					color.R, 
					color.G, 
					color.B
				});
        }

        internal void WriteTo(byte[] buffer)
        {
            this.WriteBytes(buffer, 0);
        }

        internal virtual void WriteBytes(byte[] buffer, int offset)
        {
        }

        internal virtual ColorSpace Clone()
        {
            return this;
        }
    }
}
