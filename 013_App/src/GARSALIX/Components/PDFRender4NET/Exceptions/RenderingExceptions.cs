using System;

namespace GARSALIX.Components.PDFRender4NET.Exceptions
{
    /// <summary>
    /// The exception that is thrown when font parsing error occurs.
    /// </summary>
    [Serializable()]
    public class FontParserException : global::System.ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the FontParserException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public FontParserException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FontParserException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The error message that explains the reason for the exception.</param>
        /// <param name="innerException">The exception that is the cause of the current exception. If the innerException parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public FontParserException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the FontParserException class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="ctxt">An object that holds the serialized information for a stream or a file.</param>
        protected FontParserException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when an invalid page is requested.
    /// </summary>
    [Serializable()]
    public class InvalidPageException : global::System.ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the InvalidPageException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public InvalidPageException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidPageException class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="ctxt">An object that holds the serialized information for a stream or a file.</param>
        protected InvalidPageException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when an invalid password is supplied.
    /// </summary>
    [Serializable()]
    public class InvalidPasswordException : global::System.ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the InvalidPasswordException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public InvalidPasswordException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the InvalidPasswordException class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="ctxt">An object that holds the serialized information for a stream or a file.</param>
        protected InvalidPasswordException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }

    /// <summary>
    /// The exception that is thrown when page rendering error occurs.
    /// </summary>
    [Serializable()]
    public class PageRenderingException : global::System.ApplicationException
    {
        /// <summary>
        /// Initializes a new instance of the PageRenderingException class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public PageRenderingException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PageRenderingException class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="ctxt">An object that holds the serialized information for a stream or a file.</param>
        protected PageRenderingException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
    }
}
