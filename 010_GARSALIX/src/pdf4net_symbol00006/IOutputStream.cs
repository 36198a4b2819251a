/*
 * Minimal byte output contract with flushing and a readable position.
 */
namespace pdf4net_symbol00006
{
	internal interface IOutputStream
	{
		long Position { get; }
		
		void Flush();
		void WriteByte(int value);
		void Write(byte[] bytes);
		void Write(byte[] bytes, int start, int count);
	}
}
