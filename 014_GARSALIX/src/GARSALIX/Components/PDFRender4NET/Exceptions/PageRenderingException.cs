#region Using Directives

using System;

#endregion

namespace GARSALIX.Components.PDFRender4NET.Exceptions
{
    /// <summary>
    /// PageRenderingException
    /// </summary>
	[Serializable()]
    internal class PageRenderingException : System.ApplicationException
    {
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">String</param>
        public PageRenderingException(String message) : base(message) { }
    }
}
