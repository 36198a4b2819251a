using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace PelviRio
{
    sealed class CertificateSigning
    {

        internal static byte[] SignManifestByCertThumbprint(string thumbprint, byte[] manifestData, byte[] imData, string commentString, out string hashOid)
        {
            if (manifestData == null || manifestData.Length == 0)
            {
                throw new NotSupportedException(Strings.ERROR_EMPTY_DOC_MANIFEST);
            }

            if (!IsDataLFManifest(manifestData))
            {
                throw new NotSupportedException(Strings.ERROR_NOT_DOC_MANIFEST);
            }

            byte[] commentData = string.IsNullOrEmpty(commentString) ? null : Encoding.Unicode.GetBytes(commentString);

            byte[] combinedData = new byte[manifestData.Length + (imData == null ? 0 : imData.Length) + (commentData == null ? 0 : commentData.Length)];
            Buffer.BlockCopy(manifestData, 0, combinedData, 0, manifestData.Length);
            if (imData != null && imData.Length != 0)
            {
                Buffer.BlockCopy(imData, 0, combinedData, manifestData.Length, imData.Length);
            }
            if (commentData != null && commentData.Length != 0)
            {
                Buffer.BlockCopy(commentData, 0, combinedData, manifestData.Length + (imData == null ? 0 : imData.Length), commentData.Length);
            }

            X509Certificate2 certificate = GetX509CertificateByThumbprint(thumbprint);
            if (certificate == null)
            {
                throw new NotSupportedException(Strings.ERROR_CERTIFICATE_NOT_FOUND);
            }
            return SignManifestWithCertificate(combinedData, certificate, out hashOid);
        }


        /// <summary>
        /// Gets the public cert from the passed in thumbprint as X509 cert format
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <returns></returns>
        internal static byte[] GetPublicCertificateByThumbprint(string thumbprint)
        {
            byte[] publicCert = GetX509CertificateByThumbprint(thumbprint).Export(X509ContentType.Cert);
            X509Certificate2 pubCert = new X509Certificate2(publicCert);
            if (pubCert.HasPrivateKey)
            {
                throw new Exception(Strings.UNABLE_TO_GENERATE_PUBLIC_CERT);
            }
            return publicCert;
        }

        /// <summary>
        /// Sign a Briefcase Manifext via cert
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <param name="strBriefcaseManifest"></param>
        /// <returns></returns>
        internal static string BuildXMLSignature(string thumbprint, string strBriefcaseManifest)
        {
            X509Certificate2 signingCert = GetX509CertificateByThumbprint(thumbprint);
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.PreserveWhitespace = true;
            TextReader tr = new StringReader(strBriefcaseManifest);
            xmlDoc.Load(tr);

            if (signingCert == null)
            {
                throw new NotSupportedException(Strings.ERROR_CERTIFICATE_NOT_FOUND);
            }

            if (!IsBriefcaseManifest(xmlDoc))
            {
				throw new NotSupportedException(Strings.ERROR_NOT_BRIEFCASE_MANIFEST);
            }
            //create XMLDigitalSignature
            SignedXml signedXml = new SignedXml(xmlDoc);

            // Create a new KeyInfo object
            signedXml.KeyInfo = new KeyInfo();

            // Load the certificate into a KeyInfoX509Data object
            // and add it to the KeyInfo object.
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(signingCert, X509IncludeOption.WholeChain));

            // Attach the private key used for signing (if available)
            try
            {
                signedXml.SigningKey = signingCert.PrivateKey;
            }
            catch
            {
                signedXml.SigningKey = null;
            }

            signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;

            // Reference the whole document with an enveloped signature transform.
            Reference reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            signedXml.AddReference(reference);

            // Compute the signature.
            signedXml.ComputeSignature();

            // Get the XML representation of the signature and save
            // it to an XmlElement object.
            XmlElement xmlDigitalSignature = signedXml.GetXml();

            // Append the element to the XML document.
            xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xmlDigitalSignature, true));
            Utf8StringWriter sw = new Utf8StringWriter();
            xmlDoc.Save(sw);

            return sw.ToString();
        }

        /// <summary>
        /// Gets the X509 Cert info based on the cert thumbprint
        /// </summary>
        /// <param name="thumbprint"></param>
        /// <returns></returns>
        internal static X509Certificate2 GetX509CertificateByThumbprint(string thumbprint)
        {
            X509Certificate2 certificateFound = null;

            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection certificateCollection = store.Certificates.Find(X509FindType.FindByThumbprint,
                                                                                       thumbprint, false);

            if (certificateCollection.Count == 1)
            {
                certificateFound = certificateCollection[0];
            }

            return certificateFound;
        }

        internal static string GetX509CertificateSigningAlgOidByThumbprint(string thumbprint)
        {
            X509Certificate2 certificateFound = null;

            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection certificateCollection = store.Certificates.Find(X509FindType.FindByThumbprint,
                                                                                       thumbprint, false);

            if (certificateCollection.Count == 1)
            {
                certificateFound = certificateCollection[0];
            }
            if (certificateFound == null)
            {
                throw new NotSupportedException(Strings.ERROR_CERTIFICATE_NOT_FOUND);
            }
            return certificateFound.SignatureAlgorithm.Value;   // Value from cert - OID or URI. Historically works for OIDs, and now we include URIs too
        }

        internal static string GetPrivateKeySigningAlgorithmURIByThumbprint(string thumbprint)
        {
            X509Certificate2 certificateFound = null;

            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection certificateCollection = store.Certificates.Find(X509FindType.FindByThumbprint,
                                                                                       thumbprint, false);

            if (certificateCollection.Count == 1)
            {
                certificateFound = certificateCollection[0];
            }
            if (certificateFound == null)
            {
                throw new NotSupportedException(Strings.ERROR_CERTIFICATE_NOT_FOUND);
            }
            return certificateFound.PrivateKey.SignatureAlgorithm;  //SignatureAlgorithm is an URI but sometimes not trustworthy
        }
        /// <summary>
        /// Gets the only valid certificate with a private key from the store, or null if there is not exactly one
        /// </summary>
        /// <returns></returns>
        internal static X509Certificate2 GetX509CertificateSingleFromStore()
        {
            X509Certificate2 certificateFound = null;

            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection certificateCollection = store.Certificates;

            if (certificateCollection.Count > 0)
            {
                List<X509Certificate2> certList = new List<X509Certificate2>();
                DateTime certDateTime = System.DateTime.Now;

                foreach (X509Certificate2 certificate in certificateCollection)
                {
                    try
                    {
                        if (certificate.PrivateKey == null)
                            continue;
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                    if (certDateTime < certificate.NotBefore ||
                        certDateTime > certificate.NotAfter ||
                        !certificate.Verify())
                    {
                        //DateTime Past Valid or !Yet Valid or Verify Failed
                        continue;
                    }

                    certList.Add(certificate);
                    if (certList.Count > 1)
                        break;
                }

                if (1 == certList.Count)
                {
                    //Found Only 1 Good Cert, Use Default
                    certificateFound = certList[0];
                }
                //If we have multiple good certs, we don't use ANY of them and let the user decide
            }

            return certificateFound;
        }

        /// <summary>
        /// Signs a buffer of data which is a manifest
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cert"></param>
        /// <param name="hashOid"></param>
        /// <returns></returns>
        private static byte[] SignManifestWithCertificate(byte[] data, X509Certificate2 cert, out string hashOid)
        {
            try
            {
                return SignManifestWithCertificateDSA_RSA(data, cert, out hashOid) ??
                    SignManifestWithCertificateECDSA(data, cert, out hashOid);
                //if sign data via RSA DSA return sig or return sig via ECDSA
            }
            catch (Exception)
            {
                hashOid = cert.SignatureAlgorithm.Value; 
                return null;
            }
        }

        private static byte[] SignManifestWithCertificateDSA_RSA(byte[] data, X509Certificate2 cert, out string hashOid)
        {
            byte[] retVal = null;
            hashOid = cert.SignatureAlgorithm.Value; //Defaults if no signature can be created;

            RSACryptoServiceProvider provRSA = null;
            DSACryptoServiceProvider provDSA = null;
            try
            {

                object provider = cert.PrivateKey;

                if (provider is RSACryptoServiceProvider)
                {
                    provRSA = provider as RSACryptoServiceProvider;
                    try
                    {
                        //Set up hash provider with cert hash oid
                        HashAlgorithm hasher =
                            GetHashAlgorithmFromOID(cert.SignatureAlgorithm.Value);
                        byte[] dataHash = hasher.ComputeHash(data);

                        //Sign hash
                        retVal = provRSA.SignHash(dataHash, CryptoConfig.MapNameToOID(GetHashAlgorithmStringFromOID(cert.SignatureAlgorithm.Value)));   //Added setter for hash algorithm to be read by other client instances, vital for cert that are not SHA1

                    }
                    catch (Exception)
                    {
                        //Retry with SHA1 as default
                        HashAlgorithm hasher =
                            GetHashAlgorithmFromOID(@"1.2.840.113549.1.1.5");   //SHA1withRSA OID, Spec 1.0
                        byte[] dataHash = hasher.ComputeHash(data);
                        retVal = provRSA.SignHash(dataHash, CryptoConfig.MapNameToOID("SHA1"));

                        //Set HashOID to SHA1
                        hashOid = @"1.2.840.113549.1.1.5";
                    }

                }

                if (provider is DSACryptoServiceProvider)
                {
                    provDSA = provider as DSACryptoServiceProvider;

                    try
                    {
                        //Set up hash provider with cert hash oid
                        HashAlgorithm hasher =
                            GetHashAlgorithmFromOID(cert.SignatureAlgorithm.Value);
                        byte[] dataHash = hasher.ComputeHash(data);

                        //Sign hash
                        retVal = provDSA.SignHash(dataHash, CryptoConfig.MapNameToOID(GetHashAlgorithmStringFromOID(cert.SignatureAlgorithm.Value)));   //Added setter for hash algorithm to be read by other client instances, vital for cert that are not SHA1
                    }
                    catch (Exception)
                    {
                        //Retry with SHA1 as default
                        HashAlgorithm hasher =
                            GetHashAlgorithmFromOID(@"1.2.840.113549.1.1.5");   //SHA1withRSA OID, Spec 1.0
                        byte[] dataHash = hasher.ComputeHash(data);
                        retVal = provDSA.SignHash(dataHash, CryptoConfig.MapNameToOID("SHA1"));

                        //Set HashOID to SHA1
                        hashOid = @"1.2.840.113549.1.1.5";
                    }
                }
            }
            catch (Exception exc) 
            {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return null;
            }

            return retVal;
        }

        private static byte[] SignManifestWithCertificateECDSA(byte[] data, X509Certificate2 cert, out string hashOid) {
            hashOid = cert.SignatureAlgorithm.Value; //Defaults if no signature can be created;

            return null;
        }

        public static string GetHashAlgorithmStringFromOID(string oid)
        {
            string retString = string.Empty;

            switch ( oid )
            {
                case "1.2.840.113549.1.1.5":    //SHA1Hash (SHA1withRSA)
                case "1.2.840.10040.4.3":       //Sha1withDSA
                case "1.3.14.3.2.29":           //SHA1Hash (SHA1withRSA)
                case "1.3.14.3.2.13":           //Sha1withDSA
                case "1.3.14.3.2.27":           //Sha1withDSA
                case "1.2.840.10045.4.1":       //sha1ECDSA
                    retString = @"SHA1";
                    break;
                case "1.2.840.113549.1.1.11":   //SHA256withRSA
                case "1.2.840.10045.4.3.2":     //sha256ECDSA
                    retString = @"SHA256";
                    break;
                case "1.2.840.113549.1.1.12":   //SHA384withRSA
                case "1.2.840.10045.4.3.3":     //sha384ECDSA
                    retString = @"SHA512";  //NOTE SIGSPEC 1.0 SPECFIC
                    break;
                case "1.2.840.113549.1.1.13":   //SHA512withRSA
                case "1.2.840.10045.4.3.4":     //sha512ECDSA
                    retString = @"SHA512";
                    break;
                default:    // Default to SHA1
                    retString = @"SHA1";
                    break;
            }
            return retString;
        }

        /// <summary>
        /// Gets the hash algorithm named in a signing algorithm URI, SHA1 by default.
        /// </summary>
        /// <param name="URI"></param>
        /// <returns></returns>
        public static HashAlgorithm GetHashAlgorithmFromURI(string URI)
        {
            if (URI == null)
            {
                return new SHA1CryptoServiceProvider();
            }
            else if (URI.ToUpper().Contains("SHA512"))
            {
                return new SHA512CryptoServiceProvider();
            }
            else if (URI.ToUpper().Contains("SHA384"))
            {
                return new SHA384CryptoServiceProvider();
            }
            else if (URI.ToUpper().Contains("SHA256"))
            {
                return new SHA256CryptoServiceProvider();
            }
            else if (URI.ToUpper().Contains("SHA1"))
            {
                return new SHA1CryptoServiceProvider();
            }
            else
            {
                //Default return
                return new SHA1CryptoServiceProvider();
            }
        }

        public static HashAlgorithm GetHashAlgorithmFromOID(string oid)
        {
            HashAlgorithm retVal = null;

            switch (oid)
            {
                case "1.2.840.113549.1.1.5":    //SHA1Hash (SHA1withRSA)
                case "1.2.840.10040.4.3":       //Sha1withDSA
                case "1.3.14.3.2.29":           //SHA1Hash (SHA1withRSA)
                case "1.3.14.3.2.13":           //Sha1withDSA
                case "1.3.14.3.2.27":           //Sha1withDSA
                case "1.2.840.10045.4.1":       //sha1ECDSA
                    retVal = new SHA1CryptoServiceProvider();
                    break;
                case "1.2.840.113549.1.1.11":   //SHA256withRSA
                case "1.2.840.10045.4.3.2":     //sha256ECDSA
                    retVal = new SHA256CryptoServiceProvider();
                    break;
                case "1.2.840.113549.1.1.12":   //SHA384withRSA
                case "1.2.840.10045.4.3.3":     //sha384ECDSA
                    retVal = new SHA512CryptoServiceProvider(); //NOTE SIGSPEC 1.0 SPECFIC
                    break;
                case "1.2.840.113549.1.1.13":   //SHA512withRSA
                case "1.2.840.10045.4.3.4":     //sha512ECDSA
                    retVal = new SHA512CryptoServiceProvider();
                    break;
                default:    //default is "SHA1CryptoServiceProvider"
                    retVal = new SHA1CryptoServiceProvider();
                    break;
            }

            return retVal;
        }

        private static bool IsDataLFManifest(byte[] data)
        {
            bool retVal = false;
            try
            {
                //convert to string version of manifest
                string manifestString = System.Text.Encoding.UTF8.GetString(data);

                // create xml doc and load string in
                XmlDocument xmlManifest = new XmlDocument();
                xmlManifest.XmlResolver = null;
                xmlManifest.LoadXml(manifestString);

                // count num documentmanifest nodes and num ElecDoc nodes
                XmlNodeList listofDocumentManifestNodes = xmlManifest.SelectNodes("/DocumentManifest");
                XmlNodeList listofElecDocNodes = xmlManifest.SelectNodes("/DocumentManifest/ElecDoc");

                int numDocuments = listofDocumentManifestNodes.Count;
                int numFiles = listofElecDocNodes.Count;

                //if 1 document node and at least 1 elecdoc node (otherwise, who are we signing?)
                if (numDocuments == 1 && numFiles >= 1)
                {
                    retVal = true;
                }
            }
            catch (Exception)
            {
                //swallow exception, return false
                //Cannot load xml from downloaded data
            }

            return retVal;
        }

        private static bool IsBriefcaseManifest(XmlDocument xmlDoc)
        {
            bool retVal = false;
            try
            {
                // count num BriefcaseSignature nodes and num BriefcaseDataHash nodes
                XmlNodeList listOfBriefcaseSignatureNodes = xmlDoc.SelectNodes("/BriefcaseSignature");
                XmlNodeList listOfBriefcaseDataHashNodes = xmlDoc.SelectNodes("/BriefcaseSignature/BriefcaseDataHash");

                int numSignature = listOfBriefcaseSignatureNodes.Count;
                int numDataHash = listOfBriefcaseDataHashNodes.Count;

                //if exactly 1 BriefcaseSignature node holding exactly 1 BriefcaseDataHash node
                if (numSignature == 1 && numDataHash == 1)
                {
                    retVal = true;
                }
            }
            catch (Exception)
            {
                //swallow exception, return false
                //Cannot load xml from downloaded data
            }

            return retVal;
        }


    }
}
