namespace GARSALIX.Components.PDF4NET
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFVersion
	{
		Unknown,
		Version10,
		Version11,
		Version12,
		Version13,
		Version14,
		Version15,
		Version16,
		Version17,
		Version20
	}
}
