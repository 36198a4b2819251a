using System;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Encodes numeric data as DataMatrix digit-pair codewords.
	/// </summary>
	internal class DataMatrixNumericEncoder: DataMatrixEncoder
	{
		/// <summary>
		/// Initializes a new instance of the encoder.
		/// </summary>
		internal DataMatrixNumericEncoder()
		{}
 
		
		// Generate the codeword data sequence for the input byte data. 
		// Returns null if the input data is null.
		// Throws PDFBarcodeException if the input data contains a character
		// that is not a digit.
		// The method checks the input data to ensure it is only numeric - in
		// which case the digits are extracted in pairs of characters and
		// converted to a value between 130 and 229.
		internal override byte[] Encode(byte[] activeManager)
		{
			// First, modify the input byte array to ensure it is in multiples
			// of 2 bytes
			if (activeManager == null)
				return null;

			byte[] currentHandler = activeManager;
			// An odd-length input has a leading '0' added, so for example "123" is encoded as
			// 01|23.
			if ( (activeManager.Length % 2) == 1)
			{
				// The caller's array is copied rather than changed in place.
				currentHandler = new byte[activeManager.Length + 1];
				currentHandler[0] = (byte)'0';
				System.Array.Copy(activeManager, 0, currentHandler, 1, activeManager.Length);
			}
			
			// Now extract the input of numeric data encoding.
			byte[] variableInstance = new byte[currentHandler.Length/2];
			for (int dataIndex = 0; dataIndex < variableInstance.Length; dataIndex++) 
			{
				// Only ASCII '0'..'9' are accepted. The reported position refers to the padded
				// buffer, so it is one greater than the index in an odd-length input.
				if ( (currentHandler[2*dataIndex] < '0' ) || ( currentHandler[2*dataIndex] > '9'))
					throw new GARSALIX.Components.PDF4NET.Graphics.PDFBarcodeException("Data can not be encoded using DataMatrix Numeric encoding because it contains an invalid character in position " +(2*dataIndex));

				if ( (currentHandler[2*dataIndex+1] < '0' ) || ( currentHandler[2*dataIndex+1] > '9'))
					throw new GARSALIX.Components.PDF4NET.Graphics.PDFBarcodeException("Data can not be encoded using DataMatrix Numeric encoding because it contains an invalid character in position " +(2*dataIndex+1));

				// A pair "d1d2" becomes d1*10 + d2 + 130, so "00" gives 130, "99" gives 229 and
				// "47" gives 177.
				variableInstance[dataIndex] = (byte)((currentHandler[2*dataIndex]-(byte)'0')*10 + (currentHandler[2*dataIndex+1]-(byte)'0') + 130);
			}

			// An empty input gives an empty array, not null.
			return variableInstance;
		}
		
	}
}
