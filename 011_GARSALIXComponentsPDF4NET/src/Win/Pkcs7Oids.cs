/*
 * Holds object identifiers as dotted-decimal string constants, grouped by name into PKCS #7
 * content types, digest algorithms, a cipher, signed attribute types and certificate extensions;
 * the class has no other members.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    class Pkcs7Oids
    {
        internal const string Data = "1.2.840.113549.1.7.1";
        internal const string SignedData = "1.2.840.113549.1.7.2";
        internal const string EnvelopedData = "1.2.840.113549.1.7.3";
        internal const string Sha1 = "1.3.14.3.2.26";
        internal const string Sha256 = "2.16.840.1.101.3.4.2.1";
        internal const string Sha384 = "2.16.840.1.101.3.4.2.2";
        internal const string Sha512 = "2.16.840.1.101.3.4.2.3";
        internal const string Ripemd160 = "1.3.36.3.2.1";
        internal const string Aes128Cbc = "2.16.840.1.101.3.4.1.2";
        internal const string ContentType = "1.2.840.113549.1.9.3";
        internal const string MessageDigest = "1.2.840.113549.1.9.4";
        /// <summary>
        /// SigningCertificateV2, TimeStampToken and SignaturePolicyIdentifier share the
        /// 1.2.840.113549.1.9.16.2 arc, which holds S/MIME attribute identifiers.
        /// </summary>
        internal const string SigningCertificateV2 = "1.2.840.113549.1.9.16.2.47";
        internal const string TimeStampToken = "1.2.840.113549.1.9.16.2.14";
        internal const string SignaturePolicyIdentifier = "1.2.840.113549.1.9.16.2.15";
        internal const string AuthorityInfoAccess = "1.3.6.1.5.5.7.1.1";
        internal const string CrlDistributionPoints = "2.5.29.31";
        internal const string AdobeRevocationInfoArchival = "1.2.840.113583.1.1.8";
    }
}
