/*
 * Exception type that passes a message, and optionally an inner exception, to the base Exception.
 */
using System;

internal class BitStreamException : Exception
{
    public BitStreamException(string message) : base(message)
    {
    }

    public BitStreamException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
