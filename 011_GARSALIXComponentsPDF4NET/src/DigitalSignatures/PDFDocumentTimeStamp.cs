/*
 * Turns the inherited signature into a document timestamp: the constructor changes the
 * dictionary's type and subfilter and clears the signing time entry. The reserved Contents size is
 * a fixed 4224 bytes, whatever OCSP, CRL or handler settings are present. The contents are a
 * timestamp token built with the timestamp digest and the OnSignatureTimestampNeeded handler.
 */
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    /// Represents a pdf document timestamp.
    /// </summary>
    public class PDFDocumentTimeStamp : PDFDigitalSignature
    {

        /// <summary>
        ///  Create a new digital signature.
        /// </summary>
        public PDFDocumentTimeStamp()
        {
            cosSignatureDictionary[PDFNames.Type] = PDFNames.DocTimeStamp;
            cosSignatureDictionary[PDFNames.SubFilter] = new PDFCosName("ETSI.RFC3161");
            cosSignatureDictionary[PDFNames.M] = null;
        }


        internal override int ComputeContentsLength()
        {
            contentsLength = 4224;
            return contentsLength;
        }

        internal override byte[] CreateSignatureContents(PDFSignatureContext context)
        {
            PDFCmsSignatureBuilder signatureBuilder = new PDFCmsSignatureBuilder(context);
            return signatureBuilder.CreateTimeStampToken(timeStampDigestAlgorithm, OnSignatureTimestampNeeded);
        }
    }

}
