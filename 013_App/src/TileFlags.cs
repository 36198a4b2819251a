/// <summary>
/// Values 1, 2 and 4, without the Flags attribute.
/// </summary>
internal enum TileFlags
{
	Tile1 = 1,
	Tile2 = 2,
	Tile4 = 4
}
