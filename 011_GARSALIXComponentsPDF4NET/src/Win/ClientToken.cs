/*
 * Value kinds numbered 0 to 7 consecutively, except Object at 8.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal enum ClientToken
	{
        Int = 0,
        Uint = 1,
        Char = 2,
        Short = 3,
        Ushort = 4,
        Float = 5,
        Bool = 6,
        Object = 8
	}
}
