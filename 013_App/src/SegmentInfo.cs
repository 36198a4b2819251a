/// <summary>
/// Holds a ComponentBuffer, an int count and a byte array, all mutable.
/// </summary>
internal struct SegmentInfo
{
	public ComponentBuffer Buffer;

	public int Count;

	public byte[] Data;
}
