using System;

namespace FaxErrors {

	/// <summary>
	/// Fax decoding error.
	/// </summary>
	internal class FaxException : System.ApplicationException {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Message</param>
		public FaxException(string message):base(message){}
	}
}
