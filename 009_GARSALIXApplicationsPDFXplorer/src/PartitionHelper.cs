namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// A count together with a byte buffer.
	/// </summary>
	internal class PartitionHelper {
		/// <summary>
		/// No relation between the count and the buffer length is enforced here.
		/// </summary>
		internal int nextValues;

		internal byte[] keywordsToken;
	} // end class
} // end namespace
