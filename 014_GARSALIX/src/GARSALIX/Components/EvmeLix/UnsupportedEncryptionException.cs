using System;
using System.Runtime.Serialization;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// The exception that is thrown when a document is encrypted with an algorithm that is not supported by EvmeLix.
	/// </summary>
	[Serializable]
	public class UnsupportedEncryptionException : ApplicationException
	{
		/// <summary>
		/// Constructs a new instance of the UnsupportedEncryptionException class.
		/// </summary>
		/// <param name="message">The description of the exception.</param>
		public UnsupportedEncryptionException(string message) : base(message)
		{
		}

		/// <summary>
		/// Constructs a new instance of the UnsupportedEncryptionException class.
		/// </summary>
		/// <param name="message">The description of the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception.</param>
		public UnsupportedEncryptionException(string message, Exception innerException) : base(message, innerException)
		{
		}

        /// <summary>
        /// Constructs a new instance of the UnsupportedEncryptionException class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="ctxt">The StreamingContext that contains contextual information about the source or destination.</param>
        /// <exception cref="ArgumentNullException">The info parameter is null.</exception>
        /// <exception cref="SerializationException">The class name is null or HResult is zero (0).</exception>
        protected UnsupportedEncryptionException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }
}
