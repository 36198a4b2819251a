/*
 * Splits one byte buffer into the byte ranges of several objects. The caller sets Data,
 * ObjectCount and DataStart, then calls ReadOffsets to parse the header of integer pairs that sits
 * before DataStart. After that, GetObjectData returns each object's bytes, from DataStart plus its
 * offset up to the next object's start or the end of the buffer.
 */
namespace PdfCore {
	internal class ObjectStream {
		private byte[] data;
		private int[] offsets;
		/// <summary>
		/// Both this field and dataStart stay -1 until they are set, and ReadOffsets throws while
		/// either one is negative.
		/// </summary>
		private int objectCount = -1;
		private int dataStart = -1;
		private string tag = "";

		public ObjectStream() {
			this.data = null;
		}

		public void set_Data(byte[] value) {
			this.data = value;
		}

		public void set_ObjectCount(int value) {
			this.objectCount = value;
		}

		public void set_DataStart(int value) {
			this.dataStart = value;
		}

		public string get_Tag() {
			return this.tag;
		}

		public void set_Tag(string value) {
			this.tag = value;
		}

		public void ReadOffsets() {
			if (this.data == null || this.objectCount < 0 || this.dataStart < 0 || this.dataStart > this.data.Length || this.objectCount > this.dataStart) {
				throw new PdfSignatureException("Invalid object stream header.");
			}
			// Each object uses two slots: the even slot holds the first integer of its pair and
			// the odd slot holds its offset relative to dataStart.
			this.offsets = new int[this.objectCount * 2];
			byte[] b_off = new byte[this.dataStart];
			System.Array.Copy(this.data, 0, b_off, 0, b_off.Length);
			int idx = 0;
			for (int i = 0; i < this.objectCount; i++) {
				this.offsets[2 * i] = App.Rendering.PdfLexer.ParseIntAt(b_off, idx, out idx);
				this.offsets[2 * i + 1] = App.Rendering.PdfLexer.ParseIntAt(b_off, idx, out idx);
				// Only the offset is range-checked, and only against the length of the payload
				// after dataStart.
				if (this.offsets[2 * i + 1] < 0 || this.offsets[2 * i + 1] > this.data.Length - this.dataStart) {
					throw new PdfSignatureException("Invalid object stream offset.");
				}
			}
		}

		public byte[] GetObjectData(int index) {
			byte[] retVal = null;
			if (this.offsets == null || index < 0 || index >= this.objectCount) {
				throw new PdfSignatureException("Invalid object stream index.");
			}
			int start = this.offsets[index * 2 + 1] + this.dataStart;
			int length;
			// Despite its name, length holds the end position. Example: with dataStart 20,
			// odd-slot offsets 0 and 15 and a data length of 40, object 0 covers bytes 20 to 35
			// and object 1 covers bytes 35 to 40.
			length = index != this.objectCount - 1 ? this.offsets[(index + 1) * 2 + 1] + this.dataStart : this.data.Length;
			if (length < start) {
				throw new PdfSignatureException("Invalid object stream offset.");
			}
			retVal = new byte[length - start];
			System.Array.Copy(this.data, start, retVal, 0, retVal.Length);
			return retVal;
		}
	}
}
