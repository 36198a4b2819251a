using System;

namespace pdfrender4net_symbol041 {
    ///<exclude/>
    class PdfRectangle {
        /// <summary>
        /// Width and height are plain differences of these fields, so no corner order is enforced.
        /// </summary>
        double llx, lly, urx, ury;

        /// <summary>
        /// Construct a rectangle from specified coordinates of
        /// left-upper and right-button corners.
        /// </summary>
        /// <param name="llx">X-coordinate of left-upper corner of the rectangle.</param>
        /// <param name="lly">Y-coordinate of left-upper corner of the rectangle.</param>
        /// <param name="urx">X-coordinate of right-button corner of the rectangle.</param>
        /// <param name="ury">Y-coordinate of right-button corner of the rectangle.</param>
        internal PdfRectangle(double llx, double lly, double urx, double ury) {
            this.llx = llx;
            this.lly = lly;
            this.urx = urx;
            this.ury = ury;
        }

        /// <summary>
        /// Construct a rectangle from the array of rectangle coordinates,
        /// [0]=left-upper X-coordinate, [1]=left-upper Y-coordinate, 
        /// [2]=right-button X-coordinate, and [3]=right-button Y-coordinate 
        /// </summary>
        /// <param name="rectArray">Array of rectangle coordinates.</param>
        internal PdfRectangle(double[] rectArray) {
            // Only the first four elements are read; a shorter array throws
            // IndexOutOfRangeException.
            llx = rectArray[0];
            lly = rectArray[1];
            urx = rectArray[2];
            ury = rectArray[3];
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="source">Rectangle to copy.</param>
        internal PdfRectangle(PdfRectangle source) {
            // Copies the four values, so later setter calls on either rectangle do not affect the
            // other.
            llx = source.Llx();
            lly = source.Lly();
            urx = source.Urx();
            ury = source.Ury();
        }

        /// <summary>
        /// Get X-coordinate of left-upper corner of rectangle
        /// </summary>
        /// <returns>X-coordinate of left-upper corner of rectangle</returns>
        internal double Llx() {
            return llx;
        }

        /// <summary>
        /// Set X-coordinate of left-upper corner of rectangle
        /// </summary>
        /// <param name="value">X-coordinate of left-upper corner of rectangle</param>
        internal void Llx(double value) {
            llx = value;
        }

        /// <summary>
        /// Get Y-coordinate of left-upper corner of rectangle
        /// </summary>
        /// <returns>Y-coordinate of left-upper corner of rectangle</returns>
        internal double Lly() {
            return lly;
        }

        /// <summary>
        /// Set Y-coordinate of left-upper corner of rectangle
        /// </summary>
        /// <param name="value">Y-coordinate of left-upper corner of rectangle</param>
        internal void Lly(double value) {
            lly = value;
        }

        /// <summary>
        /// Get X-coordinate of right-lower corner of rectangle
        /// </summary>
        /// <returns>X-coordinate of right-lower corner of rectangle</returns>
        internal double Urx() {
            return urx;
        }

        /// <summary>
        /// Set X-coordinate of right-lower corner of rectangle
        /// </summary>
        /// <param name="value">X-coordinate of right-lower corner of rectangle</param>
        internal void Urx(double value) {
            urx = value;
        }

        /// <summary>
        /// Get Y-coordinate of right-lower corner of rectangle
        /// </summary>
        /// <returns>Y-coordinate of right-lower corner of rectangle</returns>
        internal double Ury() {
            return ury;
        }

        /// <summary>
        /// Set Y-coordinate of right-lower corner of rectangle
        /// </summary>
        /// <param name="value">Y-coordinate of right-lower corner of rectangle</param>
        internal void Ury(double value) {
            ury = value;
        }

        #region methods
        /// <summary>
        /// Get the width of rectangle in points
        /// </summary>
        /// <returns>The width of rectangle in points</returns>
        internal double Width() {
            // Negative when urx is less than llx. Example: llx 100, urx 40 gives -60.
            return urx - llx;
        }

        /// <summary>
        /// Get the height of rectangle in points
        /// </summary>
        /// <returns>The height of rectangle in points</returns>
        internal double Height() {
            // Example: lly 72, ury 792 gives a height of 720.
            return ury - lly;
        }

        /// <summary>
        /// Convert rectangle to its two corner points
        /// </summary>
        /// <returns>Array of points: 0-first corner, 1-opposite corner.</returns>
        internal pdfrender4net_symbol011.pdfrender4net_symbol01[] ToPoints() {
            // Each call builds a new pair of points from the stored coordinates.
            pdfrender4net_symbol011.pdfrender4net_symbol01[] points = new pdfrender4net_symbol011.pdfrender4net_symbol01[2];
            points[0] = new pdfrender4net_symbol011.pdfrender4net_symbol01(llx, lly);
            points[1] = new pdfrender4net_symbol011.pdfrender4net_symbol01(urx, ury);
            return points;
        }

        /// <summary>
        /// Convert rectangle to array
        /// [0]-left-upper X-coordinate, [1]-left-upper Y-coordinate,
        /// [2]-right-lower X-coordinate, [3]-right-lower Y-coordinate
        /// </summary>
        /// <returns>Array from rectangle.</returns>
        internal double[] ToArray() {
            // Element order matches the array constructor, so new PdfRectangle(r.ToArray()) gives
            // an equal rectangle.
            double[] value = new double[4];
            value[0] = llx;
            value[1] = lly;
            value[2] = urx;
            value[3] = ury;
            return value;
        }

        /// <summary>
        /// Convert rectangle to string
        /// </summary>
        /// <returns>String from rectangle</returns>
        public override string ToString() {
            // Prints up to five decimals and drops trailing zeros. Example: 612.0 prints as 612
            // and 0.123456 prints as 0.12346.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "[{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####}]",
                llx, lly, urx, ury);
        }
        #endregion
    }

}
