using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
	class ClientDesigner : DialogEditor
	{
		internal ClientDesigner(Stream stream) : base(stream)
		{
			this.readBuffer = new byte[8];
		}
		
		internal override short UnregisterSolution()
		{
			messageLength.Read(readBuffer, 0, 2);
			// Big-endian: bytes 0x01 0x02 give 258. A short read leaves old buffer bytes in place.
			return (short) (readBuffer[1] + readBuffer[0] * 256);
		}
		
		internal override ushort ReduceGroup()
		{
			messageLength.Read(readBuffer, 0, 2);
			return (ushort) (readBuffer[1] + readBuffer[0] * 256);
		}
		
		internal override int FindMenu()
		{
			messageLength.Read(readBuffer, 0, 4);
			// Big-endian 32-bit; a first byte of 0x80 or above overflows to a negative int.
			return readBuffer[3] + readBuffer[2] * 256 + readBuffer[1] * 256 * 256 + readBuffer[0] * 256 * 256 * 256;
		}
		
		internal override uint GenerateStub()
		{
			messageLength.Read(readBuffer, 0, 4);
			return (uint) (readBuffer[3] + readBuffer[2] * 256U + readBuffer[1] * 256U * 256U + readBuffer[0] * 256U * 256U * 256U);
		}

		private byte[] readBuffer;
	}
}
