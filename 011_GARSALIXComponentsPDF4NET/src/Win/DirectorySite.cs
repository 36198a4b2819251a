/*
 * Builds a detached CMS signature over the bytes of an AssistantScope stream and gets timestamps
 * for it. AttachSymbol runs first. It copies the certificate, chain, digest choice, policy and
 * revocation data from a PDFCmsDigitalSignature and hashes the stream. It then encodes the signed
 * attributes and signs them, either with the certificate's private key or through the
 * OnComputeSignature callback, and may obtain a signature timestamp. SaveBitmap later reads the
 * same fields to emit the encoded ContentInfo and returns null while no signature value exists.
 * DisposeMemory is a separate path that hashes the stream and asks a callback for a timestamp
 * token over that digest.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.DigitalSignatures;
    using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
    using System;
    using System.Collections.Generic;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Instances hold state: the fields that AttachSymbol fills are read back by SaveBitmap and its
    /// helpers, so those calls must go to the same instance, in that order.
    /// </summary>
    internal class DirectorySite
    {
        /// <summary>
        /// Source of the signed bytes; ComputeContentDigest reads it from its current position to
        /// its end each time it runs.
        /// </summary>
        private AssistantScope inputStream;
        private X509Certificate2 certificate;
        /// <summary>
        /// Certificates written, in list order, into the SignedData certificates element.
        /// </summary>
        private List<X509Certificate2> certificateChain;
        private PDFDigitalSignatureDigestAlgorithm digestAlgorithm;
        /// <summary>
        /// Stream digest that feeds the message-digest signed attribute; DisposeMemory replaces it
        /// with the digest it computes.
        /// </summary>
        private byte[] contentDigest;
        /// <summary>
        /// Stays null until signing yields bytes; while it is null, SaveBitmap returns null and no
        /// signature timestamp is requested.
        /// </summary>
        private byte[] signatureValue;
        private byte[] signaturePolicy;
        private List<byte[]> ocspResponses;
        private List<byte[]> crls;
        /// <summary>
        /// Set only from timestamp callbacks; when non-null, CreateSignerInfo appends it as an
        /// unsigned attribute.
        /// </summary>
        private byte[] timestampToken;

        internal DirectorySite(AssistantScope inputStream)
        {
            this.inputStream = inputStream;
        }

        internal void AttachSymbol(PDFCmsDigitalSignature signature)
        {
            this.certificate = signature.Certificate;
            this.certificateChain = signature.GenerateStub(false);
            this.digestAlgorithm = signature.SignatureDigestAlgorithm;
            this.signaturePolicy = signature.SignaturePolicyIdentifier;
            this.ocspResponses = signature.OcspInformation;
            this.crls = signature.CrlInformation;
            // The stream is hashed before the attributes are built because the message-digest
            // attribute carries this value.
            this.contentDigest = this.ComputeContentDigest(this.inputStream, this.digestAlgorithm);
            Asn1ContextSpecificSequence contextSpecificSequence = this.CreateSignedAttributes(this.contentDigest, this.crls, this.ocspResponses, this.signaturePolicy);
            // The attribute elements are moved into a plain SET before encoding, because CMS
            // computes the signature over the signed attributes encoded with the SET tag. The
            // SignerInfo stores the same elements under the context-specific [0] tag instead.
            Asn1Set set = new Asn1Set();
            for (int index = 0; index < contextSpecificSequence.AttachSymbol.Count; index++)
            {
                set.AttachSymbol.Add(contextSpecificSequence.AttachSymbol[index]);
            }
            byte[] inputBuffer = set.TestIcon();
            // Without a callback the certificate's own key signs; with one, only the Signature the
            // handler leaves in the event data is used.
            if (signature.OnComputeSignature == null)
            {
                using (HashAlgorithm hashAlgorithm = DirectorySite.UpdateFunction(this.digestAlgorithm))
                {
                    // This hash covers the encoded attribute set, not the content; the content is
                    // bound through the message-digest attribute inside that set.
                    byte[] rgbHash = hashAlgorithm.ComputeHash(inputBuffer);
                    // SignHash expects the hash algorithm's OID, and CleanToolbox supplies the one
                    // matching the digest used for rgbHash.
                    string rgbOID = DirectorySite.CleanToolbox(this.digestAlgorithm);
                    AsymmetricAlgorithm privateKey = this.certificate.PrivateKey;
                    RSACryptoServiceProvider rsaKey = privateKey as RSACryptoServiceProvider;
                    DSACryptoServiceProvider dsaKey = privateKey as DSACryptoServiceProvider;
                    // An exportable RSA key is copied into a new provider with PersistKeyInCsp
                    // false, so the copy lives only in memory and is dropped when the using block
                    // disposes it.
                    if ((rsaKey != null) && rsaKey.CspKeyContainerInfo.Exportable)
                    {
                        using (RSACryptoServiceProvider rsaCopy = new RSACryptoServiceProvider())
                        {
                            rsaCopy.PersistKeyInCsp = false;
                            rsaCopy.ImportParameters(rsaKey.ExportParameters(true));
                            this.signatureValue = rsaCopy.SignHash(rgbHash, rgbOID);
                        }
                    }
                    else if ((dsaKey != null) && dsaKey.CspKeyContainerInfo.Exportable)
                    {
                        // Same copy-and-sign route as the RSA branch, for an exportable DSA key.
                        using (DSACryptoServiceProvider dsaCopy = new DSACryptoServiceProvider())
                        {
                            dsaCopy.PersistKeyInCsp = false;
                            dsaCopy.ImportParameters(dsaKey.ExportParameters(true));
                            this.signatureValue = dsaCopy.SignHash(rgbHash, rgbOID);
                        }
                    }
                    else if (dsaKey != null)
                    {
                        // A DSA key that cannot be exported cannot be copied, so it signs in place
                        // with its own provider.
                        this.signatureValue = dsaKey.SignHash(rgbHash, rgbOID);
                    }
                    else
                    {
                        // This path handles RSA keys that cannot be exported, such as hardware or
                        // protected keys, and any other key type. Signing goes through the key
                        // object itself, with PKCS#1 formatting.
                        RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(privateKey);
                        // The hash name set on the formatter must describe the same algorithm that
                        // produced rgbHash, so it follows the same digestAlgorithm switch.
                        switch (this.digestAlgorithm)
                        {
                            case PDFDigitalSignatureDigestAlgorithm.Sha1:
                                formatter.SetHashAlgorithm(TextFileType.RemoveWindow(0x17A97));
                                break;

                            case PDFDigitalSignatureDigestAlgorithm.Sha256:
                                formatter.SetHashAlgorithm(TextFileType.RemoveWindow(0x17AA0));
                                break;

                            case PDFDigitalSignatureDigestAlgorithm.Sha384:
                                formatter.SetHashAlgorithm(TextFileType.RemoveWindow(0x17AAD));
                                break;

                            case PDFDigitalSignatureDigestAlgorithm.Sha512:
                                formatter.SetHashAlgorithm(TextFileType.RemoveWindow(0x17ABA));
                                break;
                        }
                        this.signatureValue = formatter.CreateSignature(rgbHash);
                    }
                }
            }
            else
            {
                // The handler receives both the content digest and the encoded attribute set; a
                // null Signature leaves the signature value null, which skips the timestamp and
                // makes SaveBitmap return null.
                PDFComputeSignatureEventData eventData = new PDFComputeSignatureEventData(this.contentDigest, inputBuffer);
                signature.OnComputeSignature(signature, eventData);
                this.signatureValue = eventData.Signature;
            }
            // A signature timestamp needs the signature value, because the timestamp imprint is
            // the hash of those bytes.
            if ((signature.OnSignatureTimestampNeeded != null) && (this.signatureValue != null))
            {
                // computeHash is true, so CloseBitmap hashes the raw signature bytes with
                // TimestampDigestAlgorithm before building the request.
                PDFTimeStampEventData timestampData = this.CloseBitmap(this.signatureValue, signature.TimestampDigestAlgorithm, true);
                signature.OnSignatureTimestampNeeded(timestampData);
                this.timestampToken = timestampData.TimeStampToken;
                // A handler may supply a bare token or a full response; a token wins, and the
                // response is parsed only when no token was set.
                if ((this.timestampToken == null) && (timestampData.TimeStampResponse != null))
                {
                    this.timestampToken = this.ChangeSolution(timestampData.TimeStampResponse);
                }
            }
        }

        /// <summary>
        /// Requests a timestamp over the stream content itself rather than over a signature. With a
        /// null callback nothing is computed and the current token, possibly null, is returned.
        /// Otherwise the digest is made with the given algorithm and passed with computeHash false,
        /// since it is already a hash. It is stored in contentDigest, the field the message-digest
        /// attribute reads.
        /// </summary>
        internal byte[] DisposeMemory(PDFDigitalSignatureDigestAlgorithm algorithm, SignatureTimestampNeeded timestampNeeded)
        {
            if (timestampNeeded != null)
            {
                this.contentDigest = this.ComputeContentDigest(this.inputStream, algorithm);
                PDFTimeStampEventData timestampData = this.CloseBitmap(this.contentDigest, algorithm, false);
                timestampNeeded(timestampData);
                this.timestampToken = timestampData.TimeStampToken;
                if ((this.timestampToken == null) && (timestampData.TimeStampResponse != null))
                {
                    this.timestampToken = this.ChangeSolution(timestampData.TimeStampResponse);
                }
            }
            return this.timestampToken;
        }

        /// <summary>
        /// Emits the final ContentInfo: a content-type OID followed by a context-specific [0]
        /// element holding SignedData.
        /// </summary>
        internal byte[] SaveBitmap()
        {
            if (this.signatureValue == null)
            {
                return null;
            }
            Asn1Sequence sequence = new Asn1Sequence();
            sequence.AttachSymbol.Add(new Asn1ObjectIdentifier(TextFileType.RemoveWindow(0x17AC7)));
            Asn1ContextSpecificSequence sequence2 = new Asn1ContextSpecificSequence(0, true);
            sequence.AttachSymbol.Add(sequence2);
            Asn1Sequence sequence3 = new Asn1Sequence();
            sequence2.AttachSymbol.Add(sequence3);
            // SignedData starts with version 1, followed by the digest algorithm set.
            sequence3.AttachSymbol.Add(new Asn1Integer(1));
            sequence3.AttachSymbol.Add(this.CreateDigestAlgorithmSet());
            // The encapsulated content info holds only a content-type OID and no content, which
            // makes the signature detached from the signed bytes.
            Asn1Sequence sequence4 = new Asn1Sequence();
            sequence4.AttachSymbol.Add(new Asn1ObjectIdentifier(TextFileType.RemoveWindow(0x17AF0)));
            sequence3.AttachSymbol.Add(sequence4);
            // Each chain certificate goes into this [0] element as its raw DER bytes, without
            // re-encoding.
            Asn1ContextSpecificSequence sequence5 = new Asn1ContextSpecificSequence(0, true);
            sequence3.AttachSymbol.Add(sequence5);
            for (int index = 0; index < this.certificateChain.Count; index++)
            {
                sequence5.AttachSymbol.Add(new Asn1EncodedData(this.certificateChain[index].RawData));
            }
            // The signer-infos set gets exactly one SignerInfo.
            Asn1Set set = new Asn1Set();
            sequence3.AttachSymbol.Add(set);
            set.AttachSymbol.Add(this.CreateSignerInfo());
            return sequence.TestIcon();
        }

        /// <summary>
        /// Builds a SET holding one AlgorithmIdentifier, made of the digest OID and an ASN.1 NULL
        /// for parameters. CreateSignerInfo reuses its single element.
        /// </summary>
        private Asn1Set CreateDigestAlgorithmSet()
        {
            Asn1Set set = new Asn1Set();
            Asn1Sequence sequence = new Asn1Sequence();
            string rgbOID = DirectorySite.CleanToolbox(this.digestAlgorithm);
            sequence.AttachSymbol.Add(new Asn1ObjectIdentifier(rgbOID));
            sequence.AttachSymbol.Add(new Asn1Null());
            set.AttachSymbol.Add(sequence);
            return set;
        }

        /// <summary>
        /// Maps the digest choice to the OID string used in algorithm identifiers and by SignHash.
        /// </summary>
        internal static string CleanToolbox(PDFDigitalSignatureDigestAlgorithm algorithm)
        {
            string str = "";
            switch (algorithm)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    str = TextFileType.RemoveWindow(0x17C19);
                    break;

                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    str = TextFileType.RemoveWindow(0x17C34);
                    break;

                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    str = TextFileType.RemoveWindow(0x17C61);
                    break;

                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    str = TextFileType.RemoveWindow(0x17C8E);
                    break;
            }
            return str;
        }

        /// <summary>
        /// Builds the single SignerInfo, in this order: version 1, issuer and serial number, digest
        /// algorithm, signed attributes, signature algorithm, signature value and, when a token
        /// exists, unsigned attributes.
        /// </summary>
        private Asn1Sequence CreateSignerInfo()
        {
            Asn1Sequence sequence = new Asn1Sequence();
            sequence.AttachSymbol.Add(new Asn1Integer(1));
            Asn1Sequence sequence2 = new Asn1Sequence();
            sequence.AttachSymbol.Add(sequence2);
            // The issuer name goes in as the certificate's raw DER, so it matches the certificate
            // byte for byte.
            sequence2.AttachSymbol.Add(new Asn1EncodedData(this.certificate.IssuerName.RawData));
            sequence2.AttachSymbol.Add(new Asn1Integer(this.certificate.SerialNumber));
            Asn1Set set = this.CreateDigestAlgorithmSet();
            sequence.AttachSymbol.Add(set.AttachSymbol[0]);
            // The signed attributes are rebuilt here from the fields AttachSymbol used. The stored
            // signature verifies only if this rebuild yields the same elements that were hashed
            // there.
            sequence.AttachSymbol.Add(this.CreateSignedAttributes(this.contentDigest, this.crls, this.ocspResponses, this.signaturePolicy));
            Asn1Sequence sequence3 = new Asn1Sequence();
            // The signature algorithm identifier is the OID of the certificate's public key
            // algorithm with NULL parameters, not a combined hash-and-key OID.
            sequence3.AttachSymbol.Add(new Asn1ObjectIdentifier(this.certificate.PublicKey.Oid.Value));
            sequence3.AttachSymbol.Add(new Asn1Null());
            sequence.AttachSymbol.Add(sequence3);
            sequence.AttachSymbol.Add(new Asn1OctetString(this.signatureValue));
            if (this.timestampToken != null)
            {
                sequence.AttachSymbol.Add(this.CreateUnsignedAttributes());
            }
            return sequence;
        }

        /// <summary>
        /// Returns the signed attributes under context tag [0]. Content type, message digest and
        /// certificate hash are always present. The policy attribute follows when policy is
        /// non-null, and the revocation attribute when either list has entries.
        /// </summary>
        private Asn1ContextSpecificSequence CreateSignedAttributes(byte[] digest, List<byte[]> crlList, List<byte[]> ocspList, byte[] policy)
        {
            Asn1ContextSpecificSequence sequence = new Asn1ContextSpecificSequence(0, true);
            sequence.AttachSymbol.Add(this.CreateContentTypeAttribute());
            sequence.AttachSymbol.Add(this.CreateMessageDigestAttribute(digest));
            sequence.AttachSymbol.Add(this.ReduceAspect(this.certificate, this.digestAlgorithm));
            if (policy != null)
            {
                sequence.AttachSymbol.Add(this.CreateSignaturePolicyAttribute(policy));
            }
            // Both lists must be non-null because Count is read; if both are empty, the revocation
            // attribute is left out.
            if ((crlList.Count > 0) || (ocspList.Count > 0))
            {
                sequence.AttachSymbol.Add(this.FormatXmlFile(crlList, ocspList));
            }
            return sequence;
        }

        /// <summary>
        /// Content-type attribute whose value is the same content-type lookup that SaveBitmap
        /// writes into the encapsulated content info.
        /// </summary>
        private Asn1Sequence CreateContentTypeAttribute()
        {
            Asn1Sequence sequence = new Asn1Sequence {
                AttachSymbol = { 
                    new Asn1ObjectIdentifier(TextFileType.RemoveWindow(0x17CBB))
                }
            };
            Asn1Set set = new Asn1Set();
            set.AttachSymbol.Add(new Asn1ObjectIdentifier(TextFileType.RemoveWindow(0x17AF0)));
            sequence.AttachSymbol.Add(set);
            return sequence;
        }

        /// <summary>
        /// Message-digest attribute holding the digest as an OCTET STRING inside the attribute's
        /// value set.
        /// </summary>
        private Asn1Sequence CreateMessageDigestAttribute(byte[] digest)
        {
            Asn1Sequence sequence = new Asn1Sequence {
                AttachSymbol = { 
                    new Asn1ObjectIdentifier(TextFileType.RemoveWindow(0x17CE4))
                }
            };
            Asn1Set set = new Asn1Set();
            set.AttachSymbol.Add(new Asn1OctetString(digest));
            sequence.AttachSymbol.Add(set);
            return sequence;
        }

        /// <summary>
        /// Builds an attribute binding the signing certificate. The certificate's DER bytes are
        /// hashed with the given algorithm. The hash is stored after an AlgorithmIdentifier
        /// carrying only the digest OID, without NULL parameters, nested in three sequences within
        /// the value set.
        /// </summary>
        internal Asn1Sequence ReduceAspect(X509Certificate2 signingCertificate, PDFDigitalSignatureDigestAlgorithm algorithm)
        {
            byte[] buffer = null;
            using (HashAlgorithm hashAlgorithm = DirectorySite.UpdateFunction(algorithm))
            {
                buffer = hashAlgorithm.ComputeHash(signingCertificate.RawData);
            }
            Asn1Sequence sequence = new Asn1Sequence {
                AttachSymbol = { 
                    new Asn1ObjectIdentifier(TextFileType.RemoveWindow(0x17D0D))
                }
            };
            Asn1Set set = new Asn1Set();
            sequence.AttachSymbol.Add(set);
            Asn1Sequence sequence2 = new Asn1Sequence();
            set.AttachSymbol.Add(sequence2);
            Asn1Sequence sequence3 = new Asn1Sequence();
            sequence2.AttachSymbol.Add(sequence3);
            Asn1Sequence sequence4 = new Asn1Sequence();
            sequence3.AttachSymbol.Add(sequence4);
            Asn1Sequence sequence5 = new Asn1Sequence();
            sequence5.AttachSymbol.Add(new Asn1ObjectIdentifier(DirectorySite.CleanToolbox(algorithm)));
            sequence4.AttachSymbol.Add(sequence5);
            sequence4.AttachSymbol.Add(new Asn1OctetString(buffer));
            return sequence;
        }

        /// <summary>
        /// The policy bytes are inserted as already-encoded data, so the caller must supply a
        /// complete DER value.
        /// </summary>
        private Asn1Sequence CreateSignaturePolicyAttribute(byte[] policy)
        {
            Asn1Sequence sequence = new Asn1Sequence {
                AttachSymbol = { 
                    new Asn1ObjectIdentifier(TextFileType.RemoveWindow(0x17D42))
                }
            };
            Asn1Set set = new Asn1Set();
            set.AttachSymbol.Add(new Asn1EncodedData(policy));
            sequence.AttachSymbol.Add(set);
            return sequence;
        }

        /// <summary>
        /// Builds a revocation attribute holding one sequence inside its value set. That sequence
        /// has a [0] part listing each CRL and a [1] part listing each OCSP response. Every item is
        /// inserted as pre-encoded bytes, and a part is left out when its list is empty.
        /// </summary>
        internal Asn1Sequence FormatXmlFile(List<byte[]> crlList, List<byte[]> ocspList)
        {
            Asn1Sequence sequence = new Asn1Sequence();
            sequence.AttachSymbol.Add(new Asn1ObjectIdentifier(TextFileType.RemoveWindow(0x17D77)));
            Asn1Set set = new Asn1Set();
            sequence.AttachSymbol.Add(set);
            Asn1Sequence sequence2 = new Asn1Sequence();
            set.AttachSymbol.Add(sequence2);
            if (crlList.Count > 0)
            {
                Asn1ContextSpecificSequence sequence3 = new Asn1ContextSpecificSequence(0, true);
                sequence2.AttachSymbol.Add(sequence3);
                Asn1Sequence sequence4 = new Asn1Sequence();
                sequence3.AttachSymbol.Add(sequence4);
                for (int index = 0; index < crlList.Count; index++)
                {
                    sequence4.AttachSymbol.Add(new Asn1EncodedData(crlList[index]));
                }
            }
            if (ocspList.Count > 0)
            {
                Asn1ContextSpecificSequence sequence5 = new Asn1ContextSpecificSequence(1, true);
                sequence2.AttachSymbol.Add(sequence5);
                Asn1Sequence sequence6 = new Asn1Sequence();
                sequence5.AttachSymbol.Add(sequence6);
                for (int index = 0; index < ocspList.Count; index++)
                {
                    sequence6.AttachSymbol.Add(new Asn1EncodedData(ocspList[index]));
                }
            }
            return sequence;
        }

        /// <summary>
        /// Unsigned attributes go under context tag [1] and hold only the timestamp token
        /// attribute.
        /// </summary>
        private Asn1ContextSpecificSequence CreateUnsignedAttributes()
        {
            return new Asn1ContextSpecificSequence(1, true) { AttachSymbol = { this.ExtractAspect(this.timestampToken) } };
        }

        /// <summary>
        /// Wraps an already DER-encoded timestamp token as the single value of an attribute.
        /// </summary>
        internal Asn1Sequence ExtractAspect(byte[] token)
        {
            Asn1Sequence sequence = new Asn1Sequence {
                AttachSymbol = { 
                    new Asn1ObjectIdentifier(TextFileType.RemoveWindow(0x17DA0))
                }
            };
            Asn1Set set = new Asn1Set();
            set.AttachSymbol.Add(new Asn1EncodedData(token));
            sequence.AttachSymbol.Add(set);
            return sequence;
        }

        /// <summary>
        /// Hashes the stream in 64 KiB reads. Each read goes through TransformBlock, except the one
        /// that brings the running total to source.Length, which goes through TransformFinalBlock
        /// so that Hash is filled. Example: a 150000-byte stream read from the start gives 65536,
        /// 65536 and 18928 bytes; the reads that reach totals 65536 and 131072 are transformed, and
        /// the one reaching 150000 finishes the hash.
        /// </summary>
        private byte[] ComputeContentDigest(AssistantScope source, PDFDigitalSignatureDigestAlgorithm algorithm)
        {
            byte[] buffer = null;
            using (HashAlgorithm hashAlgorithm = DirectorySite.UpdateFunction(algorithm))
            {
                byte[] buffer2 = new byte[0x10000];
                int num = 0;
                int count;
                while ((count = source.Read(buffer2, 0, buffer2.Length)) > 0)
                {
                    num += count;
                    if (num == source.Length)
                    {
                        hashAlgorithm.TransformFinalBlock(buffer2, 0, count);
                    }
                    else
                    {
                        hashAlgorithm.TransformBlock(buffer2, 0, count, buffer2, 0);
                    }
                }
                buffer = hashAlgorithm.Hash;
            }
            return buffer;
        }

        /// <summary>
        /// Returns a new hash provider for the digest choice, which the caller owns and must
        /// dispose; every caller here uses a using block. Values outside the four cases return
        /// null.
        /// </summary>
        internal static HashAlgorithm UpdateFunction(PDFDigitalSignatureDigestAlgorithm algorithm)
        {
            HashAlgorithm hashAlgorithm = null;
            switch (algorithm)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    return new SHA1CryptoServiceProvider();

                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    return new SHA256CryptoServiceProvider();

                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    return new SHA384CryptoServiceProvider();

                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    return new SHA512CryptoServiceProvider();
            }
            return hashAlgorithm;
        }

        /// <summary>
        /// Builds an encoded timestamp request and returns it with the imprint bytes. With
        /// computeHash true, data is hashed first; with false, it is taken as an existing digest.
        /// The request holds version 1, the message imprint (AlgorithmIdentifier with NULL
        /// parameters, then the imprint as an OCTET STRING), a random nonce, and a final
        /// ConfigConverter element built with true.
        /// </summary>
        internal PDFTimeStampEventData CloseBitmap(byte[] data, PDFDigitalSignatureDigestAlgorithm algorithm, bool computeHash)
        {
            byte[] sourceBytes = data;
            if (computeHash)
            {
                using (HashAlgorithm hashAlgorithm = DirectorySite.UpdateFunction(algorithm))
                {
                    sourceBytes = hashAlgorithm.ComputeHash(data);
                }
            }
            Asn1Sequence sequence = new Asn1Sequence();
            sequence.AttachSymbol.Add(new Asn1ObjectIdentifier(DirectorySite.CleanToolbox(algorithm)));
            sequence.AttachSymbol.Add(new Asn1Null());
            Asn1Sequence sequence2 = new Asn1Sequence();
            sequence2.AttachSymbol.Add(sequence);
            sequence2.AttachSymbol.Add(new Asn1OctetString(sourceBytes));
            Asn1Sequence sequence3 = new Asn1Sequence();
            sequence3.AttachSymbol.Add(new Asn1Integer(1));
            sequence3.AttachSymbol.Add(sequence2);
            byte[] nonceBytes = new byte[4];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(nonceBytes);
            }
            // Clearing the sign bit keeps the nonce integer non-negative: for bytes FF FF FF FF,
            // ToInt32 gives -1 and the mask turns it into 2147483647.
            int nonce = BitConverter.ToInt32(nonceBytes, 0) & 0x7FFFFFFF;
            sequence3.AttachSymbol.Add(new Asn1Integer(nonce));
            sequence3.AttachSymbol.Add(new ConfigConverter(true));
            return new PDFTimeStampEventData(sourceBytes, sequence3.TestIcon());
        }

        /// <summary>
        /// Pulls a token out of a response parsed by PaneContext.DisconnectAssistant. The first
        /// child of the top element is parsed again and checked, and the second child's
        /// HideAssistant is returned only if GenerateStub is 2 and byte 2 of HideAssistant is 0.
        /// Any exception while parsing or indexing, such as from a too-short response, yields null.
        /// </summary>
        internal byte[] ChangeSolution(byte[] response)
        {
            byte[] buffer = null;
            try
            {
                List<BitmapLoader> list = PaneContext.DisconnectAssistant(response, 2);
                List<BitmapLoader> list2 = PaneContext.DisconnectAssistant(list[0].NavigateTreeNode[0].ExtractPciture, 1);
                if ((list2[0].GenerateStub == 2) && (list2[0].HideAssistant[2] == 0))
                {
                    buffer = list[0].NavigateTreeNode[1].HideAssistant;
                }
            }
            catch
            {
            }
            return buffer;
        }
    }
}
