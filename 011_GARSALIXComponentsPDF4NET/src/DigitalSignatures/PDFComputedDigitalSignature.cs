using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Globalization;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
using GARSALIX.Components.PDF4NET.Win;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    ///     Digital signature of an already signed PDF document
    /// </summary>
    public class PDFComputedDigitalSignature : PDFBaseDigitalSignature
    {
        #region Constructors

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="cosObject">
        ///     A <see cref="PDFCosDictionary" /> that identifies the C# representation of the PDF signature dictionary
        /// </param>
        internal PDFComputedDigitalSignature(PDFCosDictionary cosObject)
        {
            cosDictionary = new PDFSignatureDictionary(cosObject);
            // The dictionary is read from an existing signed file, so edits to it are not reported
            // as document changes.
            cosDictionary.NotifyChanges = false;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets backing <see cref="PDFCosDictionary" />
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get { return cosDictionary; }
        }

        /// <summary>
        ///     Gets the X.509 certificate defined in the PDF repository
        /// </summary>
        public override X509Certificate2 Certificate
        {
            get
            {
                // Decoded on first access and cached; if decoding yields null, every later access
                // decodes the signature again.
                if (certificate == null)
                {
                    Asn1Object[] asnSequences = DecodeSignature();
                    certificate = DecodeCertificates(asnSequences);
                }
                return certificate;
            }
        }

        /// <summary>
        ///     Gets a value indicating the digest algorithm to use in the hash computation
        /// </summary>
        public override PDFDigitalSignatureDigestAlgorithm SignatureDigestAlgorithm
        {
            get
            {
                // Unknown doubles as the "not yet decoded" marker, so an unrecognised algorithm is
                // decoded again on every access.
                if (digestAlgorithm == PDFDigitalSignatureDigestAlgorithm.Unknown)
                {
                    Asn1Object[] asnSequences = DecodeSignature();
                    digestAlgorithm = FindAlgorithm(asnSequences);
                }
                return digestAlgorithm;
            }
        }

        /// <summary>
        ///     Gets signature bytes encoded in Hex format contained in the PDF signature
        /// </summary>
        public string GetRawSignatureData()
        {
            string signatureData = null;
            PDFCosRawObject contentsStream = cosDictionary[PDFNames.Contents] as PDFCosRawObject;
            if (contentsStream != null)
            {
                signatureData = contentsStream.DataString;
            }
            return signatureData;
        }

        /// <summary>
        ///     Gets decoded signature data as byte array
        /// </summary>
        public byte[] GetSignatureData()
        {
            byte[] signatureData = null;

            string rawSignatureData = GetRawSignatureData();
            if (rawSignatureData != null)
            {
                // Only a hex string wrapped in angle brackets is decoded; any other form of
                // Contents returns null.
                if (rawSignatureData.StartsWith("<"))
                {
                    if (rawSignatureData.EndsWith(">"))
                    {
                        // Strips the brackets; with an odd digit count the last digit is dropped
                        // by the integer division, e.g. "<ABC>" gives one byte, 0xAB.
                        rawSignatureData = rawSignatureData.Substring(1, rawSignatureData.Length - 2);
                        signatureData = new byte[rawSignatureData.Length / 2];
                        byte b = 0;
                        for (int i = 0; i < signatureData.Length; i++)
                        {
                            // A pair that is not valid hex leaves b at 0 without throwing, so bad
                            // digits become zero bytes.
                            byte.TryParse(
                                        rawSignatureData.Substring(2 * i, 2),
                                        NumberStyles.HexNumber,
                                        CultureInfo.InvariantCulture,
                                        out b);
                            signatureData[i] = b;
                        }
                    }
                }
            }

            return signatureData;
        }

        /// <summary>
        ///     Saves a copy of the signed document. Does not contain changes from the original document.
        /// </summary>
        /// <param name="signedFile">
        ///     A <see cref="Stream" /> that identifies the input PDF signed file <see cref="Stream" />
        /// </param>
        /// <param name="output">
        ///     A <see cref="Stream" /> that identifies the ouput signed file <see cref="Stream" />
        /// </param>
        public void SaveSignedCopy(Stream signedFile, Stream output)
        {
            long[] signedRange = GetByteRange();

            byte[] buffer = new byte[64 * 1024];
            // The usual two-range layout: the raw hex Contents text is written back into the gap
            // between the two signed ranges.
            if (signedRange.Length == 4)
            {
                // ByteRange holds offset/length pairs, so [0] and [2] are offsets and [1] and [3]
                // are counts.
                CopyRange(
                    signedFile,
                    signedRange[0],
                    signedRange[1],
                    output,
                    buffer);
                string signlData = GetRawSignatureData();
                if (signlData != null)
                {
                    StreamUtils.WriteString(output, signlData);
                }
                CopyRange(
                    signedFile,
                    signedRange[2],
                    signedRange[3],
                    output,
                    buffer);
            }
            else
            {
                // With any other pair count, only the signed ranges are copied, back to back, and
                // no signature text is written.
                for (int i = 0; i < signedRange.Length; i += 2)
                {
                    CopyRange(
                        signedFile,
                        signedRange[i],
                        signedRange[i + 1],
                        output,
                        buffer);
                }
            }
        }

        /// <summary>
        ///     Obtains documento bytes in signed revision
        /// </summary>
        /// <param name="signedFile">
        ///     A <see cref="Stream" /> that identifies the input PDF signed file <see cref="Stream" />
        /// </param>
        /// <returns>Returns documento bytes in signed revision</returns>
        public byte[] GetSignedBytes(Stream signedFile)
        {
            long[] signedRange = GetByteRange();
            // The result is the signed ranges joined in ByteRange order, the same bytes that were
            // hashed when signing.
            ConcatenatorStream sequenceStream = new ConcatenatorStream(signedFile, signedRange);
            return sequenceStream.ToArray();
        }


        /// <summary>
        ///     Decodes PKCS#7 (RFC2315) and returns the decoded data
        /// </summary>
        /// <returns>
        ///     <see cref="Asn1Object" /> array that contains PKCS#7 decoded data
        /// </returns>
        public Asn1Object[] DecodeSignature()
        {
            Asn1Object[] retValue = null;
            byte[] signatureData = GetSignatureData();
            if (signatureData != null)
            {
                // 999 is passed as a limit to the decoder; its meaning is defined by BerDecoder.
                List<BerToken> decodingStack = BerDecoder.Decode(signatureData, 999);
                List<Asn1Object> asnObjects = new List<Asn1Object>();
                BerDecoder.StackToTree(decodingStack, asnObjects);
                retValue = asnObjects.ToArray();
            }
            return retValue;
        }

        #endregion

        /// <summary>
        ///     Calculates the digest and add to an existing message digest
        /// </summary>
        /// <param name="digest">
        ///     A <see cref="HashAlgorithm" /> for the calculation
        /// </param>
        /// <param name="pdfFile">
        ///     A <see cref="ConcatenatorStream" /> over the signed byte ranges
        /// </param>
        /// <returns>
        ///     Received digest array
        /// </returns>
        private byte[] ComputeDigest(ConcatenatorStream pdfFile, HashAlgorithm digest)
        {
            byte[] buffer = new byte[64 * 1024];
            int read = 0;
            int totalRead = 0;
            while ((read = pdfFile.Read(buffer, 0, buffer.Length)) > 0)
            {
                totalRead += read;
                // The final block is detected by matching the running total to the stream length;
                // if the stream ends short of that length, the hash is never finalised.
                if (totalRead == pdfFile.Length)
                {
                    byte[] closeHash = digest.TransformFinalBlock(buffer, 0, read);
                }
                else
                {
                    int updateHash = digest.TransformBlock(buffer, 0, read, buffer, 0);
                }
            }
            return digest.Hash;
        }

        /// <summary>
        ///     Reads the signed byte ranges of the PDF file
        /// </summary>
        /// <returns>
        ///     Returns the offset and length pairs of the signed byte ranges
        /// </returns>
        private long[] GetByteRange()
        {
            PDFCosArray subFilterArray = cosDictionary[PDFNames.ByteRange] as PDFCosArray;
            if (subFilterArray == null)
            {
                throw new InvalidOperationException("Missing byte range");
            }
            // Values are read as int, so an offset or length above int.MaxValue cannot be
            // represented here.
            int[] intSubFilterArray = subFilterArray.ToIntArray();
            if (intSubFilterArray.Length == 0)
            {
                throw new InvalidOperationException("Empty byte range");
            }
            // Each range needs an offset and a length, so an odd count cannot form pairs.
            if ((intSubFilterArray.Length % 2) == 1)
            {
                throw new InvalidOperationException("Odd byte range sequence");
            }
            long[] subfilters = new long[intSubFilterArray.Length];
            for (int i = 0; i < subfilters.Length; i++)
            {
                subfilters[i] = intSubFilterArray[i];
            }
            return subfilters;
        }

        /// <summary>
        ///     Copies a range of bytes from one stream to another
        /// </summary>
        /// <param name="file">
        ///     A <see cref="Stream" /> that identifies the input file <see cref="Stream" />
        /// </param>
        /// <param name="streamOffset">
        ///     A <see cref="Int64" /> The offset from the start of the stream
        /// </param>
        /// <param name="messageCount">
        ///     A <see cref="Int64" /> Amount of bytes to copy
        /// </param>
        /// <param name="result">
        ///     A <see cref="Stream" /> that identifies the result file <see cref="Stream" />
        /// </param>
        /// <param name="buffer">
        ///     Auxiliar buffer
        /// </param>
        private void CopyRange(Stream file, long streamOffset, long messageCount, Stream result, byte[] buffer)
        {
            // Requires a seekable input stream, because every range starts with a jump to its
            // offset.
            file.Position = streamOffset;
            // Each read is capped by the bytes still owed and the buffer size, so reading stops
            // after messageCount bytes or at end of stream.
            int read = file.Read(buffer, 0, Math.Min((int)messageCount, buffer.Length));
            while (read > 0)
            {
                result.Write(buffer, 0, read);
                messageCount -= read;
                read = file.Read(buffer, 0, Math.Min((int)messageCount, buffer.Length));
            }
        }

        /// <summary>
        ///     Decodes an entire certificates chain encoded in PKCS#7 and returns only the signature certificate
        /// </summary>
        /// <param name="decoded">
        ///     A <see cref="Asn1Object" /> array that contains all certificates encoded in PKCS#7
        /// </param>
        /// <returns>
        ///     An <see cref="X509Certificate2" /> certificate that correspond to the user signature, or null
        /// </returns>
        private X509Certificate2 DecodeCertificates(Asn1Object[] decoded)
        {
            if (decoded == null || decoded.Length == 0)
            {
                return null;
            }
            // Only the first top-level object is examined; any further decoded objects are
            // ignored.
            return ReceiveCertificate(decoded[0] as Asn1Sequence);
        }

        /// <summary>
        ///     Extracts the certificate node(s) and issuer information from the decoded object
        /// </summary>
        /// <param name="sequence">
        ///     A Asn1Sequence representing the decoded object
        /// </param>
        /// <param name="extracted">
        ///     A Asn1Sequence that identifies the certificate node ANS.1 object
        /// </param>
        /// <returns>
        ///     Issuer segment of the certificate data
        /// </returns>
        private Asn1Sequence GetCertificateData(Asn1Sequence sequence, out Asn1Sequence extracted)
        {
            extracted = null;
            if (sequence == null || sequence.Count == 0)
            {
                return null;
            }
            Asn1ObjectIdentifier objIdentifier = sequence[0] as Asn1ObjectIdentifier;
            if (objIdentifier == null)
            {
                return null;
            }
            // This OID marks PKCS#7 signed-data; any other content type yields no signer.
            if (objIdentifier.Value != "1.2.840.113549.1.7.2")
            {
                return null;
            }
            Asn1ContextSpecificSequence contextSpecific = sequence[1] as Asn1ContextSpecificSequence;
            if (contextSpecific == null || contextSpecific.TagNumber != 0)
            {
                return null;
            }
            // Signed-data must have at least version, digest algorithms, content info and signer
            // infos, hence four or more elements.
            extracted = contextSpecific[0] as Asn1Sequence;
            if (extracted == null || extracted.Count < 4)
            {
                return null;
            }
            // Signer infos is always the last element; exactly one signer is accepted, so
            // multi-signer data returns null.
            Asn1Set signersInformation = extracted[extracted.Count - 1] as Asn1Set;
            if (signersInformation == null || signersInformation.Count != 1)
            {
                return null;
            }
            Asn1Sequence signerInformation = signersInformation[0] as Asn1Sequence;
            // A signer info has 5 required fields plus up to 2 optional attribute sets, giving 5
            // to 7 elements.
            if (signerInformation == null || signerInformation.Count < 5 || signerInformation.Count > 7)
            {
                return null;
            }
            return signerInformation;
        }

        /// <summary>
        ///     Finds a X509 certificate from the issuer information
        /// </summary>
        /// <param name="sequence">
        ///     Issuer segment of the certificate data
        /// </param>
        /// <returns>
        ///     A X509 certificate, or null
        /// </returns>
        private X509Certificate2 ReceiveCertificate(Asn1Sequence sequence)
        {
            X509Certificate2 certificate = null;
            Asn1Sequence extracted;
            Asn1Sequence signerInformation = GetCertificateData(sequence, out extracted);
            if (signerInformation == null)
            {
                return null;
            }
            // An element at index 1 tagged [0] is accepted but yields no certificate; only the
            // issuer-and-serial form leads to a lookup.
            Asn1ContextSpecificSequence certificates = signerInformation[1] as Asn1ContextSpecificSequence;
            if (certificates != null)
            {
                if (certificates.TagNumber != 0)
                {
                    return null;
                }
            }
            else
            {
                // Issuer-and-serial form: issuer name followed by serial number.
                Asn1Sequence singleSignerId = signerInformation[1] as Asn1Sequence;
                if (singleSignerId == null || singleSignerId.Count != 2)
                {
                    return null;
                }
                Asn1Integer signerSerialNumber = singleSignerId[1] as Asn1Integer;
                if (signerSerialNumber == null)
                {
                    return null;
                }
                // Index 3 of signed-data is taken as the [0] certificates set; when it is absent
                // the certificate is null.
                Asn1ContextSpecificSequence certificatesSequence = extracted[3] as Asn1ContextSpecificSequence;
                if (certificatesSequence == null || certificatesSequence.TagNumber != 0)
                {
                    return null;
                }
                for (int i = 0; i < certificatesSequence.Count; i++)
                {
                    Asn1Sequence currentCertificate = certificatesSequence[i] as Asn1Sequence;
                    if (currentCertificate != null)
                    {
                        if (currentCertificate.Count > 0)
                        {
                            Asn1Sequence innerSequence = currentCertificate[0] as Asn1Sequence;
                            if (innerSequence != null)
                            {
                                // In a certificate's TBS part, index 1 is the serial, assuming the
                                // explicit version field is present at index 0.
                                Asn1Integer currentCertificateSerial = innerSequence[1] as Asn1Integer;
                                if (currentCertificateSerial != null)
                                {
                                    // Matching is by serial number only, so the first certificate
                                    // with that serial wins even if its issuer differs.
                                    if (signerSerialNumber.Equals(currentCertificateSerial))
                                    {
                                        certificate = new X509Certificate2(currentCertificate.GetEncoded());
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return certificate;
        }

        /// <summary>
        ///     Finds the digest algorithm to use in the hash computation
        /// </summary>
        /// <param name="decoded">
        ///     <see cref="Asn1Object" /> array that contains PKCS#7 decoded data
        /// </param>
        /// <returns>
        ///     Returns a <see cref="PDFDigitalSignatureDigestAlgorithm" /> representing the digest algorithm
        /// </returns>
        private PDFDigitalSignatureDigestAlgorithm FindAlgorithm(Asn1Object[] decoded)
        {
            if (decoded == null || decoded.Length == 0)
            {
                return PDFDigitalSignatureDigestAlgorithm.Unknown;
            }
            return GetAlgorithm(decoded[0] as Asn1Sequence);
        }

        /// <summary>
        ///     Extracts the digest algorithm information from the decoded object
        /// </summary>
        /// <param name="sequence">
        ///     A <see cref="Asn1Sequence" /> representing the decoded object
        /// </param>
        /// <returns>
        ///     The digest algorithm identified by the digest algorithm OID
        /// </returns>
        private PDFDigitalSignatureDigestAlgorithm GetAlgorithm(Asn1Sequence sequence)
        {
            PDFDigitalSignatureDigestAlgorithm result = PDFDigitalSignatureDigestAlgorithm.Unknown;
            Asn1Sequence extracted;
            Asn1Sequence signerInformation = GetCertificateData(sequence, out extracted);
            if (signerInformation == null)
            {
                return result;
            }
            // Index 2 of the signer info is the digest AlgorithmIdentifier: OID plus optional
            // parameters, hence one or two elements.
            Asn1Sequence digestAlgorithms = signerInformation[2] as Asn1Sequence;
            if (digestAlgorithms == null || digestAlgorithms.Count < 1 || digestAlgorithms.Count > 2)
            {
                return result;
            }
            Asn1ObjectIdentifier algorithmIdentifier = digestAlgorithms[0] as Asn1ObjectIdentifier;
            if (algorithmIdentifier == null)
            {
                return result;
            }
            // Only the SHA-1 and SHA-2 OIDs below are recognised; any other leaves Unknown.
            switch (algorithmIdentifier.Value)
            {
                case "1.3.14.3.2.26":
                    result = PDFDigitalSignatureDigestAlgorithm.Sha1;
                    break;
                case "2.16.840.1.101.3.4.2.1":
                    result = PDFDigitalSignatureDigestAlgorithm.Sha256;
                    break;
                case "2.16.840.1.101.3.4.2.2":
                    result = PDFDigitalSignatureDigestAlgorithm.Sha384;
                    break;
                case "2.16.840.1.101.3.4.2.3":
                    result = PDFDigitalSignatureDigestAlgorithm.Sha512;
                    break;
            }
            return result;
        }
    }
}
