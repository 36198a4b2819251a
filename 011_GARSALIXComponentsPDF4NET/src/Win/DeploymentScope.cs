/*
 * Immutable holder of eight byte values that are set once through the constructor and read through
 * read-only properties; apart from TotalRows, each property returns one stored field unchanged.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class DeploymentScope
	{
		private byte bcCode4;
		private byte col;
		private byte row;
		private byte width;
		private byte height;
		private byte lineWidth;
		private byte dashesLength;
		private byte param;
		public DeploymentScope(byte barcode4, byte column, byte row, byte width, byte height, byte linewidth, byte dashesLength, byte param)
		{
			this.bcCode4 = column;
			this.col = barcode4;
			this.row = row;
			this.width = width;
			this.height = height;
			this.lineWidth = linewidth;
			this.dashesLength = dashesLength;
			this.param = param;
		}
		public byte BarCode4
		{
			get
			{
				return bcCode4;
			}
		}
		public byte Col
		{
			get
			{
				return col;
			}
		}
		public byte TotalRows
		{
			get
			{
				// Byte arithmetic wraps modulo 256: with bcCode4 3, col 4 and row 2 the result is
				// 10, while row 20 gives 12 - 20 = -8, stored as 248.
				return (byte)(bcCode4 * col - row);
			}
		}
		public byte SourceRow
		{
			get
			{
				return row;
			}
		}
		public byte TotalColumns
		{
			get
			{
				return width;
			}
		}
		public byte Param
		{
			get
			{
				return height;
			}
		}
		public byte LineWidth
		{
			get
			{
				return lineWidth;
			}
		}
		public byte DashesLength
		{
			get
			{
				return dashesLength;
			}
		}
		public byte MapParam
		{
			get
			{
				return param;
			}
		}
    }
}
