using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A path-painting operator (S s f F f* B B* b b* n; DriveResolver hands in which) with the
	/// painted path the content extractor collected for it. Written from DriveResolver.
	/// </summary>
	public class ClientLayout : ConfigTable
	{
		private AspectLayout keywordsID;

		public ClientLayout(PDFContentStreamOperatorType keywordsID, AspectLayout windowAvailable)
			: base(keywordsID)
		{
			this.keywordsID = windowAvailable;
		}
	}

	/// <summary>
	/// A clipping-path operator (W W*; DriveResolver hands in which) with the path the content
	/// extractor collected for it. Written from DriveResolver.
	/// </summary>
	public class StreamList : ConfigTable
	{
		private AspectLayout keywordsID;

		public StreamList(PDFContentStreamOperatorType keywordsID, AspectLayout windowAvailable)
			: base(keywordsID)
		{
			this.keywordsID = windowAvailable;
		}
	}
}
