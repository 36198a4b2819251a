/// <summary>
/// Byte-backed model with Grayscale 1 and Color 2; zero has no name.
/// </summary>
internal enum ColorModel : byte
{
	Grayscale = 1,
	Color = 2
}
