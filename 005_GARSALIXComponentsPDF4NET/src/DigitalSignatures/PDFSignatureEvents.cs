namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    // Callbacks of the digital signatures (written from their invocations).

    /// <summary>Asks the caller for a timestamp of the signature.</summary>
    public delegate void SignatureTimestampNeeded(PDFTimeStampEventData eventData);

    /// <summary>Asks the caller for the OCSP response of a certificate.</summary>
    public delegate void OcspInformationNeeded(PDFOcspEventData eventData);

    /// <summary>Asks the caller for the CRL at a distribution point.</summary>
    public delegate void CrlInformationNeeded(PDFCrlEventData eventData);

    /// <summary>Asks the caller to compute the signature itself.</summary>
    public delegate void ComputeSignature(PDFCmsDigitalSignature sender, PDFComputeSignatureEventData eventData);
}
