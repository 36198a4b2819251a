/*
 * Provides typed wrappers around the remote SigningService web methods. Each wrapper builds a
 * fresh name-to-value dictionary whose keys are the service's parameter names, passes it with the
 * method name to ServiceProxyRaw.CallWebService, and casts or converts the value stored under the
 * "d" key of the response. Byte arrays are sent as Base64 strings, with null sent as an empty
 * string, and manifests come back as Base64 and are decoded. The only shared state touched is
 * ServiceProxyRaw's static SuppressErrorMessages flag, which the Suite B settings query switches
 * on around its call. A response of an unexpected shape makes the cast throw back to the caller,
 * except in that query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace PelviRio
{
    /// <summary>
    /// Keeps no fields, so instances can be created per call as Program does for logout.
    /// </summary>
    class SigningServiceProxy
    {
        /// <summary>
        /// The manifest arrives as a Base64 string under "d" and is decoded to raw bytes; a null
        /// result makes Convert.FromBase64String throw.
        /// </summary>
        internal byte[] GetManifestByIdVersion(string repository, int id, int version)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            const string method = "GetManifestByIdVersion";
            dic["repository"] = repository;
            dic["id"] = id;
            dic["version"] = version;
            return Convert.FromBase64String((string)(ServiceProxyRaw.CallWebService("SigningService", method, dic)["d"]));
        }

        /// <summary>
        /// The key names "removePreviousSigs" and "curSigThumbprint" are what the service receives,
        /// so they must stay as written even though other methods use "removePrevSigs".
        /// </summary>
        internal byte[] GetManifestByIdVersionWithAllSigs(string repository, int id, int version, bool removePreviousSigs, string curSigThumbprint)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            dic["id"] = id;
            dic["version"] = version;
            dic["removePreviousSigs"] = removePreviousSigs;
            dic["curSigThumbprint"] = curSigThumbprint;
            const string method = "GetManifestByIdVersionWithAllSigs";
            return Convert.FromBase64String((string)(ServiceProxyRaw.CallWebService("SigningService", method, dic)["d"]));
        }

        /// <summary>
        /// Null byte arrays are sent as an empty string, not null, so each Base64 key always
        /// carries a string; the result is the unboxed boolean under "d".
        /// </summary>
        internal bool SignDocManifestByIdVersion(string repository, int id, int version, byte[] publicCertData, byte[] manifestSigData, string signatureComment, byte[] signatureImage, string mimeType,
            bool removePrevSigs, String certThumbPrint)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            const string method = "SignDocManifestByIdVersion";
            dic["repository"] = repository;
            dic["id"] = id;
            dic["publicCertData"] = Convert.ToBase64String(publicCertData ?? new byte[0]);
            dic["manifestSigData"] = Convert.ToBase64String(manifestSigData ?? new byte[0]);
            dic["signatureComment"] = signatureComment;
            dic["signatureImage"] = Convert.ToBase64String(signatureImage ?? new byte[0]);
            dic["imageMimeType"] = mimeType;
            dic["version"] = version;
            dic["removePrevSigs"] = removePrevSigs;
            dic["certThumbPrint"] = certThumbPrint;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", method, dic)["d"];
        }

        /// <summary>
        /// Sends the same keys as SignDocManifestByIdVersion plus "oid", under a different service
        /// method name.
        /// </summary>
        internal bool SignDocManifestByIdVersionEx(string repository, int id, int version, byte[] publicCertData,
            byte[] manifestSigData, string signatureComment, byte[] signatureImage, string mimeType, bool removePrevSigs,
            String certThumbPrint, string oid)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            const string method = "SignDocManifestByIdVersionEx";
            dic["repository"] = repository;
            dic["id"] = id;
            dic["publicCertData"] = Convert.ToBase64String(publicCertData ?? new byte[0]);
            dic["manifestSigData"] = Convert.ToBase64String(manifestSigData ?? new byte[0]);
            dic["signatureComment"] = signatureComment;
            dic["signatureImage"] = Convert.ToBase64String(signatureImage ?? new byte[0]);
            dic["imageMimeType"] = mimeType;
            dic["version"] = version;
            dic["removePrevSigs"] = removePrevSigs;
            dic["certThumbPrint"] = certThumbPrint;
            dic["oid"] = oid;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", method, dic)["d"];
        }

        /// <summary>
        /// Unlike the boolean variants, this returns the service's result object as a dictionary,
        /// leaving its keys to the caller.
        /// </summary>
        internal Dictionary<string, object> SignDocManifestByIdVersionWithAllSigs(string repository, int id, int version, byte[] publicCertData,
            byte[] manifestSigData, string signatureComment, byte[] signatureImage, string mimeType, bool removePrevSigs,
            String certThumbPrint)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            const string method = "SignDocManifestByIdVersionWithAllSigs";
            dic["repository"] = repository;
            dic["id"] = id;
            dic["publicCertData"] = Convert.ToBase64String(publicCertData ?? new byte[0]);
            dic["manifestSigData"] = Convert.ToBase64String(manifestSigData ?? new byte[0]);
            dic["signatureComment"] = signatureComment;
            dic["signatureImage"] = Convert.ToBase64String(signatureImage ?? new byte[0]);
            dic["imageMimeType"] = mimeType;
            dic["version"] = version;
            dic["removePrevSigs"] = removePrevSigs;
            dic["certThumbPrint"] = certThumbPrint;
            return (Dictionary<string, object>) ServiceProxyRaw.CallWebService("SigningService", method, dic)["d"];
        }

        /// <summary>
        /// Same request as SignDocManifestByIdVersionWithAllSigs with the extra "oid" key.
        /// </summary>
        internal Dictionary<string, object> SignDocManifestByIdVersionWithAllSigsEx(string repository, int id, int version, byte[] publicCertData,
            byte[] manifestSigData, string signatureComment, byte[] signatureImage, string mimeType, bool removePrevSigs,
            String certThumbPrint, string oid)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            const string method = "SignDocManifestByIdVersionWithAllSigsEx";
            dic["repository"] = repository;
            dic["id"] = id;
            dic["publicCertData"] = Convert.ToBase64String(publicCertData ?? new byte[0]);
            dic["manifestSigData"] = Convert.ToBase64String(manifestSigData ?? new byte[0]);
            dic["signatureComment"] = signatureComment;
            dic["signatureImage"] = Convert.ToBase64String(signatureImage ?? new byte[0]);
            dic["imageMimeType"] = mimeType;
            dic["version"] = version;
            dic["removePrevSigs"] = removePrevSigs;
            dic["certThumbPrint"] = certThumbPrint;
            dic["oid"] = oid;
            return (Dictionary<string, object>) ServiceProxyRaw.CallWebService("SigningService", method, dic)["d"];
        }

        internal SignatureInfoClass[] GetSignaturesById(String repository, int id)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            dic["id"] = id;
            // The result is expected to be an array; if "d" is not an array, the as cast gives
            // null and Array.ConvertAll throws ArgumentNullException.
            Object[] arr = ServiceProxyRaw.CallWebService("SigningService", "GetSignaturesById", dic)["d"] as Object[];

            // Elements that are not dictionaries become null here and are still handed to the
            // SignatureInfoClass constructor below.
            Dictionary<string, Object>[] myList = Array.ConvertAll(arr,
               new Converter<Object, Dictionary<string, Object>>(
               obj => obj as Dictionary<string, Object>));

            List<SignatureInfoClass> result = new List<SignatureInfoClass>();
            foreach (Dictionary<string, Object> sigParams in myList)
            {
                result.Add(new SignatureInfoClass(sigParams));
            }
            return result.ToArray();
        }

        /// <summary>
        /// No repository is sent; the briefcase is identified only by export token and session id,
        /// and the comment travels under the key "signatureComment".
        /// </summary>
        internal bool SignBriefcase(String exportToken, String sessionId, byte[] xmlSignature, String comment, byte[] imageData, String mimeType)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["exportToken"] = exportToken;
            dic["sessionId"] = sessionId;
            dic["xmlSignature"] = Convert.ToBase64String(xmlSignature ?? new byte[0]);
            dic["signatureComment"] = comment;
            dic["signatureImage"] = Convert.ToBase64String(imageData ?? new byte[0]);
            dic["imageMimeType"] = mimeType;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", "SignBriefcase", dic)["d"];
        }

        internal Dictionary<String, String> GetImportAutoSigningSettings(String repository)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            Dictionary<string, object> result = (Dictionary<string, object>)ServiceProxyRaw.CallWebService("SigningService", "GetImportAutoSigningSettings", dic)["d"];
            Dictionary<String, String> resultDic = new Dictionary<string, string>();

            // Values are flattened to strings, with null becoming an empty string; for example
            // {"Enabled": true, "Comment": null} becomes {"Enabled": "True", "Comment": ""}.
            foreach (KeyValuePair<string, object> pair in result)
            {
                resultDic[pair.Key] = (pair.Value == null)? "": pair.Value.ToString();
            }

            return resultDic;
        }

        /// <summary>
        /// Returns false, with error messages suppressed, whenever the call fails, the result has
        /// no "EnforceNSASuiteB" key, or the value cannot be cast, so callers only see true when
        /// the service explicitly says so.
        /// </summary>
        internal bool GetEnforceNSASuiteBSettings(String repository)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            // The flag is static, so it also silences any other call made through ServiceProxyRaw
            // while this one is in progress.
            ServiceProxyRaw.SuppressErrorMessages = true;
            try
            {
                Dictionary<string, object> result = (Dictionary<string, object>)ServiceProxyRaw.CallWebService("SigningService", "GetEnforceNSASuiteBSettings", dic)["d"];

                if (!result.ContainsKey("EnforceNSASuiteB"))
                {
                    return false;
                }

                return (bool)result["EnforceNSASuiteB"];
            }
            catch
            {
                return false;
            }
            finally
            {
                // Runs on every exit and sets the flag to false rather than to whatever it held
                // before.
                ServiceProxyRaw.SuppressErrorMessages = false;
            }
        }

        /// <summary>
        /// String settings, including nulls, are sent unchanged; the service's boolean reply is
        /// returned.
        /// </summary>
        internal bool SetImportAutoSigningSettings(String repository, String certThumbprint, String signingComment, String signingImagePath)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            dic["certThumbprint"] = certThumbprint;
            dic["signingComment"] = signingComment;
            dic["signingImagePath"] = signingImagePath;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", "SetImportAutoSigningSettings", dic)["d"];
        }

        internal bool EnableImportAutoSigning(String repository)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", "EnableImportAutoSigning", dic)["d"];
        }

        /// <summary>
        /// Document ids go out as an int array; each returned element is turned into a string with
        /// Convert.ToString, which maps a null element to an empty string.
        /// </summary>
        internal List<String> GetSignatureThumbprintSet(String repository, int[] docIDs)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            const string method = "GetSignatureThumbprintSet";
            dic["repository"] = repository;
            dic["docIDs"] = docIDs;
            return new List<string>(Array.ConvertAll((object[])ServiceProxyRaw.CallWebService("SigningService", method, dic)["d"],
                new Converter<object, string>(System.Convert.ToString)));
        }

        /// <summary>
        /// Uses the same string flattening as GetImportAutoSigningSettings, so null values come
        /// back as empty strings.
        /// </summary>
        internal Dictionary<string, string> GetSigningDialogSettingsKeys(string repository)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            Dictionary<string, object> result = (Dictionary<string, object>)ServiceProxyRaw.CallWebService("SigningService", 
                "GetSigningDialogSettingsKeys", dic)["d"];
            Dictionary<string, string> resultDic = new Dictionary<string, string>();
            

            foreach (KeyValuePair<string, object> pair in result)
            {
                resultDic[pair.Key] = (pair.Value == null) ? "" : pair.Value.ToString();
            }

            return resultDic;
        }

        /// <summary>
        /// The two flags are sent as booleans under the keys the service reads.
        /// </summary>
        internal bool SetSigningDialogSettingsKeys(string repository, bool signExistingSigs, bool removeExistingSigs)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            const string method = "SetSigningDialogSettingsKeys";
            dic["repository"] = repository;
            dic["signExistingSigs"] = signExistingSigs;
            dic["removeExistingSigs"] = removeExistingSigs;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", method, dic)["d"];
        }

        /// <summary>
        /// Language is a per-session setting with no repository key.
        /// </summary>
        internal bool SetLanguage(String localeString)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["localeString"] = localeString;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", "SetLanguage", dic)["d"];
        }


        /// <summary>
        /// The C# name differs from the service method "LogoutPelviRio"; Program calls this once
        /// after a signing run completes.
        /// </summary>
        internal bool Logout(string repository)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", "LogoutPelviRio", dic)["d"];
        }

        /// <summary>
        /// Applied, Cancelled and Aborted each report a signing outcome for the repository through
        /// the service methods SignApplied, SignCancelled and SignAborted.
        /// </summary>
        internal bool Applied(string repository)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", "SignApplied", dic)["d"];
        }

        internal bool Cancelled(string repository)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", "SignCancelled", dic)["d"];
        }

        internal bool Aborted(string repository)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic["repository"] = repository;
            return (bool)ServiceProxyRaw.CallWebService("SigningService", "SignAborted", dic)["d"];
        }

        /// <summary>
        /// DEPRECIATED
        /// </summary>
        internal byte[] GetManifestByIdWithSigList(string repository, int id, int[] signatureIDList)
        {
            // None of the parameters are read; each of these three methods throws
            // NotSupportedException on every call.
            throw new NotSupportedException("Depreciated");
        }
        /// <summary>
        /// DEPRECIATED
        /// </summary>
        internal byte[] GetManifestByIdVersionWithSigList(string repository, int id, int version, int[] signatureIDList)
        {
            throw new NotSupportedException("Depreciated");
        }
        /// <summary>
        /// DEPRECIATED
        /// </summary>
        internal bool SignDocManifestById(string repository, int id, byte[] publicCertData, byte[] manifestSigData, string signatureComment, byte[] signatureImage,
            string mimeType)
        {
            throw new NotSupportedException("Depreciated");
        }
    }
}
