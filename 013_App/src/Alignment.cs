/// <summary>
/// Alignment choice from 0 to 2, with AlignNone as the default value.
/// </summary>
internal enum Alignment
{
	AlignNone = 0,
	AlignOne = 1,
	AlignTwo = 2
}
