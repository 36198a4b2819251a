/*
 * A grid of signed bytes stored as one array per row, indexed [y][x], while the accessors take x
 * first. In the display string, 0 and 1 cells show as digits and every other value shows as blank.
 */
using System.Text;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal sealed class ByteMatrix
	{
		private sbyte[][] bytes;
		private int width;
		private int height;
		internal ByteMatrix(int width, int height)
		{
			this.bytes = new sbyte[height][];
			for (int i = 0; i < height; i++)
			{
				this.bytes[i] = new sbyte[width];
			}
			this.width = width;
			this.height = height;
		}
		internal int GetHeight()
		{
			return this.height;
		}
		internal int GetWidth()
		{
			return this.width;
		}
		internal sbyte Get(int x, int y)
		{
			return this.bytes[y][x];
		}
		internal sbyte[][] GetArray()
		{
			return this.bytes;
		}
		internal void Set(int x, int y, sbyte value)
		{
			this.bytes[y][x] = value;
		}
		internal void Set(int x, int y, int value)
		{
			// Narrows to sbyte, so values outside -128 to 127 wrap.
			this.bytes[y][x] = (sbyte)value;
		}
		internal void Clear(sbyte value)
		{
			for (int i = 0; i < this.height; i++)
			{
				for (int j = 0; j < this.width; j++)
				{
					this.bytes[i][j] = value;
				}
			}
		}
		public string ToDisplayString()
		{
			StringBuilder stringBuilder = new StringBuilder(2 * this.width * this.height + 2);
			for (int i = 0; i < this.height; i++)
			{
				for (int j = 0; j < this.width; j++)
				{
					switch (this.bytes[i][j])
					{
					case 0:
						stringBuilder.Append(" 0");
						break;
					case 1:
						stringBuilder.Append(" 1");
						break;
					default:
						stringBuilder.Append("  ");
						break;
					}
				}
				stringBuilder.Append('\n');
			}
			return stringBuilder.ToString();
		}
	}
}
