/*
 * Bit flags for read, write, execute and delete; ReadAlias equals Read.
 */
using System;

[Flags]
internal enum AccessFlags
{
	NoAccess = 0,
	Read = 1,
	Write = 2,
	Execute = 4,
	Delete = 8,
	ReadAlias = 1
}
