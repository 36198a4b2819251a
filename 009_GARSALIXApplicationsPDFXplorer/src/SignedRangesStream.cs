/*
 * Presents selected byte ranges of a base stream as one read-only sequence. The ranges array is
 * read in groups: each group's start entry plus the following entry gives the end position of that
 * range. Read serves bytes from the current range and may continue into the next one.
 * DetachSolution rewinds to the first range. AllocateStub copies two ranges into a single array.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	class SignedRangesStream : Stream
	{
		// fields
		private Stream baseStream;
		private long[] ranges;
		private int rangeIndex;

		// constructors
		internal SignedRangesStream(Stream stream, long[] byteRanges)
		{
			if (byteRanges == null)
			{
				throw new ArgumentNullException(DeploymentProvider.FindCondition(33128));
			}

			// The array length is compared against a constant, and the result is compared with a
			// boolean flag before the throw.
			if ((byteRanges.Length == FileStream.ProcessOutline(25305)) == (FileStream.ProcessOutline(25309) != 0))
			{
				throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(33187));
			}

			this.baseStream = stream;
			this.ranges = byteRanges;
			rangeIndex = FileStream.ProcessOutline(25313);

			// Construction moves the caller's stream to the first range start immediately.
			stream.Position = byteRanges[rangeIndex];
		}

		// internal methods
		internal void DetachSolution()
		{
			rangeIndex = FileStream.ProcessOutline(25185);
			// Resets both the range index and the base stream position, so reading restarts at the
			// first range.
			baseStream.Position = ranges[rangeIndex];
		}

		// public properties
		public override long Length
		{
			get { return ranges[FileStream.ProcessOutline(25189)] + ranges[FileStream.ProcessOutline(25193)]; }
		}

		public override bool CanRead
		{
			get { return FileStream.ProcessOutline(25197) != 0; }
		}

		public override bool CanSeek
		{
			get { return FileStream.ProcessOutline(25201) != 0; }
		}

		public override bool CanWrite
		{
			get { return FileStream.ProcessOutline(25205) != 0; }
		}

		public override long Position
		{
			get { return FileStream.ProcessOutline(25209); }
			// Assigning Position has no effect. The base stream is moved only by the constructor,
			// DetachSolution, Read and AllocateStub.
			set { }
		}

		// public methods
		public override int Read(byte[] buffer, int offset, int count)
		{
			if ((rangeIndex < ranges.Length / FileStream.ProcessOutline(25213)) == (FileStream.ProcessOutline(25217) != 0))
			{
				return FileStream.ProcessOutline(25221);
			}

			// End of the current range: its start entry plus the entry paired with it.
			long end = ranges[FileStream.ProcessOutline(25225) * rangeIndex] + ranges[FileStream.ProcessOutline(25229) * rangeIndex + FileStream.ProcessOutline(25233)];
			int read = (int) Math.Min(end - baseStream.Position, count);

			baseStream.Read(buffer, offset, read);
			offset = offset + read;

			int totalExtracted = read;

			// A short read moves on to the next range, repositions the base stream there, and
			// fills the rest of the request in the same call. For example, if the current range
			// ends 30 bytes past the position and count is 50, 30 bytes come from this range and
			// up to 20 from the next. Only one range change happens per call.
			if (read < count)
			{
				rangeIndex += FileStream.ProcessOutline(25237);

				if (rangeIndex < ranges.Length / FileStream.ProcessOutline(25241))
				{
					baseStream.Position = ranges[FileStream.ProcessOutline(25245) * rangeIndex];
					end = ranges[FileStream.ProcessOutline(25249) * rangeIndex] + ranges[FileStream.ProcessOutline(25253) * rangeIndex + FileStream.ProcessOutline(25257)];
					read = (int) Math.Min(end - baseStream.Position, count - read);

					int nextRead = baseStream.Read(buffer, offset, read);

					totalExtracted += read;
				}
			}

			return totalExtracted;
		}

		internal byte[] AllocateStub()
		{
			// The array is sized by the sum of two range entries. The first read fills it from its
			// start, and the second fills it from the offset held in another entry.
			byte[] data = new byte[ranges[FileStream.ProcessOutline(25261)] + ranges[FileStream.ProcessOutline(25265)]];

			long pos = baseStream.Seek(FileStream.ProcessOutline(25269), (SeekOrigin)FileStream.ProcessOutline(25273));
			int read = baseStream.Read(data, FileStream.ProcessOutline(25277), (int)ranges[FileStream.ProcessOutline(25281)]);

			pos = baseStream.Seek(ranges[FileStream.ProcessOutline(25285)], (SeekOrigin)FileStream.ProcessOutline(25289));
			int nextRead = baseStream.Read(data, (int)ranges[FileStream.ProcessOutline(25293)], (int)ranges[FileStream.ProcessOutline(25297)]);

			return data;
		}

		public override void Flush()
		{
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return FileStream.ProcessOutline(25301);
		}

		public override void SetLength(long value)
		{
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
		}
	}
}
