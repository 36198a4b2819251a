/*
 * Defines an exception type, derived from ApplicationException, that carries a message and
 * optionally the causing exception.
 */
using System;

namespace pdfrender4net_symbol05
{
	internal class pdfrender4net_symbol001 : System.ApplicationException
	{
        public pdfrender4net_symbol001(string message) : base (message)
		{
		}

        public pdfrender4net_symbol001(string message, Exception innerException) : base (message, innerException)
		{
		}


	}
}
