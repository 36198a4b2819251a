namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Base for wrappers that expose one dictionary; derived classes read and write keys through
	/// ReducePath.
	/// </summary>
	public class ContextAttribute
	{
		MethodStack colorInitialized;

		public ContextAttribute()
		{
			colorInitialized = new StoreInfo();
		}

		/// <summary>
		/// Wraps an existing dictionary without copying, so edits go straight to it.
		/// </summary>
		internal ContextAttribute(MethodStack wrapperSet)
		{
			colorInitialized = wrapperSet;
		}

		/// <summary>
		/// Gets the underlying dictionary.
		/// </summary>
		public MethodStack ReducePath
		{
			get{return colorInitialized;}
		}
	}
}
