/*
 * Holds a parsed cmap table's version, its subtable count and the subtables themselves.
 */
using System;

namespace evmelix_symbol05{
	internal class CmapTable
	{
		// Fields
		public double Version;
		public ushort SubtableCount;
		public global::evmelix_symbol01.CmapSubtable[] Subtables;
	}
}
