/*
 * Supplies named log handlers and disposable scopes, optionally tagged with a key and value.
 */
using System;

internal interface ILogProvider
{
	LogHandler GetHandler(string name);

	IDisposable Open(string message);

	IDisposable OpenWith(string key, object value, bool destructure = false);
}
