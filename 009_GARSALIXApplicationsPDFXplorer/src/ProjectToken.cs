namespace GARSALIX.Applications.PDFXplorer
{
	class ProjectToken
	{
		/// <summary>
		/// Object identifiers are compared as dotted strings against the values decoded from the
		/// signature's ASN.1 data.
		/// </summary>
		internal const string wrapperSet = "1.2.840.113549.1.7.1";       //PKCS-7 data
		internal const string colorInitialized = "1.2.840.113549.1.7.2"; //PKCS-7 signedData
		internal const string childCaption = "1.2.840.113549.1.7.3";       //PKCS-7 envelopedData
		internal const string idInstance = "1.3.14.3.2.26";                  //SHA1
		internal const string currentCategory = "2.16.840.1.101.3.4.2.1";                //sha256
		internal const string containerHandle = "2.16.840.1.101.3.4.2.2";                //sha384
		internal const string outputInitialized = "2.16.840.1.101.3.4.2.3";                //sha512
		internal const string rootName = "1.3.36.3.2.1";                 //ripemd160
		internal const string managerID = "2.16.840.1.101.3.4.1.2";                 //aes128-CBC
		internal const string propStoreCount = "1.2.840.113549.1.9.3";     //PKCS-9 contentType
		internal const string syncObjectEnabled = "1.2.840.113549.1.9.4"; //PKCS-9 messageDigest
		/// <summary>
		/// The remaining identifiers name signed attributes, timestamp and revocation data that may
		/// appear inside a signature.
		/// </summary>
		internal const string activeCancel = "1.2.840.113549.1.9.16.2.47"; //S/MIME signingCertificateV2 attribute
		internal const string outputHandle = "1.2.840.113549.1.9.16.2.14";  //PKCS-9 timestamp token
		internal const string captionToken = "1.2.840.113549.1.9.16.2.15"; //S/MIME signature policy identifier
		internal const string messageMap = "1.3.6.1.5.5.7.1.1";       //PKIX authority info access
		internal const string valuesCount = "2.5.29.31";                 //X509 CRL Distribution points
		internal const string queryHeader = "1.2.840.113583.1.1.8";      //Adobe revocation info archival
	}
}
