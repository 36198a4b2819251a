/*
 * Represents a one-point graphic whose X and Y are read and written through the
 * pdf4net_symbol00001 and pdf4net_symbol00002 accessor pairs. When written, it does not use that
 * point. It instead emits a PDF translation matrix computed from its owner canvas state and then
 * resets that state.
 */
using System.Text;
using System.IO;

namespace pdf4net_symbol00008
{
    internal class pdf4net_symbol000041 : GARSALIX.Components.PDF4NET.Graphics.PDFGraphic
    {

        /// <summary>
        /// Creates the single point that every accessor reads at index 0.
        /// </summary>
        public pdf4net_symbol000041()
        {
            this.pointsCount = 1;
            this.pointsList = new GARSALIX.Components.PDF4NET.Graphics.PDFPoint[pointsCount];
            this.pointsList[0] = new GARSALIX.Components.PDF4NET.Graphics.PDFPoint();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public float pdf4net_symbol00001()
        {
            return pointsList[0].X;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void pdf4net_symbol00001(float value)
        {
            pointsList[0].X = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public float pdf4net_symbol00002()
        {
            return pointsList[0].Y;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void pdf4net_symbol00002(float value)
        {
            pointsList[0].Y = value;
        }

        internal override void pdf4net_symbol00003(Stream stream, ref int objectNumber)
        {
            float offsetX = 0f;
            // offsetX is always the negative of the absolute value of pdf4net_symbol00007: 5 gives
            // -5 and -5 also gives -5, so the origin moves left or stays put.
            if (ownerCanvas.pdf4net_symbol00007() >= 0)
            {
                offsetX = -ownerCanvas.pdf4net_symbol00007();
            }
            else
            {
                offsetX = ownerCanvas.pdf4net_symbol00007();
            }

            // offsetY is the canvas height minus pdf4net_symbol00008, for example 792 - 700 = 92.
            float offsetY = ownerCanvas.pdf4net_symbol00001().Height - ownerCanvas.pdf4net_symbol00008();
            StringBuilder sb = new StringBuilder(32);
            // AppendFormat is given the invariant culture, so the PDF numbers always use a period
            // as the decimal separator.
            sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "1 0 0 1 {0} {1} cm\r", offsetX, offsetY);

            writeStringToStream(stream, sb.ToString());
            // Once the matrix is written, the canvas values are reset, including
            // pdf4net_symbol00007 to -1, so a following write with no change in between gets
            // offsetX = -1.
            ownerCanvas.pdf4net_symbol00002(0.0f);
            ownerCanvas.pdf4net_symbol00004(ownerCanvas.pdf4net_symbol00001().Height);
            ownerCanvas.pdf4net_symbol00004(1);
            ownerCanvas.pdf4net_symbol00007(-1);
        }
    }
}
