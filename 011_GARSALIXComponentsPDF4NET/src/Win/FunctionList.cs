/*
 * Builds a detached CMS/PKCS#7 signature for a PDF. ClonePackage reads the signer settings and
 * hashes the document read from the FormConverter. It then builds the signed attributes and signs
 * them, either with the certificate's private key or through the OnComputeSignature callback, and
 * can fetch a timestamp over the signature value. EnableForm then assembles the ContentInfo with
 * the certificates and a single SignerInfo, rebuilding the signed attributes from the same fields,
 * so those fields must not change between the two calls. InsertPackage separately gets a timestamp
 * token over the document digest.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Security.Cryptography;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
using GARSALIX.Components.PDF4NET.DigitalSignatures;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Holds the state of one signing operation over one FormConverter. ClonePackage must run
    /// before EnableForm, because EnableForm reads the certificate list, signer certificate and
    /// signature value that ClonePackage stores.
    /// </summary>
    internal class FunctionList
    {
        /// <summary>
        /// Source of the document bytes; ToggleMethod reads it until Read returns zero.
        /// </summary>
        private FormConverter currentSession;
        /// <summary>
        /// Signer certificate, used for the private key, the issuer and serial in the SignerInfo,
        /// the public-key algorithm OID and the signing-certificate hash.
        /// </summary>
        private X509Certificate2 valuesDisposed;
        /// <summary>
        /// CRL blobs, placed under tag [0] of the revocation attribute.
        /// </summary>
        private List<byte[]> sessionID;
        /// <summary>
        /// OCSP response blobs, placed under tag [1] of the revocation attribute.
        /// </summary>
        private List<byte[]> variableHeader;
        /// <summary>
        /// Digest algorithm shared by the document hash, the signed-attribute hash, the certificate
        /// hash and every digest OID written.
        /// </summary>
        private PDFDigitalSignatureDigestAlgorithm messageInitialized;
        /// <summary>
        /// Timestamp token; when non-null, ClearTreeNode adds it as an unsigned attribute.
        /// </summary>
        private byte[] nameCount;
        /// <summary>
        /// Document digest, written into the message-digest signed attribute. Both ClonePackage and
        /// InsertPackage overwrite it.
        /// </summary>
        private byte[] nextNames;
        /// <summary>
        /// Pre-encoded signature policy value; when null, no policy attribute is written.
        /// </summary>
        private byte[] urlCache;
        /// <summary>
        /// Certificates embedded in the certificates field by EnableForm.
        /// </summary>
        private List<X509Certificate2> urlDisposed;
        /// <summary>
        /// Raw signature value. Null means no signature was produced, and EnableForm then returns
        /// null.
        /// </summary>
        private byte[] wrapperLength;

        /// <summary>
        /// Only stores the source; nothing is read or hashed until ClonePackage or InsertPackage
        /// runs.
        /// </summary>
        internal FunctionList(FormConverter currentSession)
        {
            this.currentSession = currentSession;
        }

        internal void ClonePackage(PDFCmsDigitalSignature currentSession)
        {
            // Prepare signed data elements.
            valuesDisposed = currentSession.Certificate;
            // The certificate list EnableForm embeds comes from the signature object's
            // ConnectAssistant(false) result.
            urlDisposed = currentSession.ConnectAssistant(false);
            messageInitialized = currentSession.SignatureDigestAlgorithm;
            urlCache = currentSession.SignaturePolicyIdentifier;
            variableHeader = currentSession.OcspInformation;
            sessionID = currentSession.CrlInformation;
            // Compute the digest of the pdf document.
            nextNames = ToggleMethod(this.currentSession, messageInitialized);

            // Generate the digital signature.
            Asn1ContextSpecificSequence authenticationAttributes = RebuildDeployment(nextNames, sessionID, variableHeader,
                                urlCache);

            // The signature covers the signed attributes encoded as a SET, not with the
            // context-specific [0] tag they carry inside the SignerInfo. The children are
            // therefore copied into a plain Asn1Set before encoding.
            Asn1Set setOfAttributes = new Asn1Set();
            for (int i = 0; i < authenticationAttributes.ClonePackage.Count; i++)
            {
                setOfAttributes.ClonePackage.Add(authenticationAttributes.ClonePackage[i]);
            }
            // These encoded bytes are what gets hashed and signed, or what is handed to the
            // OnComputeSignature callback.
            byte[] setOfBlob = setOfAttributes.NavigateProject();

            // Without a callback, the private key on the certificate signs locally; otherwise the
            // callback supplies the signature bytes.
            if (currentSession.OnComputeSignature == null)
            {
                using (HashAlgorithm digest = ReduceVector(messageInitialized))
                {
                    byte[] messageDigest = digest.ComputeHash(setOfBlob);

                    // SearchRegistry gives the OID string SignHash needs to identify the digest
                    // inside the PKCS#1 or DSA signature.
                    var oid = SearchRegistry(messageInitialized);
                    AsymmetricAlgorithm key = valuesDisposed.PrivateKey;
                    var rsa = key as RSACryptoServiceProvider;
                    var dsa = key as DSACryptoServiceProvider;
                    // An exportable RSA or DSA key in a CSP is copied into a fresh provider and
                    // signs there. Other keys go through the generic formatter in the else branch.
                    if (rsa != null && rsa.CspKeyContainerInfo.Exportable)
                    {
                        using (var providerPrivateKey = new RSACryptoServiceProvider())
                        {
                            // Setting this to false keeps the imported copy of the key out of any
                            // key container once the provider is disposed.
                            providerPrivateKey.PersistKeyInCsp = false;
                            providerPrivateKey.ImportParameters(rsa.ExportParameters(true));
                            wrapperLength = providerPrivateKey.SignHash(messageDigest, oid);
                        }
                    }
                    else if (dsa != null && dsa.CspKeyContainerInfo.Exportable)
                    {
                        using (var providerPrivateKey = new DSACryptoServiceProvider())
                        {
                            providerPrivateKey.PersistKeyInCsp = false;
                            providerPrivateKey.ImportParameters(dsa.ExportParameters(true));
                            wrapperLength = providerPrivateKey.SignHash(messageDigest, oid);
                        }
                    }
                    else
                    {
                        // Use generic class for non-exportable RSA/DSA private key
                        AsymmetricSignatureFormatter provider = key is DSA
                            ? (AsymmetricSignatureFormatter)new DSASignatureFormatter(key)
                            : new RSAPKCS1SignatureFormatter(key);
                        // The formatter needs the hash algorithm name to match the digest already
                        // computed; each enum value picks its name from AddinList.ToggleFile. Any
                        // other value sets no name.
                        switch (messageInitialized)
                        {
                            case PDFDigitalSignatureDigestAlgorithm.Sha1:
                                provider.SetHashAlgorithm(AddinList.ToggleFile(98638));
                                break;
                            case PDFDigitalSignatureDigestAlgorithm.Sha256:
                                provider.SetHashAlgorithm(AddinList.ToggleFile(98647));
                                break;
                            case PDFDigitalSignatureDigestAlgorithm.Sha384:
                                provider.SetHashAlgorithm(AddinList.ToggleFile(98660));
                                break;
                            case PDFDigitalSignatureDigestAlgorithm.Sha512:
                                provider.SetHashAlgorithm(AddinList.ToggleFile(98673));
                                break;
                        }
                        // CreateSignature signs the precomputed digest of the attribute set; it
                        // does not hash again.
                        wrapperLength = provider.CreateSignature(messageDigest);
                    }
                }
            }
            else
            {
                // The callback receives the document digest and the encoded attribute set, and
                // must put the signature into ev.Signature.
                PDFComputeSignatureEventData ev = new PDFComputeSignatureEventData(nextNames, setOfBlob);
                currentSession.OnComputeSignature(currentSession, ev);
                // If the callback leaves Signature null, the timestamp step is skipped and
                // EnableForm later returns null.
                wrapperLength = ev.Signature;
            }

            // Request timestamp
            if (currentSession.OnSignatureTimestampNeeded != null && wrapperLength != null)
            {
                // With true, CleanVector hashes the signature value itself, so the timestamp
                // imprint covers the signature, not the document.
                PDFTimeStampEventData tsEvent =
                    CleanVector(wrapperLength, currentSession.TimestampDigestAlgorithm, true);
                currentSession.OnSignatureTimestampNeeded(tsEvent);
                nameCount = tsEvent.TimeStampToken;
                // A handler may return the token directly or a full response. A response is parsed
                // only when no token was given, and a response that cannot be parsed leaves
                // nameCount null.
                if (nameCount == null && tsEvent.TimeStampResponse != null)
                {
                    nameCount = IncreaseComponent(tsEvent.TimeStampResponse);
                }
            }
        }

        /// <summary>
        /// Requests a timestamp over the document digest, computed with the given algorithm,
        /// through the handler passed in.
        /// </summary>
        internal byte[] InsertPackage(PDFDigitalSignatureDigestAlgorithm currentSession,
                                                   SignatureTimestampNeeded valuesDisposed)
        {
            // With no handler, nothing is hashed and the method returns whatever nameCount already
            // holds, which may be null.
            if (valuesDisposed != null)
            {
                // Compute the digest of the pdf document.
                nextNames = ToggleMethod(this.currentSession, currentSession);
                // With false, the document digest is already the imprint, so it is not hashed
                // again.
                PDFTimeStampEventData tsEvent = CleanVector(nextNames, currentSession, false);
                valuesDisposed(tsEvent);
                nameCount = tsEvent.TimeStampToken;
                if (nameCount == null && tsEvent.TimeStampResponse != null)
                {
                    nameCount = IncreaseComponent(tsEvent.TimeStampResponse);
                }
            }
            // Returns the token for this call or an earlier one. Because nextNames was
            // overwritten, a call between ClonePackage and EnableForm changes the message-digest
            // attribute EnableForm rebuilds.
            return nameCount;
        }

        /// <summary>
        /// Encodes ContentInfo { signedData OID, [0] SignedData }. SignedData holds version 1, the
        /// digest algorithms, an encapsulated content info with only the Data OID (no content, so
        /// the signature is detached), the certificates and one SignerInfo.
        /// </summary>
        internal byte[] EnableForm()
        {
            // return if the signature has not been generated
            if (wrapperLength == null)
                return null;

            // Render the data to PKCS#7 object.
            Asn1Sequence secSignedData = new Asn1Sequence();

            // Content type of the outer ContentInfo.
            secSignedData.ClonePackage.Add(
                new Asn1ObjectIdentifier(AddinList.ToggleFile(98686)));    // PKCS#7 Signed Data

            // Explicit [0] wrapper holding the SignedData content.
            Asn1ContextSpecificSequence secContent =
                new Asn1ContextSpecificSequence(0, true);
            secSignedData.ClonePackage.Add(secContent);

            Asn1Sequence secSignedDataBody = new Asn1Sequence();
            secContent.ClonePackage.Add(secSignedDataBody);

            // SignedData version.
            secSignedDataBody.ClonePackage.Add(new Asn1Integer(1));

            // Digest algorithm set; it must list the same algorithm that ClearTreeNode writes in
            // the SignerInfo.
            secSignedDataBody.ClonePackage.Add(ClearSymbol());

            // Encapsulated content info with no eContent, because the PDF bytes are not embedded.
            Asn1Sequence secDigestType = new Asn1Sequence();
            secDigestType.ClonePackage.Add(
                new Asn1ObjectIdentifier(AddinList.ToggleFile(98727)));                // Data

            secSignedDataBody.ClonePackage.Add(secDigestType);

            // Certificates.
            Asn1ContextSpecificSequence secCertificates =
                new Asn1ContextSpecificSequence(0, true);
            // Tag [0] marks the optional certificates field; each certificate's DER bytes are
            // inserted unchanged.
            secSignedDataBody.ClonePackage.Add(secCertificates);
            // Put the certificates to inside.
            for (int i = 0; i < urlDisposed.Count; i++)
            {
                secCertificates.ClonePackage.Add(new Asn1EncodedData(urlDisposed[i].RawData));
            }

            // Signer infos.
            Asn1Set secSigners = new Asn1Set();
            secSignedDataBody.ClonePackage.Add(secSigners);
            // Exactly one SignerInfo is written.
            secSigners.ClonePackage.Add(ClearTreeNode());

            // Returns the DER bytes of the whole ContentInfo.
            return secSignedData.NavigateProject();
        }

        // Create and initialize the digest algo. array.
        private Asn1Set ClearSymbol()
        {
            // Add the digest algo array.
            Asn1Set secDigestAlgos = new Asn1Set();
            Asn1Sequence secDigestAlgo = new Asn1Sequence();

            // Each entry is the digest OID followed by NULL parameters.
            string strCmsDigestAlgo = SearchRegistry(
                messageInitialized);
            secDigestAlgo.ClonePackage.Add(new Asn1ObjectIdentifier(strCmsDigestAlgo));
            secDigestAlgo.ClonePackage.Add(new Asn1Null());

            secDigestAlgos.ClonePackage.Add(secDigestAlgo);

            return secDigestAlgos;
        }

        /// <summary>
        /// Maps the digest enum to its OID string. Any value other than the four handled gives an
        /// empty string.
        /// </summary>
        internal static string SearchRegistry(
            PDFDigitalSignatureDigestAlgorithm currentSession)
        {
            // Setup the OID of digest algorithm.
            string strCmsDigestAlgo = "";

            switch (currentSession)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    strCmsDigestAlgo = AddinList.ToggleFile(98768);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    strCmsDigestAlgo = AddinList.ToggleFile(98795);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    strCmsDigestAlgo = AddinList.ToggleFile(98840);
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    strCmsDigestAlgo = AddinList.ToggleFile(98885);
                    break;
            }

            return strCmsDigestAlgo;
        }

        // Create and initialize the array containing the signer information.
        private Asn1Sequence ClearTreeNode()
        {
            // Create the one and only signer info that will be included.
            Asn1Sequence signerInfo = new Asn1Sequence();
            // SignerInfo version 1, which goes with the issuer-and-serial identifier that follows.
            signerInfo.ClonePackage.Add(new Asn1Integer(1));

            // Setup the signer identifier - issuer name and serial no. of the user's certificate.
            Asn1Sequence signerIdSeq = new Asn1Sequence();
            signerInfo.ClonePackage.Add(signerIdSeq);
            // Issuer name in DER plus certificate serial number together identify the signer
            // certificate among the embedded ones.
            signerIdSeq.ClonePackage.Add(new Asn1EncodedData(valuesDisposed.IssuerName.RawData));
            signerIdSeq.ClonePackage.Add(new Asn1Integer(valuesDisposed.SerialNumber));

            // Setup the digest algorithm used by the signer, it must match one of the entries
            // in the digest list in the containing PCS7 structure.
            Asn1Set digestAlgos = ClearSymbol();
            // A fresh set is built and its only entry taken, so this entry equals the one in the
            // SignedData digest set.
            signerInfo.ClonePackage.Add(digestAlgos.ClonePackage[0]);

            // Now setup the authentication attributes.
            // Add all signed attributes.
            signerInfo.ClonePackage.Add(RebuildDeployment(nextNames, sessionID,
                variableHeader, urlCache));

            // Add the encryption algorithm used to perform the signing.
            // DSA uses signing algorithm differret to encryption algorithm!
            // Copy encryption algorithm OID from user certificate.
            Asn1Sequence encAlgo = new Asn1Sequence();
            // Algorithm OID taken from the certificate's public key, with NULL parameters.
            encAlgo.ClonePackage.Add(
                new Asn1ObjectIdentifier(valuesDisposed.PublicKey.Oid.Value));
            encAlgo.ClonePackage.Add(new Asn1Null());

            signerInfo.ClonePackage.Add(encAlgo);

            // Add the encrypted digest.
            signerInfo.ClonePackage.Add(new Asn1OctetString(wrapperLength));

            // Add timestamp
            if (nameCount != null)
            {
                // The timestamp goes into the unsigned attributes, so it is not covered by the
                // signature it timestamps.
                signerInfo.ClonePackage.Add(SearchCommand());
            }
            return signerInfo;
        }

        // Create and initialize the array containing signed attributes.
        private Asn1ContextSpecificSequence RebuildDeployment(byte[] currentSession, List<byte[]> valuesDisposed,
            List<byte[]> urlDisposed, byte[] messageInitialized)
        {
            // Order: content type, message digest, signing certificate, then the optional policy
            // and revocation attributes. The certificate and algorithm come from the fields, not
            // from the parameters.
            Asn1ContextSpecificSequence authenticatedAttributes =
                new Asn1ContextSpecificSequence(0, true);

            // Setup the content type authenticated attribute.

            authenticatedAttributes.ClonePackage.Add(Change());

            // Setup the message digest authenticated attribute.
            authenticatedAttributes.ClonePackage.Add(ExtractContext(currentSession));

            // Setup the signing certificate
            // We use a "signing certificate attribute" as opposed to "signing certificate V2" per Adobe's CMS Profile.
            authenticatedAttributes.ClonePackage.Add(RebuildProcess(this.valuesDisposed, this.messageInitialized));

            // Setup the signature policy identifier
            if (messageInitialized != null)
            {
                // A null policy leaves the attribute out entirely.
                authenticatedAttributes.ClonePackage.Add(HideMenuItem(messageInitialized));
            }

            // Setup revocation information - CRLs and OCSPs
            if (valuesDisposed.Count > 0 || urlDisposed.Count > 0)
            {
                // Each of the attributes CRL and OCSP are optional (but at least one should exist). Further, if there
                // are more than one CRLs or OCSPs, we must add these via a single attribute with multiple values
                // rather than separate attributes with single values - the latter is a an error scenario.
                authenticatedAttributes.ClonePackage.Add(ListAssistant(valuesDisposed, urlDisposed));
            }
            return authenticatedAttributes;
        }

        // Create and initialize a "content type authenticated attribute".
        private Asn1Sequence Change()
        {
            // Content-type attribute: its OID plus a one-value set holding the Data OID.
            Asn1Sequence secContentType = new Asn1Sequence
            {
                ClonePackage = { new Asn1ObjectIdentifier(AddinList.ToggleFile(98930)) } // Content type
            };

            Asn1Set secData = new Asn1Set();
            secData.ClonePackage.Add(
                new Asn1ObjectIdentifier(AddinList.ToggleFile(98727)));                // Data
            secContentType.ClonePackage.Add(secData);
            return secContentType;
        }

        // Create and initialize a "message digest authenticated attribute".
        private Asn1Sequence ExtractContext(byte[] currentSession)
        {
            Asn1Sequence secDigest = new Asn1Sequence
            {
                ClonePackage = { new Asn1ObjectIdentifier(AddinList.ToggleFile(98971)) } // Message digest
            };

            Asn1Set secDigestSet = new Asn1Set();
            // Message-digest attribute; the single value is the document digest as an octet
            // string.
            secDigestSet.ClonePackage.Add(new Asn1OctetString(currentSession));
            secDigest.ClonePackage.Add(secDigestSet);
            return secDigest;
        }

        // Create a signed X509Certificate2 attribute - NOTE that this is "signing certificate attribute" per CMS Profile;
        // and NOT "signing certificate V2 attribute" which can now be noticed in common use; "signing certificate
        // attribute" is recommended by Adobe and also appears to fit fine with Adobe Reader.
        internal Asn1Sequence RebuildProcess(X509Certificate2 currentSession,
                                                PDFDigitalSignatureDigestAlgorithm valuesDisposed)
        {
            // Get the cert hash.
            byte[] hash = null;
            // The certificate hash uses the same digest as the signature and covers the full DER
            // certificate.
            using (HashAlgorithm digest = ReduceVector(valuesDisposed))
            {
                hash = digest.ComputeHash(currentSession.RawData);
            }

            // Nesting: attribute OID, value set, outer sequence, sequence of certificate
            // identifiers, one identifier holding a hash-algorithm sequence and the hash octet
            // string.
            Asn1Sequence secSigningCert = new Asn1Sequence
            {
                ClonePackage = { new Asn1ObjectIdentifier(AddinList.ToggleFile(99012)) }
            };

            Asn1Set secSigningCertSet = new Asn1Set();
            secSigningCert.ClonePackage.Add(secSigningCertSet);

            Asn1Sequence secOuter = new Asn1Sequence();
            secSigningCertSet.ClonePackage.Add(secOuter);

            Asn1Sequence secSigningCertsInfo = new Asn1Sequence();
            secOuter.ClonePackage.Add(secSigningCertsInfo);

            Asn1Sequence secSigningCertInfo = new Asn1Sequence();
            secSigningCertsInfo.ClonePackage.Add(secSigningCertInfo);

            // This algorithm sequence holds only the OID, with no NULL parameters.
            Asn1Sequence secHashAlgo = new Asn1Sequence();
            secHashAlgo.ClonePackage.Add(new Asn1ObjectIdentifier(SearchRegistry(valuesDisposed)));

            secSigningCertInfo.ClonePackage.Add(secHashAlgo);
            secSigningCertInfo.ClonePackage.Add(new Asn1OctetString(hash));

            return secSigningCert;
        }

        // Create and initialize a "signature policy identifier authenticated attribute".
        private Asn1Sequence HideMenuItem(byte[] currentSession)
        {
            Asn1Sequence secPolicyId = new Asn1Sequence
            {
                ClonePackage = { new Asn1ObjectIdentifier(AddinList.ToggleFile(99065))  }   // Id-aa-ets-sigPolicyId
            };

            Asn1Set secSigPolicySet = new Asn1Set();
            // The policy bytes are inserted as an already encoded value without parsing.
            secSigPolicySet.ClonePackage.Add(new Asn1EncodedData(currentSession));
            secPolicyId.ClonePackage.Add(secSigPolicySet);

            return secPolicyId;
        }

        // Create and initialize a revocation values authenticated attribute holding CRLs and OCSP responses.
        internal Asn1Sequence ListAssistant(List<byte[]> currentSession, List<byte[]> valuesDisposed)
        {
            // OCSPResponses ::= SEQUENCE OF OCSPResponse
            // OCSPResponse :== DER-encoded OCSPResponse
            // ( OCSPResponse is defined in [RFC-2560])
            Asn1Sequence ocspResponses = new Asn1Sequence();
            // Attribute OID; the value set holds one sequence with optional [0] CRLs and [1] OCSP
            // responses.
            ocspResponses.ClonePackage.Add(new Asn1ObjectIdentifier(AddinList.ToggleFile(99118)));   // Id-aa-ets-revocationValues

            Asn1Set s = new Asn1Set();
            ocspResponses.ClonePackage.Add(s);

            Asn1Sequence sa = new Asn1Sequence();
            s.ClonePackage.Add(sa);
            // The [0] CRL container is written only when at least one CRL exists; each blob is
            // inserted as already encoded.
            if (currentSession.Count > 0)
            {
                Asn1ContextSpecificSequence crlContainer = new Asn1ContextSpecificSequence(0, true);
                sa.ClonePackage.Add(crlContainer);

                Asn1Sequence crls = new Asn1Sequence();
                crlContainer.ClonePackage.Add(crls);
                for (int i = 0; i < currentSession.Count; i++)
                {
                    crls.ClonePackage.Add(new Asn1EncodedData(currentSession[i]));
                }
            }

            // The [1] OCSP container is written only when at least one response exists. With both
            // lists empty the inner sequence would be empty, but RebuildDeployment does not call
            // this method then.
            if (valuesDisposed.Count > 0)
            {
                Asn1ContextSpecificSequence ocspContainer = new Asn1ContextSpecificSequence(1, true);
                sa.ClonePackage.Add(ocspContainer);

                Asn1Sequence ocsps = new Asn1Sequence();
                ocspContainer.ClonePackage.Add(ocsps);
                for (int i = 0; i < valuesDisposed.Count; i++)
                {
                    ocsps.ClonePackage.Add(new Asn1EncodedData(valuesDisposed[i]));
                }
            }

            return ocspResponses;
        }

        // Create and initialize a "time stamp token authenticated attribute".
        private Asn1ContextSpecificSequence SearchCommand()
        {
            // Unsigned attributes use implicit-style tag [1] and hold the single timestamp
            // attribute built from nameCount.
            Asn1ContextSpecificSequence unsignedAttribute = new Asn1ContextSpecificSequence(1,true)
            {
                ClonePackage = {DeletePath(nameCount)}
            };
            return unsignedAttribute;
        }

        /// <summary>
        /// Timestamp-token attribute: its OID plus a one-value set with the token inserted as
        /// already encoded DER.
        /// </summary>
        internal Asn1Sequence DeletePath(byte[] currentSession)
        {
            Asn1Sequence secTimestampToken = new Asn1Sequence
            {
                ClonePackage = { new Asn1ObjectIdentifier(AddinList.ToggleFile(99159)) }  // Timestamp token
            };

            Asn1Set secTsv = new Asn1Set();
            secTsv.ClonePackage.Add(new Asn1EncodedData(currentSession));
            secTimestampToken.ClonePackage.Add(secTsv);
            return secTimestampToken;
        }

        /// <summary>
        /// Hashes the whole source in 64 KiB chunks.
        /// </summary>
        private byte[] ToggleMethod(FormConverter currentSession,
           PDFDigitalSignatureDigestAlgorithm valuesDisposed)
        {
            byte[] hash = null;
            using (HashAlgorithm digest = ReduceVector(valuesDisposed))
            {
                byte[] buffer = new byte[65536];
                int length = 0;
                int count;
                while ((count = currentSession.Read(buffer, 0, buffer.Length)) > 0)
                {
                    length += count;
                    // The last chunk is detected when the running total reaches Length. For Length
                    // 150000, chunks of 65536 and 65536 go to TransformBlock and the final 18928
                    // bytes, total 150000, go to TransformFinalBlock. Short reads still add up
                    // because the total counts bytes actually read.
                    if (length == currentSession.Length)
                        digest.TransformFinalBlock(buffer, 0, count);
                    else
                        digest.TransformBlock(buffer, 0, count, buffer, 0);
                }

                // Hash is read inside the using block, before the algorithm is disposed.
                hash = digest.Hash;
            }
            return hash;
        }

        /// <summary>
        /// Returns a new CSP hash for each of the four handled values and null otherwise. The
        /// caller owns and must dispose the result.
        /// </summary>
        internal static HashAlgorithm ReduceVector(PDFDigitalSignatureDigestAlgorithm currentSession)
        {
            HashAlgorithm digest = null;
            switch (currentSession)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    digest = new SHA1CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    digest = new SHA256CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    digest = new SHA384CryptoServiceProvider();
                    break;
                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    digest = new SHA512CryptoServiceProvider();
                    break;
            }
            return digest;
        }

        // Creates the timestamp request
        internal PDFTimeStampEventData CleanVector(byte[] currentSession,
            PDFDigitalSignatureDigestAlgorithm valuesDisposed, bool urlDisposed)
        {
            // When the flag is true the input is hashed here, as for a signature value. When
            // false, the input is taken as an already computed digest.
            byte[] hash = currentSession;
            if (urlDisposed)
            {
                using (HashAlgorithm digest = ReduceVector(valuesDisposed))
                {
                    hash = digest.ComputeHash(currentSession);
                }
            }

            // AlgorithmIdentifier: the digest OID plus NULL parameters.
            Asn1Sequence algorithmIdorthm = new Asn1Sequence();

            // Add OID for hash algorithm
            algorithmIdorthm.ClonePackage.Add(
                new Asn1ObjectIdentifier(SearchRegistry(valuesDisposed)));

            algorithmIdorthm.ClonePackage.Add(new Asn1Null());


            // MessageImprint pairs the algorithm with the hash.
            Asn1Sequence imprint = new Asn1Sequence();
            imprint.ClonePackage.Add(algorithmIdorthm);
            imprint.ClonePackage.Add(new Asn1OctetString(hash));

            Asn1Sequence tsReq = new Asn1Sequence();

            // The first field is version:Integer

            tsReq.ClonePackage.Add(new Asn1Integer(1));

            // Add message Imprint for previous HASH function.
            // TimeStampReq ::= SEQUENCE {
            //    version         Integer { v1(1) },                   (1)
            //    messageImprint  MessageImprint,                      (2)
            // : MessageImprint ::= SEQUENCE {
            //                 hashAlgorithm AlgorithmIdentifier (1), S
            //                 hashedMessage OCTET STRING        (2) }
            tsReq.ClonePackage.Add(imprint);

            // Nonce
            int nonce;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] nonceBytes = new byte[4];
                rng.GetBytes(nonceBytes);
                // The mask clears the sign bit so the nonce encodes as a non-negative integer. For
                // example, bytes read as -5 (0xFFFFFFFB) become 0x7FFFFFFB, which is 2147483643.
                nonce = BitConverter.ToInt32(nonceBytes, 0) & int.MaxValue;
            }
            tsReq.ClonePackage.Add(
                new Asn1Integer(nonce));

            // certReq [4] BOOLEAN DEFAULT FALSE
            // if set to true server must return its public key certificate.
            tsReq.ClonePackage.Add(
                new Queue(true));

            // The event carries the imprint hash and the encoded request; the handler fills in a
            // token or a response.
            return new PDFTimeStampEventData(hash, tsReq.NavigateProject());
        }

        // Extracts the timestamp token from the timestamp response
        internal byte[] IncreaseComponent(byte[] currentSession)
        {
            byte[] ts = null;
            // Any parse failure, missing element or out-of-range index is swallowed and yields
            // null, so a bad response just leaves out the timestamp attribute.
            try
            {
                // The response is parsed into elements; the first child of the first element is
                // parsed again to inspect it.
                List<ProjectConverter> asn1SequenceList =
                    TreeNodeSerializer.JoinConnection(
                        currentSession, 2);

                List<ProjectConverter> asn1SequenceList2 =
                    TreeNodeSerializer.JoinConnection(
                        asn1SequenceList[0].ConnectDisk[0].TestDeployment, 1);

                // The token is taken only when the inner element's ConnectAssistant is 2 and byte
                // 2 of its ClearDatabase is zero; otherwise null is returned.
                if (asn1SequenceList2[0].ConnectAssistant ==
                    2 && asn1SequenceList2[0].ClearDatabase[2] == (byte)0x00)
                {
                    // The token is the ClearDatabase bytes of the first element's second child.
                    ts = asn1SequenceList[0].ConnectDisk[1].ClearDatabase;
                }
            }
            catch
            {
            }
            // Null on rejection or parse failure, otherwise the token bytes.
            return ts;
        }
    }
}
