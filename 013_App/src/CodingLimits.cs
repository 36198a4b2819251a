/// <summary>
/// Shared integer and compression constants. The two Compression2 constants bind to that enum's
/// None and Fast members, so they change with it. MaxSegmentLength is 65500, ByteMask is 255 and
/// HalfRange is 128, while DefaultLevels, MaxLevels and RateLevels are all 10.
/// </summary>
internal static class CodingLimits
{
	public const int ByteSize = 8;

	public const int BlockLimit = 64;

	public const int SmallStep = 4;

	public const int TileStep = 4;

	public const int WordSize = 16;

	public const int MinStep = 4;

	public const int DefaultLevels = 10;

	public const int MaxLevels = 10;

	public const int ShiftBits = 4;

	public const int RateLevels = 10;

	public const int PrecisionBits = 8;

	public const Compression2 NoCompression = Compression2.None;

	public const Compression2 FastCompression = Compression2.Fast;

	public const int MaxSegmentLength = 65500;

	public const int ByteMask = 255;

	public const int HalfRange = 128;

	public const int Zero = 0;

	public const int One = 1;

	public const int Two = 2;

	public const int Three = 3;

	public const int DefaultDepth = 8;
}
