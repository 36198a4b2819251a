using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Reader of the binary numbers of an image or font file over its stream. The subclasses give
	/// the byte order: LittleEndianNumberReader reads least significant byte first (GIF, PFM and "II" TIFF
	/// files), BigEndianNumberReader most significant byte first (PNG and "MM" TIFF files).
	/// </summary>
	internal abstract class BinaryNumberReader
	{
		private Stream stream;

		protected BinaryNumberReader(Stream stream)
		{
			this.stream = stream;
		}

		/// <summary>The underlying stream.</summary>
		internal Stream DeleteDomain
		{
			get { return stream; }
		}

		/// <summary>The next byte, or -1 at the end of the stream.</summary>
		internal int BuildFile()
		{
			return stream.ReadByte();
		}

		/// <summary>The next count bytes (fewer at the end of the stream).</summary>
		internal byte[] DeployEditor(int count)
		{
			byte[] bytes = new byte[count];
			int read = 0;
			while (read < count)
			{
				int n = stream.Read(bytes, read, count - read);
				if (n <= 0)
					break;
				read += n;
			}
			return bytes;
		}

		/// <summary>Two bytes as an unsigned number.</summary>
		internal ushort RebuildToolbar()
		{
			return (ushort)ReadNumber(2);
		}

		/// <summary>Two bytes as a signed number.</summary>
		internal short SearchFile()
		{
			return (short)ReadNumber(2);
		}

		/// <summary>Four bytes as an unsigned number.</summary>
		internal uint ToggleAssistant()
		{
			return ReadNumber(4);
		}

		/// <summary>Four bytes as a signed number.</summary>
		internal int ToggleDialog()
		{
			return (int)ReadNumber(4);
		}

		private uint ReadNumber(int count)
		{
			byte[] bytes = DeployEditor(count);
			uint value = 0;
			for (int i = 0; i < count; i++)
				value |= (uint)bytes[i] << (8 * (MostSignificantFirst ? count - 1 - i : i));
			return value;
		}

		/// <summary>Whether the first byte read is the most significant one.</summary>
		protected abstract bool MostSignificantFirst { get; }
	}

	/// <summary>Reader of numbers stored least significant byte first.</summary>
	internal class LittleEndianNumberReader : BinaryNumberReader
	{
		internal LittleEndianNumberReader(Stream stream) : base(stream)
		{
		}

		protected override bool MostSignificantFirst
		{
			get { return false; }
		}
	}

	/// <summary>Reader of numbers stored most significant byte first.</summary>
	internal class BigEndianNumberReader : BinaryNumberReader
	{
		internal BigEndianNumberReader(Stream stream) : base(stream)
		{
		}

		protected override bool MostSignificantFirst
		{
			get { return true; }
		}
	}
}
