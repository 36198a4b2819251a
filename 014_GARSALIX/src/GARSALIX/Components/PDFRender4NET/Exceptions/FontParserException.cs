#region Using Directives

using System;

#endregion

namespace GARSALIX.Components.PDFRender4NET.Exceptions
{
    /// <summary>
    /// FontParserException
    /// </summary>
	[Serializable()]
    internal class FontParserException : System.ApplicationException
    {
		/// <summary>
		/// Constructor with inner Exception.
		/// </summary>
		/// <param name="message">String</param>
		/// <param name="innerException">Inner Exception</param>
        public FontParserException(String message, Exception innerException) : base(message, innerException) { }
    }
}
