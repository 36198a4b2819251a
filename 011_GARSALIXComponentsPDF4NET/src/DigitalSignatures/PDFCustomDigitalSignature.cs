using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    ///     Custom digital signature. Signed in a custom way.
    /// </summary>
    public class PDFCustomDigitalSignature : PDFBaseDigitalSignature
    {
        #region Constructors
        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="signatureSize">
        ///     A <see cref="Int32" /> The maximal size of the PKCS7 signature
        /// </param>
        protected PDFCustomDigitalSignature(int signatureSize)
        {
            contentsLength = signatureSize;
            cosDictionary = new PDFSignatureDictionary(this);
            // Placeholder ByteRange; it is written as raw text for later replacement with the real
            // offsets.
            cosDictionary[PDFNames.ByteRange] = new PDFCosRawObject("0 1 0 49027 49027 0");
            cosDictionary[PDFNames.Type] = PDFNames.Sig;
            cosDictionary[PDFNames.Filter] = new PDFCosName("Adobe.PPKLite");
            cosDictionary[PDFNames.SubFilter] = new PDFCosName("adbe.pkcs7.detached");
            // Signing time is the local clock when the object is constructed, not when the
            // signature is computed.
            cosDictionary[PDFNames.M] = new PDFCosString(PDFConvert.ToPDFDateString(DateTime.Now));
            // Reserves hex space for signatureSize bytes, e.g. 4096 bytes give 8192 hex digits, so
            // the final signature must fit within signatureSize bytes.
            string token = PDFConvert.ToHexString(new byte[signatureSize]);
            cosDictionary[PDFNames.Contents] = new PDFCosRawObject(token);
        }
        #endregion


        /// <summary>
        ///     Creates signature for a file given by its input stream.
        /// </summary>
        /// <param name="contentToBeSigned">
        ///     File Stream.
        /// </param>
        /// <returns>
        ///     Returns the signature.
        /// </returns>
        public virtual byte[] CreateSignature(Stream contentToBeSigned)
        {
            // Default returns an empty signature; subclasses override this to sign the stream.
            return new byte[0];
        }

        /// <summary>
        ///     Signs the signed byte ranges of the document.
        /// </summary>
        /// <param name="input">
        ///     Input ByteRange of the document.
        /// </param>
        /// <returns>
        ///     Returns the signature.
        /// </returns>
        internal override byte[] CreateSignature(ConcatenatorStream input)
        {
            // The cast picks the public Stream overload, so an override in a subclass receives the
            // joined signed ranges.
            return CreateSignature((Stream)input);
        }

        /// <summary>
        ///     Gets the maximum of signature.
        /// </summary>
        internal override int GetMaxSignatureLenth()
        {
            return contentsLength;
        }
    }
}
