using System;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class StreamOptions
	{
		/// <summary>Draws the field's appearance into the given appearance stream (FormatRegistry).</summary>
		private void OpenVector(LineEditor keywordsID, string windowAvailable)
		{
			throw new NotSupportedException("StreamOptions.OpenVector: the appearance drawer of this field is in no file.");
		}
	}
}
