/// <summary>
/// Two versions, 1 and 14; the zero default is unnamed.
/// </summary>
internal enum Version
{
	Version1 = 1,
	Version14 = 14
}
