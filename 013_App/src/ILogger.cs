/*
 * A single Log call taking a lazy message factory, an optional exception and format arguments.
 */
using System;

internal interface ILogger
{
	bool Log(LogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters);
}
