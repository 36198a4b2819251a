using System;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    /// Holds the data of a signature computation. Includes the ContentHash of the document,
    /// MessageToSign which is the binary message to be signed,
    /// and Signature which is to be assigned by the handler to be the result of processing the MessageToSign or the ContentHash.
    /// </summary>
    public class PDFComputeSignatureEventData
    {
        private byte[] contentHash;
        private byte[] messageToSign;
        private byte[] signature;

        /// <summary>
        /// ContentHash is the hash of the signed document consisting of the hash function
        /// applied to all segments delimited by "ByteRange", while excluding the bytes that belong to the signature data
        /// </summary>
        public byte[] ContentHash
        {
            get
            {
                return contentHash;
            }
        }

        internal PDFComputeSignatureEventData(byte[] contentHash, byte[] messageToSign)
        {
            this.contentHash = contentHash;
            this.messageToSign = messageToSign;
        }

        /// <summary>
        /// MessageToSign is the binary datablob that is to be signed
        /// </summary>
        public byte[] MessageToSign
        {
            get
            {
                return messageToSign;
            }
        }

        /// <summary>
        /// The getter/setter for Signature is where the subscriber assigns the signature resulted from processing the ContentHash or the
        /// MessageToSign
        /// </summary>
        public byte[] Signature
        {
            get
            {
                return signature;
            }
            set
            {
                signature = value;
            }
        }
    }

    /// <summary>
    /// Represents a PDF digital signature that is already computed.
    /// </summary>
	public class PDFComputedDigitalSignature : PDFBaseDigitalSignature
    {
        internal PDFComputedDigitalSignature(PDFCosDictionary signatureDictionary)
        {
            ClearEditor = new AspectSettings(signatureDictionary);
            ClearEditor.UpdateTemplate = false;
        }

        /// <summary>
		/// Gets the signature dictionary
		/// </summary>
		public PDFCosDictionary CosDictionary
        {
            get
            {
                return ClearEditor;
            }
        }

        /// <summary>
		/// Gets the X509 certificate used to sign the document
		/// </summary>
		public override X509Certificate2 Certificate
        {
            get
            {
                // The certificate is decoded lazily and cached; if nothing matches, null stays
                // cached as null and the signature is decoded again on the next access.
                if (certificate == null)
                {
                    Asn1Object[] decodedSignature = DecodeSignature();

                    certificate = ExtractCertificate(decodedSignature);
                }

                return certificate;
            }
        }

        /// <summary>
        /// Gets the signature digest algorithm
        /// </summary>
        public override PDFDigitalSignatureDigestAlgorithm SignatureDigestAlgorithm
        {
            get
            {
                // Zero is taken as "not yet read", so a result of Unknown is looked up again on
                // every access if it has the value zero.
                if (digestAlgorithm == 0)
                {
                    Asn1Object[] decodedSignature = DecodeSignature();

                    digestAlgorithm = ExtractDigestAlgorithm(decodedSignature);
                }

                return digestAlgorithm;
            }
        }

        /// <summary>
        ///  The raw data is in fact a hex string - opposed to the case of a custom signature, in which case this will return a byte[]
        /// </summary>
        public string GetRawSignatureData()
        {
            string result = null;

            RawCosString dataString = ClearEditor[PDFNames.Contents] as RawCosString;
            if (dataString != null)
            {
                result = dataString.Value;
            }

            return result;
        }

        /// <summary>
        /// Manual method to retreive the signature. To be used for advanced digital signature usage that requests
        /// access to the signature data
        /// </summary>
        /// <returns>Returns the signature data as bytes.</returns>
        public byte[] GetSignatureData()
        {
            byte[] result = null;

            string signatureHex = GetRawSignatureData();
            if (signatureHex != null)
            {
                // Only a hex string wrapped in angle brackets is decoded; any other form leaves
                // the result null.
                if (signatureHex.StartsWith("<") && signatureHex.EndsWith(">"))
                {
                    signatureHex = signatureHex.Substring(1, signatureHex.Length - 2);

                    // Surrounding angle brackets are stripped and each pair of hex digits becomes
                    // one byte; an odd trailing digit is dropped, so "<0A1F>" yields two bytes
                    // 0x0A, 0x1F.
                    result = new byte[signatureHex.Length / 2];

                    byte temp = 0;

                    for (int i = 0; i < result.Length; i++)
                    {
                        // A pair that fails to parse is written as zero rather than stopping the
                        // decode, because TryParse sets temp to 0 on failure.
                        byte.TryParse(signatureHex.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out temp);
                        result[i] = temp;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The merged content is taken from the signed file and the signature is taken from the appropriate ByteRange
        /// </summary>
        /// <param name="signedFile">This is the input file which already includes a signature, which could be a modified signature</param>
        /// <param name="output">This is the output file which will include the integral content from the input file, while updating the
        /// signature with the updated signature</param>
        public void SaveSignedCopy(Stream signedFile, Stream output)
        {
            long[] byteRangeComponents = GetByteRange();
            byte[] buffer = new byte[65536];

            // Four entries mean two segments, the bytes before and after the signature gap, so the
            // current Contents hex string is written between them in place of the gap.
            if (byteRangeComponents.Length == 4)
            {
                // this is the common case, we don't save the incremental updates, we don't hold
                // pieces inside the signature gap, etc.
                // we do the optimized version and directly read from the input and write to the output

                // read until the first start of the signature
                CopyRange(signedFile, byteRangeComponents[0], byteRangeComponents[1], output, buffer);

                // write the signature
                string rawSignatureData = GetRawSignatureData();
                if (rawSignatureData != null)
                {
                    // The gap is filled with the raw hex string held in the dictionary, so the
                    // output reflects whatever Contents value this object currently carries.
                    AspectType.CloneServer(output, rawSignatureData);
                }

                // read the remainder of the file
                CopyRange(signedFile, byteRangeComponents[2], byteRangeComponents[3], output, buffer);
            }
            else
            {
                // unusual and complex scenario, but let's try to handle it
                // read ranges until the end
                for (int i = 0; i < byteRangeComponents.Length; i += 2)
                {
                    // Entries come in offset/length pairs, so i steps by two; GetByteRange has
                    // already rejected an odd count.
                    CopyRange(signedFile, byteRangeComponents[i], byteRangeComponents[i + 1], output, buffer);
                }
            }
        }

        /// <summary>
        /// Returns the signed bytes. Parsing these bytes will yield the integral document
        /// </summary>
        /// <param name="signedFile">The input stream</param>
        /// <returns>Returns the signed bytes - should be equal to the integral document</returns>
        public byte[] GetSignedBytes(Stream signedFile)
        {
            long[] byteRangeComponents = GetByteRange();

            ByteRangeReader signedContent = new ByteRangeReader(signedFile, byteRangeComponents);

            return signedContent.ReadAll();
        }

        /// <summary>
        /// Decodes the input signature
        /// </summary>
        /// <returns>Returns the signature asn1 objects.</returns>
        public Asn1Object[] DecodeSignature()
        {
            Asn1Object[] result = null;

            byte[] signatureData = GetSignatureData();
            if (signatureData != null)
            {
                // The depth value 999 is passed through as given; every top-level object the
                // decoder resolves is returned, and callers read only the first one.
                List<DerNode> asn1Nodes = DerParser.ParseNodes(signatureData, 999);
                List<Asn1Object> sequences = new List<Asn1Object>();
                DerParser.ResolvePartition(asn1Nodes, sequences);

                result = sequences.ToArray();
            }

            return result;
        }

        private byte[] ComputeHash(ByteRangeReader reader, HashAlgorithm hashAlgorithm)
        {
            byte[] buffer = new byte[65536];
            int count = 0;

            int bytesRead;
            while ((bytesRead = reader.Read(buffer, 0, buffer.Length)) > 0)
            {
                // read and compute the hash
                count += bytesRead;

                // The final block is only taken when the running count equals the reader's length;
                // if reads never land exactly on it, TransformFinalBlock is never called and Hash
                // is not set.
                if (count == reader.Length)
                {
                    hashAlgorithm.TransformFinalBlock(buffer, 0, bytesRead);
                }
                else
                {
                    hashAlgorithm.TransformBlock(buffer, 0, bytesRead, buffer, 0);
                }
            }

            return hashAlgorithm.Hash;
        }

        private long[] GetByteRange()
        {
            PDFCosArray byteRange = ClearEditor[PDFNames.ByteRange] as PDFCosArray;
            if (byteRange == null)
            {
                throw new InvalidOperationException("ByteRange entry is missing from the signature dictionary");
            }

            int[] values = byteRange.ExtractIcon();
            if (values.Length == 0)
            {
                throw new InvalidOperationException("ByteRange entry is empty");
            }

            // An odd count would leave an offset without a length and index past the end in the
            // copy loops.
            if (values.Length % 2 == 1)
            {
                throw new InvalidOperationException("ByteRange entry has an invalid number of elements");
            }

            long[] result = new long[values.Length];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = values[i];
            }

            return result;
        }

        private void CopyRange(Stream input, long offset, long length, Stream output, byte[] buffer)
        {
            input.Position = offset;

            // The length is cast to int on each read, so one range longer than int.MaxValue would
            // overflow; the buffer size caps each read.
            int bytesRead = input.Read(buffer, 0, Math.Min((int)length, buffer.Length));
            // Copying stops at the range's end or when the input ends early, whichever comes
            // first, so a truncated file gives a shorter copy without an error.
            while (bytesRead > 0)
            {
                output.Write(buffer, 0, bytesRead);
                // we have remaining bytes of this section
                length -= bytesRead;
                bytesRead = input.Read(buffer, 0, Math.Min((int)length, buffer.Length));
            }
        }

        private X509Certificate2 ExtractCertificate(Asn1Object[] decodedSignature)
        {
            if (decodedSignature == null || decodedSignature.Length == 0)
            {
                return null;
            }

            return FindCertificate(decodedSignature[0] as Asn1Sequence);
        }

        private Asn1Sequence GetSignerInfo(Asn1Sequence signature, out Asn1Sequence signedData)
        {
            signedData = null;

            if (signature == null || signature.Count == 0)
                return null;

            // the following refers to the ASN Types for the certificates
            // 1.2.840.113549.1.7.2 - Signed Data Object (PKCS7)
            Asn1ObjectIdentifier contentType = signature[0] as Asn1ObjectIdentifier;
            if (contentType == null)
                return null;

            // Only a PKCS#7 SignedData content type is accepted; anything else yields no signer
            // info, so both the certificate and the digest algorithm come out empty.
            if (contentType.Value != "1.2.840.113549.1.7.2")
                return null;

            Asn1ContextSpecificSequence content = signature[1] as Asn1ContextSpecificSequence;
            if (content == null)
                return null;

            // Content under a tag other than [0] gives no signer info; without this check
            // PDFCustomDigitalSignature throws for documents signed with Adobe.
            if (content.TagNumber != 0)
                return null;

            signedData = content[0] as Asn1Sequence;
            if (signedData == null)
                return null;

            // SignedData here needs at least four elements because the certificate set is read at
            // index 3 and the signer infos are taken from the last element.
            if (signedData.Count < 4)
                return null;

            Asn1Set signerInfos = signedData[signedData.Count - 1] as Asn1Set;

            // we should only have 1 signer
            if (signerInfos == null || signerInfos.Count != 1)
                return null;

            Asn1Sequence signerInfo = signerInfos[0] as Asn1Sequence;
            // 5 to 7 elements
            if (signerInfo == null || signerInfo.Count < 5 || signerInfo.Count > 7)
                return null;

            return signerInfo;
        }

        private X509Certificate2 FindCertificate(Asn1Sequence signature)
        {
            X509Certificate2 result = null;

            Asn1Sequence signedData;
            Asn1Sequence signerInfo = GetSignerInfo(signature, out signedData);
            if (signerInfo == null)
                return null;

            Asn1ContextSpecificSequence signerIdentifier = signerInfo[1] as Asn1ContextSpecificSequence;
            // A subject key identifier in a [0] tag is accepted without a lookup, so in that case
            // the result stays null.
            if (signerIdentifier != null)
            {
                if (signerIdentifier.TagNumber != 0)
                    return null;
            }
            else
            {
                Asn1Sequence issuerAndSerial = signerInfo[1] as Asn1Sequence;
                if (issuerAndSerial == null)
                    return null;

                if (issuerAndSerial.Count != 2)
                    return null;

                Asn1Integer serialNumber = issuerAndSerial[1] as Asn1Integer;
                if (serialNumber == null)
                    return null;

                Asn1ContextSpecificSequence certificates = signedData[3] as Asn1ContextSpecificSequence;
                if (certificates == null)
                    return null;

                if (certificates.TagNumber != 0)
                    return null;

                for (int i = 0; i < certificates.Count; i++)
                {
                    Asn1Sequence candidate = certificates[i] as Asn1Sequence;
                    if (candidate == null || candidate.Count <= 0)
                        continue;

                    Asn1Sequence tbsCertificate = candidate[0] as Asn1Sequence;
                    if (tbsCertificate == null)
                        continue;

                    Asn1Integer candidateSerial = tbsCertificate[1] as Asn1Integer;
                    if (candidateSerial == null)
                        continue;

                    // The certificate is matched on serial number alone; the issuer in
                    // issuerAndSerial is not compared.
                    if (serialNumber.Equals(candidateSerial))
                    {
                        result = new X509Certificate2(candidate.BuildTextFile());
                        // we found the right certificate, stop the search
                        break;
                    }
                }
            }

            return result;
        }

        private PDFDigitalSignatureDigestAlgorithm ExtractDigestAlgorithm(Asn1Object[] decodedSignature)
        {
            if (decodedSignature == null || decodedSignature.Length == 0)
            {
                return PDFDigitalSignatureDigestAlgorithm.Unknown;
            }

            return GetDigestAlgorithm(decodedSignature[0] as Asn1Sequence);
        }

        private PDFDigitalSignatureDigestAlgorithm GetDigestAlgorithm(Asn1Sequence signature)
        {
            PDFDigitalSignatureDigestAlgorithm result = PDFDigitalSignatureDigestAlgorithm.Unknown;

            Asn1Sequence signedData;
            Asn1Sequence signerInfo = GetSignerInfo(signature, out signedData);
            if (signerInfo == null)
                return result;

            Asn1Sequence digestAlgorithmSequence = signerInfo[2] as Asn1Sequence;
            if (digestAlgorithmSequence == null || digestAlgorithmSequence.Count < 1 || digestAlgorithmSequence.Count > 2)
                return result;

            Asn1ObjectIdentifier algorithmIdentifier = digestAlgorithmSequence[0] as Asn1ObjectIdentifier;
            if (algorithmIdentifier == null)
                return result;

            // Digest OIDs outside these four leave the result as Unknown.
            switch (algorithmIdentifier.Value)
            {
                case "1.3.14.3.2.26":
                    // SHA-1
                    result = PDFDigitalSignatureDigestAlgorithm.Sha1;
                    break;
                case "2.16.840.1.101.3.4.2.1":
                    // SHA-256
                    result = PDFDigitalSignatureDigestAlgorithm.Sha256;
                    break;
                case "2.16.840.1.101.3.4.2.2":
                    // SHA-384
                    result = PDFDigitalSignatureDigestAlgorithm.Sha384;
                    break;
                case "2.16.840.1.101.3.4.2.3":
                    // SHA-512
                    result = PDFDigitalSignatureDigestAlgorithm.Sha512;
                    break;
            }

            return result;
        }
    }
}
