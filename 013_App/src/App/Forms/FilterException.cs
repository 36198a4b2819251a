using System;

namespace App.Forms
{
	/// <summary>
	/// Thrown when a PDF file, stream filter or encryption dictionary cannot be read.
	/// </summary>
	internal class FilterException : Exception
	{
		internal FilterException(string message) : base(message)
		{
		}
	}
}
