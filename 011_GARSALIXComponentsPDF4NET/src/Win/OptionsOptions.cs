/*
 * Builds a detached CMS (PKCS#7) signature over the byte range that an EmulatorEditor exposes, and
 * can attach or request time stamps for it. ExtractPackage has to run first: it hashes the PDF
 * stream, builds the signed attributes, and signs them. It signs either locally with the
 * certificate's private key or through the OnComputeSignature callback, then optionally asks a
 * callback for a signature time stamp. ListPciture then builds ContentInfo/SignedData from the
 * fields ExtractPackage stored. It rebuilds the same signed attributes, so the embedded encoding
 * matches the one that was signed. ViewRegistry is a separate path that time-stamps the content
 * digest directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.IO;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Forms.Signatures;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Holds the state of one signing operation, so an instance serves one signature and its fields
    /// are filled in the order ExtractPackage runs.
    /// </summary>
    class OptionsOptions
    {
        /// <summary>
        /// Stream of the PDF bytes to be covered; ComputeContentDigest reads it until Read returns
        /// 0, so its position at call time decides what gets hashed.
        /// </summary>
        private EmulatorEditor pdfSource;   
		/// <summary>
		/// Certificate whose private key signs the attributes and whose issuer, serial number,
		/// public key identifier and hash go into SignerInfo and the signed attributes.
		/// </summary>
		X509Certificate2 signingCertificate;
		/// <summary>
		/// Certificates that ListPciture embeds, in list order, as raw DER in the certificates
		/// field.
		/// </summary>
		List<X509Certificate2> certificateChain;       
        PDFDigitalSignatureDigestAlgorithm digestAlgorithm;
        /// <summary>
        /// Digest of the PDF byte range; it feeds the message digest attribute, and ViewRegistry
        /// replaces it with a digest made with the time stamp algorithm.
        /// </summary>
        byte[] contentDigest = null;
        /// <summary>
        /// Raw signature bytes; ListPciture returns null while this is still null, so it also marks
        /// whether signing finished.
        /// </summary>
        byte[] signatureValue = null;
        byte[] signaturePolicyIdentifier = null;
        /// <summary>
        /// Encoded OCSP responses and CRLs copied from the signature; GetSignedAttributes reads
        /// Count on both, so they must be non-null when signing.
        /// </summary>
        List<byte[]> ocspResponses = null;
        List<byte[]> crls = null;

        /// <summary>
        /// Time stamp token from either path; when it is non-null, GetSignerInfo adds it as an
        /// unsigned attribute.
        /// </summary>
        byte[] timeStampToken = null;
        /// <summary>
        /// Only stores the source; nothing is read from it until ExtractPackage or ViewRegistry
        /// hashes it.
        /// </summary>
        internal OptionsOptions(EmulatorEditor pdfSource)
        {
            this.pdfSource = pdfSource;
        }

        /// <summary>
        /// Calculate the PDF contents digest, create the Pkcs7 object and calculate the signed data.
        /// </summary>
        /// <param name="signature">The CMS digital signature which describes the signer certificate, digest algorithm and signing options.</param>
        internal void ExtractPackage(PDFCmsDigitalSignature signature)
        {
            // Every option is copied into fields here because ListPciture later rebuilds the
            // signed attributes from these fields rather than from the signature object.
            signingCertificate = signature.Certificate;
            certificateChain = signature.ListBuilder(false);
            digestAlgorithm = signature.SignatureDigestAlgorithm;
            signaturePolicyIdentifier = signature.SignaturePolicyIdentifier;
            ocspResponses = signature.OcspInformation;
            crls = signature.CrlInformation;          

            // The PDF digest is taken first because the message digest attribute below has to
            // contain it.
            contentDigest = ComputeContentDigest(this.pdfSource, digestAlgorithm);
            //Create the signed attributes

            Asn1ContextSpecificSequence attributes =
                GetSignedAttributes(contentDigest, crls, ocspResponses, signaturePolicyIdentifier);

            // Signed attributes are hashed and signed as a SET, not with the [0] tag they carry
            // inside SignerInfo, so the children are moved into a fresh Asn1Set before encoding.
            Asn1Set attributeSet = new Asn1Set();

            for (int i = 0; i < attributes.ExtractPackage.Count; i++) {
                
                attributeSet.ExtractPackage.Add(attributes.ExtractPackage[i]);
            }

            // These encoded bytes are exactly what gets hashed locally or handed to the external
            // signer.
            byte[] encodedAttributes = attributeSet.ConnectForm();
            
            // With no OnComputeSignature handler the certificate's own private key signs;
            // otherwise the caller's handler gets the content digest and the encoded attributes
            // and returns the signature.
            if (signature.OnComputeSignature == null)
            {
                using (HashAlgorithm hash = TestDevice(digestAlgorithm))
                {
                    //Calculate signed data.
                    byte[] byteHash = hash.ComputeHash(encodedAttributes);
                    // Identifier string for the digest algorithm, passed to SignHash for the
                    // CSP-based keys.
                    string cleanCipher = CleanDrive(digestAlgorithm);

                    //Check Private Key
                    AsymmetricAlgorithm privateKey = signingCertificate.PrivateKey;                    
                    // Tracks whether one of the exportable CSP branches produced a signature, so
                    // that later branches are skipped.
                    bool signatureCreated = false;
                    RSACryptoServiceProvider rsaPrivateKey = privateKey as RSACryptoServiceProvider;
                    if (rsaPrivateKey != null)
                    {
                        // An exportable RSA key is copied into a throwaway provider with
                        // PersistKeyInCsp false, so the signing copy leaves nothing behind in a
                        // key container.
                        if (rsaPrivateKey.CspKeyContainerInfo.Exportable)
                        {
                            using (RSACryptoServiceProvider newKey = new RSACryptoServiceProvider())
                            {
                                newKey.PersistKeyInCsp = false;
                                newKey.ImportParameters(rsaPrivateKey.ExportParameters(true));
                                signatureValue =
                                    newKey.SignHash(byteHash, cleanCipher);
                            }                            
                            signatureCreated = true;
                        }
                    }                    
                    // Reached only when the RSA branch did not sign, either because the key is not
                    // an RSA CSP key or because it was not exportable.
                    DSACryptoServiceProvider dsaPrivateKey = privateKey as DSACryptoServiceProvider;                    
                    if (!signatureCreated && dsaPrivateKey != null)
                    {
                        if (dsaPrivateKey.CspKeyContainerInfo.Exportable)
                        {
                            using (DSACryptoServiceProvider newKey = new DSACryptoServiceProvider())
                            {
                                newKey.PersistKeyInCsp = false;
                                newKey.ImportParameters(dsaPrivateKey.ExportParameters(true));
                                signatureValue =
                                    newKey.SignHash(byteHash, cleanCipher);
                            }
                            signatureCreated = true;
                        }
                    }
                    // Fallback for keys that neither exportable branch handled, such as
                    // non-exportable CSP keys or other AsymmetricAlgorithm types; the key goes
                    // straight to an RSA PKCS#1 formatter.
                    if (!signatureCreated)
                    {
                        RSAPKCS1SignatureFormatter encryptor = new RSAPKCS1SignatureFormatter(privateKey);
                        // The formatter needs a hash algorithm name matching the digest enum; the
                        // strings come from FileAttribute.DisablePackage and are used as given.
                        switch (digestAlgorithm)
                        {
                            case PDFDigitalSignatureDigestAlgorithm.Sha1:
                                encryptor.SetHashAlgorithm(FileAttribute.DisablePackage(98638));
                                break;
                            case PDFDigitalSignatureDigestAlgorithm.Sha256:
                                encryptor.SetHashAlgorithm(FileAttribute.DisablePackage(98647));
                                break;
                            case PDFDigitalSignatureDigestAlgorithm.Sha384:
                                encryptor.SetHashAlgorithm(FileAttribute.DisablePackage(98660));
                                break;
                            case PDFDigitalSignatureDigestAlgorithm.Sha512:
                                encryptor.SetHashAlgorithm(FileAttribute.DisablePackage(98673));
                                break;
                        }             
                        signatureValue = encryptor.CreateSignature(byteHash);
                    }
                }
            }
            else {
                // The event data carries both the PDF digest and the encoded attributes, so the
                // handler can sign either; whatever it puts in Signature becomes signatureValue.
                PDFComputeSignatureEventData signatureData =
                    new PDFComputeSignatureEventData(contentDigest, encodedAttributes);
                signature.OnComputeSignature(signature, signatureData);
                this.signatureValue = signatureData.Signature;
            }

            // The signature time stamp is requested only when a handler exists and a signature
            // value was produced, because the request covers the signature value.
            if (signature.OnSignatureTimestampNeeded != null)
            {
                if (signatureValue != null) {
                    // hashData true makes JoinPlugin hash the signature value with the time stamp
                    // digest algorithm before putting it into the message imprint.
                    PDFTimeStampEventData eventData = JoinPlugin(signatureValue, signature.TimestampDigestAlgorithm, true); //create the time stamp request
                    signature.OnSignatureTimestampNeeded(eventData);
                    timeStampToken = eventData.TimeStampToken; //get the Time Stamp Token                             
                    // A handler can return either a ready token or a full response; when only the
                    // response is given, PrintContext pulls the token out of it and yields null if
                    // it cannot.
                    if (timeStampToken == null)
                    {
                        if (eventData.TimeStampResponse != null)
                        {
                            timeStampToken = PrintContext(eventData.TimeStampResponse);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get time stamp token for the digital signature.
        /// </summary>
        /// <param name="timestampDigestAlgorithm">TS server digest algorithm</param>
        /// <param name="signatureTimestampNeeded">delegate method to request TS server for token </param>
        /// <returns>the time stamp token, or null when no token was obtained.</returns>
        internal byte[] ViewRegistry(PDFDigitalSignatureDigestAlgorithm timestampDigestAlgorithm, SignatureTimestampNeeded signatureTimestampNeeded)
        {
            // With no handler, nothing is requested and the method returns whatever timeStampToken
            // already holds, which may be null or a token set by ExtractPackage.
            if (signatureTimestampNeeded != null)
            {

                // Rehashes the source with the time stamp algorithm and stores it in
                // contentDigest, replacing any digest that ExtractPackage computed.
                contentDigest = ComputeContentDigest(this.pdfSource, timestampDigestAlgorithm);

                // hashData false because contentDigest is already a digest and goes into the
                // message imprint unchanged.
                PDFTimeStampEventData eventData = JoinPlugin(contentDigest, timestampDigestAlgorithm, false); //create the time stamp request
                signatureTimestampNeeded(eventData);
                this.timeStampToken = eventData.TimeStampToken; //get the Time Stamp Token                             
                if (this.timeStampToken == null)
                {
                    if (eventData.TimeStampToken == null)
                    {
                        if (eventData.TimeStampResponse != null)
                        {
                            timeStampToken = PrintContext(eventData.TimeStampResponse);
                        }
                    }
                }               
            }
            // May be null when the handler supplied neither a token nor a response from which
            // PrintContext could extract one.
            return this.timeStampToken;
        }

        /// <summary>
        /// Get PKCS#7 (Cryptographic Message Syntax) encoded signed data.
        /// </summary>
        /// <returns>PKCS#7 (Cryptographic Message Syntax) encoded signed data.</returns>
        internal byte[] ListPciture()
        {
            // Null means ExtractPackage has not run or no signature was produced, so there is
            // nothing to encode.
            if (signatureValue == null)
                return null;

            // The outer ContentInfo is a SEQUENCE of the content type identifier and an explicit
            // [0] holding SignedData.
            Asn1Sequence contentInfoSequence = new Asn1Sequence();
            contentInfoSequence.ExtractPackage.Add(new Asn1ObjectIdentifier(FileAttribute.DisablePackage(98686)));

            Asn1ContextSpecificSequence signedDataSequence = new Asn1ContextSpecificSequence(0, true);
            contentInfoSequence.ExtractPackage.Add(signedDataSequence);

            Asn1Sequence dataSequence = new Asn1Sequence();
            signedDataSequence.ExtractPackage.Add(dataSequence);

            // SignedData version 1.
            dataSequence.ExtractPackage.Add(new Asn1Integer(1));//version Default 1

            dataSequence.ExtractPackage.Add(GetDigestAlgorithms());

            Asn1Sequence encapsulatedContentInfoSequence = new Asn1Sequence();
            // The encapsulated content holds only a type identifier and no content, so the
            // signature is detached and covers the PDF through the message digest attribute
            // instead.
            encapsulatedContentInfoSequence.ExtractPackage.Add(new Asn1ObjectIdentifier(FileAttribute.DisablePackage(98727)));
            dataSequence.ExtractPackage.Add(encapsulatedContentInfoSequence);

            // Explicit [0] certificates field; each certificate is inserted as already encoded
            // DER, without re-encoding.
            Asn1ContextSpecificSequence certificatesSequence = new Asn1ContextSpecificSequence(0, true);
            dataSequence.ExtractPackage.Add(certificatesSequence);

            for (int i = 0; i < certificateChain.Count; i++)
            {
                certificatesSequence.ExtractPackage.Add(new Asn1EncodedData(certificateChain[i].RawData));
            }

            Asn1Set signerInfoSet = new Asn1Set();
            dataSequence.ExtractPackage.Add(signerInfoSet);

            // Exactly one SignerInfo is written, for signingCertificate.
            signerInfoSet.ExtractPackage.Add(GetSignerInfo());

            return contentInfoSequence.ConnectForm();
        }

        /// <summary>
        /// Get the encoded DigestAlgorithmIdentifiers.
        /// </summary>
        /// <returns>An Asn1 set object containing the encoded DigestAlgorithmIdentifiers.</returns>
        private Asn1Set GetDigestAlgorithms()
        {
            // A SET with a single AlgorithmIdentifier (identifier plus NULL parameters) for the
            // one digest algorithm in use.
            Asn1Set digestAlgorithmsSet = new Asn1Set();

            Asn1Sequence digestAlgorithmSequence = new Asn1Sequence();
            string cleanCipher = CleanDrive(digestAlgorithm);
            digestAlgorithmSequence.ExtractPackage.Add(new Asn1ObjectIdentifier(cleanCipher));
            digestAlgorithmSequence.ExtractPackage.Add(new Asn1Null());
            digestAlgorithmsSet.ExtractPackage.Add(digestAlgorithmSequence);
            return digestAlgorithmsSet;
        }

        /// <summary>
        /// Gets the string identifier for the passed <see cref="PDFDigitalSignatureDigestAlgorithm"/> digest algorithm.
        /// </summary>
        /// <param name="digestAlgorithm">The digest algorithm.</param>
        /// <returns>Tthe string identifier for the passed <see cref="PDFDigitalSignatureDigestAlgorithm"/> digest algorithm.</returns>
        internal static string CleanDrive(PDFDigitalSignatureDigestAlgorithm digestAlgorithm)
        {
            // Maps the four enum values to identifier strings that are used both as ASN.1 object
            // identifiers and as SignHash names.
            string cleanCipher = string.Empty;
            switch (digestAlgorithm)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    cleanCipher = FileAttribute.DisablePackage(98768);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    cleanCipher = FileAttribute.DisablePackage(98795);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    cleanCipher = FileAttribute.DisablePackage(98840);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    cleanCipher = FileAttribute.DisablePackage(98885);
                    break;
            }
            return cleanCipher;
        }

        /// <summary>
        /// Get the Signer Info sequence.
        /// </summary>
        /// <returns>An Asn1 sequence object containing the SignerInfo data for the specific PDL signature.</returns>
        private Asn1Sequence GetSignerInfo()
        {
            // SignerInfo fields are added in the order CMS requires: version, signer identifier,
            // digest algorithm, signed attributes, signature algorithm, signature, then optional
            // unsigned attributes.
            Asn1Sequence signerInfoSequence = new Asn1Sequence();

            // Version 1 matches the issuer-and-serial-number form of signer identifier used below.
            signerInfoSequence.ExtractPackage.Add(new Asn1Integer(1));

            Asn1Sequence issuerAndSerialNumberSequence = new Asn1Sequence();
            signerInfoSequence.ExtractPackage.Add(issuerAndSerialNumberSequence);
            // The issuer name is inserted as its raw DER, so it matches the certificate byte for
            // byte.
            issuerAndSerialNumberSequence.ExtractPackage.Add(new Asn1EncodedData(signingCertificate.IssuerName.RawData));
            issuerAndSerialNumberSequence.ExtractPackage.Add(new Asn1Integer(signingCertificate.SerialNumber));

            Asn1Set digestAlgorithmSet = GetDigestAlgorithms();
            // Reuses the single AlgorithmIdentifier from GetDigestAlgorithms so SignerInfo and
            // SignedData name the same digest.
            signerInfoSequence.ExtractPackage.Add(digestAlgorithmSet.ExtractPackage[0]);

            // Rebuilt from the same fields ExtractPackage used, so the bytes here match the ones
            // that were signed as long as no field changed in between.
            signerInfoSequence.ExtractPackage.Add(GetSignedAttributes(contentDigest, crls, ocspResponses, signaturePolicyIdentifier));

            Asn1Sequence digestEncryptionAlgorithmSequence = new Asn1Sequence();
            // The signature algorithm is taken from the certificate's public key identifier, with
            // NULL parameters.
            digestEncryptionAlgorithmSequence.ExtractPackage.Add(new Asn1ObjectIdentifier(signingCertificate.PublicKey.Oid.Value));
            digestEncryptionAlgorithmSequence.ExtractPackage.Add(new Asn1Null());
            signerInfoSequence.ExtractPackage.Add(digestEncryptionAlgorithmSequence);

            signerInfoSequence.ExtractPackage.Add(new Asn1OctetString(signatureValue));
            // The unsigned attributes are left out entirely when no token was obtained.
            if (timeStampToken != null)
            {
                signerInfoSequence.ExtractPackage.Add(GetUnsignedAttributes());
            }
            return signerInfoSequence;
        }

        /// <summary>
        /// Get the encoded signed attributes.
        /// </summary>
        /// <returns>The encoded signed attributes.</returns>
        private Asn1ContextSpecificSequence GetSignedAttributes(byte[] messageDigest, List<byte[]> crlList, List<byte[]> ocspList, byte[] policyIdentifier)
        {
            // Implicit-style [0] container; ExtractPackage moves these same children into a SET
            // for signing.
            Asn1ContextSpecificSequence attributes = new Asn1ContextSpecificSequence(0, true);

            // Attribute order: content type, message digest, signing certificate hash, then the
            // policy and revocation attributes only when present.
            attributes.ExtractPackage.Add(GetContentTypeAttribute());

            attributes.ExtractPackage.Add(GetMessageDigestAttribute(messageDigest));

            attributes.ExtractPackage.Add(BatchBuildVector(this.signingCertificate, this.digestAlgorithm));

            if (policyIdentifier != null)
            {
                attributes.ExtractPackage.Add(GetSignaturePolicyAttribute(policyIdentifier));
            }

            // Both lists are dereferenced here, so null lists would throw; the revocation
            // attribute is added when either list has at least one entry.
            if (crlList.Count > 0 || ocspList.Count > 0)
            {
                attributes.ExtractPackage.Add(UnregisterFile(crlList, ocspList));
            }

            return attributes;
        }

        /// <summary>
        /// Get the content type attribute.
        /// </summary>
        /// <returns>An Asn1 type object containing the content type attribute.</returns>
        private Asn1Sequence GetContentTypeAttribute()
        {
            // The attribute value uses the same identifier as the encapsulated content type in
            // ListPciture; the two must stay equal.
            Asn1Sequence signingCertificateSequence = new Asn1Sequence() {
                ExtractPackage = { new Asn1ObjectIdentifier(FileAttribute.DisablePackage(98930)) }
                    };

            Asn1Set signingCertificateSet = new Asn1Set();
            signingCertificateSet.ExtractPackage.Add(new Asn1ObjectIdentifier(FileAttribute.DisablePackage(98727)));
            signingCertificateSequence.ExtractPackage.Add(signingCertificateSet);

            return signingCertificateSequence;
        }

        /// <summary>
        /// Get the message digest attribute.
        /// </summary>
        /// <returns>An Asn1 type object containing the message digest attribute.</returns>
        private Asn1Sequence GetMessageDigestAttribute(byte[] messageDigest)
        {
            // Wraps the supplied digest as an attribute whose single value is an OCTET STRING.
            Asn1Sequence signingCertificateSequence = new Asn1Sequence() {
                ExtractPackage = { new Asn1ObjectIdentifier(FileAttribute.DisablePackage(98971)) }
                    };

            Asn1Set signingCertificateSet = new Asn1Set();
            signingCertificateSet.ExtractPackage.Add(new Asn1OctetString(messageDigest));
            signingCertificateSequence.ExtractPackage.Add(signingCertificateSet);

            return signingCertificateSequence;
        }

        /// <summary>
        /// Get the ESSCertId for the signing certificate.
        /// </summary>
        /// <returns>the ESSCertId for the signing certificate.</returns>
        internal Asn1Sequence BatchBuildVector(X509Certificate2 certificate, PDFDigitalSignatureDigestAlgorithm hashAlgorithmType)
        {
            // Hashes the whole DER certificate with the given algorithm; the result goes into the
            // nested certificate identifier structure below.
            byte[] certHash = null;

            using (HashAlgorithm hash = TestDevice(hashAlgorithmType))
            {
                certHash = hash.ComputeHash(certificate.RawData);
            }

            Asn1Sequence signingCertificateSequence = new Asn1Sequence() {
                ExtractPackage = { new Asn1ObjectIdentifier(FileAttribute.DisablePackage(99012)) }
                    };

            Asn1Set signingCertificateSet = new Asn1Set();
            signingCertificateSequence.ExtractPackage.Add(signingCertificateSet);

            // Nesting is attribute, SET, value SEQUENCE, SEQUENCE of identifiers, then one
            // identifier holding an algorithm SEQUENCE and the hash.
            Asn1Sequence signingCertificateValueSequence = new Asn1Sequence();
            signingCertificateSet.ExtractPackage.Add(signingCertificateValueSequence);

            Asn1Sequence essCertIdsSequence = new Asn1Sequence();
            signingCertificateValueSequence.ExtractPackage.Add(essCertIdsSequence);

            Asn1Sequence essCertIdSequence = new Asn1Sequence();
            essCertIdsSequence.ExtractPackage.Add(essCertIdSequence);

            Asn1Sequence hashAlgorithmSequence = new Asn1Sequence();
            // This algorithm SEQUENCE holds only the identifier, without the NULL parameter that
            // GetDigestAlgorithms adds.
            hashAlgorithmSequence.ExtractPackage.Add(new Asn1ObjectIdentifier(CleanDrive(hashAlgorithmType)));
            essCertIdSequence.ExtractPackage.Add(hashAlgorithmSequence);
            essCertIdSequence.ExtractPackage.Add(new Asn1OctetString(certHash));

            return signingCertificateSequence;
        }


        /// <summary>
        /// Get the signature policy identifier attribute.
        /// </summary>
        /// <param name="policyIdentifier">The encoded signature policy identifier.</param>
        /// <returns>the signature policy identifier attribute.</returns>
        private Asn1Sequence GetSignaturePolicyAttribute(byte[] policyIdentifier)
        {
            // policyIdentifier is inserted as pre-encoded bytes, so the caller must supply
            // complete DER for the attribute value.
            Asn1Sequence signingCertificateSequence = new Asn1Sequence() {
                ExtractPackage = { new Asn1ObjectIdentifier(FileAttribute.DisablePackage(99065)) }
                    };

            Asn1Set essCertIdsSet = new Asn1Set();
            essCertIdsSet.ExtractPackage.Add(new Asn1EncodedData(policyIdentifier));
            signingCertificateSequence.ExtractPackage.Add(essCertIdsSet);

            return signingCertificateSequence;
        }

        /// <summary>
        /// Get the revocation values attribute containing the CRLs and OCSP responses.
        /// </summary>
        /// <returns>the revocation values attribute.</returns>
        internal Asn1Sequence UnregisterFile(List<byte[]> crlList, List<byte[]> ocspList)
        {
            // Builds one attribute whose value holds an explicit [0] list of CRLs and an explicit
            // [1] list of OCSP responses, either of which is left out when empty.
            Asn1Sequence revocationValuesSequence = new Asn1Sequence();
            revocationValuesSequence.ExtractPackage.Add(new Asn1ObjectIdentifier(FileAttribute.DisablePackage(99118)));

            Asn1Set revocationValuesSet = new Asn1Set();
            revocationValuesSequence.ExtractPackage.Add(revocationValuesSet);

            Asn1Sequence revocationInfoChoicesSequence = new Asn1Sequence();
            revocationValuesSet.ExtractPackage.Add(revocationInfoChoicesSequence);

            if (crlList.Count > 0)
            {
                Asn1ContextSpecificSequence crlVals = new Asn1ContextSpecificSequence(0, true);
                revocationInfoChoicesSequence.ExtractPackage.Add(crlVals);

                Asn1Sequence crlSequence = new Asn1Sequence();
                crlVals.ExtractPackage.Add(crlSequence);

                for (int i = 0; i < crlList.Count; i++)
                {
                    // Each CRL is inserted as already encoded bytes; list order is kept.
                    crlSequence.ExtractPackage.Add(new Asn1EncodedData(crlList[i]));
                }
            }
            if (ocspList.Count > 0)
            {
                Asn1ContextSpecificSequence ocspVals = new Asn1ContextSpecificSequence(1, true);
                revocationInfoChoicesSequence.ExtractPackage.Add(ocspVals);

                Asn1Sequence ocsps = new Asn1Sequence();
                ocspVals.ExtractPackage.Add(ocsps);

                for (int i = 0; i < ocspList.Count; i++)
                {
                    // Each OCSP response is inserted as already encoded bytes, in list order.
                    ocsps.ExtractPackage.Add(new Asn1EncodedData(ocspList[i]));
                }
            }
            return revocationValuesSequence;
        }

        /// <summary>
        /// Get the SignatureTimestampToken.
        /// </summary>
        /// <returns>the SignatureTimestampToken.</returns>
        private Asn1ContextSpecificSequence GetUnsignedAttributes()
        {
            // Unsigned attributes use tag [1] inside SignerInfo, distinguishing them from the [0]
            // signed attributes.
            Asn1ContextSpecificSequence signatureTimestampTokenCsSequence = new Asn1ContextSpecificSequence(1, true) {
                ExtractPackage = { GenerateActivity(timeStampToken) }
                    };

            return signatureTimestampTokenCsSequence;
        }

        /// <summary>
        /// Get the time-stampToken attribute.
        /// </summary>
        /// <returns>the time-stampToken attribute.</returns>
        internal Asn1Sequence GenerateActivity(byte[] token)
        {
            // The token goes in as pre-encoded bytes, so it must already be a complete DER
            // structure.
            Asn1Sequence timeStampTokenSequence = new Asn1Sequence() {
                ExtractPackage = { new Asn1ObjectIdentifier(FileAttribute.DisablePackage(99159)) }
                    };

            Asn1Set timeStampTokenSet = new Asn1Set();
            timeStampTokenSet.ExtractPackage.Add(new Asn1EncodedData(token));
            timeStampTokenSequence.ExtractPackage.Add(timeStampTokenSet);

            return timeStampTokenSequence;
        }

        /// <summary>
        /// Calculate the digest of the PDF contents that are included in the byteRange hash.
        /// </summary>
        /// <remarks>
        /// The contents that are included in the byteRange hash (the file contents excluding the Contents hex string) are read 64KB at a time
        /// and the digest is updated accordingly.
        /// </remarks>
        /// <param name="source">The <see cref="EmulatorEditor"/> containing the PDF to sign.</param>
        /// <param name="hashAlgorithmType">THe <see cref="PDFDigitalSignatureDigestAlgorithm"/> digest algorithm.</param>
        /// <returns>The calculated digest.</returns>
        private byte[] ComputeContentDigest(EmulatorEditor source, PDFDigitalSignatureDigestAlgorithm hashAlgorithmType)
        {
            // Example: with source.Length 150000 the reads return 65536, 65536 and 18928 bytes;
            // the third brings the total to 150000, so only that chunk goes to
            // TransformFinalBlock.
            byte[] result = null;
            HashAlgorithm hashAlgorithm = TestDevice(hashAlgorithmType);
            try
            {
                byte[] buffer = new byte[65536];
                int totalBytesRead = 0;
                int count;
                while ((count = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    totalBytesRead += count;
                    // The final block is chosen by comparing the running total with source.Length,
                    // so the hash completes only when the reads add up exactly to that length.
                    if (totalBytesRead == source.Length)
                    {
                        hashAlgorithm.TransformFinalBlock(buffer, 0, count);
                    }
                    else
                    {
                        // Output is written back into the input buffer, which TransformBlock
                        // allows; the bytes are only copied through and never used.
                        hashAlgorithm.TransformBlock(buffer, 0, count, buffer, 0);
                    }
                }
                // Hash is read after TransformFinalBlock and before Dispose in the finally block.
                result = hashAlgorithm.Hash;
            }
            finally
            {
                if (hashAlgorithm != null)
                {
                    hashAlgorithm.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Create the hash function for the specified <see cref="PDFDigitalSignatureDigestAlgorithm"/> digest algorithm.
        /// </summary>
        /// <param name="digestAlgorithm">The digest algorithm type.</param>
        /// <returns>A <see cref="HashAlgorithm"/> hash function.</returns>
        internal static HashAlgorithm TestDevice(PDFDigitalSignatureDigestAlgorithm digestAlgorithm)
        {
            // Each call returns a new instance that the caller owns and disposes; all callers here
            // use using or finally.
            HashAlgorithm hashAlgorithm = null;
            switch (digestAlgorithm)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    hashAlgorithm = new SHA1CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    hashAlgorithm = new SHA256CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    hashAlgorithm = new SHA384CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    hashAlgorithm = new SHA512CryptoServiceProvider();
                    break;
            }
            return hashAlgorithm;
        }

        /// <summary>
        /// Encode the Time Stamp Request using ASN1 ;
        /// </summary>
        /// <param name="data">The data to time stamp.</param>
        /// <param name="timestampDigestAlgorithm">Time Stamp Digest Algorithm</param>
        /// <param name="hashData">Whether the data must be hashed before it is put in the request.</param>
        /// <returns>TimeStampRequest</returns>
        internal PDFTimeStampEventData JoinPlugin(byte[] data, PDFDigitalSignatureDigestAlgorithm timestampDigestAlgorithm, bool hashData)
        {
            // When hashData is false, data goes into the message imprint as it is and must already
            // be a digest made with timestampDigestAlgorithm.
            byte[] signatureData = data;
            if (hashData)
            {
                using (HashAlgorithm hash = TestDevice(timestampDigestAlgorithm))
                {
                    signatureData = hash.ComputeHash(data);
                }
            }

            string cleanCipher = CleanDrive(timestampDigestAlgorithm);
            Asn1ObjectIdentifier oid = new Asn1ObjectIdentifier(cleanCipher);
            Asn1Null aSN1Null= new Asn1Null();
            // The message imprint pairs an AlgorithmIdentifier (identifier plus NULL) with the
            // hashed data.
            Asn1Sequence algorithmIdentifier = new Asn1Sequence();
            algorithmIdentifier.ExtractPackage.Add(oid);
            algorithmIdentifier.ExtractPackage.Add(aSN1Null);

            Asn1OctetString signatureOctetString = new Asn1OctetString(signatureData);

            Asn1Sequence messageImprint = new Asn1Sequence();
            messageImprint.ExtractPackage.Add(algorithmIdentifier);
            messageImprint.ExtractPackage.Add(signatureOctetString);

            Asn1Integer version = new Asn1Integer(1);

            // The request is built as version 1, the message imprint, a nonce, then a boolean
            // true.
            Asn1Sequence timeStampRequest = new Asn1Sequence();
            timeStampRequest.ExtractPackage.Add(version);
            timeStampRequest.ExtractPackage.Add(messageImprint);

            int nonceValue;
            using (RandomNumberGenerator randomNumberGenerator = RandomNumberGenerator.Create())
            {
                byte[] nonceBytes = new byte[4];
                randomNumberGenerator.GetBytes(nonceBytes);
                // Masking with int.MaxValue clears the sign bit so the nonce is never negative;
                // for bytes FF FF FF FF, ToInt32 gives -1 and the mask turns it into 2147483647.
                nonceValue = BitConverter.ToInt32(nonceBytes, 0) & int.MaxValue;
            }
            Asn1Integer nonce = new Asn1Integer(nonceValue);
            timeStampRequest.ExtractPackage.Add(nonce);

            // The trailing boolean is true.
            GroupProvider aSN1Boolean = new GroupProvider(true);
            timeStampRequest.ExtractPackage.Add(aSN1Boolean);

            // The event data carries the imprinted bytes together with the encoded request that
            // the handler is expected to send.
            return new PDFTimeStampEventData(signatureData, timeStampRequest.ConnectForm());
        }

        /// <summary>
        /// Walks the parsed response: if the first element of the nested status structure has
        /// ListBuilder 2 and byte 2 of its QuoteAssistant is 0, it returns the QuoteAssistant of
        /// the response's second child as the token.
        /// </summary>
        internal byte[] PrintContext(byte[] timeStampResponse)
        {
            byte[] rez = null;
            try
            {               
                // Any exception while parsing or indexing, such as a missing child, is swallowed
                // by the empty catch, and the method returns null instead of throwing.
                List<ReferenceSerializer> obj = PartitionFactory.CleanVector(timeStampResponse, 2);
                List <ReferenceSerializer> sequenceItems=PartitionFactory.CleanVector(obj[0].ConnectTemplate[0].PrintQueue,1);
                if (sequenceItems[0].ListBuilder == 2)
                {
                    if (sequenceItems[0].QuoteAssistant[2] == 0)
                    {
                        rez = obj[0].ConnectTemplate[1].QuoteAssistant;
                    }
                    
                }
            }
            catch
            {
            }
            return rez;
        }

        /// <summary>
        /// Folds length bytes from offset into an int, most significant byte first; for example
        /// bytes 01 02 give (1 &lt;&lt; 8) | 2 = 258.
        /// </summary>
        private int ReadBigEndianInt(byte[] data, int offset, int length)
        {
            // Convert big endian to host order
            int result = 0;

            for (int i = 0; i < length; i++)
            {
                // Each step shifts the earlier bytes up by eight bits; with more than four bytes
                // the top bytes are shifted out of the int.
                result = (result << 8) | data[offset + i];
            }

            return result;
        }
        
    }
}
