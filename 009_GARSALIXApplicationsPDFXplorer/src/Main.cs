/*
 * Reads raw bytes and fixed-size integers from a wrapped Stream. StreamReaderBase holds the stream
 * and reads byte arrays from it directly, while its integer methods return values from
 * QueueHelper.SearchFile without touching the stream. LittleEndianStreamReader overrides those
 * methods to pull bytes into a reusable buffer through FillBuffer and combine them with factors
 * also supplied by QueueHelper.SearchFile.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class StreamReaderBase
	{
		/// <summary>
		/// Shared with subclasses, which call Read on it directly rather than going through
		/// ReadByte.
		/// </summary>
		protected Stream stream;

		internal StreamReaderBase(Stream stream)
		{
			this.stream = stream;
		}

		internal Stream BaseStream
		{
			get
			{
				return this.stream;
			}
		}

		internal virtual int ReadByte()
		{
			return this.stream.ReadByte();
		}

		internal byte[] ReadBytes(int count)
		{
			byte[] array = new byte[count];
			int num = this.stream.Read(array, QueueHelper.SearchFile(1673913), array.Length);
			// Returns null instead of an array, depending on how the number of bytes read compares
			// with a looked-up threshold.
			if ((num > QueueHelper.SearchFile(1673917) ? 1 : 0) == QueueHelper.SearchFile(1673921))
			{
				return null;
			}
			// Depending on whether the read matched the requested count, the result is replaced by
			// an array holding only the num bytes actually read.
			if ((num == count ? 1 : 0) == QueueHelper.SearchFile(1673925))
			{
				byte[] array2 = new byte[num];
				Buffer.BlockCopy(array, QueueHelper.SearchFile(1673929), array2, QueueHelper.SearchFile(1673933), num);
				array = array2;
			}
			return array;
		}

		internal virtual short ReadInt16()
		{
			// The base integer readers consume nothing from the stream, so only the subclass
			// overrides advance it.
			return (short)QueueHelper.SearchFile(1673937);
		}

		internal virtual ushort ReadUInt16()
		{
			return (ushort)QueueHelper.SearchFile(1673941);
		}

		internal virtual int ReadInt32()
		{
			return QueueHelper.SearchFile(1673945);
		}

		internal virtual uint ReadUInt32()
		{
			return (uint)QueueHelper.SearchFile(1673949);
		}
	}

	internal class LittleEndianStreamReader : StreamReaderBase
	{
		/// <summary>
		/// Scratch space reused by every integer read, so each call overwrites what the previous
		/// one left.
		/// </summary>
		private byte[] buffer;

		internal LittleEndianStreamReader(Stream stream) : base(stream)
		{
			this.buffer = new byte[QueueHelper.SearchFile(1674089)];
		}

		private void FillBuffer(int offset, int count)
		{
			int total = 0;
			// Loops because one Stream.Read may return fewer bytes than requested. A return of
			// zero or less means the stream ended early, which is raised as EndOfStreamException.
			while (total < count)
			{
				int read = this.stream.Read(this.buffer, offset + total, count - total);
				if (read <= 0)
				{
					throw new EndOfStreamException();
				}
				total += read;
			}
		}

		internal override short ReadInt16()
		{
			// The requested bytes are read in full before they are combined into the result.
			this.FillBuffer(QueueHelper.SearchFile(1673953), QueueHelper.SearchFile(1673957));
			return (short)((int)this.buffer[QueueHelper.SearchFile(1673961)] + (int)this.buffer[QueueHelper.SearchFile(1673965)] * QueueHelper.SearchFile(1673969));
		}

		internal override ushort ReadUInt16()
		{
			this.FillBuffer(QueueHelper.SearchFile(1673973), QueueHelper.SearchFile(1673977));
			return (ushort)((int)this.buffer[QueueHelper.SearchFile(1673981)] + (int)this.buffer[QueueHelper.SearchFile(1673985)] * QueueHelper.SearchFile(1673989));
		}

		internal override int ReadInt32()
		{
			this.FillBuffer(QueueHelper.SearchFile(1673993), QueueHelper.SearchFile(1673997));
			// Each buffered byte is weighted by a product of looked-up factors, with one more
			// factor for each later byte, and the terms are summed in int arithmetic.
			return (int)this.buffer[QueueHelper.SearchFile(1674001)] + (int)this.buffer[QueueHelper.SearchFile(1674005)] * QueueHelper.SearchFile(1674009) + (int)this.buffer[QueueHelper.SearchFile(1674013)] * QueueHelper.SearchFile(1674017) * QueueHelper.SearchFile(1674021) + (int)this.buffer[QueueHelper.SearchFile(1674025)] * QueueHelper.SearchFile(1674029) * QueueHelper.SearchFile(1674033) * QueueHelper.SearchFile(1674037);
		}

		internal override uint ReadUInt32()
		{
			this.FillBuffer(QueueHelper.SearchFile(1674041), QueueHelper.SearchFile(1674045));
			// Same weighted sum as ReadInt32, computed as int and then cast to uint.
			return (uint)((int)this.buffer[QueueHelper.SearchFile(1674049)] + (int)this.buffer[QueueHelper.SearchFile(1674053)] * QueueHelper.SearchFile(1674057) + (int)this.buffer[QueueHelper.SearchFile(1674061)] * QueueHelper.SearchFile(1674065) * QueueHelper.SearchFile(1674069) + (int)this.buffer[QueueHelper.SearchFile(1674073)] * QueueHelper.SearchFile(1674077) * QueueHelper.SearchFile(1674081) * QueueHelper.SearchFile(1674085));
		}
	}
}
