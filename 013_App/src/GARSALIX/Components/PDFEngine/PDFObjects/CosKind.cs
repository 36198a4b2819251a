namespace GARSALIX.Components.PDFEngine.PDFObjects
{
	/// <summary>
	/// The kind of a PDF object, set by each PDFObject subclass and read through PDFObject.Type.
	/// </summary>
	internal enum CosKind
	{
		Null,
		Boolean,
		Number,
		String,
		Name,
		Array,
		Dictionary,
		CosObject,
		Reference
	}
}
