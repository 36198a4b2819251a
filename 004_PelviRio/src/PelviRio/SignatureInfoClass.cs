/*
 * Builds a signature record from a loosely typed dictionary of named values and formats it for
 * display. Each property is read by key with a cast, and a missing key yields a fallback such as
 * false, an empty string, DateTime.MinValue or -1. Equality compares only the signature ID and
 * signer SID, which lets a list of these records find a match with Contains.
 * GetDetailsColumnString turns the signer, comments and local time into a three-line text for a
 * list column.
 */
using System;
using System.Collections.Generic;

namespace PelviRio
{
    internal class SignatureInfoClass : IEquatable<SignatureInfoClass>
    {
        public SignatureInfoClass(System.Collections.Generic.Dictionary<string, object> dict)
        {
            // With a null dictionary nothing is assigned, so SignatureID stays 0 rather than -1
            // and the strings stay null rather than empty.
            if (dict != null)
            {
                IsSignatureValid = dict.ContainsKey("IsSignatureValid") ? (bool)dict["IsSignatureValid"] : false;
                // The property is filled from the key IsCertificateValid, not from a key with the
                // property's own name.
                IsCertificateVerified = dict.ContainsKey("IsCertificateValid") ? (bool)dict["IsCertificateValid"] : false;

                if (dict.ContainsKey("ImageData"))
                {
                    System.String imgdata = (System.String)(dict["ImageData"]);
                    // The image arrives as Base64 text; Convert.FromBase64String throws
                    // FormatException if the text is not valid Base64.
                    ImageData = Convert.FromBase64String(imgdata);
                }
                else
                {
                    ImageData = null;
                }

                ImageMimeType = dict.ContainsKey("ImageMimeType") ? (System.String)(dict["ImageMimeType"]) : "";
                Comments = dict.ContainsKey("Comments") ? (System.String)(dict["Comments"]) : "";
                Timestamp = dict.ContainsKey("Timestamp") ? (System.DateTime)(dict["Timestamp"]) : DateTime.MinValue;
                CertificatePrint = dict.ContainsKey("CertificatePrint") ? (System.String)(dict["CertificatePrint"]) : "";
                SignatureID = dict.ContainsKey("SignatureID") ? (System.Int32)(dict["SignatureID"]) : -1;
                SignerSID = dict.ContainsKey("SignerSID") ? (System.String)(dict["SignerSID"]) : "";
                SignerName = dict.ContainsKey("SignerName") ? (System.String)(dict["SignerName"]) : "";
            }
        }

        // this dialog lets you select a list of signatures therefore we need to compare what's already in the list
        // So simply define which fields should be equal to determine the sig is the same. 
        public System.Boolean Equals(SignatureInfoClass inObj) 
        {
            // Only these two fields decide equality, so two records with the same ID and SID but
            // different comments or images count as equal.
            return (SignatureID == inObj.SignatureID) && (SignerSID == inObj.SignerSID);
        }

        public System.String Comments { get; set; }
        public System.String SignerName { get; set; }
        public System.String SignerSID { get; set; }
        public System.DateTime Timestamp { get; set; }
        public System.String CertificatePrint { get; set; }
        public System.Int32 SignatureID { get; set; }
        public System.Boolean IsSignatureValid { get; set; }
        public System.Boolean IsCertificateVerified { get; set; }
        public System.Byte[] ImageData { get; set; }
        public System.String ImageMimeType { get; set; }
        
        public System.String GetDetailsColumnString()
        {
            List<string> strList = new List<string>();

            strList.Add(String.Format("{0} {1}", PelviRio.Strings.ResourceManager.GetString("SIGNED_BY"), SignerName));
            strList.Add(String.Format("{0} {1}", PelviRio.Strings.ResourceManager.GetString("COMMENTS"), Comments));

            DateTime localTS = Timestamp.ToLocalTime();
            // Timestamp is converted to local time first; unlike the two labels above, this one is
            // followed by a colon.
            strList.Add(String.Format("{0}: {1}", PelviRio.Strings.ResourceManager.GetString("SIGNED_TIME"), localTS.ToShortDateString() + " " + localTS.ToShortTimeString()));

            // Joining with a newline makes the details cell show one field per line.
            return String.Join("\n", strList.ToArray());
        }
    }
}
