/// <summary>
/// Powers of two from 1 to 32, with no Flags attribute and no zero member.
/// </summary>
internal enum BandFlags
{
	Band1 = 1,
	Band2 = 2,
	Band4 = 4,
	Band8 = 8,
	Band16 = 16,
	Band32 = 32
}
