/*
 * Turns the base signature dictionary into a document timestamp: Type becomes DocTimeStamp,
 * SubFilter becomes /ETSI.RFC3161 and the signing time entry is cleared. Hashing goes to
 * ActionSerializer together with the timestamp digest algorithm and the OnSignatureTimestampNeeded
 * handler.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    public class PDFDocumentTimeStamp : PDFDigitalSignature
    {
        public PDFDocumentTimeStamp()
        {
            // Init COS Sig Dictionary with standard initial entries 
            this.ClearEditor[PDFNames.Type] = PDFNames.DocTimeStamp;
            this.ClearEditor[PDFNames.SubFilter] = new PDFCosName("/ETSI.RFC3161");
            this.ClearEditor[PDFNames.M] = null;
        }

        internal override int GetEstimatedPKCS1SignatureLength()
        {
            // A fixed 4096 + 128 = 4224 bytes. OCSP and CRL data are not counted here.
            this.ContentsLength = 4096 + 128;   // 4k buffer + padding.

            return this.ContentsLength;
        }

        internal override byte[] ComputeHash(ByteRangeReader pdfSigner)
        {
            ActionSerializer controller = new ActionSerializer(pdfSigner);
            return controller.HideActivator(this.timeStampDigestAlgorithm, this.OnSignatureTimestampNeeded);
        }
    }
}
