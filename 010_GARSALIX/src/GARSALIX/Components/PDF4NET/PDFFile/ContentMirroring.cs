/*
 * Mirroring flags. XAxisMirroring | YAxisMirroring gives 3, which mirrors both axes.
 */
using System;

namespace GARSALIX.Components.PDF4NET.PDFFile
{
	[Flags]
	public enum ContentMirroring
	{
		NoMirroring = 0,
		XAxisMirroring = 1,
		YAxisMirroring = 2
	}
}
