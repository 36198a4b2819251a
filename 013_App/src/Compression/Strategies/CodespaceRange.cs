namespace Compression.Strategies
{
	/// <summary>
	/// A CMap codespace range: codes of Length bytes from Low to High.
	/// </summary>
	internal class CodespaceRange
	{
		internal CodespaceRange(ushort length, ushort low, ushort high)
		{
			this.Length = length;
			this.Low = low;
			this.High = high;
		}

		internal ushort Length { get; set; }

		internal ushort Low { get; set; }

		internal ushort High { get; set; }
	}
}
