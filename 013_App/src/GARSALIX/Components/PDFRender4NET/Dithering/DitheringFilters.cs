using System;

namespace GARSALIX.Components.PDFRender4NET.Dithering
{
    /// <summary>
    /// The base class of ditherings.
    /// </summary>
    public abstract class PDFBinarizationFilter
    {
        #region Constructors (1)

        /// <summary>
        /// Constructs a ditherings.
        /// </summary>
        protected PDFBinarizationFilter()
        {
        }

        #endregion

        #region Methods (1)

        /// <summary>
        /// Binarization a 32-bit rgb image into 1-bit binary image.
        /// </summary>
        /// <param name="rgb">The source 32-bit rgb image's data.</param>
        /// <param name="rgbStride">The width of the rgb data (Length of per scanline) must be exactly equal.</param>
        /// <param name="width">The source image's width.</param>
        /// <param name="height">The source image's height.</param>
        /// <param name="binary">The dest 1-bit binary image's data.</param>
        /// <param name="binaryStride">The width of the binary data (Length of per scanline) must be exactly equal.</param>
        internal virtual void Binarization(byte[] rgb, int rgbStride, int width, int height, byte[] binary, int binaryStride)
        {
        }

        #endregion

    }

    /// <summary>
    /// Implements Bayer ditherings.
    /// </summary>
    public class PDFBayerDitheringFilter : PDFOrderedDitheringFilter
    {
        #region Constructors (1)

        /// <summary>
        /// Constructs a Bayer Dithering object.
        /// </summary>
        public PDFBayerDitheringFilter()
            : base(
            new byte[,] {
				{   0, 192, 48, 240 },
				{ 128,  64,176, 112 },
				{  32, 224, 16, 208 },
				{ 160,  96,144,  80 }
			}
            )
        {
        }

        #endregion
    }

    /// <summary>
    /// Implements Atkinson Ditheringin format.
    /// </summary>
    public class PDFAtkinsonDitheringFilter : PDFErrorDiffusionDitheringFilter
    {
        #region Constructors (1)

        /// <summary>
        /// Constructs a Atkinson object.
        /// </summary>
        public PDFAtkinsonDitheringFilter()
            : base(
            new int[][] {
				new int[] {    1,  1 },
				new int[] {  1,  1,  1 },
				new int[] {     1 }
			}
            )
        {
        }

        #endregion
    }

    #region class PDFBurkesDitheringFilter

    /// <summary>
    /// Implements Burkes ditherings.
    /// </summary>
    public class PDFBurkesDitheringFilter : PDFErrorDiffusionDitheringFilter
    {
        #region Constructors (1)

        /// <summary>
        /// Constructs a Burkes ditherings object.
        /// </summary>
        public PDFBurkesDitheringFilter()
            : base(
            new int[][] {
				new int[] {     8,  4 },
				new int[] { 2,  4,  8,  4,  2 },
			}
            )
        {
        }

        #endregion
    }

    #endregion class PDFBurkesDitheringFilter

    /// <summary>
    /// Implements ditheringing and error propagation.
    /// </summary>
    public class PDFErrorDiffusionDitheringFilter : PDFBinarizationFilter
    {
        #region Fields (3)

        /// <summary>
        /// Set to 128 by the private constructor, and no member changes it.
        /// </summary>
        private byte _threshold;
        private int[][] _coefficients;
        /// <summary>
        /// This sum is the divisor for every share, so the weights of all rows together spread the
        /// full error. Example: the Floyd-Steinberg weights sum to 16, giving 7/16 of the error to
        /// the right neighbour.
        /// </summary>
        private int _sumOfCoefficients;

        #endregion

        #region Constructors (2)


        /// <summary>
        /// Constructs a non-functional ditherings object.
        /// Use this constructor only through inheritance.
        /// </summary>
        private PDFErrorDiffusionDitheringFilter()
        {
            // Reached only through the protected constructor, which chains here to set the
            // threshold before storing the coefficients.
            this._threshold = 128;
        }

        /// <summary>
        /// Constructs a specific ditherings with in-hand error diffusion coefficients.
        /// </summary>
        /// <param name="coefficients">2D array of error diffusion coefficients.</param>
        protected PDFErrorDiffusionDitheringFilter(int[][] coefficients)
            : this()
        {
            // Row 0 holds weights for pixels to the right on the current scanline. Each later row
            // covers the next scanline, centred under the pixel. An empty array, or weights
            // summing to zero, make the divisor zero, and diffusion then throws
            // DivideByZeroException.
            _coefficients = coefficients;
            int sum = 0;
            for (int y = 0; y < coefficients.Length; y++)
            {
                for (int x = 0; x < coefficients[y].Length; x++)
                {
                    sum += coefficients[y][x];
                }
            }
            _sumOfCoefficients = sum;
        }

        #endregion

        #region Methods (2)

        /// <summary>
        /// Binarization a 32-bit rgb image into 1-bit binary image using error diffusion.
        /// </summary>
        /// <param name="rgb">The source 32-bit rgb image's data.</param>
        /// <param name="rgbStride">The width of the rgb data (Length of per scanline) must be exactly equal.</param>
        /// <param name="width">The source image's width.</param>
        /// <param name="height">The source image's height.</param>
        /// <param name="binary">The dest 1-bit binary image's data..</param>
        /// <param name="binaryStride">The width of the binary data (Length of per scanline) must be exactly equal.</param>
        internal override void Binarization(byte[] rgb, int rgbStride, int width, int height, byte[] binary, int binaryStride)
        {
            // Each scanline starts at y * rgbStride with 4 bytes per pixel. Byte 2 is weighted as
            // red, byte 1 as green and byte 0 as blue.
            int x, y;
            byte b = 0;
            byte grayscale = 0;
            byte BW = 0;
            int error = 0;
            // Diffusion writes into rgb, so the caller's source image is changed in place.
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    // Luminance is truncated to a byte. Example: blue 0, green 0, red 255 gives
                    // 76. Pixels read here may already have been shifted by error diffused from
                    // earlier pixels.
                    grayscale = (byte)(0.3 * rgb[y * rgbStride + 4 * x + 2] + 0.59 * rgb[y * rgbStride + 4 * x + 1] + 0.11 * rgb[y * rgbStride + 4 * x + 0]);
                    if (grayscale >= _threshold)
                    {
                        BW = 1;
                        // The error is the gray level lost by quantising. It is zero or negative
                        // when the pixel becomes white, and zero or positive when it becomes
                        // black.
                        error = (grayscale - 255);
                    }
                    else
                    {
                        BW = 0;
                        error = grayscale;
                    }
                    // calc error
                    ErrorDifusion(error, rgb, x, y, width, height);
                    // 将二值写入binary数据里
                    if (BW == 1)
                    {
                        // Only white pixels set a bit, so binary must start zeroed. Pixel x goes
                        // into byte x / 8 at bit 7 - x % 8, leftmost pixel in the high bit.
                        // Example: x = 10 sets mask 0x20 in byte 1.
                        b = binary[y * binaryStride + x / 8];
                        b = (byte)(b | (BW << (7 - (x % 8))));
                        binary[y * binaryStride + x / 8] = b;
                    }
                }
            }
        }


        /// <summary>
        /// Distributes grayscale error from the first scanline adjacent to previous scanline to the 3rd scanline adjacent to the next scanline.
        /// </summary>
        /// <param name="error">Error obtained from 1 bit quantization of 8 bit grayscale to calculate from.</param>
        /// <param name="rgb">The 4 bytes-per-pixel image's data buffer.</param>
        /// <param name="x">The horizontal position in the image.</param>
        /// <param name="y">The vertical position in the image.</param>
        /// <param name="width">The sorce image's width.</param>
        /// <param name="height">The sorce image's height.</param>
        internal void ErrorDifusion(int error, byte[] rgb, int x, int y, int width, int height)
        {
            // Target positions are computed as 4 * (y * width + x), so rows are assumed to be
            // packed, with rgbStride equal to 4 * width.
            int grayscale = 0;
            // First distribute to right neighbourghs on the currently being scanned scanline
            int[] errorDiff = _coefficients[0];
            // Compute grayscale, calc error in coefficient slot, convert grayscale to rgb
            int k = 0;
            int kMax = errorDiff.Length;
            // the i=0 line of the diffusion matrix starts at 1 pixel to the right of the
            // pixel being diffused, i.e. the one being scanned
            int offset = 1;
            for (k = 0; k < kMax; k++)
            {
                // Shares that would fall past the right edge are dropped, not redirected.
                if (x + offset >= width)
                {
                    break;
                }

                // Convert 4bpp rgb to grayscale, apply error coefficient, convert back
                int pixel_pos = 4 * (y * width + x + offset);
                // The target's gray level is recomputed from its channels, then shifted by error *
                // weight / sum, using integer division that truncates toward zero. Example: error
                // 100 with weight 7 of 16 adds 43.
                grayscale = (byte)(0.3 * rgb[pixel_pos + 2] + 0.59 * rgb[pixel_pos + 1] + 0.11 * rgb[pixel_pos]) + error * errorDiff[k] / _sumOfCoefficients;
                grayscale = (grayscale < 0) ? 0 : ((grayscale > 255) ? 255 : grayscale);    // prevent overflow and underflow
                // The shifted level is written to all three channels, so the pixel becomes gray
                // and its later read reflects the shift.
                rgb[pixel_pos + 2] = (byte)grayscale;
                rgb[pixel_pos + 1] = (byte)grayscale;
                rgb[pixel_pos + 0] = (byte)grayscale;
                offset++;
            }
            // Next check if coefficients maxtrix has more lines and distribute the error to them: k + 1st scanline
            for (int j = 1; j < _coefficients.Length; j++)
            {
                if (y + j >= height)
                {
                    break;
                }
                // y is a by-value copy. Advancing it moves each later coefficient row one scanline
                // further down without affecting the caller.
                y++;
                errorDiff = _coefficients[j];
                int KK = 0;
                int StKK = errorDiff.Length;
                // Centres the row under x: a row of 5 covers offsets -2 to +2, a row of 3 covers
                // -1 to +1, and a row of 1 covers only x.
                int start = -(StKK >> 1);
                for (; KK < StKK; KK++)
                {
                    if (x + start >= width)
                    {
                        break;
                    }
                    // Offsets left of the image are skipped but still advance start, keeping each
                    // weight aligned with its position.
                    if (x + start >= 0)
                    {
                        int pixel_pos = 4 * (y * width + x + start);
                        grayscale = (byte)(0.3 * rgb[pixel_pos + 2] + 0.59 * rgb[pixel_pos + 1] + 0.11 * rgb[pixel_pos + 0]) + error * errorDiff[KK] / _sumOfCoefficients;
                        grayscale = (grayscale < 0) ? 0 : ((grayscale > 255) ? 255 : grayscale);    // prevent overflow and underflow
                        rgb[pixel_pos + 2] = (byte)grayscale;
                        rgb[pixel_pos + 1] = (byte)grayscale;
                        rgb[pixel_pos + 0] = (byte)grayscale;
                    }
                    start++;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Implements Floyd-Steinberg ditherings.
    /// </summary>
    public class PDFFloydSteinbergDitheringFilter : PDFErrorDiffusionDitheringFilter
    {
        #region Constructors (1)

        /// <summary>
        /// Constructs a Floyd-Steinberg ditherings object.
        /// </summary>
        public PDFFloydSteinbergDitheringFilter()
            : base(
            new int[][] {
				new int[] {     7 },
				new int[] { 3,  5,  1 },
			}
            )
        {
        }

        #endregion
    }

    #region class PDFJarvisJudiceNinkeDitheringFilter

    /// <summary>
    /// Implements Jarvis-Judice-Ninke ditherings.
    /// </summary>
    public class PDFJarvisJudiceNinkeDitheringFilter : PDFErrorDiffusionDitheringFilter
    {
        #region Constructors (1)

        /// <summary>
        /// Constructs a Jarvis-Judice-Ninke ditherings object.
        /// </summary>
        public PDFJarvisJudiceNinkeDitheringFilter()
            : base(
            new int[][] {
				new int[] {     7,  5 },
				new int[] { 3,  5,  7,  5,  3 },
				new int[] { 1,  3,  5,  3,  1 },
			}
            )
        {
        }

        #endregion
    }

    #endregion class PDFJarvisJudiceNinkeDitheringFilter

    /// <summary>
    /// Implements ordered ditherings.
    /// </summary>
    public class PDFOrderedDitheringFilter : PDFBinarizationFilter
    {
        #region Fields (3)

        /// <summary>
        /// The table is tiled across the image: pixel (x, y) is compared with matrix[y % rows, x %
        /// cols].
        /// </summary>
        protected byte[,] matrix;

        private int _rows;
        private int _cols;

        #endregion

        #region Constructors (2)

        /// <summary>
        /// Constructs a ordered ditherings object.
        /// </summary>
        public PDFOrderedDitheringFilter()
        {
            this.matrix = new byte[,] {
				{ 15, 143, 47,175},
				{207,  79,239,111},
				{ 63, 191, 31,159},
				{255, 127,223, 95},
				   };
            this._rows = 4;
            this._cols = 4;
        }

        /// <summary>
        /// Constructs a ordered ditherings object.
        /// </summary>
        /// <param name="matrix">ThresholdMatrix.</param>
        internal PDFOrderedDitheringFilter(byte[,] matrix)
        {
            // Any rectangular size works, since rows and columns are read from the array. The
            // array reference is stored, so later changes to it affect this filter.
            this.matrix = matrix;
            _rows = matrix.GetLength(0);
            _cols = matrix.GetLength(1);
        }

        #endregion

        #region Methods (1)

        /// <summary>
        /// Binarization a 32-bit rgb image into 1-bit binary image using ordered ditherings.
        /// </summary>
        /// <param name="rgb">The source 32-bit rgb image's data.</param>
        /// <param name="rgbStride">The width of the rgb data (Length of per scanline) must be exactly equal.</param>
        /// <param name="width">The source image's width.</param>
        /// <param name="height">The source image's height.</param>
        /// <param name="binary">The dest 1-bit binary image's data.</param>
        /// <param name="binaryStride">The width of the binary data (Length of per scanline) must be exactly equal.</param>
        internal override void Binarization(byte[] rgb, int rgbStride, int width, int height, byte[] binary, int binaryStride)
        {
            int x, y;
            byte b = 0;
            byte thisPixel = 0;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    // A pixel is white (bit 1) when its gray level is at least the table entry at
                    // its position, so larger entries make that spot more likely to be black.
                    thisPixel = (((byte)(0.3 * rgb[y * rgbStride + 4 * x + 2] + 0.59 * rgb[y * rgbStride + 4 * x + 1] + 0.11 * rgb[y * rgbStride + 4 * x + 0]) >= this.matrix[y % _rows, x % _cols]) ? (byte)(1) : (byte)(0));
                    if (thisPixel == 1)
                    {
                        // Same bit layout as error diffusion, so binary must start zeroed.
                        b = binary[y * binaryStride + x / 8];
                        b = (byte)(b | (thisPixel << (7 - (x % 8))));
                        binary[y * binaryStride + x / 8] = b;
                    }
                }
            }
        }

        #endregion
    }

    #region class PDFSierraDitheringFilter

    /// <summary>
    /// Implements Sierra ditherings.
    /// </summary>
    public class PDFSierraDitheringFilter : PDFErrorDiffusionDitheringFilter
    {
        #region Constructors (1)

        /// <summary>
        /// Constructs a Sierra ditherings object.
        /// </summary>
        public PDFSierraDitheringFilter()
            : base(
            new int[][] {
				new int[] {     5,  3},
				new int[] { 2,  4,  5,  4,  2 },
				new int[] {     2,  3,  2 },
			}
            )
        {
        }

        #endregion
    }

    #endregion class PDFSierraDitheringFilter

    #region class PDFSierraLiteDitheringFilter

    /// <summary>
    /// Implements Sierra lite ditherings.
    /// </summary>
    public class PDFSierraLiteDitheringFilter : PDFErrorDiffusionDitheringFilter
    {
        #region Constructors (1)

        /// <summary>
        /// Constructs a Sierra lite ditherings object.
        /// </summary>
        public PDFSierraLiteDitheringFilter()
            : base(
            new int[][] {
				new int[] {     2 },
				new int[] { 1,  1 },
			}
            )
        {
        }

        #endregion
    }

    #endregion class PDFSierraLiteDitheringFilter

    /// <summary>
    /// Implements Sierra two-row ditherings.
    /// </summary>
    public class PDFSierraTwoRowDitheringFilter : PDFErrorDiffusionDitheringFilter
    {
        #region Constructors (1)

        /// <summary>
        /// Constructs a Sierra two-row ditherings object.
        /// </summary>
        public PDFSierraTwoRowDitheringFilter()
            : base(
            new int[][] {
				new int[] {     4,  3},
				new int[] { 1,  2,  3,  2,  1 },
			}
            )
        {
        }

        #endregion
    }

    #region class PDFStuckiDitheringFilter

    /// <summary>
    /// Implements Stucki ditherings.
    /// </summary>
    public class PDFStuckiDitheringFilter : PDFErrorDiffusionDitheringFilter
    {
        #region Constructors (1)

        /// <summary>
        /// Constructs a Stucki ditherings object.
        /// </summary>
        public PDFStuckiDitheringFilter()
            : base(
            new int[][] {
				new int[] {     8,  4 },
				new int[] { 2,  4,  8,  4,  2 },
				new int[] { 1,  2,  4,  2,  1 },
			}
            )
        {
        }

        #endregion
    }

    #endregion class PDFStuckiDitheringFilter

    /// <summary>
    /// The pdf thresholdfilter.
    /// </summary>
    public class PDFThresholdFilter : PDFBinarizationFilter
    {
        #region Fields (1)

        private byte _threshold;

        #endregion

        #region Constructors (1)

        /// <summary>
        /// Constructs a threshold binarization filter
        /// </summary>
        /// <param name="threshold">Gray threshold.</param>
        public PDFThresholdFilter(byte threshold)
        {
            // Every pixel whose gray level is at or above the threshold is white; 0 makes every
            // pixel white.
            _threshold = threshold;
        }

        #endregion

        #region Methods (1)

        /// <summary>
        /// Binarization a 32-bit rgb image into 1-bit binary image using simple thresholding.
        /// </summary>
        /// <param name="rgb">The source 32-bit rgb image's data.</param>
        /// <param name="rgbStride">The width of the rgb data (Length of per scanline) must be exactly equal.</param>
        /// <param name="width">The source image's width.</param>
        /// <param name="height">The source image's height.</param>
        /// <param name="binary">The dest 1-bit binary image's data.</param>
        /// <param name="binaryStride">The width of the binary data (Length of per scanline) must be exactly equal.</param>
        internal override void Binarization(byte[] rgb, int rgbStride, int width, int height, byte[] binary, int binaryStride)
        {
            int x, y;
            byte b = 0;
            byte thisPixel = 0;
            for (y = 0; y < height; y++)
            {
                for (x = 0; x < width; x++)
                {
                    // Same luminance and bit layout as the other filters. No state carries between
                    // pixels, and rgb is only read.
                    thisPixel = (((byte)(0.3 * rgb[y * rgbStride + 4 * x + 2] + 0.59 * rgb[y * rgbStride + 4 * x + 1] + 0.11 * rgb[y * rgbStride + 4 * x + 0]) >= _threshold) ? (byte)(1) : (byte)(0));
                    if (thisPixel == 1)
                    {
                        b = binary[y * binaryStride + x / 8];
                        b = (byte)(b | (thisPixel << (7 - (x % 8))));
                        binary[y * binaryStride + x / 8] = b;
                    }
                }
            }
        }

        #endregion
    }
}
