namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Serializer settings of a preset: a name and the ExponentialFunction holding its values.
	/// </summary>
	public class MenuDictionary : DatabaseEditor
	{
		public MenuDictionary() : base((PdfObject)null)
		{
		}

		/// <summary>Name of the preset.</summary>
		public string SelectStore { get; set; }

		/// <summary>Values of the preset.</summary>
		public ExponentialFunction DisableDisk { get; set; }
	}
}
