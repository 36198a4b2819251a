namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Page size of the creation-side pages (width and height, in points). Written from its
	/// callers in FileLayout and ControlLoader.
	/// </summary>
	public class PageSize
	{
		/// <summary>
		/// The size new pages get when none is named: none, so that FileLayout keeps its own
		/// default extent.
		/// </summary>
		internal static readonly PageSize lineCache = null;

		private readonly double width;
		private readonly double height;

		internal PageSize(double width, double height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>A size of the given width and height.</summary>
		internal static PageSize AllocateView(double width, double height)
		{
			return new PageSize(width, height);
		}

		/// <summary>Width.</summary>
		internal double Width { get { return this.width; } }

		/// <summary>Height.</summary>
		internal double Height { get { return this.height; } }
	}
}
