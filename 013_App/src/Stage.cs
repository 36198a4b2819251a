/// <summary>
/// Five stages numbered 1 to 5; the default 0 has no name.
/// </summary>
internal enum Stage
{
	Stage1 = 1,
	Stage2 = 2,
	Stage3 = 3,
	Stage4 = 4,
	Stage5 = 5
}
