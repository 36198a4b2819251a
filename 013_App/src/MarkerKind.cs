/// <summary>
/// Marker kinds made of small codes and block-sized values, with Wide at 0x8000. Declaration order
/// differs from numeric order.
/// </summary>
internal enum MarkerKind
{
	Empty = 0,
	Start = 1,
	Middle = 2,
	Wide = 0x8000,
	Third = 3,
	Fourth = 4,
	Fifth = 5,
	Sixth = 6,
	Seventh = 7,
	Block256 = 0x100,
	Block512 = 512,
	Block768 = 768,
	Block1024 = 0x400,
	Block1025 = 1025,
	Block1026 = 1026,
	Block1027 = 1027,
	Block2048 = 2048,
	Block2049 = 2049
}
