using System;
using evmelix_symbol091;
using evmelix_symbol051;

namespace evmelix_symbol041 {
	/// <summary>
	/// Object stream holding compressed PDF objects.
	/// </summary>
	internal class ObjectStream {
		private byte[] streamData;
		private int[] offsets;
		/// <summary>
		/// Minus one marks a value not yet set; ParseOffsets rejects it.
		/// </summary>
		private int count = -1;
		private int firstOffset = -1;
		private string filter = "";

		public ObjectStream () {
			streamData = null;
		}

		/// <summary>
		/// Object stream content
		/// </summary>
		public byte [] Stream {
			get { return streamData; }
			set { streamData = value; }
		}

		/// <summary>
		/// Object stream dictionary N tag value.
		/// </summary>
		public int N {
			get { return count; }
			set { count = value; }
		}

		/// <summary>
		/// Object stream dictionary First tag value.
		/// </summary>
		public int First {
			get { return firstOffset; }
			set { firstOffset = value; }
		}

		/// <summary>
		/// Object stream dictionary Filter tag value.
		/// </summary>
		public string Filter {
			get { return filter; }
			set { filter = value; }
		}

		/// <summary>
		/// Reads the table of object numbers and offsets.
		/// </summary>
		public void ParseOffsets () {
			//The table before the First offset comprises pairs of integers:
			//object number and offset of the object.
			if (streamData == null || count < 0 || firstOffset < 0 || firstOffset > streamData.Length
				|| count > firstOffset / 2) {
				throw new PdfException ("Invalid object stream header.");
			}
			// Even slots hold object numbers, odd slots hold offsets relative to First.
			offsets = new int [count*2];

			byte[] tableStream = new byte [firstOffset];
			System.Array.Copy (streamData, 0 , tableStream, 0, tableStream.Length);
			int index = 0;

			for (int i = 0; i < count; i++) {
				// The reader returns the position after each integer through index, so the two
				// calls must stay in this order.
				offsets [2*i] = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(tableStream, index, out index);
				offsets [2*i + 1] = evmelix_symbol091.evmelix_symbol07.evmelix_symbol00(tableStream, index, out index);
			}
		}

		/// <summary>
		/// Get object stream objects.
		/// </summary>
		/// <param name="index">object stream index</param>
		/// <returns></returns>
		public byte[] GetObjectBytes (int index) {
			byte[] buffer = null;
			// ParseOffsets must run first; the last check catches N being raised after the table
			// was built.
			if (offsets == null || streamData == null || index < 0 || index >= count || count > offsets.Length / 2) {
				throw new PdfException ("Invalid object stream index.");
			}
			int startOffset = offsets[ index*2 + 1];
			// The last object has no following entry, so it runs to the end of the stream.
			int stopOffset = index == count - 1? 0 : offsets[ (index+1)*2 + 1 ];
			if (startOffset < 0 || stopOffset < 0) {
				throw new PdfException ("Invalid object stream offset.");
			}
			// Offsets are relative to First; adding in long avoids int overflow before the bounds
			// check.
			long startIndex = (long) startOffset + firstOffset;
			long stopIndex = index == count - 1? streamData.Length
				: (long) stopOffset + firstOffset;
			// A start past the next object's start, or an end past the data, would make the copy
			// fail.
			if (startIndex > stopIndex || stopIndex > streamData.Length) {
				throw new PdfException ("Invalid object stream offset.");
			}
			buffer = new byte [stopIndex - startIndex];
			System.Array.Copy (streamData, (int) startIndex, buffer, 0, buffer.Length);
			return buffer;
		}
	}
}
