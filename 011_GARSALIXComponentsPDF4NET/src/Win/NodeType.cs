/*
 * Adds redaction areas to a FunctionTable as three parallel lists: rectangles, content types and
 * TestPartition flags. MemoryDesigner reads them with one shared index j, so an area is the entry
 * at the same position in each list, and the lists must grow together.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Redaction;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class NodeType : FunctionTable
	{
		List<PDFStandardRectangle> _rectangles;
		List<PDFContentRedactType> _redactTypes;
		List<bool> _containmentFlags;

		internal NodeType(PDFCosDictionary resources) : base(resources)
		{
			_rectangles = new List<PDFStandardRectangle>();
			// A new instance starts with an empty PDFEncodingCollection in BuildForm.
			BuildForm = new PDFEncodingCollection();
			_redactTypes = new List<PDFContentRedactType>();
			_containmentFlags = new List<bool>();
		}

		internal List<PDFStandardRectangle> CleanProcess
		{
			get { return _rectangles; }
		}

		internal List<PDFContentRedactType> InsertDisk
		{
			get { return _redactTypes; }
		}

		internal List<bool> TestPartition
		{
			get { return _containmentFlags; }
		}
	}
}
