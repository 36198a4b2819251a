/// <summary>
/// Integer size constants. Several share a value: Stride, Pitch and Span are all 16, and LowShift,
/// HighShift and Spread are all 7.
/// </summary>
internal static class BlockSizes
{
	public const int Margin = 2;

	public const int LowShift = 7;

	public const int HighShift = 7;

	public const int Stride = 16;

	public const int Padding = 5;

	public const int Groups = 4;

	public const int Spread = 7;

	public const int Pitch = 16;

	public const int Window = 32;

	public const int Chunk = 8;

	public const int Span = 16;

	public const int Pairs = 2;

	public const int Wide = 64;
}
