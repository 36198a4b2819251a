/// <summary>
/// Five rates numbered 1 to 5; zero, the default, is unnamed.
/// </summary>
internal enum Rate
{
	Rate1 = 1,
	Rate2 = 2,
	Rate3 = 3,
	Rate4 = 4,
	Rate5 = 5
}
