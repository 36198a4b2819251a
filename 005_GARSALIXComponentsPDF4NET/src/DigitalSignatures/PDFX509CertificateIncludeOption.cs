namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
	/// <summary>Written from its uses in this library (no part holds it).</summary>
	public enum PDFX509CertificateIncludeOption
	{
		EndCertOnly,
		ExcludeRoot,
		WholeChain
	}
}
