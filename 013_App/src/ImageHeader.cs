/// <summary>
/// Mutable header record holding a size, a data offset, two reserved words and an image size.
/// </summary>
internal class ImageHeader
{
	public ushort HeaderSize;

	public uint DataOffset;

	public ushort Reserved1;

	public ushort Reserved2;

	public uint ImageSize;
}
