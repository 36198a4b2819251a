/*
 * Produces a detached, CMS-style signature for a PDF. It hashes the document's byte ranges from a
 * ByteRangeReader, builds signed attributes, and signs them with the certificate's private key or
 * a caller callback. It can also obtain a timestamp token, then encodes the whole signed-data
 * structure. ConnectResource must run first: it fills the shared fields (certificate, chain,
 * digest algorithm, revocation data, document digest, signature value, token) that ResolveContext
 * and its helpers read. HideActivator builds a timestamp request over the document digest alone,
 * and BuildWindow reduces a raw timestamp response to its token.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using GARSALIX.Components.PDF4NET.DigitalSignatures;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ActionSerializer
    {
        /// <summary>
        /// Source of the document bytes to hash; it is read to the end once per DisposeVector call.
        /// </summary>
        private ByteRangeReader activeManager;
        /// <summary>
        /// Signer certificate; supplies the private key, the issuer/serial, the public key
        /// algorithm and the input to the certificate hash attribute.
        /// </summary>
        private X509Certificate2 parentSyncObject;
        /// <summary>
        /// Certificates written into the certificates field of the output, in list order.
        /// </summary>
        private List<X509Certificate2> currentHandler;
        /// <summary>
        /// Digest algorithm used for the document digest, the certificate hash and the signature
        /// hash.
        /// </summary>
        private PDFDigitalSignatureDigestAlgorithm variableInstance;
        /// <summary>
        /// Document digest; it becomes the message digest attribute each time the signed attributes
        /// are built.
        /// </summary>
        private byte[] parentUri;
        /// <summary>
        /// Signature value; it stays null until ConnectResource signs or a callback supplies it,
        /// and while null ResolveContext returns null.
        /// </summary>
        private byte[] filterMap = null;
        /// <summary>
        /// Optional encoded policy data; when non-null it is added as an extra signed attribute.
        /// </summary>
        private byte[] valuesPosition;
        private List<byte[]> lastCaption;
        private List<byte[]> addressInitialized;
        /// <summary>
        /// Timestamp token set by ConnectResource or HideActivator; when non-null it is embedded as
        /// an unsigned attribute.
        /// </summary>
        private byte[] generatorHeader = null;

        internal ActionSerializer(ByteRangeReader activeManager)
        {
            this.activeManager = activeManager; 
        }

        /// <summary>
        /// Signs the document and caches everything ResolveContext needs. It reads the signer data,
        /// hashes the byte ranges, and builds and encodes the signed attributes. It then signs them
        /// directly or via OnComputeSignature, and finally timestamps the signature value if a
        /// handler is attached.
        /// </summary>
        internal void ConnectResource(GARSALIX.Components.PDF4NET.DigitalSignatures.PDFCmsDigitalSignature activeManager)
        {
            parentSyncObject = activeManager.Certificate;
            currentHandler = activeManager.ResolveDisk(false);
            variableInstance = activeManager.SignatureDigestAlgorithm;

            valuesPosition = activeManager.SignaturePolicyIdentifier;
            lastCaption = activeManager.OcspInformation;
            addressInitialized = activeManager.CrlInformation;

            // The digest must exist before the attributes are built, because the message digest
            // attribute embeds it.
            parentUri = DisposeVector(this.activeManager, variableInstance);

            // The attributes are signed as a SET encoding but embedded under the [0] tag.
            // CleanProject rebuilds them from the same fields, so both copies match only if those
            // fields are unchanged in between.
            Asn1ContextSpecificSequence authenticatedResourceList = FindTreeNode(parentUri, addressInitialized, lastCaption, valuesPosition);
            Asn1Set signedAttributesRaw = new Asn1Set();
            for (int i = 0; i < authenticatedResourceList.ConnectResource.Count; i++)
            {
                signedAttributesRaw.ConnectResource.Add(authenticatedResourceList.ConnectResource[i]);
            }
            byte[] signedAttributes = signedAttributesRaw.BuildTextFile();


            // Without a callback the key in the certificate signs the attribute hash; with one,
            // the caller gets the document digest plus the encoded attributes and must set
            // Signature, which may be left null.
            if (activeManager.OnComputeSignature == null)
            {
                using (HashAlgorithm hash = TestTextFile(variableInstance))
                {
                    byte[] hashValue = hash.ComputeHash(signedAttributes);
                    string digestOid = UnregisterDisk(variableInstance);

                    AsymmetricAlgorithm privateKey = parentSyncObject.PrivateKey;
                    var rsa = privateKey as RSACryptoServiceProvider;
                    // An exportable CSP key is copied into a fresh provider that is not persisted,
                    // so signing does not write to a key container; SignHash takes the digest OID
                    // from UnregisterDisk.
                    if (rsa != null && rsa.CspKeyContainerInfo.Exportable)
                    {
                        using (RSACryptoServiceProvider newRSA = new RSACryptoServiceProvider())
                        {
                            newRSA.PersistKeyInCsp = false;
                            newRSA.ImportParameters(rsa.ExportParameters(true));
                            filterMap = newRSA.SignHash(hashValue, digestOid);
                        }
                    }
                    else
                    {
                        var dsa = privateKey as DSACryptoServiceProvider;
                        if (dsa != null && dsa.CspKeyContainerInfo.Exportable)
                        {
                            using (DSACryptoServiceProvider newDSA = new DSACryptoServiceProvider())
                            {
                                newDSA.PersistKeyInCsp = false;
                                newDSA.ImportParameters(dsa.ExportParameters(true));
                                filterMap = newDSA.SignHash(hashValue, digestOid);
                            }
                        }
                        else
                        {
                            // For non-exportable or other key types a formatter is used; DSA keys
                            // get a DSA formatter, and every other key is treated as RSA PKCS#1.
                            AsymmetricSignatureFormatter signatureFormatter = privateKey is DSA
                                ? new DSASignatureFormatter(privateKey)
                                : new RSAPKCS1SignatureFormatter(privateKey);
                            switch (variableInstance)
                            {
                                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                                    signatureFormatter.SetHashAlgorithm("SHA1");
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                                    signatureFormatter.SetHashAlgorithm("SHA256");
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                                    signatureFormatter.SetHashAlgorithm("SHA384");
                                    break;
                                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                                    signatureFormatter.SetHashAlgorithm("SHA512");
                                    break;
                            }
                            filterMap = signatureFormatter.CreateSignature(hashValue);
                        }
                    }
                }
            }
            else
            {
                PDFComputeSignatureEventData eventData = new PDFComputeSignatureEventData(parentUri, signedAttributes);
                activeManager.OnComputeSignature(activeManager, eventData);
                filterMap = eventData.Signature;
            }

            // The timestamp covers the signature value, so it is requested only after filterMap is
            // known; true makes DisposeReference hash that value with TimestampDigestAlgorithm
            // first.
            if (activeManager.OnSignatureTimestampNeeded != null && filterMap != null)
            {
                PDFTimeStampEventData eventData = DisposeReference(filterMap, activeManager.TimestampDigestAlgorithm, true);
                activeManager.OnSignatureTimestampNeeded(eventData);
                generatorHeader = eventData.TimeStampToken;
                // A handler may return a full token or only a raw response; the response is
                // unwrapped, and if it cannot be parsed generatorHeader stays null.
                if (generatorHeader == null)
                {
                    if (eventData.TimeStampResponse != null)
                        generatorHeader = BuildWindow(eventData.TimeStampResponse);
                }
            }
        }

        /// <summary>
        /// Requests a timestamp over a fresh digest of the document, which is not hashed again
        /// (false). This overwrites parentUri, so calling it between ConnectResource and
        /// ResolveContext changes the message digest that CleanProject embeds. With no callback it
        /// just returns the current token, which may be null.
        /// </summary>
        internal byte[] HideActivator(PDFDigitalSignatureDigestAlgorithm activeManager, SignatureTimestampNeeded parentSyncObject)
        {
            if (parentSyncObject != null)
            {
                parentUri = DisposeVector(this.activeManager, activeManager);
                PDFTimeStampEventData eventData = DisposeReference(parentUri, activeManager, false);
                parentSyncObject(eventData);
                generatorHeader = eventData.TimeStampToken;
                if (generatorHeader == null)
                {
                    if (eventData.TimeStampResponse != null)
                        generatorHeader = BuildWindow(eventData.TimeStampResponse);
                }
            }

            return generatorHeader;
        }

        /// <summary>
        /// Encodes the final structure: outer OID, then [0] holding version 1, digest algorithm
        /// set, content info with no content, the certificates in [0], and a single signer info.
        /// </summary>
        internal byte[] ResolveContext()
        {
            if (filterMap == null)
                return null;

            Asn1Sequence authenticodeEnvelopedData = new Asn1Sequence();
            authenticodeEnvelopedData.ConnectResource.Add(new Asn1ObjectIdentifier("1.2.840.113549.1.7.2"));

            Asn1ContextSpecificSequence authenticodeContent = new Asn1ContextSpecificSequence(0, true);
            authenticodeEnvelopedData.ConnectResource.Add(authenticodeContent);

            Asn1Sequence spcIndirectDataContent = new Asn1Sequence();
            authenticodeContent.ConnectResource.Add(spcIndirectDataContent);

            spcIndirectDataContent.ConnectResource.Add(new Asn1Integer(1));

            // ChangeMemory is called again here and in CleanProject, so both places list the same
            // digest algorithm.
            spcIndirectDataContent.ConnectResource.Add(ChangeMemory());

            Asn1Sequence contentInfo = new Asn1Sequence();
            contentInfo.ConnectResource.Add(new Asn1ObjectIdentifier("1.2.840.113549.1.7.1"));
            spcIndirectDataContent.ConnectResource.Add(contentInfo);

            Asn1ContextSpecificSequence contentResult = new Asn1ContextSpecificSequence(0, true);
            spcIndirectDataContent.ConnectResource.Add(contentResult);
            for (int i = 0; i < currentHandler.Count; i++)
            {
                contentResult.ConnectResource.Add(new Asn1EncodedData(currentHandler[i].RawData));
            }

            Asn1Set signerInfos = new Asn1Set();
            spcIndirectDataContent.ConnectResource.Add(signerInfos);
            signerInfos.ConnectResource.Add(CleanProject());

            return authenticodeEnvelopedData.BuildTextFile();
        }

        private Asn1Set ChangeMemory()
        {
            Asn1Set authenticodeAlgorithms = new Asn1Set();
            Asn1Sequence srcDigestAlgorithm = new Asn1Sequence();
            string digestOid = UnregisterDisk(variableInstance);
            srcDigestAlgorithm.ConnectResource.Add(new Asn1ObjectIdentifier(digestOid));
            srcDigestAlgorithm.ConnectResource.Add(new Asn1Null());
            authenticodeAlgorithms.ConnectResource.Add(srcDigestAlgorithm);
            return authenticodeAlgorithms;
        }

        /// <summary>
        /// Maps the digest enum to its algorithm OID string; values not listed in the switch fall
        /// through to the initial value.
        /// </summary>
        internal static string UnregisterDisk(PDFDigitalSignatureDigestAlgorithm activeManager)
        {
            string digestOid = "";
            switch (activeManager)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    digestOid = "1.3.14.3.2.26";
                    break;

                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    digestOid = "2.16.840.1.101.3.4.2.1";
                    break;

                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    digestOid = "2.16.840.1.101.3.4.2.2";
                    break;

                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    digestOid = "2.16.840.1.101.3.4.2.3";
                    break;
            }
            return digestOid;
        }

        /// <summary>
        /// Builds the one signer info: version 1, issuer name and serial, digest algorithm, signed
        /// attributes, the public key OID with NULL parameters, then the signature bytes.
        /// </summary>
        private Asn1Sequence CleanProject()
        {
            Asn1Sequence signerInfo = new Asn1Sequence();
            signerInfo.ConnectResource.Add(new Asn1Integer(1));

            Asn1Sequence issuerAndSerialNumber = new Asn1Sequence();
            signerInfo.ConnectResource.Add(issuerAndSerialNumber);
            issuerAndSerialNumber.ConnectResource.Add(new Asn1EncodedData(parentSyncObject.IssuerName.RawData));
            issuerAndSerialNumber.ConnectResource.Add(new Asn1Integer(parentSyncObject.SerialNumber));

            // Only the single sequence inside the set is reused, since the signer info holds one
            // algorithm identifier, not a set.
            Asn1Set digestAlg = ChangeMemory();
            signerInfo.ConnectResource.Add(digestAlg.ConnectResource[0]);

            Asn1ContextSpecificSequence authenticatedResourceList = FindTreeNode(parentUri, addressInitialized, lastCaption, valuesPosition);
            signerInfo.ConnectResource.Add(authenticatedResourceList);

            Asn1Sequence digestEncryptionAlgorithm = new Asn1Sequence();
            digestEncryptionAlgorithm.ConnectResource.Add(new Asn1ObjectIdentifier(parentSyncObject.PublicKey.Oid.Value));
            digestEncryptionAlgorithm.ConnectResource.Add(new Asn1Null());
            signerInfo.ConnectResource.Add(digestEncryptionAlgorithm);

            signerInfo.ConnectResource.Add(new Asn1OctetString(filterMap));

            // Unsigned attributes appear only when a token was obtained; otherwise the signer info
            // ends with the signature.
            if (generatorHeader != null)
                signerInfo.ConnectResource.Add(SplitSymbol());
            return signerInfo;
        }

        /// <summary>
        /// Parameters shadow the fields: first the digest, then the CRL list, then the OCSP list,
        /// then policy bytes; this.parentSyncObject and this.variableInstance are the certificate
        /// and digest algorithm. Both lists must be non-null; empty lists simply omit the
        /// revocation attribute.
        /// </summary>
        private Asn1ContextSpecificSequence FindTreeNode(byte[] activeManager, List<byte[]> parentSyncObject, List<byte[]> currentHandler, byte[] variableInstance)
        {
            Asn1ContextSpecificSequence authenticated = new Asn1ContextSpecificSequence(0, true);
            authenticated.ConnectResource.Add(IncreaseDirectory());
            authenticated.ConnectResource.Add(InsertQueue(activeManager));
            authenticated.ConnectResource.Add(SaveEditor(this.parentSyncObject, this.variableInstance));
            if (variableInstance != null)
                authenticated.ConnectResource.Add(DisableLine(variableInstance));

            if (parentSyncObject.Count > 0 || currentHandler.Count > 0)
                authenticated.ConnectResource.Add(RemoveCondition(parentSyncObject, currentHandler));

            return authenticated;
        }

        private Asn1Sequence IncreaseDirectory()
        {
            Asn1Sequence contentType = new Asn1Sequence
            {
                ConnectResource = { new Asn1ObjectIdentifier("1.2.840.113549.1.9.3") }
            };
            Asn1Set contentAttributes = new Asn1Set();
            contentAttributes.ConnectResource.Add(new Asn1ObjectIdentifier("1.2.840.113549.1.7.1"));
            contentType.ConnectResource.Add(contentAttributes);
            return contentType;
        }

        private Asn1Sequence InsertQueue(byte[] activeManager)
        {
            Asn1Sequence messageDigest = new Asn1Sequence
            {
                ConnectResource = { new Asn1ObjectIdentifier("1.2.840.113549.1.9.4") }
            };
            Asn1Set messageDigestAttributes = new Asn1Set();
            messageDigestAttributes.ConnectResource.Add(new Asn1OctetString(activeManager));
            messageDigest.ConnectResource.Add(messageDigestAttributes);
            return messageDigest;
        }

        /// <summary>
        /// Hashes the certificate's raw encoding with the given algorithm and wraps it as an
        /// attribute value: an algorithm identifier holding only the OID, with no NULL, followed by
        /// the hash.
        /// </summary>
        internal Asn1Sequence SaveEditor(X509Certificate2 activeManager, PDFDigitalSignatureDigestAlgorithm parentSyncObject)
        {
            byte[] certificateHash = null;
            using (HashAlgorithm hash = TestTextFile(parentSyncObject))
            {
                certificateHash = hash.ComputeHash(activeManager.RawData);
            }

            Asn1Sequence signingCertificateV2 = new Asn1Sequence
            {
                ConnectResource = { new Asn1ObjectIdentifier("1.2.840.113549.1.9.16.2.47") }
            };
            Asn1Set signingCertificateV2Set = new Asn1Set();
            signingCertificateV2.ConnectResource.Add(signingCertificateV2Set);

            Asn1Sequence signingCertificateV2Seq = new Asn1Sequence();
            signingCertificateV2Set.ConnectResource.Add(signingCertificateV2Seq);

            Asn1Sequence essCertIDv2Seq = new Asn1Sequence();
            signingCertificateV2Seq.ConnectResource.Add(essCertIDv2Seq);

            Asn1Sequence essCertIDv2SeqSeq = new Asn1Sequence();
            essCertIDv2SeqSeq.ConnectResource.Add(new Asn1ObjectIdentifier(UnregisterDisk(parentSyncObject)));
            essCertIDv2Seq.ConnectResource.Add(essCertIDv2SeqSeq);

            essCertIDv2Seq.ConnectResource.Add(new Asn1OctetString(certificateHash));

            return signingCertificateV2;
        }

        /// <summary>
        /// Embeds the caller's already encoded bytes unchanged as the value of this attribute.
        /// </summary>
        private Asn1Sequence DisableLine(byte[] activeManager)
        {
            Asn1Sequence signerLocation = new Asn1Sequence
            {
                ConnectResource = { new Asn1ObjectIdentifier("1.2.840.113549.1.9.16.2.15") }
            };
            Asn1Set signerLocationValue = new Asn1Set();
            signerLocationValue.ConnectResource.Add(new Asn1EncodedData(activeManager));
            signerLocation.ConnectResource.Add(signerLocationValue);
            return signerLocation;
        }

        /// <summary>
        /// CRLs go under context tag [0] and OCSP entries under [1]; a tag is written only when its
        /// list has entries, so one empty list omits that tag.
        /// </summary>
        internal Asn1Sequence RemoveCondition(List<byte[]> activeManager, List<byte[]> parentSyncObject)
        {
            Asn1Sequence revocationValues = new Asn1Sequence();
            revocationValues.ConnectResource.Add(new Asn1ObjectIdentifier("1.2.840.113583.1.1.8"));
            Asn1Set revocationSet = new Asn1Set();
            revocationValues.ConnectResource.Add(revocationSet);

            Asn1Sequence revocationSeq = new Asn1Sequence();
            revocationSet.ConnectResource.Add(revocationSeq);

            if (activeManager.Count > 0)
            {
                Asn1ContextSpecificSequence crls = new Asn1ContextSpecificSequence(0, true);
                revocationSeq.ConnectResource.Add(crls);

                Asn1Sequence crlsSequence = new Asn1Sequence();
                crls.ConnectResource.Add(crlsSequence);

                for (int i = 0; i < activeManager.Count; i++)
                {
                    crlsSequence.ConnectResource.Add(new Asn1EncodedData(activeManager[i]));
                }
            }

            if (parentSyncObject.Count > 0)
            {
                Asn1ContextSpecificSequence ocsps = new Asn1ContextSpecificSequence(1, true);
                revocationSeq.ConnectResource.Add(ocsps);

                Asn1Sequence ocspsSequence = new Asn1Sequence();
                ocsps.ConnectResource.Add(ocspsSequence);

                for (int i = 0; i < parentSyncObject.Count; i++)
                {
                    ocspsSequence.ConnectResource.Add(new Asn1EncodedData(parentSyncObject[i]));
                }
            }

            return revocationValues;
        }

        /// <summary>
        /// Wraps the timestamp attribute in context tag [1], marking it as unsigned, so it is
        /// outside the signed hash.
        /// </summary>
        private Asn1ContextSpecificSequence SplitSymbol()
        {
            Asn1ContextSpecificSequence unsignedAttributes = new Asn1ContextSpecificSequence(1, true)
            {
                ConnectResource = { RegisterMethod(generatorHeader) }
            };
            return unsignedAttributes;
        }

        internal Asn1Sequence RegisterMethod(byte[] activeManager)
        {
            Asn1Sequence signatureTimestamp = new Asn1Sequence
            {
                ConnectResource = { new Asn1ObjectIdentifier("1.2.840.113549.1.9.16.2.14") }
            };
            Asn1Set signatureTimestampContent = new Asn1Set();
            signatureTimestampContent.ConnectResource.Add(new Asn1EncodedData(activeManager));
            signatureTimestamp.ConnectResource.Add(signatureTimestampContent);
            return signatureTimestamp;
        }

        /// <summary>
        /// Streams the reader in 64 KB chunks so large documents are not held in memory. For
        /// example, Length 150000 reads 65536, 65536, then 18928 bytes, and only that last chunk,
        /// where the running total equals Length, is passed to TransformFinalBlock.
        /// </summary>
        private byte[] DisposeVector(ByteRangeReader activeManager, PDFDigitalSignatureDigestAlgorithm parentSyncObject)
        {
            byte[] documentDigest = null;
            using (HashAlgorithm hashAlgorithm = TestTextFile(parentSyncObject))
            {
                byte[] buffer = new byte[65536];
                int read = 0;
                int bytesRead;
                while ((bytesRead = activeManager.Read(buffer, 0, buffer.Length)) > 0)
                {
                    read += bytesRead;
                    if (read == activeManager.Length)
                    {
                        hashAlgorithm.TransformFinalBlock(buffer, 0, bytesRead);
                    }
                    else
                    {
                        hashAlgorithm.TransformBlock(buffer, 0, bytesRead, buffer, 0);
                    }
                }

                documentDigest = hashAlgorithm.Hash;
            }
            return documentDigest;
        }

        /// <summary>
        /// Creates the hash object for the enum value; any other value yields null.
        /// </summary>
        internal static HashAlgorithm TestTextFile(PDFDigitalSignatureDigestAlgorithm activeManager)
        {
            HashAlgorithm newHashAlgorithm = null;
            switch (activeManager)
            {
                case PDFDigitalSignatureDigestAlgorithm.Sha1:
                    newHashAlgorithm = new SHA1CryptoServiceProvider();
                    break;

                case PDFDigitalSignatureDigestAlgorithm.Sha256:
                    newHashAlgorithm = new SHA256CryptoServiceProvider();
                    break;

                case PDFDigitalSignatureDigestAlgorithm.Sha384:
                    newHashAlgorithm = new SHA384CryptoServiceProvider();
                    break;

                case PDFDigitalSignatureDigestAlgorithm.Sha512:
                    newHashAlgorithm = new SHA512CryptoServiceProvider();
                    break;
            }
            return newHashAlgorithm;
        }

        /// <summary>
        /// Builds an encoded timestamp request: version 1, a message imprint (algorithm identifier
        /// with NULL plus digest), a random nonce and a trailing true element.
        /// </summary>
        internal PDFTimeStampEventData DisposeReference(byte[] activeManager, PDFDigitalSignatureDigestAlgorithm parentSyncObject, bool currentHandler)
        {
            byte[] timestampDigest = activeManager;
            if (currentHandler)
            {
                using (HashAlgorithm hashAlgorithm = TestTextFile(parentSyncObject))
                {
                    timestampDigest = hashAlgorithm.ComputeHash(activeManager);
                }
            }

            Asn1Sequence digestAlgorithm = new Asn1Sequence();
            digestAlgorithm.ConnectResource.Add(new Asn1ObjectIdentifier(UnregisterDisk(parentSyncObject)));
            digestAlgorithm.ConnectResource.Add(new Asn1Null());

            Asn1Sequence messageImprint = new Asn1Sequence();
            messageImprint.ConnectResource.Add(digestAlgorithm);
            messageImprint.ConnectResource.Add(new Asn1OctetString(timestampDigest));

            Asn1Sequence timestampRequest = new Asn1Sequence();
            timestampRequest.ConnectResource.Add(new Asn1Integer(1)); //version is 1
            timestampRequest.ConnectResource.Add(messageImprint);

            byte[] nonceBytes = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(nonceBytes);
            }
            // Masking with int.MaxValue keeps the nonce non-negative; bytes FF FF FF FF give -1,
            // which becomes 2147483647.
            timestampRequest.ConnectResource.Add(new Asn1Integer(BitConverter.ToInt32(nonceBytes, 0) & int.MaxValue));
            timestampRequest.ConnectResource.Add(new ActivatorResolver(true)); //True

            return new PDFTimeStampEventData(timestampDigest, timestampRequest.BuildTextFile());
        }

        /// <summary>
        /// Parses two levels of the response and checks that the first child of its first element
        /// is an INTEGER whose first content byte is zero. If so, it returns the full encoding of
        /// the second element. Any parse or index failure is swallowed and gives null.
        /// </summary>
        internal byte[] BuildWindow(byte[] activeManager)
        {
            byte[] bytes = null;
            try
            {
                List<DerNode> nodes = DerParser.ParseNodes(activeManager, 2);
                List<DerNode> nodesDetails = null;
                nodesDetails = DerParser.ParseNodes(nodes[0].Children[0].Content, 1);

                if (nodesDetails[0].Tag == 2)
                {
                    if (nodesDetails[0].Encoded[2] == 0)
                        bytes = nodes[0].Children[1].Encoded;
                }
            }
            catch
            {
                //Not a timestamp response
            }
            return bytes;
        }

        /// <summary>
        /// Reads currentHandler bytes from offset parentSyncObject as a big-endian number; bytes 01
        /// 02 give 258. With more than four bytes the earliest ones are shifted out.
        /// </summary>
        private int CloseComponent(byte[] activeManager, int parentSyncObject, int currentHandler)
        {
            int num = 0;
            for (int i = 0; i < currentHandler; i++)
            {
                num = num << 8 | activeManager[parentSyncObject + i];
            }
            return num;
        }
    }
}
