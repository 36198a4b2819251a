namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Page size of the creation-side pages (width and height, in points). Written from its
	/// callers in FileLayout and ControlLoader.
	/// </summary>
	public class PartitionFactory
	{
		/// <summary>
		/// The size new pages get when none is named: none, so that FileLayout keeps its own
		/// default extent.
		/// </summary>
		internal static readonly PartitionFactory lineCache = null;

		private readonly double width;
		private readonly double height;

		internal PartitionFactory(double width, double height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>A size of the given width and height.</summary>
		internal static PartitionFactory AllocateView(double width, double height)
		{
			return new PartitionFactory(width, height);
		}

		/// <summary>Width.</summary>
		internal double AttachProcess { get { return this.width; } }

		/// <summary>Height.</summary>
		internal double JoinEmulator { get { return this.height; } }
	}
}
