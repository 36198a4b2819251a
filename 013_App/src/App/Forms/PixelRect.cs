using System;

namespace App.Forms
{
	/// <summary>
	/// A device pixel rectangle: int_0 left, int_1 top, int_2 right, int_3 bottom (right and bottom
	/// exclusive), widened to whole pixels from the given coordinates.
	/// </summary>
	internal class PixelRect
	{
		internal int int_0;
		internal int int_1;
		internal int int_2;
		internal int int_3;

		internal PixelRect(double left, double top, double right, double bottom)
		{
			this.int_0 = (int)Math.Floor(Math.Min(left, right));
			this.int_1 = (int)Math.Floor(Math.Min(top, bottom));
			this.int_2 = (int)Math.Ceiling(Math.Max(left, right));
			this.int_3 = (int)Math.Ceiling(Math.Max(top, bottom));
		}

		internal int Width
		{
			get { return this.int_2 - this.int_0; }
		}

		internal int Height
		{
			get { return this.int_3 - this.int_1; }
		}

		/// <summary>The intersection of two rectangles; empty (zero size) when they do not meet.</summary>
		internal static PixelRect smethod_0(PixelRect a, PixelRect b)
		{
			PixelRect result = new PixelRect(Math.Max(a.int_0, b.int_0), Math.Max(a.int_1, b.int_1), Math.Min(a.int_2, b.int_2), Math.Min(a.int_3, b.int_3));
			if (result.int_2 < result.int_0 || result.int_3 < result.int_1 || Math.Max(a.int_0, b.int_0) > Math.Min(a.int_2, b.int_2) || Math.Max(a.int_1, b.int_1) > Math.Min(a.int_3, b.int_3))
			{
				result.int_2 = result.int_0;
				result.int_3 = result.int_1;
			}
			return result;
		}
	}
}
