/*
 * Builds a display summary of an X509Certificate2. The constructor copies the validity dates, the
 * thumbprint and the subject and issuer text, cuts names down to their common name with GetCN, and
 * reads a key size and a signature algorithm name when the key type allows it. The stored
 * thumbprint is the only link back to the certificate: GetX509Certificate, IsCertificatePresent
 * and IsCertificateValid each reopen the current user's store and search by it.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace PelviRio
{
    class CertificateInfo
    {
        /// <summary>
        /// No argument check is made, so a null certificate throws on the first property read.
        /// </summary>
        internal CertificateInfo(X509Certificate2 certificate)
        {
            IssuedOn = certificate.NotBefore;
            ExpiresOn = certificate.NotAfter;
            Thumbprint = certificate.Thumbprint;
            IssuedToName = GetCN(certificate.Subject);
            IssuedByName = GetCN(certificate.Issuer);

            string keyAlgorithm = certificate.GetKeyAlgorithm();
            // For the listed key algorithm identifiers the key is never read, so KeySize stays 0
            // and ProtocolName stays null.
            if (!keyAlgorithm.Equals("1.2.840.10045.2.1")   // ECDSA Cert
                && !keyAlgorithm.Equals("1.2.840.10045.3.1.7")  // P-256 or NIST P-256 curve
                && !keyAlgorithm.Equals("1.3.132.0.34")     // P-384 or NIST P-384 curve
                && !keyAlgorithm.Equals("1.3.132.0.35"))    // P-521 or NIST P-521 curve
            {
                // Reading a key can throw for key types the provider cannot expose. The empty
                // catch keeps any value already assigned before the failure, so KeySize may be set
                // while ProtocolName stays null.
                try
                {
                    // Verify key size
                    if (certificate.PrivateKey != null) //Get specific info if available
                    {
                        // The public key branch below runs only when no private key is available.
                        KeySize = certificate.PrivateKey.KeySize;
                        ProtocolName = GetLastHashString(certificate.PrivateKey.SignatureAlgorithm);
                    }
                    else if (certificate.PublicKey != null)
                    {
                        KeySize = certificate.PublicKey.Key.KeySize;
                        ProtocolName = GetLastHashString(certificate.PublicKey.Key.SignatureAlgorithm);
                    }
                }
                catch (Exception)
                {
                    // do nothing
                }
            }

            FriendyName = certificate.FriendlyName;
            IssuedToSubject = certificate.Subject;
            IssuedByOrganization = GetCN(certificate.Issuer);
        }

        //NOTE strings parsed from certificate subject
        internal string Thumbprint { get; set; }
        internal string IssuedToName { get; set; }
        internal string IssuedByName { get; set; }
        internal DateTime IssuedOn { get; set; }
        internal DateTime ExpiresOn { get; set; }
        internal string ProtocolName { get; set; }
        internal string FriendyName { get; set; }

        internal int KeySize { get; set; }
        internal string IssuedToOrganization { get; set; }
        internal string IssuedToSubject { get; set; }
        internal string IssuedByOrganization { get; set; }

        /// <summary>
        /// Retrieves the X509Certificate2 of this CertificateInfo
        /// </summary>
        /// <returns>X509Certificate2 based on the thumbprint or null</returns>
        internal X509Certificate2 GetX509Certificate()
        {
            X509Certificate2 certificateFound = null;

            // Built with only a location, the store object opens the current user's personal
            // store.
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection certificateCollection = store.Certificates.Find(X509FindType.FindByThumbprint,
                                                                                       Thumbprint, false);

            // Zero matches and more than one match both give null. With a duplicate thumbprint
            // this returns null while IsCertificatePresent still reports true.
            if (certificateCollection.Count == 1)
            {
                certificateFound = certificateCollection[0];
            }

            return certificateFound;
        }

        /// <summary>
        /// Hacked Function!
        /// 
        /// This code is very dependant on the format of strings in some x509 certificates these should be changed to
        /// parse the various fields based on what we know about the format of the x509 certificate 
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        private static string GetCN(string inString)
        {
            // The lazy group stops at the first ", " after CN=, so "CN=Example CA, O=Org" gives
            // "Example CA". A common name that itself contains ", " is cut short.
            Regex CNRegex = new Regex(@"CN=(.*?), ");
            string retVal = "";

            Match match = CNRegex.Match(inString);
            if (match.Success)
            {
                retVal = match.Groups[1].Value;
            }
            else
            {
                // This second pattern covers a common name at the end of the string, such as
                // "O=Org, CN=Example CA", which the first pattern cannot match.
                CNRegex = new Regex(@"CN=(.*?)$");
                match = CNRegex.Match(inString);

                if (match.Success)
                {
                    retVal = match.Groups[1].Value;
                }
                else
                {

                    // When there is no CN at all, the whole input comes back unchanged.
                    retVal = inString;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Hack function to parse OIS string
        /// 
        /// Loops over a string and seperates it based on '#'. 
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        private static string GetLastHashString(string inString)
        {
            // The greedy first group moves the split to the last '#', so "a#b#c" gives "c". Input
            // without any '#' comes back whole.
            Regex CNRegex = new Regex(@"^(.*)#(.*?)$");
            string retVal = "";

            Match match = CNRegex.Match(inString);
            if (match.Success)
            {
                retVal = match.Groups[2].Value;
            }
            else
            {
                retVal = inString;
            }
            return retVal;
        }

        internal bool IsCertificatePresent()
        {
            string thumbprint = Thumbprint;

            List<CertificateInfo> certificateInfoCollection = new List<CertificateInfo>();

            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection certificateCollection = store.Certificates.Find(X509FindType.FindByThumbprint,
                                                                                       thumbprint, false);

            // Unlike GetX509Certificate, any number of matches above zero counts as present.
            return certificateCollection.Count > 0;
        }

        internal bool IsCertificateValid()
        {
            string thumbprint = Thumbprint;

            List<CertificateInfo> certificateInfoCollection = new List<CertificateInfo>();

            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            // Passing true makes Find keep only certificates that pass validation, so an expired
            // or untrusted certificate in the store still gives false.
            X509Certificate2Collection certificateCollection = store.Certificates.Find(X509FindType.FindByThumbprint,
                                                                                       thumbprint, true);

            return certificateCollection.Count > 0;
        }

    }
}
