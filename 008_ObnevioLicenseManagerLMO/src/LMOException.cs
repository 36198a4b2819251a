using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// A failure of the licence-manager client; ErrorCode is the server's error code, or 0.
    /// </summary>
    public class LMOException : Exception
    {
        public LMOException(string message, int errorCode = 0, Exception innerException = null)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }

    /// <summary>
    /// Error codes of the licence server's error replies.
    /// </summary>
    public static class LMServerException
    {
        public enum ErrorCode
        {
            PasswordExpired = 1001,
            MfaSetupRequired = 1002
        }
    }

    public static class Utils
    {
        /// <summary>
        /// The server's error reply: a JSON body with its code, message and named values
        /// (such as the token of a password reset).
        /// </summary>
        private class ServerError
        {
            public int ErrorCode;
            public string Message;
            public Dictionary<string, string> Data;
        }

        /// <summary>
        /// Turns any failure into an LMOException; an error reply of the server gives its code,
        /// message and Data entries.
        /// </summary>
        public static Exception ConvertLMException(Exception ex)
        {
            if (ex is LMOException)
            {
                return ex;
            }

            WebResponse response = (ex as WebException)?.Response;
            ServerError error = null;
            if (response != null)
            {
                try
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        error = WebUtils.DeserializeFromStream<ServerError>(stream);
                    }
                }
                catch (JsonException)
                {
                    // not an error reply of the server
                }
            }

            if (error != null)
            {
                LMOException lmoEx = new LMOException(error.Message, error.ErrorCode, ex);
                if (error.Data != null)
                {
                    foreach (var kvp in error.Data)
                    {
                        lmoEx.Data[kvp.Key] = kvp.Value;
                    }
                }
                return lmoEx;
            }

            return new LMOException(ex.Message, 0, ex);
        }
    }
}
