namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFSignatureLockFieldMode
	{
		All,
		Exclude,
		Include
	}
}
