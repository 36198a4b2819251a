namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// A count together with its elements.
	/// </summary>
	internal class PathQueue {
		internal int nextValues;

		internal MenuHelper[] keywordsToken;
	} // end class
} // end namespace
