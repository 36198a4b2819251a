namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFCosObjectType
	{
		Name,
		Dictionary,
		Number,
		String,
		Cos,
		CosContainer,
		Array,
		IndirectReference,
		Null,
		Bool
	}
}
