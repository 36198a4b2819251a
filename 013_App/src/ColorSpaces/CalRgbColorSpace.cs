/*
 * Parses a three-component calibrated RGB color space from the dictionary at index 1 of a PDF
 * array, taken directly or through a COS object. Any missing white point, black point, gamma or
 * matrix gets a default, so no field is null after construction. Conversion passes the components
 * through per-channel gamma, then the stored 3x3 matrix to XYZ, then a fixed XYZ-to-linear-RGB
 * matrix, and finally sRGB-style encoding and clamping into an RgbColor.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDFEngine.PDFObjects;
using App.Primitives;
using ColorCore;

namespace ColorSpaces
{
	internal class CalRgbColorSpace : PdfAppearance.ColorSpace
	{
		private double[] whitePoint;

		private double[] blackPoint;

		private double[] gamma;

		private double[] matrix;

		private string deviceColorSpace;

		public CalRgbColorSpace(string name) : this(name, null)
		{
		}

		public CalRgbColorSpace(string name, PDFObject pdfObject) : base(name, pdfObject)
		{
			PDFArray array = pdfObject as PDFArray;
			this.deviceColorSpace = "/DeviceRGB";
			if (array != null && array.Length > 1)
			{
				PDFDictionary dictionary = array[1] as PDFDictionary;
				if (dictionary == null)
				{
					PDFCosObject cosObject = array[1] as PDFCosObject;
					if (cosObject != null)
					{
						dictionary = cosObject.Dictionary;
					}
				}
				if (dictionary != null)
				{
					PDFArray whitePointArray = dictionary["/WhitePoint"] as PDFArray;
					if (whitePointArray != null)
					{
						this.whitePoint = whitePointArray.ToDoubleArray();
					}
					PDFArray blackPointArray = dictionary["/BlackPoint"] as PDFArray;
					if (blackPointArray != null)
					{
						this.blackPoint = blackPointArray.ToDoubleArray();
					}
					PDFArray gammaArray = dictionary["/Gamma"] as PDFArray;
					if (gammaArray != null)
					{
						this.gamma = gammaArray.ToDoubleArray();
					}
					PDFArray matrixArray = dictionary["/Matrix"] as PDFArray;
					if (matrixArray != null)
					{
						this.matrix = matrixArray.ToDoubleArray();
					}
				}
			}
			if (this.whitePoint == null)
			{
				this.whitePoint = new double[]
				{
					0.9505000114440918,
					1.0,
					1.0889999866485596
				};
			}
			if (this.blackPoint == null)
			{
				this.blackPoint = new double[3];
			}
			if (this.gamma == null)
			{
				this.gamma = new double[]
				{
					1.0,
					1.0,
					1.0
				};
			}
			// With this identity default, the components A, B and C pass straight through as X, Y
			// and Z.
			if (this.matrix == null)
			{
				this.matrix = new double[]
				{
					1.0,
					0.0,
					0.0,
					0.0,
					1.0,
					0.0,
					0.0,
					0.0,
					1.0
				};
			}
		}

		public override string DeviceColorSpace
		{
			get
			{
				return this.deviceColorSpace;
			}
		}

		internal override int ColorComponentCount
		{
			get
			{
				return 3;
			}
		}

		public override ColorCore.ColorSpace GetColorFromComponents(double[] components)
		{
			ColorCore.ColorSpace color = new RgbColor(0.0, 0.0, 0.0);
			// Null input, or any length other than three, gives black (0, 0, 0).
			if (components != null && components.Length == 3)
			{
				for (int i = 0; i < components.Length; i++)
				{
					// The caller's array is overwritten in place. Each value is rounded to a whole
					// 0–255 step, raised to its gamma, rounded again and scaled back, so 0.5 with
					// gamma 2.2 becomes 128, then 56, then about 0.2196.
					components[i] = (int)(255.0 * components[i] + 0.5);
					components[i] = (int)(255.0 * Math.Pow(components[i] / 255.0, this.gamma[i]) + 0.5);
					components[i] /= 255.0;
				}
				// The matrix is read column-wise, so entries 0, 3 and 6 weight A, B and C for X,
				// matching the PDF order XA YA ZA XB YB ZB XC YC ZC.
				double x = this.matrix[0] * components[0] + this.matrix[3] * components[1] + this.matrix[6] * components[2];
				double y = this.matrix[1] * components[0] + this.matrix[4] * components[1] + this.matrix[7] * components[2];
				double z = this.matrix[2] * components[0] + this.matrix[5] * components[1] + this.matrix[8] * components[2];
				double[] rgb = new double[3];
				// These fixed coefficients map XYZ to linear RGB; with the identity matrix and
				// every component at 1, red comes out at about 1.2048 before clamping.
				rgb[0] = x * 3.240479 - y * 1.53715 - z * 0.498535;
				rgb[1] = -x * 0.969256 + y * 1.875992 + z * 0.041556;
				rgb[2] = x * 0.055648 - y * 0.204043 + z * 1.057311;
				for (int i = 0; i < 3; i++)
				{
					// Linear values up to 0.0031308 are scaled by 12.92 and larger ones follow the
					// 1/2.4 power curve; the next line clamps the result to 0 through 1, so red's
					// 1.2048 ends at 1.
					rgb[i] = ((rgb[i] <= 0.0031308) ? (12.92 * rgb[i]) : (1.055 * Math.Pow(rgb[i], 0.4166666666666667) - 0.055));
					rgb[i] = ((rgb[i] <= 1.0) ? ((rgb[i] < 0.0) ? 0.0 : rgb[i]) : 1.0);
				}
				color = new RgbColor((float)rgb[0], (float)rgb[1], (float)rgb[2]);
			}
			return color;
		}
	}
}
