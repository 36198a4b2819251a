/*
 * Signals a failed decode; TiffImage catches it to fall back.
 */
using System;

namespace App.Primitives
{
	internal class DecodeException : ApplicationException
	{
		public DecodeException(string message) : base(message)
		{
		}
	}
}
