/*
 * Calls server web methods by posting a JSON body over HTTP and turning the JSON reply into a
 * dictionary. CallWebService builds the address from the static BaseURL and RepoName, which must
 * be set first. It hands the serialized arguments to CallWebServiceRaw, which sends them with the
 * user's Windows credentials and a cookie container shared by every call until
 * ClearCookieContainer replaces it. Failures are logged through Logger, may be shown in a message
 * box, and are rethrown as a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Web.Script.Serialization;

namespace PelviRio
{
    internal class ServiceProxyRaw
    {
        private ServiceProxyRaw() { }
        /// <summary>
        /// When true, server errors are only logged and rethrown, never shown to the user.
        /// </summary>
        internal static bool SuppressErrorMessages = false;

        private static CookieContainer CookieContainer = new CookieContainer();
        internal static string BaseURL = "";
        internal static string RepoName = "";

        internal static void ClearCookieContainer()
        {
            CookieContainer = new CookieContainer();
        }

        internal static Dictionary<string, Object> CallWebService(string className, string functionName, Dictionary<string, Object> args) {

            if (String.IsNullOrEmpty(BaseURL))
            {
                throw new Exception(Strings.ResourceManager.GetString("ERROR_BASE_URL_EMPTY"));
            }
            List<string> pathList = new List<string>();
            pathList.Add(BaseURL.TrimEnd("/".ToCharArray()));
            pathList.Add(className + ".ashx");
            pathList.Add(functionName);
            string wsURL = String.Join("/", pathList.ToArray());
            wsURL += "?repo=" + RepoName;
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            string postData = serializer.Serialize(args);

            string result = CallWebServiceRaw(wsURL, postData);

            // A reply that is not a JSON object makes this cast throw.
            return (Dictionary<string, Object>)serializer.DeserializeObject(result);
        }


        private static String CallWebServiceRaw(String wsURL, String postData)
        {
            String result = "";
            WebRequest request = WebRequest.Create(wsURL);
            request.AuthenticationLevel = System.Net.Security.AuthenticationLevel.None;
            request.Credentials = CredentialCache.DefaultCredentials;
            request.Headers.Add(HttpRequestHeader.KeepAlive, "300");
            request.ContentType = "application/json; charset=utf-8";
            UTF8Encoding encoding = new UTF8Encoding();
            // ContentLength is the UTF-8 byte count, which differs from the string length once the
            // arguments contain non-ASCII characters.
            byte[] byte1 = encoding.GetBytes(postData);
            request.ContentLength = byte1.Length;
            request.Method = "POST";
            ((HttpWebRequest)request).CookieContainer = CookieContainer;

            try
            {
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(byte1, 0, byte1.Length);
                requestStream.Close();
                StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream());
                result = sr.ReadToEnd();
                sr.Close();
            }
            catch (Exception ex)
            {
                String details = "";
                try
                {
                    // Only an exact WebException carrying a response has a body to read; if
                    // Response is null, the resulting error is swallowed by the outer catch and
                    // details stays empty.
                    if (ex.GetType() == typeof(WebException))
                    {
                        StreamReader sr1 = new StreamReader(((WebException)ex).Response.GetResponseStream());
                        details = sr1.ReadToEnd();
                        sr1.Close();
                        try
                        {
                            JavaScriptSerializer serializer = new JavaScriptSerializer();
                            Dictionary<string, Object> objErr = (Dictionary<string, Object>)serializer.DeserializeObject(details);
                            if (objErr.ContainsKey("Message") && !SuppressErrorMessages)
                            {
                                string errMsg = objErr["Message"].ToString();
                                if (Helper.CultureHelper.IsInvalidConnectionMsg(errMsg))
                                {
                                    errMsg = Strings.TIMEOUT_ERROR_MSG;
                                }
                                MessageBox.Show(string.Format(Strings.ERROR_CHECK_EVENT_LOG,errMsg), Strings.ERROR);
                            }
                        }
                        catch (Exception)
                        {
                            // A body that is not JSON is shown raw.
                            if (!SuppressErrorMessages)
                                MessageBox.Show(string.Format(Strings.ERROR_CHECK_EVENT_LOG, details), Strings.ERROR);
                        }
                    }
                }
                catch (Exception)
                {
                }
                // The "ERROR" resource text, the exception message and the server body are joined,
                // with no separator between the last two. The result is logged and thrown, so
                // callers see the same text as the event log.
                result = string.Format("{0}: {1}{2}", Strings.ResourceManager.GetString("ERROR"), ex.Message, details);
                Logger.WriteLogEntry(result);
                throw new Exception(result);
            }

            return result;
        }
    }
}
