/// <summary>
/// Three levels: None 0, Fast 1, Best 2, referenced by CodingLimits.
/// </summary>
internal enum Compression2
{
	None = 0,
	Fast = 1,
	Best = 2
}
