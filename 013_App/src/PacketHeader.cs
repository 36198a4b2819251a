/// <summary>
/// Mutable record of a 16-bit identifier, a 64-bit position and an int length.
/// </summary>
internal struct PacketHeader
{
	public ushort Identifier;

	public long Position;

	public int Length;
}
