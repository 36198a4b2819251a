/*
 * Models a PDF calibrated-RGB color space as a COS array holding a name and a parameter
 * dictionary, and converts three-component colors to RGB bytes or to three doubles in 0..1. The
 * properties read and write the white point, black point, per-channel gamma and 3x3 matrix in the
 * dictionary at index 1 of that array. Both conversions run the same pipeline: round each
 * component to 8 bits, apply that channel's gamma, multiply by the matrix to get XYZ, map XYZ
 * through the common XYZ-to-linear-sRGB matrix and the sRGB encoding curve, then clamp. They share
 * the per-instance buffer m_colorValues, so one instance must not convert on two threads at once.
 */
using System;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	using GARSALIX.Components.PDF4NET.Win;

	/// <summary>
	/// Represents a CalRgb color space
	/// </summary>
	/// <remarks>
	/// <p>The CalRgb color space is used to define color space based on a calibrated Rgb, for 
	/// which an ICC profile is not appropriate. </p>
	/// </remarks>
	public class PDFCalRgbColorSpace : PDFColorSpace
	{
		/// <summary>
		/// Scratch space for the three components during a conversion; only indices 0..2 are used,
		/// and each call overwrites what the previous call left there.
		/// </summary>
		private double[] m_colorValues;

		/// <summary>
		/// Wraps an existing array; like the public constructor it allocates the scratch buffer,
		/// which both conversions write into.
		/// </summary>
		internal PDFCalRgbColorSpace(PDFCosArray array) : base(array)
		{	
			this.type = PDFColorSpaceType.CalRgb;
			m_colorValues = new double[32];
		}

		/// <summary>
		/// Construct CalRgb color space instance
		/// </summary>
		public PDFCalRgbColorSpace() : base(new PDFCosArray())
		{
            // Name first, dictionary second: every accessor reads element 1, so this order must
            // exist before WhitePoint is set.
            this.FormatActivity.Add(PDFNames.CalRGB);
            this.FormatActivity.Add(new PDFCosDictionary());
			// Only the white point is set here; Gamma, Matrix and BlackPoint stay absent, and the
			// conversions then fall back to a gamma of 1 per channel and the identity matrix.
			this.WhitePoint = new Double[]{0.9505, 1.0000, 1.0890};
			this.type = PDFColorSpaceType.CalRgb;
			m_colorValues = new double[32];
		}

        internal PDFCosArray FormatActivity
        {
            get
            {
                return this.ReplaceBuilder as PDFCosArray;
            }
        }

		/// <summary>
		/// Gets or sets the CIE 1931 (X,Y,Z) XYZ white point.
		/// </summary>
		public Double[] WhitePoint
		{
			get
			{
				Double[] wp = null;
                PDFCosArray array = (this.FormatActivity[1] as PDFCosDictionary)[PDFNames.WhitePoint] as PDFCosArray;
                if (array != null)
				{
					wp = array.Search();
				}
				return wp;
			}
			set
			{
				// Null is refused, so the white point can be replaced but not removed; BlackPoint,
				// Gamma and Matrix instead accept null to clear their entries.
				if (value == null || value.Length != 3)
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33252), TreeNodeStack.SortEmulator(33273));
				}
                (this.FormatActivity[1] as PDFCosDictionary)[PDFNames.WhitePoint] = new PDFCosArray(value);
			}
		}

		/// <summary>
		/// Gets or sets the CIE 1931 (X,Y,Z) XYZ black point. 
		/// </summary>
		public Double[] BlackPoint
		{
			get
			{
				Double[] bp = null;
                PDFCosArray array = (this.FormatActivity[1] as PDFCosDictionary)[PDFNames.BlackPoint] as PDFCosArray;
				if(array != null)
				{
					bp = array.Search();
				}
				return bp;
			}
			set
			{
				if (value != null && value.Length != 3)
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33350), TreeNodeStack.SortEmulator(33371));
				}
                PDFCosDictionary dict = this.FormatActivity[1] as PDFCosDictionary;
				if (value != null)
				{
					dict[PDFNames.BlackPoint] = new PDFCosArray(value);
				}
				else
				{
					dict[PDFNames.BlackPoint] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the Gamma values. 
        /// </summary>
        public Double[] Gamma
        {
            get
            {
                Double[] g = null;
                // Returns null when no Gamma array is present; the conversions treat that as a
                // gamma of 1 for every channel.
                PDFCosArray array = (this.FormatActivity[1] as PDFCosDictionary)[PDFNames.Gamma] as PDFCosArray;
                if (array != null)
                {
                    g = array.Search();
                }
                return g;
            }
            set
            {
                // Null clears the Gamma entry; a non-null array must hold exactly one gamma per
                // channel.
                if (value != null && value.Length != 3)
                {
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33755), TreeNodeStack.SortEmulator(33766));
                }
                PDFCosDictionary dict = this.FormatActivity[1] as PDFCosDictionary;
                if (value != null)
                {
                    dict[PDFNames.Gamma] = new PDFCosArray(value);
                }
                else
                {
                    dict[PDFNames.Gamma] = null;
                }
			}
		}

		
		/// <summary>
		/// Gets or sets a 3-by-3 matrix that specifies the linear interpretation 
		/// of the decoded A, B and C components o a CalRGB color space 
		/// with respect to the final XYZ representation.
		/// </summary>
		/// <remarks>
		/// When no matrix is specified, the identity matrix is used.
		/// </remarks>
		public double[] Matrix
		{
			get
			{
				Double[] matrix = null;
                PDFCosArray array = (this.FormatActivity[1] as PDFCosDictionary)[PDFNames.Matrix] as PDFCosArray;
                if (array != null)
				{
					matrix = array.Search();
				}
				return matrix;
			}
			set
			{
				// Nine values; the conversions read entries 0, 3 and 6 for X, 1, 4 and 7 for Y,
				// and 2, 5 and 8 for Z. Null clears the entry.
				if (value != null && value.Length != 9)
				{
                    throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(33833), TreeNodeStack.SortEmulator(33846));
				}
                PDFCosDictionary dict = this.FormatActivity[1] as PDFCosDictionary;
				if (value != null)
				{
					dict[PDFNames.Matrix] = new PDFCosArray(value);
				}
				else
				{
					dict[PDFNames.Matrix] = null;
				}
			}
		}

		/// <summary>
		/// Override abstract property from color space
		/// </summary>
		public override int ColorComponentCount
		{
			// Three components, matching the three values each conversion copies from color.
			get { return 3; }
		}

        internal override PDFColorSpaceType HideReference
		{
			get { return PDFColorSpaceType.Rgb; }
		}

        /// <summary>
        /// Do not use
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset)
		{
			// A missing Gamma means a gamma of 1 per channel, which leaves components unchanged
			// apart from the 8-bit rounding.
			double[] gamma = this.Gamma;
			if (gamma == null)
				gamma = new Double[]{1, 1, 1};
			
			// Reads color[colorOffset] through color[colorOffset + 2], so the caller's array must
			// hold three values from that offset.
			Array.Copy(color, colorOffset, m_colorValues, 0, 3);
			for (int i = 0; i< 3; i++)
			{
				// Quantizes to 0..255, then applies gamma on that scale: 0.5 with gamma 2.2 rounds
				// to 128, 128/255 raised to 2.2 is about 0.2195, which rounds to 56 and ends as
				// 56/255 ≈ 0.2196.
				m_colorValues[i]= (int)((255.0 * m_colorValues[i]) + 0.5);
				m_colorValues[i]= (int)((255.0 * Math.Pow(m_colorValues[i]/255.0 , gamma[i]))+0.5);
				m_colorValues[i] = m_colorValues[i]/255.0;
			}

			double[] matrix = this.Matrix;
			if (matrix == null)
				matrix = new Double[]{1, 0, 0, 0, 1, 0, 0, 0, 1};

			// With the identity default, t1, t2 and t3 equal the three decoded components.
			double t1 = matrix[0] * m_colorValues[0] + matrix[3] * m_colorValues[1] 
				+ matrix[6] * m_colorValues[2];
			double t2 = matrix[1] * m_colorValues[0] + matrix[4] * m_colorValues[1] 
				+ matrix[7] * m_colorValues[2];
			double t3  = matrix[2] * m_colorValues[0] + matrix[5] * m_colorValues[1] 
				+ matrix[8] * m_colorValues[2];

			double[] xyz_o = new Double[3];
			// Results of this matrix can fall below 0 or above 1; they are only clamped after the
			// curve below.
			xyz_o[0] = t1*3.240479 - t2*1.5371500 - t3*0.498535;
			xyz_o[1] = -t1*0.969256 + t2*1.8759920 + t3*0.041556;
			xyz_o[2] = t1*0.055648 - t2*0.2040430 + t3*1.057311;

			for(int i=0;i<3; i++)
			{
				// Linear values up to 0.0031308 are scaled by 12.92, and larger ones become 1.055
				// * x^(1/2.4) - 0.055, so 0.002 maps to about 0.0258 and 1.0 maps to 1.0.
				xyz_o[i] = (xyz_o[i] <= 0.0031308) ? (12.92 * xyz_o[i]) : (1.055 * Math.Pow(xyz_o[i] , 0.4166666666666666667)-0.055);
				// Clamping to 0..1 keeps 255 * x + 0.5 at most 255.5, so the byte casts below stay
				// in range.
				xyz_o[i] = (xyz_o[i] > 1) ? 1 : ((xyz_o[i] < 0) ? 0 : xyz_o[i]);
			}

			rgb[rgbOffset + 0] = (byte)((255.0 * xyz_o[0] + 0.5));
			rgb[rgbOffset + 1] = (byte)((255.0 * xyz_o[1] + 0.5));
			rgb[rgbOffset + 2] = (byte)((255.0 * xyz_o[2] + 0.5));
		}

        /// <summary>
        /// Runs the same pipeline as ConvertToRgb, but leaves the encoded and clamped values in
        /// result as doubles in 0..1 instead of bytes.
        /// </summary>
        internal override void DetachQueue(double[] color, int colorOffset, double[] result, int resultOffset)
		{
			double[] gamma = this.Gamma;
			if (gamma == null)
				gamma = new Double[]{1, 1, 1};
			
			Array.Copy(color, colorOffset, m_colorValues, 0, 3);
			for (int i = 0; i< 3; i++)
			{
				m_colorValues[i]= (int)((255.0 * m_colorValues[i]) + 0.5);
				m_colorValues[i]= (int)((255.0 * Math.Pow(m_colorValues[i]/255.0 , gamma[i]))+0.5);
				m_colorValues[i] = m_colorValues[i]/255.0;
			}

			double[] matrix = this.Matrix;
			if (matrix == null)
				matrix = new Double[]{1, 0, 0, 0, 1, 0, 0, 0, 1};

			double t1 = matrix[0] * m_colorValues[0] + matrix[3] * m_colorValues[1] 
				+ matrix[6] * m_colorValues[2];
			double t2 = matrix[1] * m_colorValues[0] + matrix[4] * m_colorValues[1] 
				+ matrix[7] * m_colorValues[2];
			double t3  = matrix[2] * m_colorValues[0] + matrix[5] * m_colorValues[1] 
				+ matrix[8] * m_colorValues[2];

			
			// Writes straight into result, so the curve and clamp below work in place on
			// result[resultOffset] through result[resultOffset + 2].
			result[resultOffset] = t1*3.240479 - t2*1.5371500 - t3*0.498535;
			result[resultOffset+1] = -t1*0.969256 + t2*1.8759920 + t3*0.041556;
			result[resultOffset+2] = t1*0.055648 - t2*0.2040430 + t3*1.057311;

			for(int i=0;i<3; i++)
			{
				result[resultOffset+i] = (result[resultOffset+i] <= 0.0031308) ? (12.92 * result[resultOffset+i]) : (1.055 * Math.Pow(result[resultOffset+i] , 0.4166666666666666667)-0.055);
				result[resultOffset+i] = (result[resultOffset+i] > 1) ? 1 : ((result[resultOffset+i] < 0) ? 0 : result[resultOffset+i]);
			}
		}

        internal override PDFColor DeleteToolbar(double[] values)
		{
            // The PDFCalRgbColor setters throw ArgumentOutOfRangeException for any value outside
            // 0..1, so values must already be in range.
            return new PDFCalRgbColor(this) { Red = values[0], Green = values[1], Blue = values[2] };
		}
	}
}
