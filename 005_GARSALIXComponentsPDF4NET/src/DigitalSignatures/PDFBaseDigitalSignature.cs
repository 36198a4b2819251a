using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core;
using System.Security.Cryptography.X509Certificates;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures
{
    /// <summary>
    /// Represents the base class of all PDF digital signature classes.
    /// </summary>
    public abstract class PDFBaseDigitalSignature
    {
        AspectSettings _sigDict;
        internal AspectSettings SignatureCosDictionary { get { return _sigDict; } set { _sigDict = value; } }
        internal AspectSettings ClearEditor { get { return _sigDict; } set { _sigDict = value; } }

        /// <summary>
        /// Gets the cos dictionary of the digital signature.
        /// </summary>
        public PDFCosDictionary SignatureDictionary { get { return _sigDict; } }

        /// <summary>
        /// Optionally contains the name of the signing location as a String object.
        /// </summary>
        public string Location
        {
            // An absent entry reads as an empty string. Setting null stores null in the dictionary
            // under this key.
            get { return _sigDict.GetKeyValueAsString(PDFNames.Location, ""); }
            set { _sigDict[PDFNames.Location] = value != null ? new PDFCosString(value) : null;}
        }

        /// <summary>
        ///  Optionally contains the reason for the signing, such as (I agree...). 
        /// </summary>
        public string Reason
        {
            get { return _sigDict.GetKeyValueAsString(PDFNames.Reason, ""); }
            set { _sigDict[PDFNames.Reason] = value != null ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// Optionally contains the signerʼs name as a String object.
        /// </summary>
        public string Name
        {
            get { return _sigDict.GetKeyValueAsString(PDFNames.Name, ""); }
            set { _sigDict[PDFNames.Name] = value != null ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// Optionally contains information provided by the signer to enable a recipient to contact the signer to verify the signature. 
        /// </summary>
        public string ContactInfo
        {
            get { return _sigDict.GetKeyValueAsString(PDFNames.ContactInfo, ""); }
            set { _sigDict[PDFNames.ContactInfo] = value != null ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// Gets or sets the date of the signing.
        /// </summary>
        public System.DateTime SignatureDate
        {
            get
            {
                // An absent M entry reads as DateTime.MinValue. The setter below turns MinValue
                // into the current time, so a value read this way cannot be written back
                // unchanged.
                string pdfDate = _sigDict.GetKeyValueAsString(PDFNames.M, null);
                if (pdfDate != null)
                    return PDFDateConverter.GetDateTime(pdfDate);
                else
                    return System.DateTime.MinValue;
            }
            set
            {
                string strDate = PDFDateConverter.GetString(value == System.DateTime.MinValue ? System.DateTime.Now : value);
                _sigDict[PDFNames.M] = new PDFCosString(strDate);
            }
        }

        /// <summary>
        /// Gets or sets the certificate used in the digital signature.
        /// </summary>
        public virtual X509Certificate2 Certificate { get { return certificate; } 
            set { 
                certificate = value;
                if (certificate != null)
                {
                    // Setting a certificate overwrites Name with the certificate's subject name, so
                    // any Name set earlier is lost. Set Name after Certificate to keep a custom
                    // signer name.
                    Name = certificate.GetNameInfo(X509NameType.SimpleName, false);
                }
            } }
        protected X509Certificate2 certificate;

        /// <summary>
        /// Gets or sets the digest algorithm used in the digital signature.
        /// </summary>
        public virtual PDFDigitalSignatureDigestAlgorithm SignatureDigestAlgorithm { get { return digestAlgorithm; } set { if (value == PDFDigitalSignatureDigestAlgorithm.Unknown) throw new System.ArgumentOutOfRangeException("SignatureDigestAlgorithm cannot be Unknown."); digestAlgorithm = value; } }
        protected PDFDigitalSignatureDigestAlgorithm digestAlgorithm;

        ///<summary>Gets or sets the contents length. The initial value is 4.</summary>
        internal int ContentsLength { get { return contentsLength; } set { contentsLength = value; } }
        protected int contentsLength = 4;

        internal long ByteRangeStart { get { return _sigDict.ByteRangeStart; } }
        internal long ContentsStart { get { return _sigDict.ContentsStart; } }
        internal long ByteRangeLength { get { return _sigDict.ByteRangeLength; } }

        internal virtual byte[] ComputeHash(ByteRangeReader doc)
        {
            return null;
        }
 
        // The signing calls under the names the document writer and AspectSettings use.
        internal byte[] AddAddin(ByteRangeReader doc) { return ComputeHash(doc); }
        internal int ResolvePartition() { return GetEstimatedPKCS1SignatureLength(); }

        internal virtual int GetEstimatedPKCS1SignatureLength()
        {
            // Default estimate of the PKCS#1 signature size used to reserve space; derived classes
            // may override it.
            return 4096;
        }
 	
    }


    /// <summary>
    /// Event data for the crl information needed event.
    /// </summary>
    public class PDFCrlEventData
    {
        string _crlUrl;
        byte[] _crlResponse;
        internal PDFCrlEventData(string strUrl)
        {
            _crlUrl = strUrl;
        }

        /// <summary>
        /// Gets the crl url.
        /// </summary>
        public string CrlUrl { get { return _crlUrl; } }

        /// <summary>
        /// Gets or sets the crl response.
        /// </summary>
        public byte[] CrlResponse { get { return _crlResponse; } set { _crlResponse = value; } }
    }
}
