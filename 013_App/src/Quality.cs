/// <summary>
/// Lowest, Normal and Highest as 0 to 2, with Lowest as the default.
/// </summary>
internal enum Quality
{
	Lowest = 0,
	Normal = 1,
	Highest = 2
}
