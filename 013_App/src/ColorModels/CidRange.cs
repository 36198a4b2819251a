using System;
using CMapMapping;

namespace ColorModels
{
	/// <summary>
	/// One range of a CMap: codes Low..High map from Offset on, in the way Type tells.
	/// </summary>
	internal class CidRange
	{
		internal static readonly Comparison<CidRange> CompareByLow = (a, b) => a.Low.CompareTo(b.Low);

		internal CidRange()
		{
		}

		internal CidRange(ushort low, ushort extent, CodeKind type, ushort offset)
		{
			this.Low = low;
			this.Extent = extent;
			this.Type = type;
			this.Offset = offset;
		}

		internal ushort Low { get; set; }

		internal ushort Extent { get; set; }

		internal CodeKind Type { get; set; }

		internal ushort Offset { get; set; }

		internal int High
		{
			get { return this.Low + this.Extent; }
		}
	}
}
