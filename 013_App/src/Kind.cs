/// <summary>
/// Six kinds numbered 1 to 6; the default 0 is unnamed.
/// </summary>
internal enum Kind
{
	Kind1 = 1,
	Kind2 = 2,
	Kind3 = 3,
	Kind4 = 4,
	Kind5 = 5,
	Kind6 = 6
}
