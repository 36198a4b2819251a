using System;
using System.Runtime.Serialization;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// The exception that is thrown when an invalid password is specified for an encrypted document.
	/// </summary>
	[Serializable]
	public class InvalidPasswordException : ApplicationException
	{
		/// <summary>
		/// Constructs a new instance of the InvalidPasswordException class.
		/// </summary>
		/// <param name="message">The description of the exception.</param>
		public InvalidPasswordException(string message) : base(message)
		{
		}

        /// <summary>
        /// Constructs a new instance of the InvalidPasswordException class.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="ctxt">The StreamingContext that contains contextual information about the source or destination.</param>
        /// <exception cref="ArgumentNullException">The info parameter is null.</exception>
        /// <exception cref="SerializationException">The class name is null or HResult is zero (0).</exception>
        protected InvalidPasswordException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }
}
