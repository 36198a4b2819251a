/*
 * Application exception for unsupported encryption, with a message and optionally the exception
 * that caused it.
 */
using System;

namespace App.Errors
{
	internal class UnsupportedEncryptionException : ApplicationException
	{
		public UnsupportedEncryptionException(string message) : base(message)
		{
		}

		/// <summary>
		/// Keeps the causing exception as InnerException.
		/// </summary>
		public UnsupportedEncryptionException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
