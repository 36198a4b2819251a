using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Resource names and coordinate system switches for PDFContentStream (written from its
    /// calls); names are registered in the canvas container's resources.
    /// </summary>
    internal class PDFCanvasResourceManager
    {
        private readonly PDFCanvas canvas;

        internal PDFCanvasResourceManager(PDFCanvas canvas)
        {
            this.canvas = canvas;
        }

        private PDFContentStreamContainer Container { get { return canvas.ResolveDisk; } }

        internal string GetColorSpaceName(PDFColorSpace colorSpace) { return Container.OpenAspect(colorSpace); }
        internal string GetXObjectName(PDFCosDictionary xObject) { return Container.ViewContext(xObject); }
        internal string GetExtGStateName(PDFExtendedGraphicState state) { return Container.PublishDatabase(state); }
        internal string GetPatternName(PDFPattern pattern) { return Container.DisableCondition(pattern); }
        internal string GetShadingName(PDFShading shading) { return Container.DisconnectConfig(shading); }
        internal string GetFontName(PDFFont font) { return Container.BuildEmulator(font); }

        /// <summary>Undoes the top-left page space so that operators use PDF's default space.</summary>
        internal void ResetCoordinateSystem()
        {
            double[] m = PageMatrix();
            if (m == null) return;
            double det = m[0] * m[3] - m[1] * m[2];
            double a = m[3] / det, b = -m[1] / det, c = -m[2] / det, d = m[0] / det;
            canvas.CurrentContent.InternalStream.SaveEditor(a, b, c, d, -(m[4] * a + m[5] * c), -(m[4] * b + m[5] * d));
        }

        /// <summary>Sets the top-left page space again.</summary>
        internal void RestoreCoordinateSystem()
        {
            double[] m = PageMatrix();
            if (m != null) canvas.CurrentContent.InternalStream.SaveEditor(m[0], m[1], m[2], m[3], m[4], m[5]);
        }

        // The matrix that WriteClipTransform sets for a page; null for other containers.
        private double[] PageMatrix()
        {
            PDFPage page = Container as PDFPage;
            if (page == null) return null;
            PDFStandardRectangle box = page.CropBox ?? page.MediaBox;
            switch (((page.Rotation % 360) + 360) % 360)
            {
                case 90: return new double[] { 0, 1, 1, 0, box.LLX, box.LLY };
                case 180: return new double[] { -1, 0, 0, 1, box.URX, box.LLY };
                case 270: return new double[] { 0, -1, -1, 0, box.URX, box.URY };
                default: return new double[] { 1, 0, 0, -1, box.LLX, box.URY };
            }
        }
    }
}
