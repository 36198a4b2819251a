/// <summary>
/// Block stream addressed by offset. Reads and writes return a uint count, alongside seek, flush,
/// position and end checks.
/// </summary>
internal interface IJ2kStream
{
	uint ReadBlock(byte[] buffer, long offset, uint count);

	uint WriteBlock(byte[] buffer, long offset, uint count);

	long SeekTo(long offset);

	bool HasOffset(long offset);

	void Flush();

	ulong GetPosition();

	bool AtEnd();
}
