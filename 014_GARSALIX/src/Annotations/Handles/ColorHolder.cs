/*
 * Holds one PDFColor set at construction and returns it through a virtual read-only Color
 * property; the parameterless constructor uses RGB (255, 255, 255).
 */
using GARSALIX.Components.EvmeLix.Graphics;

namespace Annotations.Handles
{
    internal class ColorHolder
    {
        protected PDFColor fillColor;

        public ColorHolder()
            : this(new PDFRgbColor(byte.MaxValue, byte.MaxValue, byte.MaxValue))
        {
        }

        public ColorHolder(PDFColor color)
        {
            this.fillColor = color;
        }

        public virtual PDFColor Color
        {
            get
            {
                return this.fillColor;
            }
        }
    }
}
