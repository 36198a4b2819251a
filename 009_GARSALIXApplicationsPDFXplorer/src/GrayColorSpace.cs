namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The one-component grey colour space: the default colour space of the graphics state, of the
	/// colour operators and of images, and the alternate that a profile-based space with one
	/// component falls back to (Methods.cs). Its callers name it DiskContext, which in the other
	/// files is the output buffer (BitmapEventArgs.cs); written beside PaneContext and
	/// BookmarkFactory, the three- and four-component device spaces.
	/// </summary>
	public class GrayColorSpace : BitmapInvoker
	{
		public GrayColorSpace() : base(AspectSettings.filterLength)
		{
			urlLength = StoreStream.PdfVectorCodec;
		}

		public override bool Equals(object obj)
		{
			return obj is GrayColorSpace;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string BuildDevice
		{
			get { return LineManager.ExtractControl(15784); }
		}

		public override int FormatTextFile
		{
			get { return 1; }
		}

		/// <summary>Writes the grey level, clamped to 0..1, as three equal bytes.</summary>
		public override void SortEmulator(double[] components, int componentsOffset, byte[] output, int outputOffset, int cacheIndex)
		{
			double value = components[componentsOffset];
			byte level = (byte)(value <= 0 ? 0 : value >= 1 ? 255 : value * 255 + 0.5);
			output[outputOffset] = level;
			output[outputOffset + 1] = level;
			output[outputOffset + 2] = level;
		}

		internal override void PublishReference(double[] components, int componentsOffset, double[] output, int outputOffset)
		{
			output[outputOffset] = components[componentsOffset];
		}
	}
}
