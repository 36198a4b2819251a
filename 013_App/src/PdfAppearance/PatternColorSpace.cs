/*
 * A pattern color space whose colors are built from raw bytes wrapped in a PatternPaint. The
 * device color space it reports comes from the base space in the definition's second entry, or is
 * /DeviceRGB when there is no such entry. Colors requested from numeric components are always
 * black RGB.
 */
using App.Primitives;
using App.Resources;
using ColorCore;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PathOperations;
using System.Drawing.Imaging;

namespace PdfAppearance
{
    internal class PatternColorSpace : ColorSpace
    {
        private string baseSpaceName;
        public PatternColorSpace(string name) : this(name, null)
        {
        }
        public PatternColorSpace(string name, GARSALIX.Components.PDFEngine.PDFObjects.PDFObject definition) : base(name, definition)
        {
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = definition as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
            if (pDFArray != null && pDFArray.Length > 1)
            {
                // The base space is parsed only to read its device space name and is not kept.
                ColorSpace baseSpace = ColorSpace.FromPdfObject("", pDFArray[1]);
                this.baseSpaceName = baseSpace.DeviceColorSpace;
                // Returns early so the /DeviceRGB default below applies only when no base space is
                // given.
                return;
            }
            this.baseSpaceName = "/DeviceRGB";
        }
        public override string DeviceColorSpace
        {
            get
            {
                return this.baseSpaceName;
            }
        }
        public override ColorCore.ColorSpace GetColorFromBytes(byte[] data)
        {
            return new PatternPaint(data);
        }
        /// <summary>
        /// The component values are ignored and black RGB is returned.
        /// </summary>
        public override ColorCore.ColorSpace GetColorFromComponents(double[] components)
        {
            return new RgbColor(0.0, 0.0, 0.0);
        }
    }
}
