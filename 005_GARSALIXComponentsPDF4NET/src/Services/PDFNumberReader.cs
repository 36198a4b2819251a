using System.ComponentModel;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Services {
	/// <summary>
	/// Provides static methods that read PDF primitive types from a binary data source. 
	/// </summary>
	/// <remarks>All numeric data values (int, uint, float) are stored in big-endian order, with the most-significant byte (MSB) stored first.</remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PDFNumberReader {

		/// <summary>
		/// Reads an unsigned 8-bit integer from the stream 
		/// </summary>
		/// <param name="stream">Input stream.</param>
		/// <returns>A 8-bit unsigned integer from the stream.</returns>
		public static int ReadByte(Stream stream) {
			// Returns -1 at end of stream, as Stream.ReadByte does.
			return stream.ReadByte();
		}

		////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>2.14 number (16-bit): 2 bits are integer, 14 bits are fraction.</summary>
		////////////////////////////////////////////////////////////////////////////////////////
		public static double ReadF2Dot14(Stream stream, byte[] buffer) {
			// The top two bits are a signed integer part from -2 to 1. The low 14 bits are the
			// fraction over 16384. For example, 0xC000 gives -2.0 and 0x7000 gives 1.75.
			ushort word = ReadUShort(stream, buffer);
			uint integer = (uint)(word >> 14);
			// Sign-extends the 2-bit integer part when its high bit is set.
			if ((integer & (1 << 1)) == 2)
				integer |= 0xFFFE;
			return (short)integer + (word & 0x3FFF) / 16384f;
		}
		
		/// <summary>
		/// Reads an unsigned 32-bit integer from the stream by using big-endian byte order. 
		/// </summary>
		/// <param name="stream">Input stream.</param>
		/// <param name="buffer">A byte array with 4-bytes elements used for buffering.</param>
		/// <returns>A 32-bit unsigned integer from the stream.</returns>
		public static uint ReadUInt(Stream stream, byte[] buffer) {
			return (uint)ReadInt(stream, buffer);
		}

		/// <summary>
		/// Reads a signed 32-bit integer from the stream by using big-endian byte order. 
		/// </summary>
		public static int ReadInt(Stream stream ,byte[] buffer){
			// The number of bytes read is not checked. A short read leaves stale bytes in the
			// buffer, and they are combined as if they had been read.
			int num1 = stream.Read(buffer, 0, 4);
			return (buffer[0] << 24) + (buffer[1] << 16) + (buffer[2] << 8) + buffer[3];
		}
		
		/// <summary>
		/// Reads an unsigned 24-bit integer from the stream by using big-endian byte order. 
		/// </summary>
		/// <param name="stream">Input stream.</param>
		/// <param name="buffer">A byte array with 3-bytes elements used for buffering.</param>
		/// <returns>A 24-bit unsigned integer from the stream.</returns>
		public static uint ReadUInt24(Stream stream, byte[] buffer){
			int num1 = stream.Read(buffer, 0, 3);
			return (((uint)buffer[0]) << 16) + (((uint)buffer[1]) << 8) + buffer[2];
		}

		///<summary>
		/// Reads a Fixed value from the stream by using big-endian byte order.
		/// </summary>
		/// <param name="stream">Input stream.</param>
		/// <param name="buffer">A byte array with 4-bytes elements used for buffering.</param>
		/// <returns>The 16.16 fixed-point value from the stream.</returns>
		public static double ReadFixed(Stream stream, byte[] buffer){
			// The value is read signed, so negative Fixed values keep their sign.
			// Passing through float also limits precision to about 24 bits.
			return ReadInt(stream, buffer) / 65536.0f;
		}
		
		/// <summary>
		/// Reads an unsigned 16-bit integer from the stream by using big-endian byte order. 
		/// </summary>
		/// <param name="stream">Input stream.</param>
		/// <param name="buffer">A byte array with 2-bytes elements used for buffering.</param>
		/// <returns>A 16-bit unsigned integer from the stream.</returns>
		public static ushort ReadUShort(Stream stream, byte[] buffer) {
			int num1 = stream.Read(buffer, 0, 2);
			// Big-endian: 0x12 followed by 0x34 gives 0x1234.
			return (ushort) ((buffer[0] << 8) + buffer[1]);
		}

		///<summary>
		/// Reads a 16-bit signed integer from the stream by using big-endian byte order. 
		/// </summary>
		/// <param name="stream">Input stream.</param>
		/// <param name="buffer">A byte array with 2-bytes elements used for buffering.</param>
		/// <returns>A 16-bit signed integer from the stream</returns>
		public static short ReadShort(Stream stream, byte[] buffer){
			// Reinterprets the bits, so 0xFFFF becomes -1.
			return (short) ReadUShort(stream , buffer);
		}
	}
}
