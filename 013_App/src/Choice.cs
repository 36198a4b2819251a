/// <summary>
/// No/yes choice where No is 0 and thus the default.
/// </summary>
internal enum Choice
{
	No = 0,
	Yes = 1
}
