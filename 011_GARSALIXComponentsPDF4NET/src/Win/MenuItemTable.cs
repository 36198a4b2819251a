/*
 * Builds a detached CMS signed-data structure for a PDF signature and the RFC 3161 timestamp
 * requests that go with it. BuildImage reads the signer's certificate, chain, revocation data and
 * policy from a PDFCmsDigitalSignature and hashes the byte ranges supplied by the FunctionHelper.
 * It then signs the DER signed attributes, either locally with the certificate's private key or
 * through the OnComputeSignature callback, and may attach a signature timestamp. OpenPane must be
 * called after BuildImage, because it serializes the state that BuildImage stored in the fields.
 * ReplaceComponent is a separate path that only obtains a timestamp token over the content digest.
 */
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class MenuItemTable
    {
        // Fields
        private FunctionHelper contentReader;
        /// <summary>
        /// Certificate whose issuer, serial number, public key algorithm and raw bytes identify the
        /// signer in the SignerInfo and the signing-certificate-v2 attribute.
        /// </summary>
        private X509Certificate2 signingCertificate;
        /// <summary>
        /// Every certificate in this list is embedded in the SignedData certificates field, in list
        /// order.
        /// </summary>
        private List<X509Certificate2> certificateChain;
        private PDFDigitalSignatureDigestAlgorithm digestAlgorithm;
        /// <summary>
        /// Digest of the content ranges; BuildImage computes it with the signature algorithm, and
        /// ReplaceComponent overwrites it using the timestamp algorithm.
        /// </summary>
        private byte[] messageDigest;
        /// <summary>
        /// Stays null until a signature is produced; OpenPane returns null while it is null, and no
        /// signature timestamp is requested without it.
        /// </summary>
        private byte[] signatureValue;
        private byte[] signaturePolicyIdentifier;
        private List<byte[]> ocspResponses;
        private List<byte[]> crls;
        /// <summary>
        /// Optional token that CreateSignerInfo adds as an unsigned attribute when it is non-null.
        /// </summary>
        private byte[] timestampToken;

        // Methods
        internal MenuItemTable(FunctionHelper contentReader)
        {
            // The reader is kept and consumed by each later content digest, so BuildImage and
            // ReplaceComponent both read through it.
            this.contentReader = contentReader;
        }

        internal void BuildImage(PDFCmsDigitalSignature signature)
        {
            this.signingCertificate = signature.Certificate;
            // The false argument is passed through as is; the returned list becomes the
            // certificates embedded by OpenPane.
            this.certificateChain = signature.RebuildControl(false);
            this.digestAlgorithm = signature.SignatureDigestAlgorithm;
            this.signaturePolicyIdentifier = signature.SignaturePolicyIdentifier;
            this.ocspResponses = signature.OcspInformation;
            this.crls = signature.CrlInformation;
            // The content digest must exist before the signed attributes are built, because the
            // message-digest attribute carries it.
            this.messageDigest = this.ComputeContentDigest(this.contentReader, this.digestAlgorithm);
            Asn1ContextSpecificSequence signedAttributes = this.CreateSignedAttributes(this.messageDigest, this.crls, this.ocspResponses, this.signaturePolicyIdentifier);
            // CMS signs the attributes encoded as a SET OF, not in the [0] form stored in the
            // SignerInfo, so the children are copied into a plain set before encoding.
            // CreateSignerInfo rebuilds the same attributes later, so the inputs must not change
            // between the two calls or the signature will not match.
            Asn1Set set = new Asn1Set();
            for (int i = 0; i < signedAttributes.BuildImage.Count; i++)
            {
                set.BuildImage.Add(signedAttributes.BuildImage[i]);
            }
            byte[] encodedAttributes = set.HideMenu();
            // With no callback the signature is made here with the certificate's private key;
            // otherwise the callback receives the content digest and the encoded attributes and
            // must set Signature.
            if (signature.OnComputeSignature == null)
            {
                using (HashAlgorithm algorithm = ReduceMenu(this.digestAlgorithm))
                {
                    byte[] attributesHash = algorithm.ComputeHash(encodedAttributes);
                    string hashOid = NavigateLine(this.digestAlgorithm);
                    AsymmetricAlgorithm privateKey = this.signingCertificate.PrivateKey;
                    RSACryptoServiceProvider rsaKey = privateKey as RSACryptoServiceProvider;
                    DSACryptoServiceProvider dsaKey = privateKey as DSACryptoServiceProvider;
                    // An exportable RSA or DSA CSP key is copied into a temporary provider with
                    // PersistKeyInCsp off, so the copy is not written to a key container. The hash
                    // of the encoded attributes is signed with the digest OID from NavigateLine.
                    if ((rsaKey != null) && rsaKey.CspKeyContainerInfo.Exportable)
                    {
                        using (RSACryptoServiceProvider exportedRsa = new RSACryptoServiceProvider())
                        {
                            exportedRsa.PersistKeyInCsp = false;
                            exportedRsa.ImportParameters(rsaKey.ExportParameters(true));
                            this.signatureValue = exportedRsa.SignHash(attributesHash, hashOid);
                        }
                    }
                    else if ((dsaKey != null) && dsaKey.CspKeyContainerInfo.Exportable)
                    {
                        using (DSACryptoServiceProvider exportedDsa = new DSACryptoServiceProvider())
                        {
                            exportedDsa.PersistKeyInCsp = false;
                            exportedDsa.ImportParameters(dsaKey.ExportParameters(true));
                            this.signatureValue = exportedDsa.SignHash(attributesHash, hashOid);
                        }
                    }
                    else
                    {
                        // Keys that are not exportable, or not of these two CSP types, are signed
                        // through a PKCS#1 formatter whose hash name follows the digest algorithm.
                        RSAPKCS1SignatureFormatter formatter = new RSAPKCS1SignatureFormatter(privateKey);
                        switch (this.digestAlgorithm)
                        {
                            case PDFDigitalSignatureDigestAlgorithm.Sha1:
                                {
                                    formatter.SetHashAlgorithm("SHA1");
                                    break;
                                }
                            case PDFDigitalSignatureDigestAlgorithm.Sha256:
                                {
                                    formatter.SetHashAlgorithm("SHA256");
                                    break;
                                }
                            case PDFDigitalSignatureDigestAlgorithm.Sha384:
                                {
                                    formatter.SetHashAlgorithm("SHA384");
                                    break;
                                }
                            case PDFDigitalSignatureDigestAlgorithm.Sha512:
                                {
                                    formatter.SetHashAlgorithm("SHA512");
                                    break;
                                }
                        }
                        this.signatureValue = formatter.CreateSignature(attributesHash);
                    }
                }
            }
            else
            {
                PDFComputeSignatureEventData signatureEventData = new PDFComputeSignatureEventData(this.messageDigest, encodedAttributes);
                // The callback receives the signature object as sender; a null Signature leaves
                // signatureValue null, which skips the timestamp below and makes OpenPane return
                // null.
                signature.OnComputeSignature(signature, signatureEventData);
                this.signatureValue = signatureEventData.Signature;
            }
            if ((signature.OnSignatureTimestampNeeded != null) && (this.signatureValue != null))
            {
                // hashData is true because the timestamp covers a hash of the signature value,
                // computed with the timestamp digest algorithm rather than the signature
                // algorithm.
                PDFTimeStampEventData timestampEventData = this.UncheckBuilder(this.signatureValue, signature.TimestampDigestAlgorithm, true);
                signature.OnSignatureTimestampNeeded(timestampEventData);
                this.timestampToken = timestampEventData.TimeStampToken;
                // A handler may return either a finished token or a full timestamp response; the
                // token is taken from the response only when no token was given directly.
                if (this.timestampToken == null && timestampEventData.TimeStampResponse != null)
                {
                    this.timestampToken = this.RebuildRegistry(timestampEventData.TimeStampResponse);
                }
            }
        }

        /// <summary>
        /// Requests a timestamp over the content digest alone, computed with the timestamp
        /// algorithm, and returns the token. When timestampNeeded is null nothing is requested, and
        /// the token already held, possibly null, is returned.
        /// </summary>
        internal byte[] ReplaceComponent(PDFDigitalSignatureDigestAlgorithm timestampDigestAlgorithm, SignatureTimestampNeeded timestampNeeded)
        {
            if (timestampNeeded != null)
            {
                this.messageDigest = this.ComputeContentDigest(this.contentReader, timestampDigestAlgorithm);
                // hashData is false because messageDigest is already a hash of the content.
                PDFTimeStampEventData timestampEventData = this.UncheckBuilder(this.messageDigest, timestampDigestAlgorithm, false);
                timestampNeeded(timestampEventData);
                this.timestampToken = timestampEventData.TimeStampToken;
                if ((this.timestampToken == null) && (timestampEventData.TimeStampResponse != null))
                {
                    this.timestampToken = this.RebuildRegistry(timestampEventData.TimeStampResponse);
                }
            }
            return this.timestampToken;
        }

        /// <summary>
        /// Serializes ContentInfo with the signed-data type, an explicit [0] wrapper and a
        /// SignedData of version 1. Its encapsulated content info holds only the data type and no
        /// content, which makes the signature detached. It returns null until BuildImage has
        /// produced a signature value.
        /// </summary>
        internal byte[] OpenPane()
        {
            if (this.signatureValue == null)
            {
                return null;
            }
            Asn1Sequence contentInfo = new Asn1Sequence();
            contentInfo.BuildImage.Add(new Asn1ObjectIdentifier("1.2.840.113549.1.7.2"));
            Asn1ContextSpecificSequence contentWrapper = new Asn1ContextSpecificSequence(0, true);
            contentInfo.BuildImage.Add(contentWrapper);
            Asn1Sequence signedData = new Asn1Sequence();
            contentWrapper.BuildImage.Add(signedData);
            signedData.BuildImage.Add(new Asn1Integer(1));
            signedData.BuildImage.Add(this.CreateDigestAlgorithmSet());
            Asn1Sequence encapsulatedContentInfo = new Asn1Sequence();
            encapsulatedContentInfo.BuildImage.Add(new Asn1ObjectIdentifier("1.2.840.113549.1.7.1"));
            signedData.BuildImage.Add(encapsulatedContentInfo);
            // Implicit [0] certificates field holding each chain certificate's raw DER bytes.
            Asn1ContextSpecificSequence certificates = new Asn1ContextSpecificSequence(0, true);
            signedData.BuildImage.Add(certificates);
            for (int i = 0; i < this.certificateChain.Count; i++)
            {
                certificates.BuildImage.Add(new Asn1EncodedData(this.certificateChain[i].RawData));
            }
            Asn1Set signerInfos = new Asn1Set();
            signedData.BuildImage.Add(signerInfos);
            // Only one SignerInfo is ever written.
            signerInfos.BuildImage.Add(this.CreateSignerInfo());
            return contentInfo.HideMenu();
        }

        /// <summary>
        /// Wraps a single AlgorithmIdentifier, the digest OID with NULL parameters, in a set;
        /// CreateSignerInfo reuses its first element as the signer's digest algorithm.
        /// </summary>
        private Asn1Set CreateDigestAlgorithmSet()
        {
            Asn1Set set = new Asn1Set();
            Asn1Sequence sequence = new Asn1Sequence();
            string objID = NavigateLine(this.digestAlgorithm);
            sequence.BuildImage.Add(new Asn1ObjectIdentifier(objID));
            sequence.BuildImage.Add(new Asn1Null());
            set.BuildImage.Add(sequence);
            return set;
        }

        /// <summary>
        /// Maps the four supported digest choices to their standard object identifiers; the result
        /// feeds algorithm identifiers, the timestamp request and SignHash.
        /// </summary>
        internal static string NavigateLine(PDFDigitalSignatureDigestAlgorithm algorithm)
        {
            string objID = "";
            switch (algorithm)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    {
                        objID = "1.3.14.3.2.26";
                        break;
                    }
                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    {
                        objID = "2.16.840.1.101.3.4.2.1";
                        break;
                    }
                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    {
                        objID = "2.16.840.1.101.3.4.2.2";
                        break;
                    }
                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    {
                        objID = "2.16.840.1.101.3.4.2.3";
                        break;
                    }
            }
            return objID;
        }

        /// <summary>
        /// Assembles the SignerInfo in CMS field order: version 1, issuer and serial number, digest
        /// algorithm, signed attributes, signature algorithm, signature value and optional unsigned
        /// attributes.
        /// </summary>
        private Asn1Sequence CreateSignerInfo()
        {
            Asn1Sequence signerInfo = new Asn1Sequence();
            signerInfo.BuildImage.Add(new Asn1Integer(1));
            Asn1Sequence issuerAndSerialNumber = new Asn1Sequence();
            signerInfo.BuildImage.Add(issuerAndSerialNumber);
            // The issuer name is inserted as its existing DER encoding, and the serial number is
            // passed to Asn1Integer as the string the certificate returns.
            issuerAndSerialNumber.BuildImage.Add(new Asn1EncodedData(this.signingCertificate.IssuerName.RawData));
            issuerAndSerialNumber.BuildImage.Add(new Asn1Integer(this.signingCertificate.SerialNumber));
            Asn1Set set = this.CreateDigestAlgorithmSet();
            signerInfo.BuildImage.Add(set.BuildImage[0]);
            // Rebuilt from the same fields BuildImage used, so the encoding matches the bytes that
            // were signed.
            signerInfo.BuildImage.Add(this.CreateSignedAttributes(this.messageDigest, this.crls, this.ocspResponses, this.signaturePolicyIdentifier));
            Asn1Sequence signatureAlgorithm = new Asn1Sequence();
            // The signature algorithm is taken from the certificate's public key algorithm OID,
            // not from the digest choice.
            signatureAlgorithm.BuildImage.Add(new Asn1ObjectIdentifier(this.signingCertificate.PublicKey.Oid.Value));
            signatureAlgorithm.BuildImage.Add(new Asn1Null());
            signerInfo.BuildImage.Add(signatureAlgorithm);
            signerInfo.BuildImage.Add(new Asn1OctetString(this.signatureValue));
            if (this.timestampToken != null)
            {
                signerInfo.BuildImage.Add(this.CreateUnsignedAttributes());
            }
            return signerInfo;
        }

        /// <summary>
        /// Attribute order is content type, message digest, signing certificate v2, then the
        /// optional policy and revocation attributes. Both lists must be non-null, because Count is
        /// read on each of them.
        /// </summary>
        private Asn1ContextSpecificSequence CreateSignedAttributes(byte[] digest, List<byte[]> crlList, List<byte[]> ocspList, byte[] policyIdentifier)
        {
            Asn1ContextSpecificSequence sequence = new Asn1ContextSpecificSequence(0, true);
            sequence.BuildImage.Add(this.CreateContentTypeAttribute());
            sequence.BuildImage.Add(this.CreateMessageDigestAttribute(digest));
            sequence.BuildImage.Add(this.CheckPartition(this.signingCertificate, this.digestAlgorithm));
            if (policyIdentifier != null)
            {
                sequence.BuildImage.Add(this.CreateSignaturePolicyAttribute(policyIdentifier));
            }
            // The revocation attribute is added when at least one CRL or OCSP response exists; for
            // example, zero CRLs and one OCSP response still add it.
            if ((crlList.Count > 0) || (ocspList.Count > 0))
            {
                sequence.BuildImage.Add(this.CloseProject(crlList, ocspList));
            }
            return sequence;
        }

        /// <summary>
        /// Content-type attribute whose value is the id-data type, matching the encapsulated
        /// content info.
        /// </summary>
        private Asn1Sequence CreateContentTypeAttribute()
        {
            Asn1Sequence attribute = new Asn1Sequence
            {
                BuildImage = { new Asn1ObjectIdentifier("1.2.840.113549.1.9.3") }
            };
            Asn1Set set = new Asn1Set();
            set.BuildImage.Add(new Asn1ObjectIdentifier("1.2.840.113549.1.7.1"));
            attribute.BuildImage.Add(set);
            return attribute;
        }

        /// <summary>
        /// Message-digest attribute holding the given digest as an octet string.
        /// </summary>
        private Asn1Sequence CreateMessageDigestAttribute(byte[] digest)
        {
            Asn1Sequence attribute = new Asn1Sequence
            {
                BuildImage = { new Asn1ObjectIdentifier("1.2.840.113549.1.9.4") }
            };
            Asn1Set set = new Asn1Set();
            set.BuildImage.Add(new Asn1OctetString(digest));
            attribute.BuildImage.Add(set);
            return attribute;
        }

        /// <summary>
        /// Builds the signing-certificate-v2 attribute. The certificate's raw bytes are hashed with
        /// the given algorithm and nested as attribute, set, SigningCertificateV2, certificate id
        /// list, then one id. That id's algorithm identifier carries only the OID, without the NULL
        /// used elsewhere.
        /// </summary>
        internal Asn1Sequence CheckPartition(X509Certificate2 certificate, PDFDigitalSignatureDigestAlgorithm algorithm)
        {
            byte[] certificateHash = null;
            using (HashAlgorithm hashAlgorithm = ReduceMenu(algorithm))
            {
                certificateHash = hashAlgorithm.ComputeHash(certificate.RawData);
            }
            Asn1Sequence attribute = new Asn1Sequence
            {
                BuildImage = { new Asn1ObjectIdentifier("1.2.840.113549.1.9.16.2.47") }
            };
            Asn1Set set = new Asn1Set();
            attribute.BuildImage.Add(set);
            Asn1Sequence signingCertificateV2 = new Asn1Sequence();
            set.BuildImage.Add(signingCertificateV2);
            Asn1Sequence certificateIds = new Asn1Sequence();
            signingCertificateV2.BuildImage.Add(certificateIds);
            Asn1Sequence certificateId = new Asn1Sequence();
            certificateIds.BuildImage.Add(certificateId);
            Asn1Sequence hashAlgorithmId = new Asn1Sequence();
            hashAlgorithmId.BuildImage.Add(new Asn1ObjectIdentifier(NavigateLine(algorithm)));
            certificateId.BuildImage.Add(hashAlgorithmId);
            certificateId.BuildImage.Add(new Asn1OctetString(certificateHash));
            return attribute;
        }

        /// <summary>
        /// The policy identifier is expected to be pre-encoded DER and is inserted verbatim as the
        /// attribute value.
        /// </summary>
        private Asn1Sequence CreateSignaturePolicyAttribute(byte[] policyIdentifier)
        {
            Asn1Sequence attribute = new Asn1Sequence
            {
                BuildImage = { new Asn1ObjectIdentifier("1.2.840.113549.1.9.16.2.15") }
            };
            Asn1Set set = new Asn1Set();
            set.BuildImage.Add(new Asn1EncodedData(policyIdentifier));
            attribute.BuildImage.Add(set);
            return attribute;
        }


        /// <summary>
        /// Builds the revocation-information attribute: CRLs go in an explicit [0] sequence and
        /// OCSP responses in an explicit [1] sequence. A tag is omitted when its list is empty.
        /// Each entry is inserted as already-encoded bytes.
        /// </summary>
        internal Asn1Sequence CloseProject(List<byte[]> crlList, List<byte[]> ocspList)
        {
            Asn1Sequence attribute = new Asn1Sequence();
            attribute.BuildImage.Add(new Asn1ObjectIdentifier("1.2.840.113583.1.1.8"));
            Asn1Set set = new Asn1Set();
            attribute.BuildImage.Add(set);
            Asn1Sequence revocationInfo = new Asn1Sequence();
            set.BuildImage.Add(revocationInfo);
            if (crlList.Count > 0)
            {
                Asn1ContextSpecificSequence crlWrapper = new Asn1ContextSpecificSequence(0, true);
                revocationInfo.BuildImage.Add(crlWrapper);
                Asn1Sequence crlSequence = new Asn1Sequence();
                crlWrapper.BuildImage.Add(crlSequence);
                for (int i = 0; i < crlList.Count; i++)
                {
                    crlSequence.BuildImage.Add(new Asn1EncodedData(crlList[i]));
                }
            }
            if (ocspList.Count > 0)
            {
                Asn1ContextSpecificSequence ocspWrapper = new Asn1ContextSpecificSequence(1, true);
                revocationInfo.BuildImage.Add(ocspWrapper);
                Asn1Sequence ocspSequence = new Asn1Sequence();
                ocspWrapper.BuildImage.Add(ocspSequence);
                for (int i = 0; i < ocspList.Count; i++)
                {
                    ocspSequence.BuildImage.Add(new Asn1EncodedData(ocspList[i]));
                }
            }
            return attribute;
        }


        /// <summary>
        /// Unsigned attributes use implicit tag [1] and hold only the timestamp-token attribute.
        /// </summary>
        private Asn1ContextSpecificSequence CreateUnsignedAttributes()
        {
            return new Asn1ContextSpecificSequence(1, true) { BuildImage = { this.ConnectQueue(this.timestampToken) } };
        }

        /// <summary>
        /// Timestamp-token attribute; the token bytes are inserted unchanged as the attribute
        /// value.
        /// </summary>
        internal Asn1Sequence ConnectQueue(byte[] token)
        {
            Asn1Sequence attribute = new Asn1Sequence
            {
                BuildImage = { new Asn1ObjectIdentifier("1.2.840.113549.1.9.16.2.14") }
            };
            Asn1Set set = new Asn1Set();
            set.BuildImage.Add(new Asn1EncodedData(token));
            attribute.BuildImage.Add(set);
            return attribute;
        }

        /// <summary>
        /// Hashes the reader's bytes in 65536-byte chunks and finalizes on the chunk where the
        /// running total equals reader.PrintDatabase. For example, with 150000 bytes it reads 65536
        /// and 65536 (total 131072) as blocks, then 18928, which reaches 150000 and closes the
        /// hash. Hash is read only after the loop ends.
        /// </summary>
        private byte[] ComputeContentDigest(FunctionHelper reader, PDFDigitalSignatureDigestAlgorithm algorithm)
        {
            byte[] hash = null;
            using (HashAlgorithm hashAlgorithm = ReduceMenu(algorithm))
            {
                byte[] buffer = new byte[0x10000];
                int bytesRead;
                int totalRead = 0;
                while ((bytesRead = reader.SortIcon(buffer, 0, buffer.Length)) > 0)
                {
                    totalRead += bytesRead;
                    if (totalRead == reader.PrintDatabase)
                    {
                        hashAlgorithm.TransformFinalBlock(buffer, 0, bytesRead);
                    }
                    else
                    {
                        hashAlgorithm.TransformBlock(buffer, 0, bytesRead, buffer, 0);
                    }
                }
                hash = hashAlgorithm.Hash;
            }
            return hash;
        }

        /// <summary>
        /// Creates a new CSP hash instance for the chosen algorithm and returns null for any other
        /// value; callers dispose the instance.
        /// </summary>
        internal static HashAlgorithm ReduceMenu(PDFDigitalSignatureDigestAlgorithm algorithm)
        {
            HashAlgorithm hashAlgorithm = null;
            switch (algorithm)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    {
                        hashAlgorithm = new SHA1CryptoServiceProvider();
                        break;
                    }
                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    {
                        hashAlgorithm = new SHA256CryptoServiceProvider();
                        break;
                    }
                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    {
                        hashAlgorithm = new SHA384CryptoServiceProvider();
                        break;
                    }
                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    {
                        hashAlgorithm = new SHA512CryptoServiceProvider();
                        break;
                    }
            }
            return hashAlgorithm;
        }

        /// <summary>
        /// Builds a DER timestamp request and returns it along with the imprint. When hashData is
        /// true the data is hashed first, otherwise it is used as the imprint directly. The request
        /// holds version 1, the message imprint (algorithm with NULL parameters plus the imprint),
        /// a random nonce and an AspectOptions(true) element.
        /// </summary>
        internal PDFTimeStampEventData UncheckBuilder(byte[] data, PDFDigitalSignatureDigestAlgorithm algorithm, bool hashData)
        {
            byte[] imprint = data;
            if (hashData)
            {
                using (HashAlgorithm hashAlgorithm = ReduceMenu(algorithm))
                {
                    imprint = hashAlgorithm.ComputeHash(data);
                }
            }
            Asn1Sequence hashAlgorithmId = new Asn1Sequence();
            hashAlgorithmId.BuildImage.Add(new Asn1ObjectIdentifier(NavigateLine(algorithm)));
            hashAlgorithmId.BuildImage.Add(new Asn1Null());
            Asn1Sequence messageImprint = new Asn1Sequence();
            messageImprint.BuildImage.Add(hashAlgorithmId);
            messageImprint.BuildImage.Add(new Asn1OctetString(imprint));
            Asn1Sequence timeStampRequest = new Asn1Sequence();
            timeStampRequest.BuildImage.Add(new Asn1Integer(1));
            timeStampRequest.BuildImage.Add(messageImprint);
            byte[] nonceBytes = new byte[4];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(nonceBytes);
            }
            // Clearing the top bit keeps the nonce non-negative. For example, four 0xFF bytes give
            // -1, and masking turns that into 2147483647.
            int nonce = BitConverter.ToInt32(nonceBytes, 0) & 0x7FFFFFFF;
            timeStampRequest.BuildImage.Add(new Asn1Integer(nonce));
            timeStampRequest.BuildImage.Add(new AspectOptions(true));
            return new PDFTimeStampEventData(imprint, timeStampRequest.HideMenu());
        }

        /// <summary>
        /// Pulls the token out of a timestamp response. The first item's first child is parsed for
        /// status, and the second child's bytes become the token only when the status item has
        /// SortIcon 2 and RebuildControl[2] is 0. Any exception while parsing is swallowed, so a
        /// malformed response returns null, the same as a rejected one.
        /// </summary>
        internal byte[] RebuildRegistry(byte[] response)
        {
            byte[] token = null;
            try
            {
                List<ClientStack> responseItems = NodeSite.IncreaseForm(response, 2);
                List<ClientStack> statusItems = NodeSite.IncreaseForm(responseItems[0].AllocateBuilder[0].ReduceWindow, 1);
                if (statusItems[0].SortIcon == 2)
                {
                    if (statusItems[0].RebuildControl[2] == 0)
                    {
                        token = responseItems[0].AllocateBuilder[1].RebuildControl;
                    }
                }
            }
            catch
            {
            }
            return token;
        }
    }
}
