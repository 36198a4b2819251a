/*
 * Builds a CMS SignedData signature with no encapsulated content, and timestamp requests, over the
 * bytes supplied by a GroupAttribute reader. CleanProcess must run first. It digests the document,
 * assembles the signed attributes, signs their encoding with the certificate's private key or
 * through the OnComputeSignature callback, and can obtain a signature timestamp; all results are
 * kept in fields. TestPartition then reads those fields to encode the final ContentInfo,
 * rebuilding the signed attributes so they match what was signed. InsertDisk is a separate path
 * that digests the document with the timestamp algorithm and returns a document timestamp token.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Class used to generate a CMS (Cryptographic Message Syntax) signature.
    /// </summary>
    internal class PcitureTree
    {
        #region Private Fields

        /// <summary>
        /// Source of the bytes that are digested. Each digest pass reads it through Read until Read
        /// returns zero, and its Length decides which chunk is hashed as the final block.
        /// </summary>
        private GroupAttribute documentReader;

        private X509Certificate2 certificate;
        /// <summary>
        /// TestPartition writes every certificate in this list, in order, into the certificates
        /// field.
        /// </summary>
        private List<X509Certificate2> certificateChain;
        private PDFDigitalSignatureDigestAlgorithm digestAlgorithm;

        /// <summary>
        /// Shared by CleanProcess, InsertDisk and CreateSignerInfo. InsertDisk overwrites it with a
        /// digest in the timestamp algorithm, so calling InsertDisk between CleanProcess and
        /// TestPartition changes the message digest attribute that TestPartition writes.
        /// </summary>
        private byte[] documentDigest;
        /// <summary>
        /// Stays null until CleanProcess produces a signature. While it is null, TestPartition
        /// returns null and the signature timestamp is not requested.
        /// </summary>
        private byte[] signatureValue;
        private byte[] signaturePolicyIdentifier;
        private List<byte[]> ocspInformation;
        private List<byte[]> crlInformation;

        /// <summary>
        /// Set by either timestamp path. When it is non-null, CreateSignerInfo appends it as an
        /// unsigned attribute.
        /// </summary>
        private byte[] timestampToken;

        #endregion

        #region Internal Constructors

        /// <summary>
        /// Only stores the reader; nothing is digested until CleanProcess or InsertDisk runs.
        /// </summary>
        internal PcitureTree(GroupAttribute documentReader)
        {
            this.documentReader = documentReader;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Runs the whole signing pass and fills the fields that TestPartition later encodes.
        /// CreateSignerInfo rebuilds the signed attributes from these same fields, so none of them
        /// may change in between, or the stored signature will not cover the attributes that are
        /// written.
        /// </summary>
        internal void CleanProcess(PDFCmsDigitalSignature cmsSignature)
        {
            // get the necessary data
            certificate = cmsSignature.Certificate;
            // The list returned here is stored as is and later emitted whole in the certificates
            // field.
            certificateChain = cmsSignature.AddBuilder(false);
            // This one algorithm drives the document digest, the signing certificate hash, the
            // hash of the signed attributes and the digest algorithm identifiers in SignedData and
            // SignerInfo.
            digestAlgorithm = cmsSignature.SignatureDigestAlgorithm;
            signaturePolicyIdentifier = cmsSignature.SignaturePolicyIdentifier;
            ocspInformation = cmsSignature.OcspInformation;
            crlInformation = cmsSignature.CrlInformation;

            // the digest of the entire document
            documentDigest = ComputeDocumentDigest(this.documentReader, digestAlgorithm);

            // compose the signed attributes
            Asn1ContextSpecificSequence signedAttributes = CreateSignedAttributes(documentDigest, crlInformation, ocspInformation,
                signaturePolicyIdentifier);

            // compute the digest of the signed attributes
            Asn1Set signedAttributesSet = new Asn1Set();
            // The attributes are copied from the tagged container into a plain SET. CMS computes
            // the signature over the SET OF encoding of the signed attributes, while the stored
            // form carries the context-specific tag 0, so a signature over the tagged bytes would
            // not verify.
            for (int i = 0; i < signedAttributes.CleanProcess.Count; ++i)
            {
                signedAttributesSet.CleanProcess.Add(signedAttributes.CleanProcess[i]);
            }
            // Despite its name, this holds the encoded SET, not a hash. The key-based branch
            // hashes it below, while the event branch passes these raw bytes to the callback
            // together with the document digest.
            byte[] signedAttributesDigest = signedAttributesSet.UncheckAspect();

            // sign the signed attributes, no need to compute the 
            // digest of the signed attributes since it is done in the signing
            // routine, we need to pass the digest algorithm name to the signing routine
            if (cmsSignature.OnComputeSignature == null)
            {
                // The encoded attributes are hashed once with the signature digest algorithm. That
                // hash goes to SignHash or CreateSignature, which sign a precomputed hash; the
                // SignHash calls also take the identifier string from DetachQueue.
                using (HashAlgorithm hash = RebuildCommand(digestAlgorithm))
                {
                    // get the signed attributes digest
                    byte[] signedAttributesDigestValue = hash.ComputeHash(signedAttributesDigest);

                    // get the algorithm name
                    string digestAlgorithmName = DetachQueue(digestAlgorithm);
                    
                    // get the private key of the certificate
                    AsymmetricAlgorithm privateKey = certificate.PrivateKey;

                    // get the private key of the certificate
                    RSACryptoServiceProvider cspPrivateKey = privateKey as RSACryptoServiceProvider;
                    // An exportable CSP RSA key is copied into a temporary provider. Setting
                    // PersistKeyInCsp to false keeps the imported key out of any key container
                    // once that provider is disposed.
                    if (cspPrivateKey != null && cspPrivateKey.CspKeyContainerInfo.Exportable)
                    {
                        using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                        {
                            rsa.PersistKeyInCsp = false;
                            rsa.ImportParameters(cspPrivateKey.ExportParameters(true));

                            // sign the hash
                            signatureValue = rsa.SignHash(signedAttributesDigestValue, digestAlgorithmName);
                        }
                    }
                    else
                    {
                        // Applies the same copy into a temporary, non-persisted provider for an
                        // exportable DSA key.
                        DSACryptoServiceProvider dsaPrivateKey = privateKey as DSACryptoServiceProvider;
                        if (dsaPrivateKey != null && dsaPrivateKey.CspKeyContainerInfo.Exportable)
                        {
                            using (DSACryptoServiceProvider dsa = new DSACryptoServiceProvider())
                            {
                                dsa.PersistKeyInCsp = false;
                                dsa.ImportParameters(dsaPrivateKey.ExportParameters(true));

                                // sign the hash
                                signatureValue = dsa.SignHash(signedAttributesDigestValue, digestAlgorithmName);
                            }
                        }
                        else
                        {
                            // Any other key, including a non-exportable one, goes through an RSA
                            // PKCS#1 formatter. The formatter needs its hash algorithm set before
                            // CreateSignature, and each enum case passes its own identifier
                            // string.
                            RSAPKCS1SignatureFormatter rsaFormatter = new RSAPKCS1SignatureFormatter(privateKey);
                            // specify the digest algorithm as parameter
                            switch (digestAlgorithm)
                            {
                                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                                    rsaFormatter.SetHashAlgorithm(TreeNodeStack.SortEmulator(99149));
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                                    rsaFormatter.SetHashAlgorithm(TreeNodeStack.SortEmulator(99158));
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                                    rsaFormatter.SetHashAlgorithm(TreeNodeStack.SortEmulator(99171));
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                                    rsaFormatter.SetHashAlgorithm(TreeNodeStack.SortEmulator(99184));
                                    break;
                            }

                            // sign the hash
                            signatureValue = rsaFormatter.CreateSignature(signedAttributesDigestValue);
                        }
                    }
                }
            }
            else 
            {
                // set the data the compute the signature example
                PDFComputeSignatureEventData csd = new PDFComputeSignatureEventData(documentDigest, signedAttributesDigest);
                // call the OnComputeSignature event
                cmsSignature.OnComputeSignature(cmsSignature, csd);
                //get the signature from the event
                signatureValue = csd.Signature;
            }

            // check if we need timestamping
            if (cmsSignature.OnSignatureTimestampNeeded != null && signatureValue != null)
            {
                // A signature timestamp covers the signature value, so hashDigest is true and the
                // value is first hashed with the timestamp digest algorithm. Nothing is requested
                // when no signature was produced.
                PDFTimeStampEventData pdfTimestampEventData = DisconnectCondition(signatureValue,
                    cmsSignature.TimestampDigestAlgorithm, true);

                // call the OnComputeTimestamp event
                cmsSignature.OnSignatureTimestampNeeded(pdfTimestampEventData);
                // A handler may supply either the token itself or a raw response. The token takes
                // precedence, and the response is parsed only when no token was set. If both are
                // null, or parsing fails, timestampToken is null and no timestamp attribute is
                // written.
                timestampToken = pdfTimestampEventData.TimeStampToken;
                if (timestampToken == null)
                {
                    if (pdfTimestampEventData.TimeStampResponse != null)
                    {
                        //extract token from response
                        timestampToken = ShowTextFile(pdfTimestampEventData.TimeStampResponse);
                    }
                }
            }
        }

        /// <summary>
        /// Requests a document timestamp: the document is digested with the timestamp algorithm and
        /// that digest is sent unchanged, since hashDigest is false. When timestampNeeded is null,
        /// nothing is read, and the current timestampToken is returned as it stands, possibly null
        /// or left from an earlier call.
        /// </summary>
        internal byte[] InsertDisk(PDFDigitalSignatureDigestAlgorithm timestampDigestAlgorithm, SignatureTimestampNeeded timestampNeeded)
        {
            // check if we need timestamping
            if (timestampNeeded != null)
            {
                // the digest of the entire document
                documentDigest = ComputeDocumentDigest(this.documentReader, timestampDigestAlgorithm);

                // get the timestamp from the CA
                PDFTimeStampEventData pdfTimestampEventData = DisconnectCondition(documentDigest, timestampDigestAlgorithm, false);

                // call the OnComputeTimestamp event
                timestampNeeded(pdfTimestampEventData);
                // Uses the same token-or-response handling as CleanProcess.
                timestampToken = pdfTimestampEventData.TimeStampToken;
                if (timestampToken == null)
                {
                    if (pdfTimestampEventData.TimeStampResponse != null)
                    {
                        //extract token from response
                        timestampToken = ShowTextFile(pdfTimestampEventData.TimeStampResponse);
                    }
                }
            }
            return timestampToken;
        }

        /// <summary>
        /// Gets the CMS signature.
        /// </summary>
        /// <returns>The CMS signature buffer.</returns>
        internal byte[] TestPartition()
        {
            // signatureValue is only assigned in CleanProcess, so this guard also keeps the
            // encoder from reading the certificate and chain fields before they have been set.
            if (signatureValue == null)
            {
                return null;
            }

            // create signed data
            Asn1Sequence signedData = new Asn1Sequence();

            // add the OID for "signedData" attribute
            signedData.CleanProcess.Add(new Asn1ObjectIdentifier(TreeNodeStack.SortEmulator(99197)));
            // The SignedData body sits inside a context-specific tag 0 element that follows the
            // content type identifier.
            Asn1ContextSpecificSequence content = new Asn1ContextSpecificSequence(0, true);
            signedData.CleanProcess.Add(content);

            // SignedData sequence
            Asn1Sequence signedDataNode = new Asn1Sequence();
            content.CleanProcess.Add(signedDataNode);

            signedDataNode.CleanProcess.Add(new Asn1Integer(1)); // version

            // digest algorithms -> set of data
            signedDataNode.CleanProcess.Add(CreateDigestAlgorithms());

            // encapsulated content info 
            Asn1Sequence encapsulatedContentInfo = new Asn1Sequence();
            // Only the content type identifier is written, with no content. The document bytes are
            // therefore carried outside this structure and bound only through the message digest
            // attribute. This identifier string must equal the one written in
            // CreateContentTypeAttribute.
            encapsulatedContentInfo.CleanProcess.Add(new Asn1ObjectIdentifier(TreeNodeStack.SortEmulator(99238)));

            // no content

            signedDataNode.CleanProcess.Add(encapsulatedContentInfo);

            // certificate (always set)
            Asn1ContextSpecificSequence certNodes = new Asn1ContextSpecificSequence(0, true);
            signedDataNode.CleanProcess.Add(certNodes);
            for (int i = 0; i < certificateChain.Count; ++i)
            {
                // Each certificate's DER bytes are inserted as already-encoded data, in list
                // order.
                certNodes.CleanProcess.Add(new Asn1EncodedData(certificateChain[i].RawData));
            }

            // store the signer infos
            Asn1Set signerInfos = new Asn1Set();
            // Exactly one signer info is added to this set.
            signedDataNode.CleanProcess.Add(signerInfos);
            
            // signed data SET
            signerInfos.CleanProcess.Add(CreateSignerInfo());
            
            // UncheckAspect produces the byte encoding of the whole tree; the same call yields the
            // bytes that are signed and sent as the timestamp request.
            return signedData.UncheckAspect();
        }

        /// <summary>
        /// Builds a SET holding one AlgorithmIdentifier for the signature digest algorithm, with an
        /// explicit NULL parameter.
        /// </summary>
        private Asn1Set CreateDigestAlgorithms()
        {
            Asn1Set digestAlgorithms = new Asn1Set();
            Asn1Sequence digestAlgorithmIdentifier = new Asn1Sequence();
            string algorithmIdentifier = DetachQueue(digestAlgorithm);
            digestAlgorithmIdentifier.CleanProcess.Add(new Asn1ObjectIdentifier(algorithmIdentifier));
            digestAlgorithmIdentifier.CleanProcess.Add(new Asn1Null());
            digestAlgorithms.CleanProcess.Add(digestAlgorithmIdentifier);
            return digestAlgorithms;
        }

        /// <summary>
        /// Maps the digest enum to an identifier string. The same string is written as an object
        /// identifier in the ASN.1 structures and passed to SignHash as the hash algorithm name.
        /// </summary>
        internal static string DetachQueue(PDFDigitalSignatureDigestAlgorithm digestAlgorithm)
        {
            string algorithmIdentifier = "";
            switch (digestAlgorithm)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    algorithmIdentifier = TreeNodeStack.SortEmulator(99279);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    algorithmIdentifier = TreeNodeStack.SortEmulator(99306);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    algorithmIdentifier = TreeNodeStack.SortEmulator(99351);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    algorithmIdentifier = TreeNodeStack.SortEmulator(99396);
                    break;
            }
            return algorithmIdentifier;
        }
        
        /// <summary>
        /// Fields are added in SignerInfo order. The signed attributes are rebuilt rather than
        /// reused, so they match the signed bytes only while documentDigest, the revocation lists,
        /// the policy and the certificate are unchanged since CleanProcess.
        /// </summary>
        private Asn1Sequence CreateSignerInfo()
        {
            Asn1Sequence signerInfo = new Asn1Sequence();
            signerInfo.CleanProcess.Add(new Asn1Integer(1));
            // issuer and certificate serial number
            Asn1Sequence issuerSerial = new Asn1Sequence();
            signerInfo.CleanProcess.Add(issuerSerial);
            // add the issuer
            issuerSerial.CleanProcess.Add(new Asn1EncodedData(certificate.IssuerName.RawData));
            issuerSerial.CleanProcess.Add(new Asn1Integer(certificate.SerialNumber));

            // add the digest algorithms;
            Asn1Set digestAlgorithms = CreateDigestAlgorithms();

            // Only the AlgorithmIdentifier inside the SET is reused, because a SignerInfo holds a
            // single algorithm rather than a set.
            signerInfo.CleanProcess.Add(digestAlgorithms.CleanProcess[0]);

            // add the signed attributes
            signerInfo.CleanProcess.Add(CreateSignedAttributes(documentDigest, crlInformation, ocspInformation, signaturePolicyIdentifier));

            // add the signature algorithm
            Asn1Sequence digestEncryptionAlgorithm = new Asn1Sequence();
            // The signature algorithm identifier is taken from the certificate's public key
            // algorithm, with a NULL parameter.
            digestEncryptionAlgorithm.CleanProcess.Add(new Asn1ObjectIdentifier(certificate.PublicKey.Oid.Value));
            digestEncryptionAlgorithm.CleanProcess.Add(new Asn1Null());
            signerInfo.CleanProcess.Add(digestEncryptionAlgorithm);

            // add the digest value
            signerInfo.CleanProcess.Add(new Asn1OctetString(signatureValue));

            // The timestamp becomes an unsigned attribute after the signature, so it lies outside
            // the signed bytes and can be obtained after signing.
            if (timestampToken != null)
            {
                // add the Timestamp token info
                signerInfo.CleanProcess.Add(CreateTimestampAttribute());
            }
            return signerInfo;
        }

        /// <summary>
        /// Builds the signed attributes in a fixed order: content type, message digest, signing
        /// certificate, then the optional policy and revocation values. This runs once for signing
        /// and again for encoding, so its output must be reproducible. Both lists must be non-null
        /// because their Count is read.
        /// </summary>
        private Asn1ContextSpecificSequence CreateSignedAttributes(byte[] digest, List<byte[]> crls,
            List<byte[]> ocspResponses, byte[] policyIdentifier)
        {
            Asn1ContextSpecificSequence signedAttributes = new Asn1ContextSpecificSequence(0, true);
            signedAttributes.CleanProcess.Add(CreateContentTypeAttribute());
            signedAttributes.CleanProcess.Add(CreateMessageDigestAttribute(digest));
            signedAttributes.CleanProcess.Add(FormatActivity(this.certificate, this.digestAlgorithm));

            // add the signature policy id if present
            if (policyIdentifier != null)
            {
                signedAttributes.CleanProcess.Add(CreateSignaturePolicyAttribute(policyIdentifier));
            }
            // add the crlInformation and ocspInformation as defined in http://tools.ietf.org/html/rfc5126
            if (crls.Count > 0 || ocspResponses.Count > 0)
            {
                // The revocation attribute is added only when at least one CRL or OCSP response
                // exists. With both lists empty, it is left out entirely.
                signedAttributes.CleanProcess.Add(PrintAssistant(crls, ocspResponses));
            }

            return signedAttributes;
        }

        /// <summary>
        /// The content type attribute holds the attribute identifier, followed by a SET containing
        /// the same content type identifier that the encapsulated content info uses.
        /// </summary>
        private Asn1Sequence CreateContentTypeAttribute()
        {
            // content type attribute
            Asn1Sequence contentType = new Asn1Sequence();
            contentType.CleanProcess.Add(new Asn1ObjectIdentifier(TreeNodeStack.SortEmulator(99441)));
            Asn1Set contentTypeSet = new Asn1Set();
            contentTypeSet.CleanProcess.Add(new Asn1ObjectIdentifier(TreeNodeStack.SortEmulator(99238)));
            contentType.CleanProcess.Add(contentTypeSet);

            return contentType;
        }

        /// <summary>
        /// The message digest attribute binds the external document bytes by carrying their digest
        /// as an octet string in a one-element SET.
        /// </summary>
        private Asn1Sequence CreateMessageDigestAttribute(byte[] digest)
        {
            // message digest attribute
            Asn1Sequence messageDigest = new Asn1Sequence();
            messageDigest.CleanProcess.Add(new Asn1ObjectIdentifier(TreeNodeStack.SortEmulator(99482)));
            Asn1Set messageDigestSet = new Asn1Set();
            messageDigestSet.CleanProcess.Add(new Asn1OctetString(digest));
            messageDigest.CleanProcess.Add(messageDigestSet);
            return messageDigest;
        }

        /// <summary>
        /// Builds the signing certificate v2 attribute. The certificate's DER is hashed with
        /// certDigestAlgorithm, then nested as attribute identifier, SET, SigningCertificateV2,
        /// certs sequence and a single ESSCertIDv2. The hash algorithm is written explicitly with
        /// no parameter, and issuerSerial is left out.
        /// </summary>
        internal Asn1Sequence FormatActivity(X509Certificate2 signingCertificate, PDFDigitalSignatureDigestAlgorithm certDigestAlgorithm)
        {
            //create the signing attribute SigningCertificate description:
            //https://datatracker.ietf.org/doc/html/rfc5035

            //ESSCertIDv2 ::=  SEQUENCE {
            //    hashAlgorithm           AlgorithmIdentifier
            //            DEFAULT {algorithm id-sha256},
            //    certHash                 Hash,
            //    issuerSerial             IssuerSerial OPTIONAL }

            byte[] certSha1 = null;
            // Despite the variable name, the hash is whichever algorithm certDigestAlgorithm
            // selects.
            using (HashAlgorithm sha1 = RebuildCommand(certDigestAlgorithm))
            {
                certSha1 = sha1.ComputeHash(signingCertificate.RawData);
            }

            // signing certificate attribute
            Asn1Sequence signingCertificateAttr = new Asn1Sequence();
            signingCertificateAttr.CleanProcess.Add(new Asn1ObjectIdentifier(TreeNodeStack.SortEmulator(99523)));
            Asn1Set signingCertificateAttrSet = new Asn1Set();
            signingCertificateAttr.CleanProcess.Add(signingCertificateAttrSet);
            Asn1Sequence signingCertificateSeq = new Asn1Sequence();
            signingCertificateAttrSet.CleanProcess.Add(signingCertificateSeq);
            Asn1Sequence certsSeq = new Asn1Sequence();
            signingCertificateSeq.CleanProcess.Add(certsSeq);
            Asn1Sequence essCertIDv2Seq = new Asn1Sequence();
            certsSeq.CleanProcess.Add(essCertIDv2Seq);
            Asn1Sequence hashAlgorithmSec = new Asn1Sequence();
            hashAlgorithmSec.CleanProcess.Add(new Asn1ObjectIdentifier(DetachQueue(certDigestAlgorithm)));
            essCertIDv2Seq.CleanProcess.Add(hashAlgorithmSec);
            essCertIDv2Seq.CleanProcess.Add(new Asn1OctetString(certSha1));

            return signingCertificateAttr;
        }

        /// <summary>
        /// policyIdentifier is inserted as is, so it must already be a complete DER encoding.
        /// </summary>
        private Asn1Sequence CreateSignaturePolicyAttribute(byte[] policyIdentifier)
        {
            // signature policy identifier
            Asn1Sequence signaturePolicyIDSeq = new Asn1Sequence();
            signaturePolicyIDSeq.CleanProcess.Add(new Asn1ObjectIdentifier(TreeNodeStack.SortEmulator(99576)));
            Asn1Set signaturePolicyIDSet = new Asn1Set();
            signaturePolicyIDSet.CleanProcess.Add(new Asn1EncodedData(policyIdentifier));
            signaturePolicyIDSeq.CleanProcess.Add(signaturePolicyIDSet);

            return signaturePolicyIDSeq;
        }

        /// <summary>
        /// Builds the revocation values attribute. CRLs go under tag 0 and OCSP responses under tag
        /// 1, each as a sequence of pre-encoded blobs, and a tag appears only when its list is
        /// non-empty. For example, two CRLs and no OCSP responses yield one tag 0 element holding a
        /// two-item sequence.
        /// </summary>
        internal Asn1Sequence PrintAssistant(List<byte[]> crls, List<byte[]> ocspResponses)
        {
            // revocation values
            Asn1Sequence revocationValues = new Asn1Sequence();
            revocationValues.CleanProcess.Add(new Asn1ObjectIdentifier(TreeNodeStack.SortEmulator(99629)));
            Asn1Set revocationValuesSet = new Asn1Set();
            revocationValues.CleanProcess.Add(revocationValuesSet);
            Asn1Sequence revocationValuesSeq = new Asn1Sequence();
            revocationValuesSet.CleanProcess.Add(revocationValuesSeq);
            if (crls.Count > 0)
            {
                Asn1ContextSpecificSequence crlValues = new Asn1ContextSpecificSequence(0, true);
                revocationValuesSeq.CleanProcess.Add(crlValues);
                Asn1Sequence crlValuesSequence = new Asn1Sequence();
                crlValues.CleanProcess.Add(crlValuesSequence);
                for (int i = 0; i < crls.Count; i++)
                {
                    crlValuesSequence.CleanProcess.Add(new Asn1EncodedData(crls[i]));
                }
            }
            if (ocspResponses.Count > 0)
            {
                Asn1ContextSpecificSequence ocspValues = new Asn1ContextSpecificSequence(1, true);
                revocationValuesSeq.CleanProcess.Add(ocspValues);
                Asn1Sequence ocspValuesSequence = new Asn1Sequence();
                ocspValues.CleanProcess.Add(ocspValuesSequence);
                for (int i = 0; i < ocspResponses.Count; i++)
                {
                    ocspValuesSequence.CleanProcess.Add(new Asn1EncodedData(ocspResponses[i]));
                }
            }

            return revocationValues;
        }

        /// <summary>
        /// Gets the timestamp token attribute
        /// </summary>
        /// <returns>The timestamp token attribute</returns>
        private Asn1ContextSpecificSequence CreateTimestampAttribute()
        {
            // the timestamp attribute
            Asn1ContextSpecificSequence timestampAttr = new Asn1ContextSpecificSequence(1, true);
            // Unsigned attributes use tag 1, which separates them from the signed attributes at
            // tag 0; only the timestamp is placed here.
            timestampAttr.CleanProcess.Add(DisableQueue(timestampToken));
            return timestampAttr;
        }

        /// <summary>
        /// Wraps a token as an attribute: the identifier plus a one-element SET holding the token
        /// bytes. The bytes are inserted pre-encoded, so the token must already be a complete DER
        /// structure.
        /// </summary>
        internal Asn1Sequence DisableQueue(byte[] token)
        {
            Asn1Sequence signatureTimeStampTokenSeq = new Asn1Sequence();
            signatureTimeStampTokenSeq.CleanProcess.Add(new Asn1ObjectIdentifier(TreeNodeStack.SortEmulator(99670)));
            Asn1Set signatureTimeStampTokenSet = new Asn1Set();
            signatureTimeStampTokenSet.CleanProcess.Add(new Asn1EncodedData(token));
            signatureTimeStampTokenSeq.CleanProcess.Add(signatureTimeStampTokenSet);
            return signatureTimeStampTokenSeq;
        }

        /// <summary>
        /// Read the data and compute the digest.
        /// </summary>
        /// <returns>The digest of the file.</returns>
        private byte[] ComputeDocumentDigest(GroupAttribute reader, PDFDigitalSignatureDigestAlgorithm algorithm)
        {
            byte[] hash = null;

            // Reads the document in 64 KiB chunks and feeds them to the hash. The chunk that
            // brings the running total up to reader.Length goes to TransformFinalBlock. For a
            // 150000-byte document read in full chunks, 65536 and 65536 bytes go to TransformBlock
            // and the last 18928 go to TransformFinalBlock.
            using (HashAlgorithm sha1 = RebuildCommand(algorithm))
            {
                byte[] buffer = new byte[65536];
                int totalRead = 0;
                int read = 0;

                // Compute the hash on the eligible document bytes
                while ((read = reader.Read(buffer, 0, buffer.Length)) > 0)
                {
                    totalRead += read;

                    // The final block is recognized by comparing the running total with Length
                    // rather than by Read returning zero. Hash is read only after that final call.
                    if (totalRead == reader.Length)
                    {
                        byte[] dummy = sha1.TransformFinalBlock(buffer, 0, read);
                    }
                    else
                    {
                        // Input and output are the same buffer, so the block passes through in
                        // place; only the updated hash state matters.
                        int dummy = sha1.TransformBlock(buffer, 0, read, buffer, 0);
                    }
                }
                hash = sha1.Hash;
            }
            return hash;
        }

        /// <summary>
        /// Maps the enum to a CSP hash implementation. Callers own the returned instance and
        /// dispose it through using.
        /// </summary>
        internal static HashAlgorithm RebuildCommand(PDFDigitalSignatureDigestAlgorithm digestAlgorithm)
        {
            HashAlgorithm hash = null;
            switch (digestAlgorithm)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    hash = new SHA1CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    hash = new SHA256CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    hash = new SHA384CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    hash = new SHA512CryptoServiceProvider();
                    break;
            }
            return hash;
        }
        
        /// <summary>
        /// Get the timestamp generated by a timestamp authority (TSA).
        /// </summary>
        /// <param name="digest">The digest for which to get the timestamp</param>
        /// <param name="algorithm">The digest algorithm.</param>
        /// <param name="hashDigest">Whether the digest is hashed again before it is timestamped.</param>
        /// <returns>The timestamp data.</returns>
        internal PDFTimeStampEventData DisconnectCondition(byte[] digest, PDFDigitalSignatureDigestAlgorithm algorithm, bool hashDigest)
        {
            // hashDigest is true for signature timestamps, where digest is the signature value. It
            // is false for document timestamps, where digest is already the document hash in the
            // requested algorithm.
            byte[] digestToTS;
            // digest the digest only when requested
            if (!hashDigest)
            {
                digestToTS = digest;
            }
            else 
            {
                using (HashAlgorithm sha1 = RebuildCommand(algorithm))
                {
                    digestToTS = sha1.ComputeHash(digest);
                }
            }

            // create the digestalgorithm
            Asn1Sequence digestAlgorithmSeq = new Asn1Sequence();
            digestAlgorithmSeq.CleanProcess.Add(new Asn1ObjectIdentifier(DetachQueue(algorithm)));
            digestAlgorithmSeq.CleanProcess.Add(new Asn1Null());

            // The message imprint pairs the algorithm identifier with the imprint bytes.
            Asn1Sequence digestInfo = new Asn1Sequence();
            digestInfo.CleanProcess.Add(digestAlgorithmSeq);
            digestInfo.CleanProcess.Add(new Asn1OctetString(digestToTS));

            // The request holds version 1, the imprint, a random nonce, and finally an
            // XmlFileInvoker built with true.
            Asn1Sequence tsq = new Asn1Sequence();
            tsq.CleanProcess.Add(new Asn1Integer(1));
            tsq.CleanProcess.Add(digestInfo);
            // include nonce
            byte[] nonceBytes = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(nonceBytes);
            }
            // The nonce comes from four random bytes with the sign bit cleared, so the integer is
            // never negative. For example, bytes that give -1 become 0x7FFFFFFF, which is
            // 2147483647.
            tsq.CleanProcess.Add(new Asn1Integer(BitConverter.ToInt32(nonceBytes, 0) & 0x7FFFFFFF));
            tsq.CleanProcess.Add(new XmlFileInvoker(true));

            // The event data carries the imprint bytes and the encoded request.
            return new PDFTimeStampEventData(digestToTS, tsq.UncheckAspect());
        }

        /// <summary>
        /// Read the timestamp from the response and extract the timestamp token bytes.
        /// </summary>
        /// <param name="timestampResponse">The response returned by the tsa.</param>
        /// <returns>The timestamp token bytes.</returns>
        internal byte[] ShowTextFile(byte[] timestampResponse)
        {
            // the token
            byte[] token = null;

            // Returns the token only when the status checks pass. Any exception during parsing,
            // such as one from a short or malformed response, yields null.
            try
            {
                List<ControlSerializer> strings = PathSet.ShowPane(timestampResponse, 2);
                // The first element of the first parsed item is parsed again to read the status.
                // The token is the second element of that same item.
                List<ControlSerializer> status = PathSet.ShowPane(strings[0].EditPath[0].ReduceFunction, 1);
                // A token is returned only when the status item's AddBuilder is 2 and the byte at
                // index 2 of its CleanMemory is zero; otherwise the result stays null.
                if (status[0].AddBuilder == 2)
                {
                    if (status[0].CleanMemory[2] == 0)
                    {
                        token = strings[0].EditPath[1].CleanMemory;
                    }
                }
            }
            catch
            {
            }
            return token;
        }

        private int ReadInt(byte[] buffer, int offset, int count)
        {
            int value = 0;
            // esoteric expression for:
            // 1. "& 0xff" - discard the most significant bits 
            // 2. " << 8" - open space for next byte
            // 3. "|" + next 8 bits ( i-th byte order ) 
            // 
            // 4. loop until the last 8 bits are actually read
            for (int i = 0; i < count; i++)
            {
                value = (value << 8) | (int)((uint)(buffer[(offset + i)]) & 0xff);
            }
            return value;
        }

        #endregion
    }
}
