/*
 * Builds the signature dictionary that detached signatures and document timestamps share, and
 * gathers revocation data for it. The default constructor fills the dictionary with placeholder
 * ByteRange and Contents values. GetEstimatedPKCS1SignatureLength sizes Contents from a base
 * amount plus any timestamp, OCSP and CRL data. SaveEditor and RemoveCondition walk the signing
 * certificates, pull OCSP and CRL URLs from their extensions, raise the caller's events and append
 * the returned responses. Both choose certificates through ResolveDisk, which subclasses may
 * override. Appended responses enter the size estimate only if the estimate is computed
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    public class PDFDigitalSignature : PDFBaseDigitalSignature
    {
        protected PDFDigitalSignatureDigestAlgorithm timeStampDigestAlgorithm;
        protected PDFDigitalSignatureDigestAlgorithm ocspDigestAlgorithm;
        /// <summary>
        /// Drives ResolveDisk: EndCertOnly yields just the signing certificate, while ExcludeRoot
        /// and WholeChain build a chain.
        /// </summary>
        protected PDFX509CertificateIncludeOption certificateIncludeOption;
        protected byte[] signaturePolicyIdentifier;
        /// <summary>
        /// Raw OCSP responses, filled by SaveEditor or by callers through OcspInformation. Each one
        /// adds its length plus 16 to the contents estimate.
        /// </summary>
        protected List<byte[]> ocspInformation;
        /// <summary>
        /// Raw CRL responses, filled by RemoveCondition or by callers through CrlInformation. Each
        /// one adds its length plus 16 to the contents estimate.
        /// </summary>
        protected List<byte[]> crlInformation;

        /// <summary>
        /// A non-null timestamp handler adds 4096 bytes to the estimate. The OCSP and CRL handlers
        /// gate SaveEditor and RemoveCondition, which return at once when their handler is null.
        /// </summary>
        public SignatureTimestampNeeded OnSignatureTimestampNeeded;
        public OcspInformationNeeded OnOcspInformationNeeded;
        public CrlInformationNeeded OnCrlInformationNeeded;

        /// <summary>
        /// Wraps an existing signature dictionary instead of creating entries. None of the defaults
        /// below are set, so the digest algorithms and include option keep default field values and
        /// both response lists stay null.
        /// </summary>
        internal PDFDigitalSignature(PDFCosDictionary cosSigAnnotDictionary)
        {
            this.ClearEditor = new AspectSettings(cosSigAnnotDictionary);
            this.ClearEditor.UpdateTemplate = false;
        }

        internal PDFDigitalSignature()
        {
            this.ClearEditor = new AspectSettings(this);

            // Init COS Sig Dictionary with standard initial entries 
            this.ClearEditor[PDFNames.ByteRange] = new RawCosString("[                                ]");
            this.ClearEditor[PDFNames.Type] = PDFNames.Sig;
            this.ClearEditor[PDFNames.Filter] = new PDFCosName("/Adobe.PPKLite");
            this.ClearEditor[PDFNames.SubFilter] = new PDFCosName("/adbe.pkcs7.detached");
            // The signing time is taken from the local clock when the object is constructed, not
            // when the document is signed.
            this.ClearEditor[PDFNames.M] = new PDFCosString(DomainFactory.ResolveDisk(DateTime.Now));

            // Initial contents length
            string conents = DomainFactory.AddAddin(new byte[this.contentsLength]);
            // Contents starts as the text for a zero-filled buffer of contentsLength bytes, using
            // whatever contentsLength holds when this constructor runs.
            // GetEstimatedPKCS1SignatureLength later overwrites that field.
            this.ClearEditor[PDFNames.Contents] = new RawCosString(conents);

            // Defaults are SHA-256 for the signature and timestamp digests, SHA-1 for OCSP request
            // hashes, and embedding of only the end certificate.
            this.digestAlgorithm = PDFDigitalSignatureDigestAlgorithm.Sha256;
            this.timeStampDigestAlgorithm = PDFDigitalSignatureDigestAlgorithm.Sha256;
            this.ocspDigestAlgorithm = PDFDigitalSignatureDigestAlgorithm.Sha1;
            this.certificateIncludeOption = PDFX509CertificateIncludeOption.EndCertOnly;
            this.ocspInformation = new List<byte[]>();
            this.crlInformation = new List<byte[]>();
        }

        /// <summary>
        /// Gets or sets the time stamp digest algorithm.
        /// </summary>
        /// <value>
        /// The time stamp digest algorithm.
        /// </value>
        public PDFDigitalSignatureDigestAlgorithm TimestampDigestAlgorithm
        {
            get
            {
                return this.timeStampDigestAlgorithm;
            }

            set
            {
                if (value == PDFDigitalSignatureDigestAlgorithm.Unknown)
                {
                    throw new ArgumentOutOfRangeException("TimestampDigestAlgorithm cannot be Unknown.");
                }

                this.timeStampDigestAlgorithm = value;
            }
        }

        /// <summary>
        /// Gets or sets the OCSP digest algorithm.
        /// </summary>
        /// <value>
        /// The OCSP digest algorithm.
        /// </value>
        public PDFDigitalSignatureDigestAlgorithm OcspDigestAlgorithm
        {
            get
            {
                return this.ocspDigestAlgorithm;
            }

            set
            {
                if (value == PDFDigitalSignatureDigestAlgorithm.Unknown)
                {
                    throw new ArgumentOutOfRangeException("OcspDigestAlgorithm cannot be Unknown.");
                }

                // This value also selects the hash OID and the hash function used in every CertID
                // that BuildOcspRequest builds.
                this.ocspDigestAlgorithm = value;
            }
        }

        /// <summary>
        /// Gets or sets the X509 certificate include option.
        /// </summary>
        /// <value>
        /// The X509 certificate include option.
        /// </value>
        public PDFX509CertificateIncludeOption CertificateIncludeOption
        {
            get
            {
                return this.certificateIncludeOption;
            }

            set
            {
                this.certificateIncludeOption = value;
            }
        }

        /// <summary>
        /// Gets or sets the signature policy identifier.
        /// </summary>
        /// <value>
        /// The signature policy identifier.
        /// </value>
        public byte[] SignaturePolicyIdentifier
        {
            get
            {
                return this.signaturePolicyIdentifier;
            }

            set
            {
                this.signaturePolicyIdentifier = value;
            }
        }

        /// <summary>
        /// Gets the OCSP Information list.
        /// </summary>
        /// <value>
        /// The OCSP Information list.
        /// </value>
        public List<byte[]> OcspInformation
        {
            get
            {
                // Returns the live list, not a copy, so responses a caller adds here sit beside
                // those SaveEditor appends and count toward the estimate.
                return this.ocspInformation;
            }
        }

        /// <summary>
        /// Gets the certificate revocation list.
        /// </summary>
        /// <value>
        /// The certificate revocation list.
        /// </value>
        public List<byte[]> CrlInformation
        {
            get
            {
                return this.crlInformation;
            }
        }

        /// <summary>
        /// Virtual hook that returns a fresh empty list. Nothing in this class reads it, so any
        /// content comes from overrides.
        /// </summary>
        internal virtual List<AsnEncodedData> OpenIcon()
        {
            return new List<AsnEncodedData>();
        }

        internal override int GetEstimatedPKCS1SignatureLength()
        {
            // Assigns the shared contentsLength field as well as returning it. Example: with a
            // timestamp handler, one 1500-byte OCSP response and no CRLs, 8192 + 4096 + 1516 gives
            // 13804.
            contentsLength = 8192;   // Base container length

            if (this.OnSignatureTimestampNeeded != null)
            {
                contentsLength += 4096;   // None signed attributes length
            }

            for (int ocspResponse = 0; ocspResponse < this.ocspInformation.Count; ocspResponse++)
            {
                contentsLength += this.ocspInformation[ocspResponse].Length + 16;   // Ocsp Responses length
            }

            for (int crlResponse = 0; crlResponse < this.crlInformation.Count; crlResponse++)
            {
                contentsLength += this.crlInformation[crlResponse].Length + 16;   // Crl Responses length
            }

            return contentsLength;
        }

        /// <summary>
        /// Any include option other than the three handled cases falls through the switch and
        /// returns an empty list.
        /// </summary>
        internal virtual List<X509Certificate2> ResolveDisk(bool includeRoot)
        {
            List<X509Certificate2> certificates = new List<X509Certificate2>();

            switch (this.certificateIncludeOption)
            {
                case PDFX509CertificateIncludeOption.EndCertOnly:
                    {
                        certificates.Add(certificate);
                        break;
                    }

                case PDFX509CertificateIncludeOption.ExcludeRoot:
                case PDFX509CertificateIncludeOption.WholeChain:
                    {
                        X509Chain chain = new X509Chain();
                        chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                        // Revocation checking is off, so the chain comes from the available
                        // certificates alone. The result of Build is ignored, and whatever
                        // elements it produced are added with the end certificate first.
                        bool chainBuilt = chain.Build(certificate);

                        for (int i = 0; i < chain.ChainElements.Count; i++)
                        {
                            certificates.Add(chain.ChainElements[i].Certificate);
                        }

                        // Only ExcludeRoot with includeRoot false drops the last element;
                        // WholeChain always keeps it. A one-element chain is left intact, so the
                        // signing certificate is never removed. Example: end, intermediate and
                        // root become end and intermediate.
                        if ((!includeRoot) && (this.certificateIncludeOption == PDFX509CertificateIncludeOption.ExcludeRoot))
                        {
                            if (certificates.Count > 1)
                            {
                                certificates.RemoveAt(certificates.Count - 1);   // remove last one which is root certificate.
                            }
                        }

                        break;
                    }
            }

            return certificates;
        }

        /// <summary>
        /// Adds a DocMDP signature reference. P carries the allowed-changes value as an integer,
        /// and the digest method names this signature's digest algorithm.
        /// </summary>
        internal void InsertQueue(PDFDigitalSignatureAllowedChanges allowedChanges)
        {
            PDFCosDictionary transformParams = new PDFCosDictionary();
            transformParams[PDFNames.Type] = PDFNames.TransformParams;
            transformParams[PDFNames.P] = new PDFCosNumber((int)allowedChanges);
            transformParams[PDFNames.V] = new PDFCosName("/1.2");

            PDFCosDictionaryContainer cosSigRefDict = new PDFCosDictionaryContainer();
            cosSigRefDict[PDFNames.Type] = PDFNames.SigRef;
            cosSigRefDict[PDFNames.TransformMethod] = PDFNames.DocMDP;
            cosSigRefDict[PDFNames.TransformParams] = transformParams;
            // The name is the enum name in upper case, so Sha256 becomes /SHA256.
            cosSigRefDict[PDFNames.DigestMethod] = new PDFCosName("/" + this.digestAlgorithm.ToString().ToUpper());

            PDFCosArray cosReference = new PDFCosArray();
            cosReference.Add(cosSigRefDict);

            this.ClearEditor[PDFNames.Reference] = cosReference;
        }

        /// <summary>
        /// Requests OCSP responses for each certificate-issuer pair in the signing chain. It
        /// returns at once if there is no handler or no signing certificate.
        /// </summary>
        internal void SaveEditor()
        {
            if ((this.OnOcspInformationNeeded == null) || (this.certificate == null))
            {
                return;
            }

            // includeRoot is true, so ExcludeRoot keeps the root that the last pair needs. With
            // EndCertOnly, or a one-element result, a full chain is built here only for pairing;
            // this does not change what ResolveDisk returns.
            List<X509Certificate2> chainCertificates = ResolveDisk(true);
            if (chainCertificates.Count < 2)
            {
                // The issuers are needed for the OCSP requests even when they are not embedded.
                X509Chain chain = new X509Chain();
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                chain.Build(certificate);
                chainCertificates.Clear();
                for (int c = 0; c < chain.ChainElements.Count; c++)
                {
                    chainCertificates.Add(chain.ChainElements[c].Certificate);
                }
            }
            List<X509Certificate2> certificatePairs = new List<X509Certificate2>();

            // Flattens the chain as subject, issuer, subject, issuer. Example: end, intermediate
            // and root give two requests, (end, intermediate) and (intermediate, root). The last
            // certificate is never a subject, and a one-element chain yields no requests.
            for (int i = 0; i < chainCertificates.Count - 1; i++) // ignore last cert
            {
                certificatePairs.Add(chainCertificates[i]);

                certificatePairs.Add(chainCertificates[i + 1]); // issuer cert
            }

            byte[] ocspUrlBytes = null;

            // Read Authority Information Access extension
            for (int j = 0; j < certificate.Extensions.Count; j++)
            {
                X509Extension extension = certificate.Extensions[j];

                if (extension.Oid.Value == "1.3.6.1.5.5.7.1.1")
                {
                    ocspUrlBytes = extension.RawData;
                    break;
                }
            }

            // Stays empty when the extension or an OCSP location is missing. Requests are still
            // raised, with an empty URL.
            string ocspUrl = "";

            if (ocspUrlBytes != null)
            {
                List<Asn1Object> collection = DerParser.DecodeObjects(ocspUrlBytes);

                if (collection.Count > 0)
                {
                    Asn1Sequence sequence = collection[0] as Asn1Sequence;

                    if (sequence != null)
                    {
                        // Each access description is a sequence of a method identifier followed by
                        // a location. The outer loop stops at the first description that yields a
                        // URL.
                        for (int accessDescriptions = 0; accessDescriptions < sequence.ConnectResource.Count; accessDescriptions++)
                        {
                            bool ocspUrlFound = false;

                            Asn1Sequence accessDescription = sequence.ConnectResource[accessDescriptions] as Asn1Sequence;

                            for (int attributesIndex = 0; attributesIndex < accessDescription.ConnectResource.Count; attributesIndex++)
                            {
                                Asn1EncodedData attributeValue = accessDescription.ConnectResource[attributesIndex] as Asn1EncodedData;

                                if (attributeValue != null)
                                {
                                    if (attributeValue.Tag == Asn1Tag.ObjectIdentifier)
                                    {
                                        byte[] oidValue = attributeValue.ConnectQueue();

                                        // The identifier's content bytes are compared with a fixed
                                        // eight-byte value. On a match the flag is set and the
                                        // loop continues, so the next element is read as the
                                        // location.
                                        if (oidValue.Length == 8 && oidValue[0] == 0x2B && oidValue[1] == 6 && oidValue[2] == 1 && oidValue[3] == 5 &&
                                            oidValue[4] == 5 && oidValue[5] == 7 && oidValue[6] == 48 && oidValue[7] == 1)
                                        {
                                            ocspUrlFound = true;
                                            continue;
                                        }
                                    }
                                }

                                // 0x86 is the context-specific [6] tag that the CRL parsing below
                                // also reads as a URI. It is taken only after a matching
                                // identifier in the same description, and its content bytes are
                                // decoded as UTF-8.
                                if (attributeValue.Tag == (Asn1Tag)0x86 && ocspUrlFound)
                                {
                                    byte[] ocspUrlValue = attributeValue.ConnectQueue();
                                    ocspUrl = System.Text.Encoding.UTF8.GetString(ocspUrlValue); 

                                    break;
                                }
                            }

                            if (ocspUrl != "")
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Steps by two through the flattened pairs. The handler receives the URL and the
            // request's encoding from BuildTextFile, and it may set OcspResponse. A null response
            // is skipped. Nothing clears the list, so a second call appends again.
            for (int i = 0; i < certificatePairs.Count; i = i + 2)
            {
                Asn1Sequence requests = BuildOcspRequest(certificatePairs[i], certificatePairs[i + 1]);

                PDFOcspEventData ocspData = new PDFOcspEventData(ocspUrl, requests.BuildTextFile());

                this.OnOcspInformationNeeded(ocspData);

                if (ocspData.OcspResponse != null)
                {
                    this.ocspInformation.Add(ocspData.OcspResponse);
                }
            }
        }

        /// <summary>
        /// Nests the OCSP request, the to-be-signed request, the request list, a single request and
        /// a CertID. The CertID holds the algorithm identifier with a NULL parameter, hashes of the
        /// issuer's subject name and public key bytes, and the subject's serial number. No nonce,
        /// requestor name or signature is added.
        /// </summary>
        private Asn1Sequence BuildOcspRequest(X509Certificate2 subjectCertificate, X509Certificate2 issuerCertificate)  
        {
            Asn1Sequence ocspRequest = new Asn1Sequence();
            Asn1Sequence tbsRequest = new Asn1Sequence();
            ocspRequest.ConnectResource.Add(tbsRequest);

            Asn1Sequence requestList = new Asn1Sequence();
            tbsRequest.ConnectResource.Add(requestList);

            Asn1Sequence request = new Asn1Sequence();
            requestList.ConnectResource.Add(request);

            Asn1Sequence certId = new Asn1Sequence();
            request.ConnectResource.Add(certId);

            Asn1Sequence hashAlgorithm = new Asn1Sequence();
            hashAlgorithm.ConnectResource.Add(new Asn1ObjectIdentifier(ActionSerializer.UnregisterDisk(this.ocspDigestAlgorithm)));
            hashAlgorithm.ConnectResource.Add(new Asn1Null());
            certId.ConnectResource.Add(hashAlgorithm);

            // One hash object produces both digests, since each ComputeHash call starts a fresh
            // hash. The using block disposes the object afterwards.
            using (HashAlgorithm objHashAlgo = ActionSerializer.TestTextFile(this.ocspDigestAlgorithm))
            {
                byte[] objHash = objHashAlgo.ComputeHash(issuerCertificate.SubjectName.RawData);
                certId.ConnectResource.Add(new Asn1OctetString(objHash));

                objHash = objHashAlgo.ComputeHash(issuerCertificate.GetPublicKey());
                certId.ConnectResource.Add(new Asn1OctetString(objHash));
            }
            certId.ConnectResource.Add(new Asn1Integer(subjectCertificate.SerialNumber));

            return ocspRequest;
        }

        /// <summary>
        /// Fetches CRLs for the certificates that ResolveDisk(false) selects. With ExcludeRoot the
        /// root gets no lookup, and with EndCertOnly only the signing certificate does. It returns
        /// at once without a handler or a signing certificate.
        /// </summary>
        internal void RemoveCondition()
        {
            if ((this.OnCrlInformationNeeded == null) || (this.certificate == null))
            {
                return;
            }

            List<X509Certificate2> certificates = ResolveDisk(false);

            for (int i = 0; i < certificates.Count; i++)
            {
                byte[] cdpUrlBytes = null;

                // Read CRL DistributionPoints extension
                for (int j = 0; j < certificates[i].Extensions.Count; j++)
                {
                    X509Extension extension = certificates[i].Extensions[j];

                    // Only the first matching extension per certificate is read. A certificate
                    // without the extension contributes no URLs.
                    if (extension.Oid.Value == "2.5.29.31")
                    {
                        cdpUrlBytes = extension.RawData;
                        break;
                    }
                }

                List<string> cdpUrls = new List<string>();

                if (cdpUrlBytes != null)
                {
                    List<Asn1Object> collection = DerParser.DecodeObjects(cdpUrlBytes);

                    if (collection.Count > 0)
                    {
                        Asn1Sequence sequnece = collection[0] as Asn1Sequence;

                        if (sequnece != null)
                        {
                            // For each distribution point, the first element is taken as the
                            // context-specific point name. The code then walks that name's
                            // context-specific children and the encoded names inside them.
                            for (int j = 0; j < sequnece.ConnectResource.Count; j++)
                            {
                                Asn1Sequence cdpSequence = sequnece.ConnectResource[j] as Asn1Sequence;

                                if (cdpSequence != null)
                                {
                                    Asn1ContextSpecificSequence cdpUri = cdpSequence.ConnectResource[0] as Asn1ContextSpecificSequence;

                                    for (int t = 0; t < cdpUri.ConnectResource.Count; t++)
                                    {
                                        Asn1ContextSpecificSequence cdpRelative = cdpUri.ConnectResource[t] as Asn1ContextSpecificSequence;
                                        if (cdpRelative != null)
                                        {
                                            for (int r = 0; r < cdpRelative.ConnectResource.Count; r++)
                                            {
                                                Asn1EncodedData asn1Data = cdpRelative.ConnectResource[r] as Asn1EncodedData;
                                                if (asn1Data != null)
                                                {
                                                    // valid only for ia5Strings encoded [6] tags
                                                    if (asn1Data.Value.Length > 0 && asn1Data.Value[0] == 0x86)
                                                    {
                                                        byte[] asn1Value = asn1Data.ConnectQueue();
                                                        cdpUrls.Add(System.Text.Encoding.UTF8.GetString(asn1Value));
                                                    }
                                                }
                                            }
                                        }
                                    }                             
                                }                
                            }                          
                        }                    
                    }                       
                }

                // Each URL raises the event once, so a URL that repeats within or across
                // certificates is requested again. Nothing clears crlInformation between calls.
                for (int j = 0; j < cdpUrls.Count; j++)
                {
                    PDFCrlEventData crlData = new PDFCrlEventData(cdpUrls[j]);

                    this.OnCrlInformationNeeded(crlData);

                    if (crlData.CrlResponse != null)
                    {
                        this.crlInformation.Add(crlData.CrlResponse);
                    }
                }
            }
        }
    }
}
