namespace GARSALIX.Components.PDF4NET.Services
{
	using System.ComponentModel;
	using System.IO;

	/// <exclude />
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PDFNumberReader
	{
		#region constructors

		/// <summary>
		/// Initializes a new instance of the PDFNumberReader class.
		/// </summary>
		public PDFNumberReader()
		{
		}

		#endregion

		/// <summary>
		/// Read a single byte from the stream.
		/// </summary>
		/// <param name="stream">The stream to read it from.</param>
		/// <returns>A byte.</returns>
		public static int ReadByte(Stream stream)
		{
			// Returns -1 at end of stream instead of throwing.
			return stream.ReadByte();
		}

		/// <summary>
		/// Read a 2.14 signed fixed number from the stream.
		/// </summary>
		/// <param name="stream">The stream to read it from.</param>
		/// <param name="buffer">The buffer to convert to number.</param>
		/// <returns>A signed fixed number.</returns>
		/// <remarks>The value is always between -2.0 and +1.9999. This is the short frac type.</remarks>
		public static double ReadF2Dot14(Stream stream, byte[] buffer)
		{
			// The top two bits are the signed integer part and the low 14 bits the fraction.
			ushort val = ReadUShort(stream, buffer);
			ushort val2 = (ushort)(val >> 14);
			if ((val2 & (ushort)2) == (ushort)2)
			{
				// Bit 1 of the two-bit integer part is its sign; filling the upper bits
				// sign-extends, so 0b11 becomes -1.
				val2 = (ushort)(val2 | 0xfffe);
			}
			// Example: 0x7000 gives 1 + 0x3000/16384 = 1.75; 0xC000 gives -1.0.
			return ((short)val2) + ((float)(val & 0x3fff) / 16384f);

		}

		/// <summary>
		/// Read a unsigned integer from the stream.
		/// </summary>
		/// <param name="stream">The stream to read it from.</param>
		/// <param name="buffer">The buffer to convert to number.</param>
		/// <returns>A unsigned integer.</returns>
		public static uint ReadUInt(Stream stream, byte[] buffer)
		{
			return (uint)ReadInt(stream, buffer);
		}

		/// <summary>
		/// Read a signed integer from the stream.
		/// </summary>
		/// <param name="stream">The stream to read it from.</param>
		/// <param name="buffer">The buffer to convert to number.</param>
		/// <returns>A signed integer.</returns>
		public static int ReadInt(Stream stream, byte[] buffer)
		{
			// The count read is not checked; a short read leaves earlier bytes in the buffer and
			// they enter the result. The buffer needs at least 4 bytes.
			int amountRead = stream.Read(buffer, 0, 4);
			// Big-endian: the first byte is the most significant. A lead byte of 0x80 or more
			// gives a negative int.
			return (buffer[0] << 24)
					+ (buffer[1] << 16)
					+ (buffer[2] << 8)
					+ buffer[3];
		}

		/// <summary>
		/// Read a 24-bit unsigned integer from the stream.
		/// </summary>
		/// <param name="stream">The stream to read it from.</param>
		/// <param name="buffer">The buffer to convert to number.</param>
		/// <returns>A 24-bit unsigned integer.</returns>
		public static uint ReadUInt24(Stream stream, byte[] buffer)
		{
			// Buffer needs at least 3 bytes; same unchecked read as ReadInt.
			int amountRead = stream.Read(buffer, 0, 3);
			return ((uint)buffer[0] << 16)
					+ ((uint)buffer[1] << 8)
					+ (uint)buffer[2];
		}

		/// <summary>
		/// Read a 32-bit fixed-point number (16.16) from the stream.
		/// </summary>
		/// <param name="stream">The stream to read it from.</param>
		/// <param name="buffer">The buffer to convert to number.</param>
		/// <returns>A fixed number.</returns>
		public static double ReadFixed(Stream stream, byte[] buffer)
		{
			// Read as signed, so a negative fixed value keeps its sign;
			// 0x00018000 gives 1.5. Dividing in double keeps full precision.
			return (double)ReadInt(stream, buffer) / 65536.0;
		}

		/// <summary>
		/// Read unsigned short from the stream.
		/// </summary>
		/// <param name="stream">The stream to read it from.</param>
		/// <param name="buffer">The buffer to convert to number.</param>
		/// <returns>An unsigned short.</returns>
		public static ushort ReadUShort(Stream stream, byte[] buffer)
		{
			// The Read result is ignored; at end of stream the buffer keeps old bytes.
			stream.Read(buffer, 0, 2);
			return (ushort)((buffer[0] << 8)
					+ buffer[1]);
		}

		/// <summary>
		/// Read signed short from the stream.
		/// </summary>
		/// <param name="stream">The stream to read it from.</param>
		/// <param name="buffer">The buffer to convert to number.</param>
		/// <returns>A signed short.</returns>
		public static short ReadShort(Stream stream, byte[] buffer)
		{
			// The bits are reinterpreted, so 0xFFFF returns -1.
			return (short)ReadUShort(stream, buffer);
		}
	}
}
