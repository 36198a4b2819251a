/*
 * Converts one-component calibrated color values to RGB. The constructor looks for a parameter
 * dictionary in the second element of the color space array, either directly or through an object
 * that yields one. From it, it reads the white point, black point and gamma, falling back to
 * defaults when they are absent. The conversion uses the white point and gamma to build XYZ, maps
 * that to linear RGB, applies the sRGB encoding curve and clamps each channel to 0..1. The
 * reported name is always /DeviceRGB.
 */
using System;

namespace pdf4net_symbol000041
{
	internal class pdf4net_symbol00010 : global::pdf4net_symbol000051.pdf4net_symbol00005
	{
		private float[] whitePoint;

		private float[] blackPoint;

		/// <summary>
		/// Defaults to 1 so gray maps linearly when no /Gamma entry is present; the dictionary
		/// lookup below also falls back to 1.
		/// </summary>
		private float gamma = 1f;

		private string deviceColorSpaceName;

		public pdf4net_symbol00010(string type) : this(type, null)
		{
		}

		public pdf4net_symbol00010(string type, global::pdf4net_symbol00006.pdf4net_symbol000051 colorSpaceObject) : base(type, colorSpaceObject)
		{
			global::pdf4net_symbol000011.pdf4net_symbol00004 colorSpaceArray = colorSpaceObject as global::pdf4net_symbol000011.pdf4net_symbol00004;
			deviceColorSpaceName = "/DeviceRGB";
			// Only an array with more than one element can carry parameters; a null object or any
			// other object type keeps the defaults set at the end.
			if (colorSpaceArray != null && colorSpaceArray.pdf4net_symbol00002().Count > 1)
			{
				global::pdf4net_symbol00004.pdf4net_symbol00004 parameters = colorSpaceArray.pdf4net_symbol00002().pdf4net_symbol00001(1) as global::pdf4net_symbol00004.pdf4net_symbol00004;
				// Element 1 may not be a dictionary itself; it is then tried as the other object
				// type, whose method supplies the dictionary.
				if (parameters == null)
				{
					global::pdf4net_symbol00006.pdf4net_symbol000051 parametersObject = colorSpaceArray.pdf4net_symbol00002().pdf4net_symbol00001(1) as global::pdf4net_symbol00006.pdf4net_symbol000051;
					if (parametersObject != null)
					{
						parameters = parametersObject.pdf4net_symbol00004();
					}
				}
				if (parameters != null)
				{
					global::pdf4net_symbol000011.pdf4net_symbol00004 whitePointArray = parameters.pdf4net_symbol00002()["/WhitePoint"] as global::pdf4net_symbol000011.pdf4net_symbol00004;
					if (whitePointArray != null)
					{
						whitePoint = whitePointArray.fdk();
					}
					global::pdf4net_symbol000011.pdf4net_symbol00004 blackPointArray = parameters.pdf4net_symbol00002()["/BlackPoint"] as global::pdf4net_symbol000011.pdf4net_symbol00004;
					if (blackPointArray != null)
					{
						blackPoint = blackPointArray.fdk();
					}
					gamma = parameters.pdf4net_symbol00002("/Gamma", 1f);
				}
			}
			// Defaults are applied after parsing so that a missing key and a missing dictionary
			// end up the same.
			if (whitePoint == null)
			{
				whitePoint = new float[3] { 0.9505f, 1f, 1.089f };
			}
			if (blackPoint == null)
			{
				blackPoint = new float[3];
			}
		}

		public override string pdf4net_symbol00001()
		{
			return deviceColorSpaceName;
		}

		/// <summary>
		/// Any input other than exactly one value returns black (0, 0, 0).
		/// </summary>
		public override global::pdf4net_symbol00006.pdf4net_symbol000061 pdf4net_symbol00003(float[] values)
		{
			global::pdf4net_symbol00006.pdf4net_symbol000061 result = new global::pdf4net_symbol00007.pdf4net_symbol000041(0f, 0f, 0f);
			if (values != null && values.Length == 1)
			{
				// Gray raised to the gamma scales the white point, so 1.0 with the default white point gives
				// XYZ (0.9505, 1, 1.089), which the matrix maps to about (1, 1, 1).
				double x = (double)whitePoint[0] * Math.Pow((double)values[0], (double)gamma);
				double y = (double)whitePoint[1] * Math.Pow((double)values[0], (double)gamma);
				double z = (double)whitePoint[2] * Math.Pow((double)values[0], (double)gamma);
				double[] rgb = new double[3]
				{
					x * 3.241 - y * 1.5374 - z * 0.4986,
					(0.0 - x) * 0.9692 + y * 1.876 - z * 0.0416,
					x * 0.0556 - y * 0.204 + z * 1.057
				};
				for (int i = 0; i < 3; i++)
				{
					// sRGB encoding: values up to 0.0031308 scale linearly by 12.92, and larger
					// ones use the 1/2.4 power curve, so 0.5 becomes about 0.735.
					rgb[i] = ((!(rgb[i] <= 0.0031308)) ? (1.055 * Math.Pow(rgb[i], 0.41666666666666667) - 0.055) : (12.92 * rgb[i]));
					// Out-of-gamut results from the matrix are clamped, with negatives set to 0
					// and anything above 1 set to 1.
					rgb[i] = ((rgb[i] > 1.0) ? 1.0 : ((!(rgb[i] < 0.0)) ? rgb[i] : 0.0));
				}
				result = new global::pdf4net_symbol00007.pdf4net_symbol000041((float)rgb[0], (float)rgb[1], (float)rgb[2]);
			}
			return result;
		}
	}
}
