using System;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// ASN: Abstract syntax notation one.
    /// </summary>
    internal class MenuLayout
    {
        // Object Identifiers for cryptographic message syntax.
        internal const string activeManager = "1.2.840.113549.1.7.1";
        internal const string parentSyncObject = "1.2.840.113549.1.7.2";
        internal const string currentHandler = "1.2.840.113549.1.7.3";

        // Hash algorithms.
        internal const string variableInstance = "1.3.14.3.2.26";		    //SHA1
        internal const string parentUri = "2.16.840.1.101.3.4.2.1";	            //SHA256
        internal const string filterMap = "2.16.840.1.101.3.4.2.2";	            //SHA384
        internal const string valuesPosition = "2.16.840.1.101.3.4.2.3";         //SHA512
        internal const string lastCaption = "1.3.36.3.2.1";                      //Ripemd160
        internal const string addressInitialized = "2.16.840.1.101.3.4.1.2";

        // ASN1 defined signed attribute tags.
        internal const string generatorHeader = "1.2.840.113549.1.9.3";
        internal const string fontSet = "1.2.840.113549.1.9.4";
        internal const string reason = "1.2.840.113549.1.9.16.2.47";


        // rfc5126: pades advanced signatures attribute tags.
        internal const string containerToken = "1.2.840.113549.1.9.16.2.14";
        internal const string firstColor = "1.2.840.113549.1.9.16.2.15";
        internal const string colorPosition = "1.2.840.113583.1.1.8";

        // rfc5280: X509 certificate extension attribute tags.
        internal const string wrapperHeader = "1.3.6.1.5.5.7.1.1";
        internal const string keywordsAvailable = "2.5.29.31";
    }
}
