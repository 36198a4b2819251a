/*
 * Builds a color space from the dictionary in element 1 of a color space array, or from a stream's
 * dictionary there. It reads WhitePoint, BlackPoint, Gamma and Matrix and fills defaults for any
 * that are absent. evmelix_symbol02 turns three components into an ao by applying gamma, then the
 * Matrix to reach XYZ, then a fixed XYZ-to-linear-sRGB matrix and the sRGB transfer curve, and
 * finally clamping. DeviceColorSpace always reports /DeviceRGB.
 */
using System;

namespace evmelix_symbol061
{
	class evmelix_symbol01 : global::evmelix_symbol081.evmelix_symbol011
	{
		private double[] whitePoint;
		private double[] blackPoint;
		private double[] gamma;
		private double[] evmelix_symbol03;
		private string deviceColorSpace;
		#region (public) Constructor(s)
		public evmelix_symbol01(string type) : this(type, null)
		{
		}
public evmelix_symbol01(string type, global::evmelix_symbol002.evmelix_symbol08 colorSpaceObject) : base(type, colorSpaceObject)
{
	global::evmelix_symbol011.ah colorSpace;
	colorSpace = colorSpaceObject as global::evmelix_symbol011.ah;
	deviceColorSpace = "/DeviceRGB";
	if (colorSpace != null && colorSpace.Length > 1)
	{
		global::evmelix_symbol05.aj dict;
		dict = colorSpace[1] as global::evmelix_symbol05.aj;
		if (dict == null)
		{
			global::evmelix_symbol02.ai strm;
			strm = colorSpace[1] as global::evmelix_symbol02.ai;
			if (strm != null)
			{
				dict = strm.Dictionary;
			}
		}
		if (dict != null)
		{
			global::evmelix_symbol011.ah whitePoint;
			global::evmelix_symbol011.ah arr;
			whitePoint = dict["/WhitePoint"] as global::evmelix_symbol011.ah;
			if (whitePoint != null)
			{
				this.whitePoint = whitePoint.evmelix_symbol06();
			}
			arr = dict["/BlackPoint"] as global::evmelix_symbol011.ah;
			if (arr != null)
			{
				this.blackPoint = arr.evmelix_symbol06();
			}
			arr = dict["/Gamma"] as global::evmelix_symbol011.ah;
			if (arr != null)
			{
				this.gamma = arr.evmelix_symbol06();
			}
			arr = dict["/Matrix"] as global::evmelix_symbol011.ah;
			if (arr != null)
			{
				this.evmelix_symbol03 = arr.evmelix_symbol06();
			}
		}
	}
	if (this.whitePoint == null)
	{
		this.whitePoint = new double[] {0.9505000114440918, 1.000, 1.0889999866485596};
	}
	if (this.blackPoint == null)
	{
		double[] dummy;
		int i;
		dummy = new double[3];
		for (i = 0; i < dummy.Length; i = i + 1)
		{
			dummy[i] = 0.0;
		}
		this.blackPoint = dummy;
	}
	if (this.gamma == null)
	{
		this.gamma = new double[] {1.0, 1.0, 1.0};
	}
	if (this.evmelix_symbol03 == null)
	{
		// The identity 3×3 matrix is stored in nine entries. The conversion reads it column-wise,
		// so entries 0, 3 and 6 form the X row.
		this.evmelix_symbol03 = new double[] {1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 1.0};
	}
}
#endregion
#region (public) Properties

		public override string DeviceColorSpace
		{
			get
			{
				return this.deviceColorSpace;
			}
		}
#endregion
#region (public) Method(s)
public override global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02(double[] v)
{
	global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol06;
	evmelix_symbol06 = new global::evmelix_symbol071.ao(0.0, 0.0, 0.0);
	// Any input that is null or not exactly three values gives the ao built from zeros. The stored
	// Gamma needs at least three entries and Matrix at least nine, or indexing throws.
	if (v != null && v.Length == 3)
	{
		int j;
		for (j = 0; j < v.Length; j = j + 1)
		{
			// Overwrites the caller's array: each value is rounded to 8 bits, raised to its gamma
			// and rounded again. For example, 0.5 → 128 → 128/255 ≈ 0.502 with gamma 1.
			v[j] = (int)(255.0 * v[j] + 0.5);
			v[j] = ((int)(255.0 * Math.Pow(v[j] / 255.0, this.gamma[j]) + 0.5) / 255.0);
		}
		double X;
		double Y;
		X = this.evmelix_symbol03[0] * v[0] + this.evmelix_symbol03[3] * v[1] + this.evmelix_symbol03[6] * v[2];
		Y = this.evmelix_symbol03[1] * v[0] + this.evmelix_symbol03[4] * v[1] + this.evmelix_symbol03[7] * v[2];
		double Z;
		double[] t;
		Z = this.evmelix_symbol03[2] * v[0] + this.evmelix_symbol03[5] * v[1] + this.evmelix_symbol03[8] * v[2];
		t = new double[3];
		t[0] = X * 3.240479 - Y * 1.53715 - Z * 0.498535;
		t[1] = -X * 0.969256 + Y * 1.875992 + Z * 0.041556;
		t[2] = X * 0.055648 - Y * 0.204043 + Z * 1.057311;
		for (int k = 0; k < 3; k++)
		{
			// sRGB encoding: small values scale linearly (0.002 → 0.02584), larger ones use the
			// 1/2.4 power, and results outside 0–1 are clamped.
			t[k] = t[k] <= 0.0031308 ? 12.92 * t[k] : 1.055 * Math.Pow(t[k], 1.0 / 2.4) - 0.055;
			t[k] = t[k] > 1.0 ? 1.0 : t[k] < 0.0 ? 0.0 : t[k];
		}
		 
		evmelix_symbol06 = new global::evmelix_symbol071.ao((float)t[0], (float)t[1], (float)t[2]);
	}
	return evmelix_symbol06;
}
#endregion
	}
}
