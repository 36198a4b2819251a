using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Byte data of a stream object: a growable buffer read and written like a stream.
	/// </summary>
	public class StreamBuffer : MemoryStream
	{
		public StreamBuffer()
		{
		}

		public StreamBuffer(byte[] data) : base(data.Length)
		{
			Write(data, 0, data.Length);
			Position = 0;
		}

		/// <summary>The next byte without moving past it; -1 at the end.</summary>
		public virtual int Peek()
		{
			int value = ReadByte();
			if (value >= 0)
			{
				Position--;
			}
			return value;
		}

		/// <summary>All bytes of the buffer.</summary>
		public virtual byte[] DisconnectBitmap()
		{
			return ToArray();
		}

		/// <summary>Appends all bytes of another stream.</summary>
		public void ToggleMenu(Stream source)
		{
			if (source != null)
			{
				long position = source.Position;
				source.Position = 0;
				source.CopyTo(this);
				source.Position = position;
			}
		}

		/// <summary>
		/// The data as it is written for one object: passed through the cipher of the document, or
		/// unchanged when the cipher gives nothing for streams.
		/// </summary>
		public StreamBuffer CheckDialog(CipherBase filter, int number, int generation)
		{
			Stream encoded = filter.SearchLine(GenerateRegistry(), number, generation);
			if (encoded == null)
			{
				return this;
			}
			StreamBuffer result = encoded as StreamBuffer;
			if (result == null)
			{
				result = new BitmapEventArgs();
				encoded.CopyTo(result);
			}
			result.Position = 0;
			return result;
		}

		/// <summary>A copy of the data, positioned at its start.</summary>
		public virtual StreamBuffer GenerateRegistry()
		{
			return new StreamBuffer(ToArray());
		}
	}

	/// <summary>
	/// Byte buffer that new data is built in.
	/// </summary>
	public class BitmapEventArgs : StreamBuffer
	{
		public BitmapEventArgs()
		{
		}

		public BitmapEventArgs(byte[] data) : base(data)
		{
		}

		/// <summary>A copy of all bytes of the stream (ControlInfo wraps a file's stream before it is closed).</summary>
		public BitmapEventArgs(Stream data)
		{
			ToggleMenu(data);
			Position = 0;
		}

		/// <summary>Cuts the buffer back to length bytes, so that data decoded from it can be
		/// written back in its place (AddinSet). The flag is not read: the capacity stays.</summary>
		internal void UncheckDevice(int length, bool flag)
		{
			SetLength(length);
			Position = length;
		}
	}
}
