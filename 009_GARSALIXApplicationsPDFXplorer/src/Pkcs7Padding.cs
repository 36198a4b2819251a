namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Block padding of VectorSettings' cipher mode (PKCS #7): the tail of the last block is filled
	/// with bytes that each hold the pad length, and unpadding reads that length back.
	/// </summary>
	internal class Pkcs7Padding
	{
		/// <summary>Pads the block from the given offset to its end; returns the pad length.</summary>
		internal int ExtractControl(byte[] keywordsID, int windowAvailable)
		{
			byte count = (byte)(keywordsID.Length - windowAvailable);
			for (int i = windowAvailable; i < keywordsID.Length; i++)
				keywordsID[i] = count;
			return count;
		}

		/// <summary>Returns the pad length at the end of the last block; a length that cannot be
		/// padding throws (VectorSettings wipes its buffer in a finally block).</summary>
		internal int SearchFile(byte[] keywordsID)
		{
			int count = keywordsID[keywordsID.Length - 1];
			if (count < 1 || count > keywordsID.Length)
				throw new System.Security.Cryptography.CryptographicException("Invalid padding");
			return count;
		}
	}
}
