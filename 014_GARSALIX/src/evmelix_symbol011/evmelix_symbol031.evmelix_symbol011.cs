/*
 * Turns an array of color components into a color object chosen by the color space name in wk: the
 * RGB name uses three components, the CMYK name four and the gray name one, always taken from the
 * end of the array. If the name matches none of these, or too few components are given, an ao
 * built from three zeros is returned.
 */
using global::evmelix_symbol02;
using global::evmelix_symbol071;
using global::evmelix_symbol081;
namespace evmelix_symbol011
{
	class evmelix_symbol081 : global::evmelix_symbol081.evmelix_symbol011
	{
		#region (public) Constructor(s)

		public evmelix_symbol081(string type) : this(type, null)
		{
		}
		public evmelix_symbol081(string type, evmelix_symbol002.evmelix_symbol08 colorSpaceObject) : base(type, colorSpaceObject)
		{
		}
		#endregion
		public override global::evmelix_symbol05.evmelix_symbol081 evmelix_symbol02(double[] comps)
		{
			global::evmelix_symbol05.evmelix_symbol081 color;
			color = null;
			int j;
			j = comps.Length;
			if (this.wk == "/DeviceRGB" && j >= 3)
			{
				color = new ao(comps[j - 3], comps[j - 2], comps[j - 1]);
			}
			if (this.wk == "/DeviceCMYK" && j >= 4)
			{
				color = new global::evmelix_symbol04.evmelix_symbol06(comps[j - 4], comps[j - 3], comps[j - 2], comps[j - 1]);

			}
			if (this.wk == "/DeviceGray" && j >= 1)
			{
				color = new global::evmelix_symbol06.evmelix_symbol011(comps[j - 1]);
			}
			if (color == null)
			{
				color = new ao(0, 0, 0);
			}
			return color;
		}
	}
}
