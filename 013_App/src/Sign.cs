/// <summary>
/// Positive 1, Negative 2 and Neutral 3; the default 0 is unnamed.
/// </summary>
internal enum Sign
{
	Positive = 1,
	Negative = 2,
	Neutral = 3
}
