/*
 * Exception carrying a message and, optionally, an inner exception, derived from
 * ApplicationException.
 */
using System;

namespace pdfrender4net_symbol03 {

	///<exclude/>
	class ChunkReadException : ApplicationException {
        public ChunkReadException(string message) : base(message) { }

        public ChunkReadException(string message, System.Exception innerException) : base(message, innerException) { }
	}

}
