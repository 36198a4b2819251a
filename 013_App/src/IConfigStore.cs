/*
 * Key-based settings store offering existence and enabled checks, a string setter that reports
 * success, and typed getters.
 */
using System;

internal interface IConfigStore
{
	bool HasKey(string key);

	bool IsEnabled(string key);

	bool TrySetValue(string key, string value);

	byte GetByte(string key);

	ushort GetUInt16(string key);

	DateTime GetDateTime(string key);

	byte GetOption(string key);

	byte GetMode(string key);
}
