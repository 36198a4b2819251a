using System;

namespace GARSALIX.Components.PDF4NET.Core.Exceptions
{
	///<summary>
	/// Exception type that will be thrown in case a parsing exception has occured while working and handling page contents
	/// This type of exception will be thrown in case some of the content streams in one of the page fails to execute
	///</summary>
	 public class PDFInvalidPageContentException : PDFException
	{
	 /// <summary>
	 /// Public, while the constructor taking an inner exception is internal; outside code can only
	 /// throw it without a cause.
	 /// </summary>
	 public PDFInvalidPageContentException(string message)
	:this(message,null)
	        {
	        }
	        	internal PDFInvalidPageContentException(string message,System. Exception innerException):base(message,innerException)
	{
	}
	}
	}
