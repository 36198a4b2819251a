/*
 * Stores a rectangle as lower-left (LLX, LLY) and upper-right (URX, URY) doubles. It converts the
 * rectangle to and from a four-element array in that order, to two points, and to a bracketed text
 * form.
 */
using evmelix_symbol02;
namespace evmelix_symbol03 {
    internal class evmelix_symbol081 {
        private double LLX_;
        private double LLY_;
        private double URX_;
        private double URY_;

        internal evmelix_symbol081(double llx,
            double lly,
            double urx,
            double ury) {
            LLX_ = llx;
            LLY_ = lly;
            URX_ = urx;
            URY_ = ury;
        }
        /// <summary>
        /// Expects at least four elements in LLX, LLY, URX, URY order, the same order dae returns,
        /// so the two round-trip.
        /// </summary>
        internal evmelix_symbol081(double[] rectArray) {
            LLX_ = rectArray[0];
            LLY_ = rectArray[1];
            URX_ = rectArray[2];
            URY_ = rectArray[3];
        }
        internal evmelix_symbol081(evmelix_symbol081 source) {
            LLX_ = source.LLX;
            LLY_ = source.LLY;
            URX_ = source.URX;
            URY_ = source.URY;
        }
        internal double LLX {
            get { return LLX_; }
            set { LLX_ = value; }
        }
        internal double LLY {
            get { return LLY_; }
            set { LLY_ = value; }
        }
        internal double URX {
            get { return URX_; }
            set { URX_ = value; }
        }
        internal double URY {
            get { return URY_; }
            set { URY_ = value; }
        }
        /// <summary>
        /// Not normalized, so this is negative if URX is below LLX; for example, LLX 10 and URX 110
        /// give 100.
        /// </summary>
        internal double Width {
            get { return URX_ - LLX_; }
        }
        internal double Height {
            get { return URY_ - LLY_; }
        }

        /// <summary>
        /// Returns the lower-left and upper-right corners, with each coordinate narrowed to float.
        /// </summary>
        internal System.Drawing.PointF[] dad() {
            System.Drawing.PointF[] ret;
            ret = new System.Drawing.PointF[2] {
				new System.Drawing.PointF((float)LLX_, (float)LLY_),
				new System.Drawing.PointF((float)URX_, (float)URY_)
			};
            return ret;
        }
        internal double[] dae() {
            double[] ret;

            ret = new double[4] {
				LLX_,
				LLY_,
				URX_,
				URY_
			};

            return ret;
        }

        public override string ToString() {
            // Shows up to five decimals and drops trailing zeros, so 0, 0, 612, 792.5 prints as [0
            // 0 612 792.5].
            return string.Format("[{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####}]", LLX_, LLY_, URX_, URY_);
        }
    }
}
