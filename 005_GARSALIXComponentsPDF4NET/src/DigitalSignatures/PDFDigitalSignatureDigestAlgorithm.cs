namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFDigitalSignatureDigestAlgorithm
	{
		Sha1,
		Sha256,
		Sha384,
		Sha512,
		Unknown
	}
}
