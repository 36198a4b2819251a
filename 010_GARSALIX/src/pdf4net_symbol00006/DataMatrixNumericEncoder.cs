/*
 * Encodes a string of ASCII digits in Data Matrix numeric form, where each pair of digits becomes
 * one codeword equal to 10 * first + second + 130. An odd-length input gets a leading '0' first.
 * Any character that is not a digit throws BarcodeEncodingException. A null input returns null,
 * and an empty input returns an empty array.
 */
namespace pdf4net_symbol00006 {
	using System;

	using GARSALIX.Components.PDF4NET.Graphics.Barcodes;
	using GARSALIX.Components.PDF4NET.PDFFile;
internal class DataMatrixNumericEncoder : global::pdf4net_symbol00003.pdf4net_symbol00010 {
		internal DataMatrixNumericEncoder() {}

		public byte[] Encode(byte[] data) {
			if (data == null) {
				return null;
			}

			byte[] digits = data;
			if (digits.Length % 2 == 1) {
				// zero pad to an even length
				digits = new byte[data.Length + 1];
				// The pad goes at the front so the numeric value is unchanged. For example, "123"
				// becomes "0123", which yields the pairs 01 and 23.
				digits[0] = (byte)'0';
				Array.Copy(data, 0, digits, 1, data.Length);
			}

			// Output array is half the length of the padded input
			byte[] encoded = new byte[digits.Length / 2];
			for (int index = 0; index < encoded.Length; index++) {
				if (digits[2 * index] < '0' || digits[2 * index] > '9') {
					// The reported position counts within the padded array, so for odd-length
					// input it is one more than the index in the original data.
					throw new BarcodeEncodingException("Data can not be encoded using DataMatrix Numeric encoding because it contains an invalid character in position " + (2 * index));
				}

				if (digits[2 * index + 1] < '0' || digits[2 * index + 1] > '9') {
					throw new BarcodeEncodingException("Data can not be encoded using DataMatrix Numeric encoding because it contains an invalid character in position " + (2 * index + 1));
				}

				// For example, the pair "23" gives 2 * 10 + 3 + 130 = 153, and "01" gives 131.
				encoded[index] = (byte)(((digits[2 * index] - '0') * 10) + (digits[2 * index + 1] - '0') + 130);
			}

			return encoded;
		}
	}
}
