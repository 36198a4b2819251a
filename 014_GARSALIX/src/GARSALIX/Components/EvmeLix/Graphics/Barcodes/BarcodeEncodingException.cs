using System;

namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
	/// <summary>
	/// Defines the exception that is thrown when unsupported exceptions occur while encoding barcodes.
	/// </summary>
	public class BarcodeEncodingException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BarcodeEncodingException"/> class with a specified error message.
		/// </summary>
		/// <param name="message">A message that describes the error.</param>
		public BarcodeEncodingException(string message)
			: base(message)
		{ }
	}
}
