/*
 * Provides a read-only, forward-only stream that presents two offset/length ranges of an
 * underlying stream as one continuous sequence, skipping the bytes between them. It also defines
 * two small ASN.1 values, a BOOLEAN and an IA5String, whose DER bytes are built at construction.
 * The stream does not track Position, so callers read sequentially and call UncheckAssembly to
 * start over.
 */
namespace GARSALIX.Components.PDF4NET.Win {
	using System;
	using System.IO;
	using System.Text;
	using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
	internal class FormConverter : Stream {
		private Stream baseStream;
		/// <summary>
		/// Holds the offset and length of the first range, then the offset and length of the
		/// second; Length is the sum of the two lengths.
		/// </summary>
		private long[] ranges;
		/// <summary>
		/// Marks the pair Read is in: 0 or 1, or 2 once both ranges are used up.
		/// </summary>
		private int rangeIndex;
		internal FormConverter(Stream baseStream, long[] ranges) {
			if (ranges == null) {
				throw new ArgumentNullException(AddinList.ToggleFile(99909));
			}
			if (ranges.Length != 4) {
				throw new ArgumentOutOfRangeException(AddinList.ToggleFile(99968));
			}
			this.baseStream = baseStream;
			this.ranges = ranges;
			rangeIndex = 0;
			// Positions the base stream at the start of the first range right away, so the base
			// stream must allow setting Position.
			baseStream.Position = ranges[rangeIndex];
		}

		internal void UncheckAssembly() {
			rangeIndex = 0;
			baseStream.Position = ranges[rangeIndex];
		}

		public override long Length {
			get {
				return (ranges[1] + ranges[3]);
			}
		}

		public override bool CanRead {
			get {
				return true;
			}
		}

		public override bool CanSeek {
			get {
				return false;
			}
		}

		public override bool CanWrite {
			get {
				return false;
			}
		}

		/// <summary>
		/// Always reports 0 and ignores assignments; reading progress lives in rangeIndex and the
		/// base stream's own position.
		/// </summary>
		public override long Position {
			get {
				return 0;
			}
			set {
			}
		}

		public override int Read(byte[] buffer, int offset, int count) {
			// ranges.Length / 2 is 2, so index 2 ends the stream and Read returns 0.
			if (rangeIndex >= ranges.Length / 2) {
				return 0;
			}
			// Bytes left are the range end (offset + length) minus the current base position,
			// capped at count. With ranges {0, 100, 150, 50}, position 90 and count 30, this gives
			// 10.
			int chunkLength = (int)(Math.Min(ranges[2 * rangeIndex] + ranges[2 * rangeIndex + 1] - baseStream.Position, count));
			baseStream.Read(buffer, offset, chunkLength);
			offset += chunkLength;
			int totalRead = chunkLength;
			// A short chunk means this range ran out, so the rest comes from the next range. In
			// the example, the stream seeks to 150, reads 20 more bytes and returns 30. One call
			// crosses at most one boundary.
			if (chunkLength < count) {
				// move to next block
				rangeIndex++;
				if (rangeIndex < ranges.Length / 2) {
					baseStream.Position = ranges[2 * rangeIndex];
					chunkLength = (int)(Math.Min(ranges[2 * rangeIndex] + ranges[2 * rangeIndex + 1] - baseStream.Position, count - chunkLength));
					baseStream.Read(buffer, offset, chunkLength);
					totalRead += chunkLength;
				}
			}
			return totalRead;
		}

		/// <summary>
		/// Reads the first range from offset 0 rather than ranges[0] and leaves the base stream
		/// past the second range, so call UncheckAssembly before using Read again.
		/// </summary>
		internal byte[] HideAssistant() {
			// joins both byte ranges, skipping the gap between them
			byte[] data = new byte[ranges[1] + ranges[3]];
			baseStream.Seek(0L, SeekOrigin.Begin);
			baseStream.Read(data, 0, (int)ranges[1]);
			baseStream.Seek(ranges[2], SeekOrigin.Begin);
			baseStream.Read(data, (int)ranges[1], (int)ranges[3]);
			return data;
		}

		public override void Flush() {
			throw new NotSupportedException();
		}

		public override long Seek(long offset, SeekOrigin origin) {
			throw new NotSupportedException();
		}

		public override void SetLength(long value) {
			throw new NotSupportedException();
		}

		public override void Write(byte[] buffer, int offset, int count) {
			throw new NotSupportedException();
		}
	}
	/// <summary>
	/// DER BOOLEAN made of the tag, a length of 1, then 0xFF or 0x00, which is why UncheckAssembly
	/// returns 3.
	/// </summary>
	internal class Queue: Asn1Object {
		private bool value;

		internal Queue(bool value) {
			tag = Asn1Tag.Boolean;
			this.value = value;
			this.derEncoded = new byte[]{
				(byte)tag, 0x01, (byte)(value ? 0xff : 0x00)
			};
			isObjectEncoded = true;
		}

		internal Queue(byte[] value) {
			tag = Asn1Tag.Boolean;
			// Only 0xFF decodes as true, and any other byte becomes 0x00 when re-encoded. An empty
			// array throws.
			this.value = value[0] == 0xff;
			this.derEncoded = new byte[]{
				(byte)tag, 0x01, (byte)(this.value ? 0xff : 0x00)
			};
			isObjectEncoded = true;
		}

		public bool ClearDatabase {
			get {
				return this.value;
			}
		}

		internal override int UncheckAssembly() {
			return 3;
		}

		public override string ToString() {
			return value.ToString();
		}
	}
	internal class ActionOptions: Asn1Object {
		private string value;

		internal ActionOptions(string value) {
			if (value == null) {
				throw new ArgumentNullException(AddinList.ToggleFile(100065));
			}
			this.tag = Asn1Tag.IA5String;
			this.value = value;
			DerEncode();
		}

		internal ActionOptions(byte[] value) {
			this.tag = Asn1Tag.IA5String;

			// Null or empty input gives an empty string, encoded with length 0.
			if (value == null || value.Length == 0)
				this.value = "";
			else
				this.value = Encoding.ASCII.GetString(value);

			DerEncode();
		}

		public string ClearDatabase {
			get {
				return value;
			}
		}

		protected override void DerEncode() {
			// Encoding.ASCII turns characters above 127 into '?', so the stored string and the
			// encoded bytes can differ.
			byte[] valueBytes = Encoding.ASCII.GetBytes(value);
			// The encoding is one tag byte, the length bytes and the content; for example, "abc"
			// with a one-byte length gives 5 bytes.
			int encodedLength = 1 + valueBytes.Length;
			byte[] lengthBytes = GetLengthBytes(valueBytes.Length);
			encodedLength += lengthBytes.Length;
			derEncoded = new byte[encodedLength];
			derEncoded[0] = (byte)tag;
			System.Array.Copy(lengthBytes, 0, this.derEncoded, 1, lengthBytes.Length);
			System.Array.Copy(valueBytes, 0, this.derEncoded, 1 + lengthBytes.Length, valueBytes.Length);
			isObjectEncoded = true;
		}

		internal override int UncheckAssembly() {
			return derEncoded.Length;
		}

		public override string ToString() {
			return value;
		}
	}
}
