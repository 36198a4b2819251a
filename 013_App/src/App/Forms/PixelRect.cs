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
		internal int Bottom;

		internal PixelRect(double left, double top, double right, double bottom)
		{
			this.Left = (int)Math.Floor(Math.Min(left, right));
			this.Top = (int)Math.Floor(Math.Min(top, bottom));
			this.Right = (int)Math.Ceiling(Math.Max(left, right));
			this.Bottom = (int)Math.Ceiling(Math.Max(top, bottom));
		}

		internal int Width
		{
			get { return this.Right - this.Left; }
		}

		internal int Height
		{
			get { return this.Bottom - this.Top; }
		}

		/// <summary>The intersection of two rectangles; empty (zero size) when they do not meet.</summary>
		internal static PixelRect Intersect(PixelRect a, PixelRect b)
		{
			PixelRect result = new PixelRect(Math.Max(a.Left, b.Left), Math.Max(a.Top, b.Top), Math.Min(a.Right, b.Right), Math.Min(a.Bottom, b.Bottom));
			if (result.Right < result.Left || result.Bottom < result.Top || Math.Max(a.Left, b.Left) > Math.Min(a.Right, b.Right) || Math.Max(a.Top, b.Top) > Math.Min(a.Bottom, b.Bottom))
			{
				result.Right = result.Left;
				result.Bottom = result.Top;
			}
			return result;
		}
	}
}
