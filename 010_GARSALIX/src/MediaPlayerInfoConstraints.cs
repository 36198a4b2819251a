/*
 * Overrides saving, reference writing and counting with empty bodies, so instances write nothing
 * and report zero nested references.
 */
using System;
using GARSALIX.Components.PDF4NET.PDFFile;

internal class MediaPlayerInfoConstraints : PDFImportedObject
{
	internal override void SaveObject(System.IO.Stream stream, ref int offset)
	{
	}

	internal override void WriteReferences(System.IO.Stream stream)
	{
	}

	internal override int CountIndirectReferences(Guid docId)
	{
		return 0;
	}

}
