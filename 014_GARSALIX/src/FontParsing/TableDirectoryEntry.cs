/*
 * Pairs a double Version with a 32-bit unsigned Value; it has no logic.
 */
using System;
using System.CodeDom.Compiler;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FontParsing
{
	internal class TableDirectoryEntry
	{
		public double Version;

		public uint Value;
	}
}
