/*
 * Holds the settings for a detached PKCS#7 PDF signature and gathers the revocation data embedded
 * with it. The constructor fills the signature dictionary with a ByteRange slot, filter names, a
 * signing time and a hex placeholder for Contents, and sets default digests.
 * RetrieveOcspInformation and RetrieveCrlInformation walk the list from BuildCertificateList,
 * raise the OCSP and CRL events, and store each non-null response. ComputeContentsLength sizes the
 * Contents space from those stored responses. The retrieval calls therefore have to run before it
 * for their bytes to be counted.
 */
using System;
using System.Text;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    /// Represents a PDF digital signature.
    /// </summary>
    public class PDFDigitalSignature : PDFBaseDigitalSignature
    {
        #region Private members

        /// <summary>
        /// The id of the digest algorithm used at timestamping.
        /// </summary>
        protected PDFDigitalSignatureDigestAlgorithm timeStampDigestAlgorithm;

        /// <summary>
        /// The id of the digest algorithm used for OCSP.
        /// </summary>
        protected PDFDigitalSignatureDigestAlgorithm ocspDigestAlgorithm;

        /// <summary>
        /// The certificate include option.
        /// </summary>
        protected PDFX509CertificateIncludeOption certificateIncludeOption;

        /// <summary>
        /// The SignaturePolicyIdentifier.
        /// </summary>
        protected byte[] signaturePolicyIdentifier;

        /// <summary>
        /// The OCSP Responses.
        /// </summary>
        protected List<Byte[]> ocspInformation;

        /// <summary>
        /// The CRL Responses.
        /// </summary>
        protected List<Byte[]> crlInformation;

        /// <summary>
        /// Signature timestamp needed event.
        /// </summary>
        public SignatureTimestampNeeded OnSignatureTimestampNeeded;

        /// <summary>
        /// OCSP information event.
        /// </summary>
        public OcspInformationNeeded OnOcspInformationNeeded;

        /// <summary>
        /// CRL information event.
        /// </summary>
        public CrlInformationNeeded OnCrlInformationNeeded;
        #endregion

        #region Constructors

        /// <summary>
        /// Object creation using a dictionary.
        /// </summary>
        /// <param name="cosDictionary">The digital signature's content dictionary.</param>
        internal PDFDigitalSignature(PDFCosDictionary cosDictionary)
        {
            // Wraps a dictionary taken from an existing document and sets NeedUpdate to false
            // right after wrapping. The digest defaults and response lists set by the other
            // constructor are not set here.
            cosSignatureDictionary = new PDFCosDictionaryProxy(cosDictionary);
            cosSignatureDictionary.NeedUpdate = false;
        }

        /// <summary>
        /// Create a new digital signature.
        /// </summary>
        internal PDFDigitalSignature()
        {
            // A new signature gets a proxy dictionary bound to this object. The entries below give
            // it the signature type, handler and subfilter.
            cosSignatureDictionary = new PDFCosDictionaryProxy(this);

            // ByteRange starts as a raw placeholder text rather than a parsed array.
            cosSignatureDictionary[PDFNames.ByteRange] = new PDFCosRawObject("/ByteRange [].");

            // We need standard PDF signature information 
            cosSignatureDictionary[PDFNames.Type] = PDFNames.Sig;
            cosSignatureDictionary[PDFNames.Filter] = new PDFCosName("Adobe.PPKLite");
            cosSignatureDictionary[PDFNames.SubFilter] = new PDFCosName("adbe.pkcs7.detached");

            // The signing time M is read from the local clock when the object is constructed.
            cosSignatureDictionary[PDFNames.M] = new PDFCosString(PDFStringHelper.FormatDate(DateTime.Now));
            // Contents holds a raw hex string made from contentsLength zero bytes, so the entry's
            // size follows whatever contentsLength holds at construction.
            string contentsPlaceholder = PDFStringHelper.ToHexString(new byte[contentsLength]);
            cosSignatureDictionary[PDFNames.Contents] = new PDFCosRawObject(contentsPlaceholder);

            // Defaults: SHA-256 for the signature and the timestamp, SHA-1 for the OCSP
            // certificate ID hashes, and only the end certificate in the certificate list.
            digestAlgorithm = PDFDigitalSignatureDigestAlgorithm.Sha256;
            timeStampDigestAlgorithm = PDFDigitalSignatureDigestAlgorithm.Sha256;
            ocspDigestAlgorithm = PDFDigitalSignatureDigestAlgorithm.Sha1;
            certificateIncludeOption = PDFX509CertificateIncludeOption.EndCertOnly;
            ocspInformation = new List<byte[]>();
            crlInformation = new List<byte[]>();
        }

        #endregion

        #region Signature properties

        /// <summary>
        /// The digest algorithm used for timestamping.
        /// </summary>
        public PDFDigitalSignatureDigestAlgorithm TimestampDigestAlgorithm
        {
            get
            {
                return timeStampDigestAlgorithm;
            }
            set
            {
                // Sha0 is the one value refused. Every other enum value is accepted without
                // further checks.
                if (value == PDFDigitalSignatureDigestAlgorithm.Sha0)
                {
                    throw new ArgumentOutOfRangeException("Invalid digest algorithm.");
                }
                timeStampDigestAlgorithm = value;
            }
        }

        /// <summary>
        /// The digest algorithm used for OCSP.
        /// </summary>
        public PDFDigitalSignatureDigestAlgorithm OcspDigestAlgorithm
        {
            get
            {
                return ocspDigestAlgorithm;
            }
            set
            {
                // As with the timestamp digest, only Sha0 is refused. The chosen value sets both
                // the OID and the hash function used in each OCSP request's certificate ID.
                if (value == PDFDigitalSignatureDigestAlgorithm.Sha0)
                {
                    throw new ArgumentOutOfRangeException("Invalid digest algorithm.");
                }
                ocspDigestAlgorithm = value;
            }
        }

        /// <summary>
        /// The certificate include option.
        /// </summary>
        public PDFX509CertificateIncludeOption CertificateIncludeOption
        {
            get
            {
                return certificateIncludeOption;
            }
            set
            {
                // BuildCertificateList reads this value, so it changes both the certificates
                // returned and which certificates get OCSP and CRL lookups.
                certificateIncludeOption = value;
            }
        }

        /// <summary>
        /// The SignaturePolicyIdentifier.
        /// </summary>
        public byte[] SignaturePolicyIdentifier
        {
            get
            {
                return signaturePolicyIdentifier;
            }
            set
            {
                signaturePolicyIdentifier = value;
            }
        }

        /// <summary>
        /// The OCSP Responses.
        /// </summary>
        public List<byte[]> OcspInformation
        {
            // The list is returned by reference, so callers can add responses directly. Anything
            // added before ComputeContentsLength runs enlarges the reserved Contents space.
            get
            {
                return ocspInformation;
            }
        }

        /// <summary>
        /// The CRL Responses.
        /// </summary>
        public List<byte[]> CrlInformation
        {
            // Shared by reference like OcspInformation. RetrieveCrlInformation appends to this
            // list rather than replacing it, so calling it twice stores responses twice.
            get
            {
                return crlInformation;
            }
        }
        #endregion

        #region Attributes

        /// <summary>
        /// The base hook returns an empty list, so a plain signature adds no extra attributes.
        /// Subclasses can override it to supply encoded attributes.
        /// </summary>
        internal virtual List<AsnEncodedData> GetAdditionalAttributes()
        {
            return new List<AsnEncodedData>();
        }

        #endregion

        /// <summary>
        /// Starts from 0x2800 (10240) bytes and adds 0x1000 when a timestamp handler is attached.
        /// It then adds each stored OCSP and CRL response's length plus 16. Example: a handler, one
        /// 1500-byte OCSP response and one 800-byte CRL give 10240 + 4096 + 1516 + 816 = 16668. The
        /// result is also kept in contentsLength.
        /// </summary>
        internal override int ComputeContentsLength()
        {
            contentsLength = 0x2800;
            if (OnSignatureTimestampNeeded != null)
            {
                contentsLength += 0x1000; // 4kb
            }
            for (int i = 0; i < ocspInformation.Count; i++)
            {
                contentsLength += (ocspInformation[i].Length + 16);
            }
            for (int i = 0; i < crlInformation.Count; i++)
            {
                contentsLength += (crlInformation[i].Length + 16);
            }
            return contentsLength;
        }

        /// <summary>
        /// EndCertOnly returns only the signing certificate. WholeChain and ExcludeRoot build a
        /// chain with X509Chain and take its elements in order, signer first. The last element is
        /// dropped only for ExcludeRoot when includeRoot is false. An option matching none of the
        /// cases yields an empty list.
        /// </summary>
        internal virtual List<X509Certificate2> BuildCertificateList(bool includeRoot)
        {
            //build our certificate chains
            List<X509Certificate2> x509Certs = new List<X509Certificate2>();
            switch (certificateIncludeOption)
            {
                case PDFX509CertificateIncludeOption.EndCertOnly:
                    {
                        //Add end certificate
                        x509Certs.Add(certificate);
                        break;
                    }
                case PDFX509CertificateIncludeOption.WholeChain:
                case PDFX509CertificateIncludeOption.ExcludeRoot:
                    {
                        //build chain
                        X509Chain cs = new X509Chain();
                        // Revocation status is not checked while the chain is built. Revocation
                        // data is gathered separately through the OCSP and CRL events.
                        cs.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                        cs.Build(certificate);
                        for (int i = 0; i < cs.ChainElements.Count; i++)
                        {
                            x509Certs.Add(cs.ChainElements[i].Certificate);
                        }
                        //remove last
                        if (!includeRoot && certificateIncludeOption ==
                            PDFX509CertificateIncludeOption.ExcludeRoot)
                        {
                            // The count guard keeps a single-element chain from losing its only
                            // certificate.
                            if (x509Certs.Count > 1)
                            {
                                x509Certs.RemoveAt(x509Certs.Count - 1);
                            }
                        }
                        break;
                    }
            }
            return x509Certs;
        }

        /// <summary>
        /// Builds a TransformParams dictionary carrying the allowed-changes level as P and the
        /// version as V. It wraps that in a SigRef dictionary using the DocMDP method and the
        /// signature's digest name. The SigRef becomes the only entry of the Reference array, so a
        /// second call replaces the earlier array.
        /// </summary>
        internal void SetDocMdpReference(PDFDigitalSignatureAllowedChanges allowedChanges)
        {
            PDFCosDictionary transformParams = new PDFCosDictionary();

            transformParams[PDFNames.Type] = PDFNames.TransformParams;
            // P is the enum's integer value, written as a number.
            transformParams[PDFNames.P] = new PDFCosNumber((double)(int)allowedChanges);
            // The DocMDP transform version is the name /1.2.
            transformParams[PDFNames.V] = new PDFCosName("/1.2");

            PDFCosDictionaryContainer transformRef = new PDFCosDictionaryContainer();

            transformRef[PDFNames.Type] = PDFNames.SigRef;
            transformRef[PDFNames.TransformMethod] = PDFNames.DocMDP;
            transformRef[PDFNames.TransformParams] = transformParams;
            // The digest name is the enum member name in upper case, so Sha256 is written as
            // SHA256.
            transformRef[PDFNames.DigestMethod] = new PDFCosName("/" + digestAlgorithm.ToString().ToUpper());
            PDFCosArray references = new PDFCosArray();
            references.Add(transformRef);
            cosSignatureDictionary[PDFNames.Reference] = references;
        }

        /// <summary>
        /// Returns at once without an OCSP handler or signing certificate. Otherwise it pairs each
        /// certificate in the full list, root included, with the next one as its issuer. It then
        /// takes an OCSP URI from the signer's authority information access extension and raises
        /// the event once per pair with an encoded request. Non-null responses are appended to
        /// ocspInformation.
        /// </summary>
        internal void RetrieveOcspInformation()
        {
            if (OnOcspInformationNeeded == null)
            {
                return;
            }
            if (certificate == null)
            {
                return;
            }
            //Build up a collection of (certificate/signer) pairs
            List<X509Certificate2> x509pairs = BuildCertificateList(true);
            // Pairs are stored flat as subject, issuer, subject, issuer. Signer, intermediate,
            // root gives (signer, intermediate) and (intermediate, root). With EndCertOnly the
            // list has one entry, so no request is made.
            List<X509Certificate2> certSignerPairs = new List<X509Certificate2>();
            for (int i = 0; i < x509pairs.Count - 1; i++)
            {
                certSignerPairs.Add(x509pairs[i]);
                certSignerPairs.Add(x509pairs[i + 1]);
            }
            byte[] ocspReqRespUriExt = null;
            // Only the signing certificate's extensions are searched, so every request from this
            // call carries the same URI, even for pairs higher in the chain.
            for (int i = 0; i < certificate.Extensions.Count; i++)
            {
                X509Extension ext = certificate.Extensions[i];
                if (ext.Oid.Value == "1.3.6.1.5.5.7.1.1") //authorityInfoAccess
                {
                    ocspReqRespUriExt = ext.RawData;
                    break;
                }
            }

            //try to search an ocsp uri in the authorityInfoAccess 
            string ocspUri = "";
            // When the extension is missing or holds no matching entry, the URI stays empty and
            // the handler still receives each request with an empty string.
            if (ocspReqRespUriExt != null)
            {
                List<Asn1Object> asnObjects = Asn1Parser.Parse(ocspReqRespUriExt);
                if (asnObjects.Count > 0)
                {
                    Asn1Sequence accessDescriptions = asnObjects[0] as Asn1Sequence;
                    if (accessDescriptions != null)
                    {
                        // Each access description is scanned for a matching access-method OID.
                        // After the match, an element with tag 134 supplies the URI, and the
                        // search ends at the first URI found.
                        for (int i = 0; i < accessDescriptions.Items.Count; i++)
                        {
                            bool isOcspAccessMethod = false;
                            Asn1Sequence accessDescription = accessDescriptions.Items[i] as Asn1Sequence;
                            for (int j = 0; j < accessDescription.Items.Count; j++)
                            {
                                Asn1EncodedData element = accessDescription.Items[j] as Asn1EncodedData;
                                if (element != null)
                                {
                                    //Check OID
                                    if (element.Tag == Asn1Tag.ObjectIdentifier)
                                    {
                                        byte[] oid = element.GetContent();
                                        // The OID's content bytes must equal this fixed eight-byte
                                        // value for the description to count as the OCSP access
                                        // method.
                                        if (oid.Length == 8 &&
                                            oid[0] == (byte)43 &&
                                            oid[1] == (byte)6 &&
                                            oid[2] == (byte)1 &&
                                            oid[3] == (byte)5 &&
                                            oid[4] == (byte)5 &&
                                            oid[5] == (byte)7 &&
                                            oid[6] == (byte)48 &&
                                            oid[7] == (byte)1)
                                        {
                                            isOcspAccessMethod = true;
                                        }
                                    }
                                }
                                if (element.Tag == (Asn1Tag)134 &&
                                    isOcspAccessMethod)
                                {
                                    //access location uri
                                    byte[] uri = element.GetContent();
                                    // The location bytes are decoded as UTF-8 text.
                                    ocspUri = Encoding.UTF8.GetString(uri);
                                    break;
                                }
                            }
                            if (ocspUri != "")
                            {
                                break;
                            }
                        }
                    }
                }
            }

            // Steps by two over the flat pair list. Each request is encoded before it reaches the
            // handler, which sets OcspResponse when it has an answer.
            for (int i = 0; i < certSignerPairs.Count; i += 2)
            {
                Asn1Sequence ocspRequest = BuildOcspRequest(certSignerPairs[i], certSignerPairs[i + 1]);
                PDFOcspEventData e = new PDFOcspEventData(ocspUri, ocspRequest.Encode());
                OnOcspInformationNeeded(e);
                if (e.OcspResponse != null)
                {
                    ocspInformation.Add(e.OcspResponse);
                }
            }
        }

        /// <summary>
        /// Builds an ASN.1 request nested as request, to-be-signed request, request list, single
        /// request and certificate ID, so each request queries one certificate. The certificate ID
        /// holds the OCSP digest OID with NULL parameters, the digests of the issuer's subject name
        /// and public key, and the subject's serial number.
        /// </summary>
        private Asn1Sequence BuildOcspRequest(X509Certificate2 subject, X509Certificate2 issuer)
        {
            Asn1Sequence ocspRequest = new Asn1Sequence();

            Asn1Sequence tbsRequest = new Asn1Sequence();
            ocspRequest.Items.Add(tbsRequest);

            Asn1Sequence requestList = new Asn1Sequence();
            tbsRequest.Items.Add(requestList);

            Asn1Sequence request = new Asn1Sequence();
            requestList.Items.Add(request);

            Asn1Sequence certID = new Asn1Sequence();
            request.Items.Add(certID);

            Asn1Sequence hashAlgorithm = new Asn1Sequence();
            hashAlgorithm.Items.Add(
                new Asn1ObjectIdentifier(
                    PDFCmsSignatureBuilder.GetDigestAlgorithmOid(ocspDigestAlgorithm)));
            hashAlgorithm.Items.Add(new Asn1Null());
            certID.Items.Add(hashAlgorithm);

            // One hash object computes both digests. ComputeHash starts fresh on each call, so the
            // name hash does not carry into the key hash.
            using (HashAlgorithm digest = PDFCmsSignatureBuilder.CreateHashAlgorithm(ocspDigestAlgorithm))
            {
                //Add issuer name hash 
                byte[] issuerHash = digest.ComputeHash(issuer.SubjectName.RawData);
                certID.Items.Add(new Asn1OctetString(issuerHash));
                //Add issuer key hash
                issuerHash = digest.ComputeHash(issuer.GetPublicKey());
                certID.Items.Add(new Asn1OctetString(issuerHash));
            }

            //Add serial number 
            certID.Items.Add(new Asn1Integer(subject.SerialNumber));
            return ocspRequest;
        }

        /// <summary>
        /// Returns at once without a CRL handler or signing certificate. Otherwise it reads the CRL
        /// distribution points extension of each certificate from BuildCertificateList(false) and
        /// collects its URI names. It raises the event once per URI and appends non-null responses
        /// to crlInformation. Passing false drops the root only under ExcludeRoot, so WholeChain
        /// still includes it.
        /// </summary>
        internal void RetrieveCrlInformation()
        {
            if (OnCrlInformationNeeded == null)
            {
                return;
            }
            if (certificate == null)
            {
                return;
            }
            List<X509Certificate2> certificates = BuildCertificateList(false);
            for (int i = 0; i < certificates.Count; i++)
            {
                byte[] crlDistibuitionpoints = null;
                for (int j = 0; j < certificates[i].Extensions.Count; j++)
                {
                    X509Extension ext = certificates[i].Extensions[j];
                    if (ext.Oid.Value == "2.5.29.31") //cRLDistributionPoints
                    {
                        crlDistibuitionpoints = ext.RawData;
                        break;
                    }
                }
                //Get the distributionPoints uri
                List<string> distributionUris = new List<string>();
                // A certificate without the extension contributes no URIs and raises no events.
                if (crlDistibuitionpoints != null)
                {
                    List<Asn1Object> asnObjects = Asn1Parser.Parse(crlDistibuitionpoints);
                    if (asnObjects.Count > 0)
                    {
                        Asn1Sequence distributionPoints = asnObjects[0] as Asn1Sequence;
                        if (distributionPoints != null)
                        {
                            for (int j = 0; j < distributionPoints.Items.Count; j++)
                            {
                                Asn1Sequence distributionPointSequence = distributionPoints.Items[j] as Asn1Sequence;
                                if (distributionPointSequence != null)
                                {
                                    Asn1ContextSpecificSequence distributionPoint =
                                        distributionPointSequence.Items[0] as Asn1ContextSpecificSequence;
                                    // An entry whose first item is not a context-specific sequence
                                    // is skipped.
                                    if (distributionPoint == null)
                                    {
                                        continue;
                                    }
                                    for (int k = 0; k < distributionPoint.Items.Count; k++)
                                    {
                                        Asn1ContextSpecificSequence distributionPointName =
                                            distributionPoint.Items[k] as Asn1ContextSpecificSequence;
                                        if (distributionPointName != null)
                                        {
                                            for (int m = 0; m < distributionPointName.Items.Count; m++)
                                            {
                                                Asn1EncodedData generalName = distributionPointName.
                                                    Items[m] as Asn1EncodedData;
                                                if (generalName != null)
                                                {
                                                    // Only general names whose first encoded byte is
                                                    // 0x86 are taken. Other kinds of name in the same
                                                    // distribution point are ignored.
                                                    if (generalName.Value.Length > 0)
                                                    {
                                                        //If we have a LDAP or HTTP uri
                                                        if (generalName.Value[0] == 0x86)
                                                        {
                                                            //distribution point uri
                                                            byte[] uri = generalName.GetContent();
                                                            distributionUris.Add(Encoding.UTF8.GetString(uri));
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
                }

                // Events for a certificate are raised after all its URIs are collected, so
                // responses are appended grouped by certificate. A URI shared by several
                // certificates is requested once for each of them.
                for (int j = 0; j < distributionUris.Count; j++)
                {
                    PDFCrlEventData e = new PDFCrlEventData(distributionUris[j]);
                    OnCrlInformationNeeded(e);
                    if (e.CrlResponse != null)
                    {
                        crlInformation.Add(e.CrlResponse);
                    }
                }
            }

        }

    }
}
