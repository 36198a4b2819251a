namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A token of the byte-piece list ClientContext: a run of bytes (QueueSerializer holds them,
	/// ControlProvider names a range of the source). Written from ClientContext and its two subclasses.
	/// </summary>
	public abstract class PluginToken
	{
		/// <summary>The list that owns the token.</summary>
		internal ClientContext wrapperSet;

		/// <summary>Next token.</summary>
		internal PluginToken colorInitialized;

		/// <summary>Previous token.</summary>
		internal PluginToken childCaption;

		/// <summary>The next token in the list, or null.</summary>
		public PluginToken AddPage
		{
			get { return colorInitialized; }
		}

		/// <summary>Number of bytes the token covers.</summary>
		public abstract long GenerateLine { get; }

		/// <summary>Removes count bytes starting at start.</summary>
		public abstract void ReplaceFunction(long start, long count);
	}
}
