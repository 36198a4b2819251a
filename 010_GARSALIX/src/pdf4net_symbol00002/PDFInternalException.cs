/*
 * Exception that carries only a message string for internal errors.
 */
using System;

namespace pdf4net_symbol00002
{

	internal class PDFInternalException : ApplicationException
	{
		public PDFInternalException(string message) : base(message)
		{
		}
	}

}
