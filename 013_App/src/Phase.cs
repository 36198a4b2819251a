/// <summary>
/// Three phases numbered 1 to 3; the default 0 is unnamed.
/// </summary>
internal enum Phase
{
	PhaseOne = 1,
	PhaseTwo = 2,
	PhaseThree = 3
}
