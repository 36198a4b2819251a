/*
 * Produces a detached CMS signed-data blob for a PDF signature over the bytes read from a Client.
 * JoinPartition must run first: it hashes the document, builds the signed attributes, signs them
 * either with the certificate's private key or through a caller callback, and can also fetch a
 * timestamp token over the signature. NavigateFunction then assembles the final structure from the
 * fields that call left behind, rebuilding the same signed attributes inside the signer info.
 * ToggleReference is a separate path that hashes the document and asks a callback for a timestamp
 * token over that hash. Revocation data, a policy identifier and the timestamp token become
 * optional attributes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
using GARSALIX.Components.PDF4NET.DigitalSignatures;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Builds the CMS signed data for a PDF digital signature.
    /// </summary>
    internal class DriveCollection
    {
        /// <summary>
        /// Signer certificate. Its private key signs, its issuer name and serial number identify
        /// the signer, its public key OID names the signature algorithm, and its raw bytes are
        /// hashed into the signing certificate attribute.
        /// </summary>
        private X509Certificate2 certificate;
        /// <summary>
        /// Certificates from args.RebuildSymbol(false). Each one's raw bytes are written, in list
        /// order, into the certificates field. It is set only by JoinPartition, so NavigateFunction
        /// depends on that call having run.
        /// </summary>
        private List<X509Certificate2> certificateChain;
        private PDFDigitalSignatureDigestAlgorithm digestAlgorithm;
        private Client document;
        /// <summary>
        /// Document digest that goes into the message digest attribute. JoinPartition and
        /// ToggleReference both overwrite it, so calling ToggleReference between JoinPartition and
        /// NavigateFunction changes the attribute that NavigateFunction rebuilds.
        /// </summary>
        private byte[] documentHash;
        /// <summary>
        /// Signature over the signed attributes. A null value, for example when a callback leaves
        /// it unset, makes NavigateFunction return null and skips the signature timestamp.
        /// </summary>
        private byte[] signature;
        /// <summary>
        /// Timestamp token bytes. When this is non-null, CreateSignerInfo adds them as an unsigned
        /// attribute. ToggleReference also overwrites this field.
        /// </summary>
        private byte[] timestampToken;
        /// <summary>
        /// The OCSP and CRL lists are read with Count, so both must be non-null before attributes
        /// are built. Empty lists simply omit the revocation attribute.
        /// </summary>
        private List<byte[]> ocspInformation;
        private List<byte[]> crlInformation;
        /// <summary>
        /// Pre-encoded policy identifier that is embedded unchanged. When it is null, no policy
        /// attribute is written.
        /// </summary>
        private byte[] signaturePolicyIdentifier;

        /// <summary>
        /// The document is only read when a hash is computed, and each hash consumes it from its
        /// current position.
        /// </summary>
        internal DriveCollection(Client document)
        {
            this.document = document;
        }
        /// <summary>
        /// Hashes the document, signs the signed attributes and requests the signature timestamp.
        /// </summary>
        /// <param name="args">The signature settings.</param>
        internal void JoinPartition(PDFCmsDigitalSignature args)
        {
            // Copies every setting the later builders read. The signed attributes built here and
            // the ones rebuilt in CreateSignerInfo come from the same fields, so the signature
            // stays valid only if these fields do not change in between.
            this.certificate = args.Certificate;
            this.certificateChain = args.RebuildSymbol(false);
            this.digestAlgorithm = args.SignatureDigestAlgorithm;
            this.signaturePolicyIdentifier = args.SignaturePolicyIdentifier;
            this.ocspInformation = args.OcspInformation;
            this.crlInformation = args.CrlInformation;

            this.documentHash = ComputeDocumentHash(this.document, digestAlgorithm);
            // The attributes come back in a [0]-tagged container. Their children are copied into a
            // plain set so that the bytes signed here are the set form, while the signer info
            // embeds the tagged form.
            Asn1ContextSpecificSequence signedAttrsSequence = CreateSignedAttributes(documentHash, crlInformation, ocspInformation, signaturePolicyIdentifier);
            Asn1Set setSignedAttrsSequence = new Asn1Set();
            for (int i = 0; i < signedAttrsSequence.ChangeEmulator.Count; i++)
            {
                setSignedAttrsSequence.ChangeEmulator.Add(signedAttrsSequence.ChangeEmulator[i]);
            }
            // tt holds the exact bytes the signature covers. When a callback is set, it receives
            // these bytes together with the document hash.
            byte[] tt = setSignedAttrsSequence.SearchPage();
            if (args.OnComputeSignature == null)
            {
                using (HashAlgorithm hash1 = OpenTemplate(digestAlgorithm))
                {
                    // The attribute bytes are hashed here, and every branch below signs this
                    // digest instead of the raw bytes.
                    byte[] pb1 = hash1.ComputeHash(tt);
                    // The OID string returned by ChangeForm tells SignHash which digest the hash
                    // came from. For an unlisted digest value it is an empty string.
                    string hashAlgoId = ChangeForm(digestAlgorithm);
                    if (this.certificate.PrivateKey is System.Security.Cryptography.RSACryptoServiceProvider)
                    {
                        System.Security.Cryptography.RSACryptoServiceProvider rsaProvider = (System.Security.Cryptography.RSACryptoServiceProvider)this.certificate.PrivateKey;
                        // An exportable key is copied, private part included, into a temporary
                        // provider with persistence off. The signature is made there, and the
                        // temporary key is disposed when the using block ends.
                        if (rsaProvider.CspKeyContainerInfo.Exportable)
                        {
                            using (System.Security.Cryptography.RSACryptoServiceProvider clone = new System.Security.Cryptography.RSACryptoServiceProvider())
                            {
                                clone.PersistKeyInCsp = false;
                                clone.ImportParameters(rsaProvider.ExportParameters(true));
                                this.signature = clone.SignHash(pb1, hashAlgoId);
                            }
                        }
                        else
                        {
                            // A non-exportable RSA key is used in place through the PKCS#1
                            // formatter. The formatter's hash name is looked up from BookmarkSet
                            // according to the digest algorithm.
                            System.Security.Cryptography.RSAPKCS1SignatureFormatter f = new System.Security.Cryptography.RSAPKCS1SignatureFormatter(this.certificate.PrivateKey);
                            switch (digestAlgorithm)
                            {
                                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                                    f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97030));
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                                    f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97039));
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                                    f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97052));
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                                    f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97065));
                                    break;
                            }
                            // The formatter signs pb1, which is already a digest, so the data is
                            // not hashed a second time.
                            byte[] signed = f.CreateSignature(pb1);
                            this.signature = signed;
                        }

                    }
                    else if (this.certificate.PrivateKey is System.Security.Cryptography.DSACryptoServiceProvider)
                    {
                        System.Security.Cryptography.DSACryptoServiceProvider dsaProvider = (System.Security.Cryptography.DSACryptoServiceProvider)this.certificate.PrivateKey;
                        // The DSA branch follows the RSA one: an exportable key is signed on a
                        // temporary copy.
                        if (dsaProvider.CspKeyContainerInfo.Exportable)
                        {
                            using (System.Security.Cryptography.DSACryptoServiceProvider clone = new System.Security.Cryptography.DSACryptoServiceProvider())
                            {
                                clone.PersistKeyInCsp = false;
                                clone.ImportParameters(dsaProvider.ExportParameters(true));
                                this.signature = clone.SignHash(pb1, hashAlgoId);
                            }
                        }
                        else
                        {
                            // A non-exportable DSA key is signed through the DSA formatter so the
                            // key never has to leave its container.
                            System.Security.Cryptography.DSASignatureFormatter f = new System.Security.Cryptography.DSASignatureFormatter(this.certificate.PrivateKey);
                            switch (digestAlgorithm)
                            {
                                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                                    f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97030));
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                                    f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97039));
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                                    f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97052));
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                                    f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97065));
                                    break;
                            }
                            // The DSA formatter is given the same BookmarkSet hash-name lookup as
                            // the RSA branch.
                            byte[] signed = f.CreateSignature(pb1);
                            this.signature = signed;
                        }
                    }
                    else
                    {
                        // A private key that is neither of the two provider types above is passed
                        // straight to the RSA PKCS#1 formatter, with the same hash-name lookup.
                        System.Security.Cryptography.RSAPKCS1SignatureFormatter f = new System.Security.Cryptography.RSAPKCS1SignatureFormatter(this.certificate.PrivateKey);
                        switch (digestAlgorithm)
                        {
                            case PDFDigitalSignatureDigestAlgorithm.Sha1:
                                f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97030));
                                break;
                            case PDFDigitalSignatureDigestAlgorithm.Sha256:
                                f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97039));
                                break;
                            case PDFDigitalSignatureDigestAlgorithm.Sha384:
                                f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97052));
                                break;
                            case PDFDigitalSignatureDigestAlgorithm.Sha512:
                                f.SetHashAlgorithm(BookmarkSet.UnregisterPartition(97065));
                                break;
                        }
                        byte[] signed = f.CreateSignature(pb1);
                        this.signature = signed;
                    }
                };

            }
            else
            {
                // Here the caller computes the signature, getting both the document hash and the
                // signed attribute bytes tt. Whatever the caller puts into Signature, including
                // null, becomes the stored signature.
                PDFComputeSignatureEventData eParams = new PDFComputeSignatureEventData(documentHash, tt);
                args.OnComputeSignature(args, eParams);
                this.signature = eParams.Signature;
            }
            // The signature timestamp is requested only when a callback exists and a signature was
            // produced.
            if (args.OnSignatureTimestampNeeded != null)
            {
                if (this.signature != null)
                {
                    // The value to timestamp is the signature itself. FormatConfig hashes it with
                    // the timestamp digest algorithm, which can differ from the signing digest.
                    PDFTimeStampEventData eParams = FormatConfig(this.signature, args.TimestampDigestAlgorithm, true);
                    args.OnSignatureTimestampNeeded(eParams);
                    this.timestampToken = eParams.TimeStampToken;
                    // When the callback returns a whole response instead of a token, the token is
                    // taken out of it. It stays null if that extraction fails.
                    if (this.timestampToken == null && eParams.TimeStampResponse != null)
                    {
                        this.timestampToken = TestCommand(eParams.TimeStampResponse);
                    }

                }
            }
        }
        /// <summary>
        /// Hashes the document and requests a timestamp token for it.
        /// </summary>
        /// <param name="hashAlgoId">The digest algorithm.</param>
        /// <param name="callback">The timestamp callback.</param>
        internal byte[] ToggleReference(PDFDigitalSignatureDigestAlgorithm hashAlgoId, SignatureTimestampNeeded callback)
        {
            // Without a callback nothing is hashed, and whatever token is already stored is
            // returned unchanged, possibly null.
            if (callback != null)
            {
                this.documentHash = ComputeDocumentHash(this.document, hashAlgoId);
                // documentHash is already a digest, so hashImprint is false and FormatConfig uses
                // it as the imprint directly.
                PDFTimeStampEventData eParams = FormatConfig(this.documentHash, hashAlgoId, false);
                callback(eParams);
                this.timestampToken = eParams.TimeStampToken;
                if (this.timestampToken == null && eParams.TimeStampResponse != null)
                {
                    this.timestampToken = TestCommand(eParams.TimeStampResponse);
                }
            }
            return this.timestampToken;
        }

        /// <summary>
        /// Assembles the outer content info: a type OID followed by a [0]-tagged signed-data
        /// sequence. The result is the byte output of SearchPage on the outermost sequence.
        /// </summary>
        internal byte[] NavigateFunction()
        {
            if (this.signature == null)
            {
                return null;
            }
            // sequence
            Asn1Sequence signedData = new Asn1Sequence();

            // signed data content type object id
            signedData.ChangeEmulator.Add(new Asn1ObjectIdentifier(BookmarkSet.UnregisterPartition(97078)));

            // signed data content
            Asn1ContextSpecificSequence content = new Asn1ContextSpecificSequence(0, true);
            signedData.ChangeEmulator.Add(content);

            // signed data content sequence
            Asn1Sequence signedDataSequence = new Asn1Sequence();
            content.ChangeEmulator.Add(signedDataSequence);

            // version
            signedDataSequence.ChangeEmulator.Add(new Asn1Integer(1));

            // digest algorithms
            signedDataSequence.ChangeEmulator.Add(CreateDigestAlgorithms());

            // content info
            Asn1Sequence cmsEncContent = new Asn1Sequence();
            // The encapsulated content holds only a type OID and no content. The document bytes
            // are therefore not embedded, and the message digest attribute is what binds the
            // signature to them.
            cmsEncContent.ChangeEmulator.Add(new Asn1ObjectIdentifier(BookmarkSet.UnregisterPartition(97119)));
            signedDataSequence.ChangeEmulator.Add(cmsEncContent);

            // certificates
            Asn1ContextSpecificSequence certificates = new Asn1ContextSpecificSequence(0, true);
            signedDataSequence.ChangeEmulator.Add(certificates);
            // Every certificate from the chain is added as pre-encoded raw bytes, with no
            // filtering and no reordering.
            for (int i = 0; i < this.certificateChain.Count; i++)
            {
                certificates.ChangeEmulator.Add(new Asn1EncodedData(this.certificateChain[i].RawData));
            }

            // signer info set
            Asn1Set signerInfosSet = new Asn1Set();
            signedDataSequence.ChangeEmulator.Add(signerInfosSet);
            // Exactly one signer info is written, built from the current field values.
            signerInfosSet.ChangeEmulator.Add(CreateSignerInfo());

            return signedData.SearchPage();
        }

        /// <summary>
        /// Builds the digest algorithms set.
        /// </summary>
        private Asn1Set CreateDigestAlgorithms()
        {
            // Always one algorithm identifier: the signing digest's OID followed by an explicit
            // NULL parameter.
            Asn1Set digestAlgorithms = new Asn1Set();

            Asn1Sequence digestAlgorithm = new Asn1Sequence();
            string hashAlgoUUID = ChangeForm(this.digestAlgorithm);
            digestAlgorithm.ChangeEmulator.Add(new Asn1ObjectIdentifier(hashAlgoUUID));
            digestAlgorithm.ChangeEmulator.Add(new Asn1Null());
            digestAlgorithms.ChangeEmulator.Add(digestAlgorithm);
            return digestAlgorithms;
        }
        /// <summary>
        /// Maps the digest enum to an OID string taken from BookmarkSet. Any other enum value
        /// yields an empty string. Both the digest identifiers and FormatConfig use this mapping.
        /// </summary>
        internal static string ChangeForm(PDFDigitalSignatureDigestAlgorithm hashAlgorithmName)
        {
            string hashAlgoUUID = "";
            switch (hashAlgorithmName)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    hashAlgoUUID = BookmarkSet.UnregisterPartition(97160);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    hashAlgoUUID = BookmarkSet.UnregisterPartition(97187);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    hashAlgoUUID = BookmarkSet.UnregisterPartition(97232);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    hashAlgoUUID = BookmarkSet.UnregisterPartition(97277);
                    break;
            }
            return hashAlgoUUID;
        }


        private Asn1Sequence CreateSignerInfo()
        {
            Asn1Sequence signerInfo = new Asn1Sequence();

            // signer info version
            signerInfo.ChangeEmulator.Add(new Asn1Integer(1));


            // certificate id
            Asn1Sequence certificateId = new Asn1Sequence();
            signerInfo.ChangeEmulator.Add(certificateId);
            // The signer is identified by the issuer name's raw encoded bytes paired with the
            // certificate serial number.
            certificateId.ChangeEmulator.Add(new Asn1EncodedData(this.certificate.IssuerName.RawData));
            certificateId.ChangeEmulator.Add(new Asn1Integer(this.certificate.SerialNumber));

            // digest algorithm
            Asn1Set digestAlgorithms = CreateDigestAlgorithms();
            // A fresh set is built and its single element is reused, so this algorithm identifier
            // matches the one in the signed-data digest algorithms.
            signerInfo.ChangeEmulator.Add(digestAlgorithms.ChangeEmulator[0]);

            // signed attributes
            signerInfo.ChangeEmulator.Add(CreateSignedAttributes(documentHash, crlInformation, ocspInformation, signaturePolicyIdentifier));

            // digest encryption algorithm
            Asn1Sequence digestEncryptionAlgorithm = new Asn1Sequence();
            // The signature algorithm is written as the public key's algorithm OID with a NULL
            // parameter. It does not combine that key algorithm with the digest.
            digestEncryptionAlgorithm.ChangeEmulator.Add(new Asn1ObjectIdentifier(this.certificate.PublicKey.Oid.Value));

            digestEncryptionAlgorithm.ChangeEmulator.Add(new Asn1Null());
            signerInfo.ChangeEmulator.Add(digestEncryptionAlgorithm);

            // encrypted digest
            signerInfo.ChangeEmulator.Add(new Asn1OctetString(this.signature));

            // unsigned attributes
            if (this.timestampToken != null)
            {
                // The unsigned attributes go last, after the signature value, and only when a
                // token exists.
                signerInfo.ChangeEmulator.Add(CreateUnsignedAttributes());
            }

            return signerInfo;
        }

        /// <summary>
        /// Builds the signed attributes.
        /// </summary>
        /// <param name="hashValue">The document hash.</param>
        /// <param name="crl">The CRL data.</param>
        /// <param name="ocsp">The OCSP data.</param>
        /// <param name="policyIdentifier">The encoded signature policy identifier.</param>
        private Asn1ContextSpecificSequence CreateSignedAttributes(byte[] hashValue, List<byte[]> crl, List<byte[]> ocsp, byte[] policyIdentifier)
        {
            // Attribute order is fixed: content type, message digest, signing certificate, then
            // policy and revocation only when present. The signature covers exactly this sequence.
            Asn1ContextSpecificSequence signedAttributes = new Asn1ContextSpecificSequence(0, true);

            // content type attribute
            signedAttributes.ChangeEmulator.Add(CreateContentTypeAttribute());

            // message digest attribute
            signedAttributes.ChangeEmulator.Add(CreateMessageDigestAttribute(hashValue));

            // signing certificate attribute
            signedAttributes.ChangeEmulator.Add(FreeTextFile(this.certificate, this.digestAlgorithm));

            // signature policy attribute
            if (policyIdentifier != null)
            {
                signedAttributes.ChangeEmulator.Add(CreateSignaturePolicyAttribute(policyIdentifier));
            }

            // crl/ocsp attribute
            if (crl.Count > 0 || ocsp.Count > 0)
            {
                signedAttributes.ChangeEmulator.Add(CloneLine(crl, ocsp));
            }

            return signedAttributes;
        }

        /// <summary>
        /// Builds the content type attribute.
        /// </summary>
        private Asn1Sequence CreateContentTypeAttribute()
        {
            Asn1Sequence contentTypeAttribute = new Asn1Sequence();
            // The attribute value repeats the same content-type OID that NavigateFunction writes
            // in the encapsulated content info.
            contentTypeAttribute.ChangeEmulator.Add(new Asn1ObjectIdentifier(BookmarkSet.UnregisterPartition(97322)));

            // content type attribute value
            Asn1Set contentTypeAttributeSet = new Asn1Set();
            contentTypeAttributeSet.ChangeEmulator.Add(new Asn1ObjectIdentifier(BookmarkSet.UnregisterPartition(97119)));

            contentTypeAttribute.ChangeEmulator.Add(contentTypeAttributeSet);
            return contentTypeAttribute;
        }

        /// <summary>
        /// Builds the message digest attribute.
        /// </summary>
        /// <param name="hashValue">The document hash.</param>
        private Asn1Sequence CreateMessageDigestAttribute(byte[] hashValue)
        {
            Asn1Sequence messageDigestAttribute = new Asn1Sequence();
            messageDigestAttribute.ChangeEmulator.Add(new Asn1ObjectIdentifier(BookmarkSet.UnregisterPartition(97363)));

            // message digest attribute value
            Asn1Set messageDigestAttributeSet = new Asn1Set();
            // The value is the raw document hash passed in. For JoinPartition, that is the hash of
            // the whole document stream.
            messageDigestAttributeSet.ChangeEmulator.Add(new Asn1OctetString(hashValue));
            messageDigestAttribute.ChangeEmulator.Add(messageDigestAttributeSet);

            return messageDigestAttribute;
        }

        /// <summary>
        /// Builds the signing certificate attribute.
        /// </summary>
        /// <param name="signerCertificate">The signing certificate.</param>
        /// <param name="hashAlgorithmName">The digest algorithm.</param>
        internal Asn1Sequence FreeTextFile(X509Certificate2 signerCertificate, PDFDigitalSignatureDigestAlgorithm hashAlgorithmName)
        {

            byte[] certHash = null;

            // The certificate is hashed with the same digest used for signing. OpenTemplate
            // returns a new instance that is disposed after this single hash.
            using (HashAlgorithm hash = OpenTemplate(hashAlgorithmName))
            {
                certHash = hash.ComputeHash(signerCertificate.RawData);
            }

            // signing certificate attribute
            Asn1Sequence signingCertificateAttribute = new Asn1Sequence();
            // Five levels of nesting sit under the attribute OID: a set, a sequence, a sequence,
            // and then a sequence holding the hash algorithm and the certificate hash.
            signingCertificateAttribute.ChangeEmulator.Add(new Asn1ObjectIdentifier(BookmarkSet.UnregisterPartition(97404)));

            // signing certificate
            Asn1Set signingCertificateAttributeSet = new Asn1Set();
            signingCertificateAttribute.ChangeEmulator.Add(signingCertificateAttributeSet);

            // signing certificate sequence
            Asn1Sequence signingCertificateSequence = new Asn1Sequence();
            signingCertificateAttributeSet.ChangeEmulator.Add(signingCertificateSequence);

            // certificate sequence
            Asn1Sequence certificateSequence = new Asn1Sequence();
            signingCertificateSequence.ChangeEmulator.Add(certificateSequence);

            // signing certificate data
            Asn1Sequence signingCertificateDataSequence = new Asn1Sequence();
            certificateSequence.ChangeEmulator.Add(signingCertificateDataSequence);
            // signatory certificate hash
            Asn1Sequence certHashAlgorithm = new Asn1Sequence();
            // Unlike CreateDigestAlgorithms, this algorithm identifier holds only the OID and no
            // NULL parameter.
            certHashAlgorithm.ChangeEmulator.Add(new Asn1ObjectIdentifier(ChangeForm(hashAlgorithmName)));
            signingCertificateDataSequence.ChangeEmulator.Add(certHashAlgorithm);
            signingCertificateDataSequence.ChangeEmulator.Add(new Asn1OctetString(certHash));

            return signingCertificateAttribute;
        }

        /// <summary>
        /// Adds signature policy identifier.
        /// </summary>
        /// <param name="policyIdentifier">The encoded signature policy identifier.</param>
        private Asn1Sequence CreateSignaturePolicyAttribute(byte[] policyIdentifier)
        {
            Asn1Sequence signaturePolicyIdentifierAttribute = new Asn1Sequence();
            signaturePolicyIdentifierAttribute.ChangeEmulator.Add(new Asn1ObjectIdentifier(BookmarkSet.UnregisterPartition(97457)));


            Asn1Set signaturePolicyIdentifierAttributeSet = new Asn1Set();
            // The caller's bytes are inserted unchanged as the single attribute value and are not
            // parsed here.
            signaturePolicyIdentifierAttributeSet.ChangeEmulator.Add(new Asn1EncodedData(policyIdentifier));

            signaturePolicyIdentifierAttribute.ChangeEmulator.Add(signaturePolicyIdentifierAttributeSet);

            return signaturePolicyIdentifierAttribute;
        }
        /// <summary>
        /// Builds one revocation attribute whose inner sequence holds up to two tagged entries: [0]
        /// for CRLs and [1] for OCSP responses. Each entry appears only when its list has items. If
        /// both lists are empty the inner sequence is empty, and CreateSignedAttributes avoids that
        /// by calling this only when at least one list has items.
        /// </summary>
        internal Asn1Sequence CloneLine(List<byte[]> crl, List<byte[]> ocsp)
        {
            Asn1Sequence revocationInfoAttribute = new Asn1Sequence();

            revocationInfoAttribute.ChangeEmulator.Add(new Asn1ObjectIdentifier(BookmarkSet.UnregisterPartition(97510)));


            Asn1Set revocationInfoAttributeSet = new Asn1Set();
            revocationInfoAttribute.ChangeEmulator.Add(revocationInfoAttributeSet);


            Asn1Sequence revocationInfoAttributeSequence = new Asn1Sequence();
            revocationInfoAttributeSet.ChangeEmulator.Add(revocationInfoAttributeSequence);

            // CRL
            if (crl.Count > 0)
            {
                Asn1ContextSpecificSequence crlSequence = new Asn1ContextSpecificSequence(0, true);
                revocationInfoAttributeSequence.ChangeEmulator.Add(crlSequence);

                Asn1Sequence crlDataSequence = new Asn1Sequence();
                crlSequence.ChangeEmulator.Add(crlDataSequence);

                for (int i = 0; i < crl.Count; i++)
                {
                    // Each CRL is inserted as pre-encoded bytes, in list order.
                    crlDataSequence.ChangeEmulator.Add(new Asn1EncodedData(crl[i]));
                }
            }

            // OCSP
            if (ocsp.Count > 0)
            {
                Asn1ContextSpecificSequence ocspSequence = new Asn1ContextSpecificSequence(1, true);
                revocationInfoAttributeSequence.ChangeEmulator.Add(ocspSequence);

                Asn1Sequence ocspDataSequence = new Asn1Sequence();
                ocspSequence.ChangeEmulator.Add(ocspDataSequence);
                for (int i = 0; i < ocsp.Count; i++)
                {
                    // OCSP responses are inserted in the same way as the CRLs, inside the [1]
                    // branch.
                    ocspDataSequence.ChangeEmulator.Add(new Asn1EncodedData(ocsp[i]));
                }
            }

            return revocationInfoAttribute;
        }
        /// <summary>
        /// Builds the unsigned attributes holding the timestamp token.
        /// </summary>
        private Asn1ContextSpecificSequence CreateUnsignedAttributes()
        {
            // Uses tag [1], which distinguishes these attributes from the [0] signed attributes in
            // the same signer info. It holds only the timestamp attribute.
            Asn1ContextSpecificSequence signedAttributes = new Asn1ContextSpecificSequence(1, true);

            signedAttributes.ChangeEmulator.Add(OrderDeployment(this.timestampToken));




            return signedAttributes;

        }


        internal Asn1Sequence OrderDeployment(byte[] timestampToken)
        {
            Asn1Sequence timeStampAttribute = new Asn1Sequence();

            timeStampAttribute.ChangeEmulator.Add(new Asn1ObjectIdentifier(BookmarkSet.UnregisterPartition(97551)));

            Asn1Set timeStampAttributeSet = new Asn1Set();
            // The token bytes go in as-is, so they must already be a complete encoded structure.
            timeStampAttributeSet.ChangeEmulator.Add(new Asn1EncodedData(timestampToken));
            timeStampAttribute.ChangeEmulator.Add(timeStampAttributeSet);

            return timeStampAttribute;
        }

        /// <summary>
        /// Computes the hash of the document data.
        /// </summary>
        /// <param name="target">The document data.</param>
        /// <param name="hashAlgorithmName">The digest algorithm.</param>
        private byte[] ComputeDocumentHash(Client target, PDFDigitalSignatureDigestAlgorithm hashAlgorithmName)
        {
            byte[] hash = null;
            using (HashAlgorithm hash1 = OpenTemplate(hashAlgorithmName))
            {
                // The stream is read in 64 KiB chunks until Read returns zero or less, with the
                // bytes read so far kept in a running total. Example: Length 150000, read as
                // 65536, 65536 and 18928 bytes; the totals 65536 and 131072 go to TransformBlock,
                // and 150000 equals Length, so that last chunk goes to TransformFinalBlock.
                byte[] buffer = new byte[65536];
                int read = 0;
                int read1;
                while ((read1 = target.Read(buffer, 0, buffer.Length)) > 0)
                {
                    read += read1;
                    // The final block is detected by comparing the running total with
                    // target.Length. The Hash property is read only after TransformFinalBlock has
                    // run.
                    if (read == target.Length)
                    {
                        byte[] pb = hash1.TransformFinalBlock(buffer, 0, read1);
                    }
                    else
                    {
                        // The output buffer is the input buffer, so the copy it receives does not
                        // change the data being hashed.
                        int read2 = hash1.TransformBlock(buffer, 0, read1, buffer, 0);
                    }
                }
                hash = hash1.Hash;
            }
            return hash;
        }

        /// <summary>
        /// Returns a new provider-backed hash for each listed digest, or null for any other value.
        /// Callers own and dispose the instance.
        /// </summary>
        internal static HashAlgorithm OpenTemplate(PDFDigitalSignatureDigestAlgorithm hashAlgorithmName)
        {
            HashAlgorithm hash = null;
            switch (hashAlgorithmName)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    hash = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    hash = new System.Security.Cryptography.SHA256CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    hash = new System.Security.Cryptography.SHA384CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    hash = new System.Security.Cryptography.SHA512CryptoServiceProvider();
                    break;
            }
            return hash;
        }
        /// <summary>
        /// Builds a timestamp request for the given value.
        /// </summary>
        /// <param name="imprint">The value to timestamp.</param>
        /// <param name="hashAlgorithmName">The digest algorithm.</param>
        /// <param name="hashImprint">Whether the value is hashed first.</param>
        internal PDFTimeStampEventData FormatConfig(byte[] imprint, PDFDigitalSignatureDigestAlgorithm hashAlgorithmName, bool hashImprint)
        {
            // When hashImprint is false, the imprint is expected to already be a digest of the
            // given algorithm.
            byte[] hash = imprint;

            // hash the value first when requested
            if (hashImprint)
            {
                using (HashAlgorithm hash1 = OpenTemplate(hashAlgorithmName))
                {
                    hash = (hash1.ComputeHash(imprint));
                }
            }

            // This inner sequence is the algorithm identifier, an OID plus NULL. The following
            // sequence pairs it with the hash as the message imprint.
            Asn1Sequence messageImprint = new Asn1Sequence();
            // hash algorithm OID
            messageImprint.ChangeEmulator.Add(new Asn1ObjectIdentifier(ChangeForm(hashAlgorithmName)));
            messageImprint.ChangeEmulator.Add(new Asn1Null());

            // hashed Imprint
            Asn1Sequence timestampToken = new Asn1Sequence();
            timestampToken.ChangeEmulator.Add(messageImprint);
            timestampToken.ChangeEmulator.Add(new Asn1OctetString(hash));

            // version
            Asn1Sequence timestampTokenATS = new Asn1Sequence();
            timestampTokenATS.ChangeEmulator.Add(new Asn1Integer(1));

            timestampTokenATS.ChangeEmulator.Add(timestampToken);

            // random number
            int random;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] nonce = new byte[4];
                rng.GetBytes(nonce);
                // Four random bytes become an int, and masking the sign bit keeps the nonce
                // non-negative. Example: bytes FF FF FF FF give -1, and -1 & 0x7FFFFFFF =
                // 2147483647.
                random = BitConverter.ToInt32(nonce, 0) & 0x7FFFFFFF;
            }
            timestampTokenATS.ChangeEmulator.Add(new Asn1Integer(random));

            // use certreq
            timestampTokenATS.ChangeEmulator.Add(new PluginHelper(true));

            // Returns the hashed imprint together with the encoded request bytes, for the callback
            // to send and fill in.
            return new PDFTimeStampEventData(hash, timestampTokenATS.SearchPage());
        }

        /// <summary>
        /// Takes the token out of a response: it parses the bytes, then parses the first child of
        /// the first element. The second child's bytes are returned only when that parse reports 2
        /// for RebuildSymbol and byte 2 of EnablePartition is zero.
        /// </summary>
        internal byte[] TestCommand(byte[] token)
        {
            byte[] res = null;
            try
            {
                List<ToolboxList> seqObj1 = DockingPaneDictionary.SaveBookmark(token, 2);
                List<ToolboxList> seqObj2 = DockingPaneDictionary.SaveBookmark(seqObj1[0].ReduceDatabase[0].TestTreeNode, 1);
                if (seqObj2[0].RebuildSymbol == 2)
                {
                    if (seqObj2[0].EnablePartition[2] == (byte)0x00)
                    {
                        res = seqObj1[0].ReduceDatabase[1].EnablePartition;
                    }
                }
            }
            catch
            {
            }

            return res;
        }
        /// <summary>
        /// Reads a big-endian integer.
        /// </summary>
        /// <param name="data">The source bytes.</param>
        /// <param name="offset">The start offset.</param>
        /// <param name="count">The number of bytes.</param>
        private int ReadBigEndianInteger(byte[] data, int offset, int count)
        {
            // Combines count bytes with the most significant byte first. Example: bytes 01 02 at
            // the offset with count 2 give 0x0102 = 258. With more than four bytes, only the last
            // four remain in the int.
            int result = 0;
            for (int i = 0; i < count; i++)
            {
                result = (result << 8) | data[offset + i];
            }
            return result;
        }
    }
}
