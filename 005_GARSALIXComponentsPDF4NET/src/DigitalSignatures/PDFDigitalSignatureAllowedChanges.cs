namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFDigitalSignatureAllowedChanges
	{
		NoChanges = 1,
		FillFormAndSignatures = 2,
		FillFormSignaturesAndAnnotations = 3
	}
}
