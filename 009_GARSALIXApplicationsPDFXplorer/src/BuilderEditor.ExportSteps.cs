using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class BuilderEditor
	{
		/// <summary>The export in the format whose reader is PartitionInvoker.LoadOutline.</summary>
		private void BatchBuildToolbar(Stream stream, string id, DialogResolver options)
		{
			throw new NotSupportedException("BuilderEditor.BatchBuildToolbar: no file holds the writer of this export format (only its reader).");
		}
	}

	public partial class PdfDictionary
	{
		/// <summary>Called with the walk's state and one random stamp on each field's entries during the reset walk.</summary>
		internal void SaveSymbol(bool state, int stamp)
		{
			throw new NotSupportedException("PdfDictionary.SaveSymbol: what it does with the state and stamp is in no file.");
		}
	}

	public partial class FileLayout
	{
		/// <summary>The per-page step of BuilderEditor.EnableWindow, before the field tree is emptied.</summary>
		internal void PublishSolution(bool sort)
		{
			throw new NotSupportedException("FileLayout.PublishSolution: the per-page form step (appearances into the content, widgets removed) is in no file.");
		}
	}
}
