using System;

namespace App.Forms
{
	/// <summary>
	/// A device pixel rectangle: Left, Top, Right, Bottom (Right and Bottom
	/// exclusive), widened to whole pixels from the given coordinates.
	/// </summary>
	internal class PixelRect
	{
		internal int Left;
		internal int Top;
		internal int Right;
		internal int int_3;

		internal PixelRect(double left, double top, double right, double bottom)
		{
			this.Left = (int)Math.Floor(Math.Min(left, right));
			this.Top = (int)Math.Floor(Math.Min(top, bottom));
			this.Right = (int)Math.Ceiling(Math.Max(left, right));
			this.int_3 = (int)Math.Ceiling(Math.Max(top, bottom));
		}

		internal int Width
		{
			get { return this.Right - this.Left; }
		}

		internal int Height
		{
			get { return this.int_3 - this.Top; }
		}

		/// <summary>The intersection of two rectangles; empty (zero size) when they do not meet.</summary>
		internal static PixelRect smethod_0(PixelRect a, PixelRect b)
		{
			PixelRect result = new PixelRect(Math.Max(a.Left, b.Left), Math.Max(a.Top, b.Top), Math.Min(a.Right, b.Right), Math.Min(a.int_3, b.int_3));
			if (result.Right < result.Left || result.int_3 < result.Top || Math.Max(a.Left, b.Left) > Math.Min(a.Right, b.Right) || Math.Max(a.Top, b.Top) > Math.Min(a.int_3, b.int_3))
			{
				result.Right = result.Left;
				result.int_3 = result.Top;
			}
			return result;
		}
	}
}
