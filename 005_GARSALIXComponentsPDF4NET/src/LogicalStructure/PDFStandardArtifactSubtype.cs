namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFStandardArtifactSubtype
	{
		Unknown,
		Header,
		Footer,
		Watermark,
		PageNum,
		Bates,
		LineNum,
		Redaction
	}
}
