/*
 * A colour given as an index into an IndexedColorSpace. Conversion to a GDI+ Color or to bytes
 * looks up the base colour for that index through GetColorFromComponents and delegates to it.
 */
using ColorSpaces;
using System.Drawing;
using System.Globalization;

namespace ColorCore
{
	internal class IndexedColor : ColorSpace
	{
		private IndexedColorSpace indexedColorSpace;

		private int colorIndex;

		public int ColorIndex
		{
			get
			{
				return colorIndex;
			}
			set
			{
				// Accepts only 0 through MaxColorIndex inclusive. Anything else throws
				// ArgumentOutOfRangeException and leaves the old index unchanged.
				if (value >= 0)
				{
					if (value <= indexedColorSpace.MaxColorIndex)
					{
						colorIndex = value;
						return;
					}
				}
				throw new System.ArgumentOutOfRangeException("ColorIndex", value, "ColorIndex cannot be less than zero or greater than the number of samples in the base colorspace.");
			}
		}

		public IndexedColor(IndexedColorSpace colorSpace)
		{
			indexedColorSpace = colorSpace;
		}

		public IndexedColor(int index, IndexedColorSpace colorSpace)
			:this(colorSpace)
		{
			// Assigns the field directly, so no range check runs here.
			colorIndex = index;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:0.######}", colorIndex);
		}

		public override Color ToColor(double alpha)
		{
			return indexedColorSpace.GetColorFromComponents(new double[] { colorIndex }).ToColor(alpha);
		}

		internal override void WriteBytes(byte[] buffer, int offset)
		{
			indexedColorSpace.GetColorFromComponents(new double[] { colorIndex }).WriteBytes(buffer, offset);
		}

		/// <summary>
		/// Assigns through the ColorIndex setter, so the copy's index is checked against
		/// MaxColorIndex.
		/// </summary>
		internal override ColorSpace Clone()
		{
			return new IndexedColor(indexedColorSpace)
			{
				ColorIndex = colorIndex
			};
		}
	}
}
