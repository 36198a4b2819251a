using System;
using System.Collections.Generic;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// The licence server the client talks to, as the caller names it: host name, port
    /// (0 takes the scheme's default) and whether HTTPS is used.
    /// </summary>
    public class Server
    {
        public String Name { get; set; }
        public int Port { get; set; }
        public bool UseSsl { get; set; }
    }

    /// <summary>
    /// A realm on a licence server, and the session token of the last login to it.
    /// </summary>
    public class Database
    {
        public Server Server { get; set; }
        public String RealmName { get; set; }
        public SessionToken SessionToken { get; set; }
    }

    /// <summary>
    /// The login details that GenerateRstString writes into the WS-Trust request.
    /// </summary>
    public class SessionTokenParameters
    {
        public String Organization { get; set; }
        public String Username { get; set; }
        public String Password { get; set; }
        public String MfaCode { get; set; }
        public String IdentityProvider { get; set; }
        public Dictionary<string, string> IdentityProviderParameters { get; set; }
        public String MACAddress { get; set; }
        /// <summary>The host IDs are sent unless the caller turns this off; device licensing rests on them.</summary>
        public bool NeedMacAddress { get; set; } = true;
        public bool MakeTokenRenewable { get; set; }
        public int RenewalInactivityTimeout { get; set; }
        public String OpCode { get; set; }
        public String RelayState { get; set; }
        public String FederationSamlResponse { get; set; }
        public bool OverrideDeviceLicense { get; set; }
        public String SourceIP { get; set; }
    }

    /// <summary>
    /// Keys of the optional parameter bag that login, renew and cancel take.
    /// </summary>
    public static class TokenParameterNames
    {
        public const string SourceIP = "SourceIP";
    }

    /// <summary>
    /// The signing key asked for by GetEncodedTokenSigningKey; sent as its integer value.
    /// </summary>
    public enum TokenSigningMode
    {
        Default = 0
    }
}

namespace Obnevio.LicenseManager.LMO.LicenseManagerService
{
    /// <summary>
    /// The licence manager's session token, as getSessionToken returns it.
    /// </summary>
    public class SessionToken
    {
        public string Token { get; set; }
        public string ApiVersion { get; set; }
    }
}
