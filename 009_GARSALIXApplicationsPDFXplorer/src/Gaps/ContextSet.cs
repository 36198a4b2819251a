namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A decoded image as IconScope's conversions and the pixel readers (ImageIO, SolutionManager,
	/// ImageService, AspectProvider) use it: size, bits per component, colour space, samples,
	/// optional mask image, colour-key range and palette. Written from its callers.
	/// </summary>
	public class ContextSet
	{
		/// <summary>Width in pixels.</summary>
		public int EditDockingPane { get; set; }

		/// <summary>Height in pixels.</summary>
		public int ClearPage { get; set; }

		/// <summary>Bits per component.</summary>
		public int DisconnectBitmap { get; set; }

		/// <summary>Colour space of the samples.</summary>
		public DatabaseEditor RebuildMethod { get; set; }

		/// <summary>The sample data.</summary>
		public BitmapResolver InsertGroup { get; set; }

		/// <summary>Soft or image mask, or null.</summary>
		public ContextSet IncreaseStub { get; set; }

		/// <summary>Colour-key mask range, or null.</summary>
		public int[] RegisterSymbol { get; set; }

		/// <summary>Palette made for indexed output, or null.</summary>
		public byte[] ToggleCommand { get; set; }
	}
}
