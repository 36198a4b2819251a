namespace PdfCore
{
    internal class PdfRectangle
    {
        private double llx;
        private double lly;
        private double urx;
        private double ury;
        internal double LLX
        {
            get
            {
                return this.llx;
            }
            set
            {
                this.llx = value;
            }
        }
        internal double LLY
        {
            get
            {
                return this.lly;
            }
            set
            {
                this.lly = value;
            }
        }
        internal double URX
        {
            get
            {
                return this.urx;
            }
            set
            {
                this.urx = value;
            }
        }
        internal double URY
        {
            get
            {
                return this.ury;
            }
            set
            {
                this.ury = value;
            }
        }
        /// <summary>
        /// Width and Height are not normalised, so they turn negative if the corners are given in
        /// reverse order.
        /// </summary>
        internal double Width
        {
            get
            {
                return this.urx - this.llx;
            }
        }
        internal double Height
        {
            get
            {
                return this.ury - this.lly;
            }
        }
        internal PdfRectangle(double lowerLeftX, double lowerLeftY, double upperRightX, double upperRightY)
        {
            this.llx = lowerLeftX;
            this.lly = lowerLeftY;
            this.urx = upperRightX;
            this.ury = upperRightY;
        }
        /// <summary>
        /// Values must hold at least four elements, in the order llx, lly, urx, ury.
        /// </summary>
        internal PdfRectangle(double[] values)
        {
            this.llx = values[0];
            this.lly = values[1];
            this.urx = values[2];
            this.ury = values[3];
        }
        internal GARSALIX.Components.EvmeLix.PDFPoint[] ToPoints()
        {
            GARSALIX.Components.EvmeLix.PDFPoint[] points = new GARSALIX.Components.EvmeLix.PDFPoint[2];
            points[0] = new GARSALIX.Components.EvmeLix.PDFPoint(this.llx, this.lly);
            points[1] = new GARSALIX.Components.EvmeLix.PDFPoint(this.urx, this.ury);
            return points;
        }
        internal double[] ToArray()
        {
            double[] values = new double[4];
            values[0] = this.llx;
            values[1] = this.lly;
            values[2] = this.urx;
            values[3] = this.ury;
            return values;
        }
        public override string ToString()
        {
            return string.Format("[{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####}]", new object[]
            {
                this.llx,
                this.lly,
                this.urx,
                this.ury
            });
        }
    }
}
