/// <summary>
/// Mutable width and height pair, whose default value is 0 by 0.
/// </summary>
internal struct Dimensions
{
	public int Width;

	public int Height;
}
