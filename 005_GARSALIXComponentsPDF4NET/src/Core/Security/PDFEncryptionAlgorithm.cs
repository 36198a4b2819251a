namespace GARSALIX.Components.PDF4NET.Core.Security
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFEncryptionAlgorithm
	{
		None,
		RC4,
		AES,
		Unknown
	}
}
