using System.Linq;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Reads category indices from an image that holds one byte per pixel.
	/// </summary>
	internal class ProjectStream : ProjectTree
	{
		/// <summary>
		/// The byte-per-pixel buffer comes from keywordsID.CopyProcess, not from the category table
		/// parameter.
		/// </summary>
		internal ProjectStream(DriveLayout keywordsID, PaneInvoker windowAvailable, ProcessEventArgs firstCategory, byte lastHandler):base(keywordsID, windowAvailable, firstCategory, keywordsID.CopyProcess, lastHandler)
		{
            // A logCount of 9 overrides the 3 set by the base constructors.
            logCount = 9; //for scanned images a bit more precision is required
		}

		internal override int SearchLine(int keywordsID, int windowAvailable)
		{
			if (keywordsID < 0) 
			{
				keywordsID = 0;
			}
			if (keywordsID >= urlCollection)
			{
				keywordsID = urlCollection-1;
			}
			if (windowAvailable < 0) 
			{
				windowAvailable = 0;
			}
			if (windowAvailable >= urlLength)
			{
				windowAvailable = urlLength-1;
			}

			// One byte per pixel, with IncreaseForm used as the row stride.
			return uriSet[windowAvailable*activePropStore.IncreaseForm+keywordsID];
		}
	}
}
