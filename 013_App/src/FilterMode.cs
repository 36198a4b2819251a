/// <summary>
/// Filter modes 0, 3 and 4, plus Packed at 33024, which is 0x8100.
/// </summary>
internal enum FilterMode
{
	None = 0,
	Three = 3,
	Four = 4,
	Packed = 33024
}
