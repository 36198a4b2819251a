namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// Computes an Adler-style running checksum over a region of a byte array.
	/// </summary>
	internal sealed class Adler32Checksum {
		// modulus applied to both halves of the checksum
		private static readonly uint modulus = (uint)AspectSettings.DisposeTreeNode(1634222);

		// largest number of bytes summed before the modulus is applied
		private static readonly int blockLimit = AspectSettings.DisposeTreeNode(1634226);

		/// <summary>
		/// Updates 'checksum' with 'length' bytes of 'buffer' starting at 'offset'.
		/// Returns a fixed value when the buffer is null.
		/// </summary>
		internal static uint DisposeTreeNode(uint checksum, byte[] buffer, int offset, int length) {
			// A null buffer yields the fixed starting value rather than throwing, so callers can
			// seed a running checksum by passing null.
			if (buffer == null) return (uint)AspectSettings.DisposeTreeNode(1634106);

			// low half of the checksum
			uint s1 = checksum & (uint)AspectSettings.DisposeTreeNode(1634110);
			// high half of the checksum
			uint s2 = (checksum >> AspectSettings.DisposeTreeNode(1634114)) & (uint)AspectSettings.DisposeTreeNode(1634118);

			// Each pass consumes at most blockLimit bytes, so the sums are reduced before a uint
			// can overflow.
			while (length > AspectSettings.DisposeTreeNode(1634214)) {
				// The last pass takes whatever is left, which may be shorter than blockLimit.
				int chunk = length < Adler32Checksum.blockLimit ? length : Adler32Checksum.blockLimit;
				length -= chunk;

				// Unrolled loop: each pass reads sixteen bytes, so the chunk counter drops by
				// sixteen per iteration.
				while ((chunk < AspectSettings.DisposeTreeNode(1634190) ? 1 : 0) == AspectSettings.DisposeTreeNode(1634194)) {
					// s1 accumulates the bytes, s2 accumulates the s1 values
					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634122);
					// s2 adds the running s1 after every byte, which weights each byte by its
					// distance from the end.
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634126);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634130);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634134);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634138);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634142);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634146);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634150);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634154);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634158);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634162);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634166);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634170);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634174);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634178);
					s2 += s1;

					s1 += buffer[offset];
					offset += AspectSettings.DisposeTreeNode(1634182);
					s2 += s1;

					chunk -= AspectSettings.DisposeTreeNode(1634186);
				} // end inner while

				// Bytes left over after the sixteen-byte passes are summed one at a time; the
				// unsigned compare keeps a zero count from entering the loop.
				if ((uint)chunk > (uint)AspectSettings.DisposeTreeNode(1634198)) {
					do {
						s1 += buffer[offset];
						offset += AspectSettings.DisposeTreeNode(1634202);
						s2 += s1;

						// remaining bytes of the chunk
						chunk -= AspectSettings.DisposeTreeNode(1634206);
					} while ((uint)chunk > (uint)AspectSettings.DisposeTreeNode(1634210));
				}
				// Reducing once per chunk rather than per byte is only valid while blockLimit
				// keeps both sums below the uint range.
				s1 = s1 % Adler32Checksum.modulus;
				s2 = s2 % Adler32Checksum.modulus;
			} // end outer while

			// the s2 half is most significant
			return (s2 << AspectSettings.DisposeTreeNode(1634218)) | s1;
		}
	} // end class
} // end namespace
