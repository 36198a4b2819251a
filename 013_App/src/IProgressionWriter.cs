/// <summary>
/// Sets a progression order, then writes a three-level packet array and reports success.
/// </summary>
internal interface IProgressionWriter
{
	void SetOrder(ProgressionOrder2 order);

	bool WritePackets(byte[][][] packets);
}
