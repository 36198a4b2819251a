using System;
using System.Runtime.Serialization;

namespace GARSALIX.Components.PDFRender4NET.Exceptions
{
    #region FontParserException
    /// <summary>
    /// Exception class used by FontParser
    /// </summary>
    [Serializable]
    public class FontParserException : ApplicationException
    {
        /// <summary>
        /// Constructor taking a message.
        /// </summary>
        /// <param name="message">the exception message.</param>
        public FontParserException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor taking a message and another exception which was
        /// the cause of this exception.
        /// </summary>
        /// <param name="message">the exception message.</param>
        /// <param name="innerException">the exception that caused this exception.</param>
        public FontParserException(string message, Exception innerException) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Constructor taking a serialization information and a streaming context.
        /// </summary>
        /// <param name="info">the serialization information</param>
        /// <param name="ctxt">the sstreaming context</param>
        protected FontParserException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

    }
    #endregion

    #region InvalidPageException

    /// <summary>
    /// This class provided a type specifc exception thrown
    /// when trying to create a pages object from an invalid
    /// page context object.
    /// </summary>
    [Serializable]
    public class InvalidPageException : ApplicationException
    {
        /// <summary>
        /// Constructor taking a message.
        /// </summary>
        /// <param name="message">the exception message.</param>
        public InvalidPageException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor taking a serialization information and a streaming context.
        /// </summary>
        /// <param name="info">the serialization information</param>
        /// <param name="ctxt">the sstreaming context</param>
        protected InvalidPageException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }
    }

    #endregion

    #region InvalidPasswordException
    /// <summary>
    /// Like the other exceptions in this file, this type is marked Serializable and derives from
    /// ApplicationException. The protected (SerializationInfo, StreamingContext) constructor is the
    /// one the runtime's serialization formatter calls to rebuild the exception. Removing it, or
    /// the Serializable attribute, stops the exception from being deserialized, for example when it
    /// crosses an application domain boundary. This type has only a message constructor and no
    /// inner-exception overload, so a causing exception cannot be attached when it is thrown. A new
    /// field added to any of these exceptions would also need GetObjectData overridden and read
    /// back in this constructor, or the field is lost.
    /// </summary>
    [Serializable]
    public class InvalidPasswordException : ApplicationException
    {
        /// <summary>
        /// Constructor taking a message.
        /// </summary>
        /// <param name="message"></param>
        public InvalidPasswordException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor taking a serialization information and a streaming context.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected InvalidPasswordException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

    }
    #endregion

    #region PageRenderingException
    /// <summary>
    /// Class represents exceptionals conditions that are not expected to be caught during rendering.
    /// </summary>
    [Serializable]
    public class PageRenderingException : ApplicationException
    {
        /// <summary>
        /// Constructor taking a message.
        /// </summary>
        /// <param name="message"></param>
        public PageRenderingException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor taking a serialization information and a streaming context.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected PageRenderingException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

    }
    #endregion
}
