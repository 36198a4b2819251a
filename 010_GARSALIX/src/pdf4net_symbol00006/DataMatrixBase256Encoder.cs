/*
 * Encodes bytes in Data Matrix Base 256 mode. The output is the latch codeword 231, then one or
 * two length codewords, then the data. Every codeword after the latch is scrambled by the
 * 255-state randomizing rule, using its index in the output array. A null input returns null.
 */
namespace pdf4net_symbol00006 {
	using System;

	using GARSALIX.Components.PDF4NET.Graphics.Barcodes;
internal class DataMatrixBase256Encoder : global::pdf4net_symbol00003.pdf4net_symbol00010 {
		internal DataMatrixBase256Encoder() {}

		private byte Randomize255State(int codeword, int position) {
			// The index is made 1-based before the formula is applied. For index 1: 149 * 2 = 298,
			// 298 % 255 = 43, plus 1 gives 44.
			int pseudoRandom = (149 * (position + 1) % 255 + 1);
			int sum = codeword + pseudoRandom;
			// A sum above 255 wraps by subtracting 256. For example, codeword 240 plus 44 is 284,
			// which becomes 28.
			if (sum <= 255) {
				return (byte)sum;
			}

			return (byte)(sum - 256);
		}

		public byte[] Encode(byte[] data) {
			if (null == data) {
				return null;
			}

			int lengthBytes = 1;
			if (data.Length > 249) {
				lengthBytes++;
			}

			byte[] encoded = new byte[1 + lengthBytes + data.Length];
			encoded[0] = (byte)231;
			if (data.Length <= 249) {
				encoded[1] = (byte)(data.Length);
			} else {
				// Long lengths are split across two codewords. For example, 300 bytes gives 300 /
				// 250 + 249 = 250 and 300 % 250 = 50.
				encoded[1] = (byte)(data.Length / 250 + 249);
				encoded[2] = (byte)(data.Length % 250);
			}

			Array.Copy(data, 0, encoded, 1 + lengthBytes, data.Length);

			// The loop starts at 1, so the latch at index 0 is left unscrambled while both length
			// codewords and all data are scrambled.
			for (int position = 1; position < encoded.Length; position++) {
				encoded[position] = this.Randomize255State(encoded[position], position);
			}

			return encoded;
		}
	}
}
