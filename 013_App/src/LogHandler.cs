/*
 * Delegate with the same signature as ILogger.Log, returning bool and taking a lazily built
 * message.
 */
using System;

internal delegate bool LogHandler(LogLevel logLevel, Func<string> messageFunc, Exception exception = null, params object[] formatParameters);
