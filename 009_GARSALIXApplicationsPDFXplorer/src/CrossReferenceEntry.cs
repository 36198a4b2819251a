namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Cross-reference entry: the offset (or, for a packed object, the number of its object
	/// stream), the generation, the kind character, and the object once it is loaded.
	/// </summary>
	public class CrossReferenceEntry
	{
		private long offset;

		private int generation;

		private char kind;

		public CrossReferenceEntry(long offset, int generation, char kind)
		{
			this.offset = offset;
			this.generation = generation;
			this.kind = kind;
		}

		public CrossReferenceEntry(CrossReferenceEntry source) : this(source.offset, source.generation, source.kind)
		{
			DeleteDomain = source.DeleteDomain;
		}

		/// <summary>Offset of the object.</summary>
		public long ToggleDialog
		{
			get { return offset; }
		}

		/// <summary>Kind of the entry.</summary>
		public char BuildFile
		{
			get { return kind; }
		}

		/// <summary>The object of the entry, once loaded.</summary>
		public PdfObject DeleteDomain { get; set; }
	}
}
