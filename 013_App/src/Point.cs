/// <summary>
/// Mutable integer X and Y pair, defaulting to the origin.
/// </summary>
internal struct Point
{
	public int X;

	public int Y;
}
