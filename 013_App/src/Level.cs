/// <summary>
/// Levels 0 to 2, with Zero as the default.
/// </summary>
internal enum Level
{
	Zero = 0,
	One = 1,
	Two = 2
}
