/*
 * Authenticates a client against a license server's security token service and keeps the resulting
 * session on the Database object. Each login method fills a SessionTokenParameters,
 * GenerateRstString turns it into a WS-Trust RequestSecurityToken string, and Login or Login2
 * posts that string to the issue endpoint. An SSPI negotiate token is added to that post when the
 * request has no username or federation response. The SAML assertion taken from the response is
 * then exchanged for a license-manager session token, and both are stored together in a
 * SessionToken assigned to database.SessionToken. Renew and CancelToken build their own renew and
 * cancel requests around an existing assertion, and SspiHelper supplies the Windows credential
 * token, trying the Negotiate package before NTLM.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using System.Xml;
using Obnevio.LicenseManager.LMO;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// SessionTokenFactory is the main entry point to the Management Client library for authenticating with a Obnevio Server.<br/>
    /// This class contains functions to obtain login session tokens via username/password login and SSPI.<br/>
    /// In addition the SessionTokenFactory supports the cancellation and renewal of session token obtained from the other methods.<br/>
    /// All login functions will return a string version of a SessionToken which can be parsed into an XMLDocument<br/>
    /// </summary>
    public class SessionTokenFactory
    {
        /// <summary>
        /// WS-Trust 1.3 namespace; the RequestSecurityToken elements built here and the
        /// RequestedTokenCancelled check in CancelToken use it, under the prefix 'trust' or 'wst'.
        /// </summary>
        public const string nsWSTrust = "http://docs.oasis-open.org/ws-sx/ws-trust/200512";
        /// <summary>
        /// Namespace bound to the 'lfsts' prefix, both for the context elements GenerateRstString
        /// writes and for the Username and FederationSamlResponse lookups in Login and Login2.
        /// </summary>
        public const string nsLFSts = "http://obnevio.com/namespaces/sts";
        /// <summary>
        /// Key looked up in LMOException.Data on an MfaSetupRequired error; Login2 returns its
        /// value as a ContinuationToken.
        /// </summary>
        private const string kMfaTokenKey = "MfaSetupToken";
        /// <summary>
        /// Key looked up in LMOException.Data on a PasswordExpired error; Login2 returns its value
        /// as a PasswordResetToken.
        /// </summary>
        private const string kPasswordExpiredTokenKey = "PasswordExpiredToken";

        /// <summary>
        /// Request body for the issue endpoint, handed to WebUtils.SendRequest as an object;
        /// NegoToken stays null for username and federation logins and carries the SSPI output
        /// otherwise.
        /// </summary>
        private class IssueTokenArgs
        {
            public string NegoToken
            {
                get;
                set;
            }

            public string XMLBody
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Request body for the getTokenSigningKeyEx endpoint; Mode holds the integer value of a
        /// TokenSigningMode.
        /// </summary>
        private class GetTokenSigningKeyExArgs
        {
            public int Mode
            {
                get;
                set;
            }

            public string RealmName
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Tells a caller of the Login2 family what the string in SecurityTokenData is: a usable
        /// assertion, or a token for continuing MFA setup or resetting an expired password.
        /// </summary>
        public enum TokenType
        {
            SecurityToken = 1,
            ContinuationToken = 2,
            PasswordResetToken = 3
        }

        /// <summary>
        /// Immutable pair returned by the Login2 overloads; both values are fixed in the
        /// constructor and only have getters.
        /// </summary>
        public class SecurityTokenData
        {
            public SecurityTokenData(TokenType type, string token)
            {
                this.Type = type;
                this.Token = token;
            }

            public TokenType Type { get; }

            public string Token { get; }
        }

        /// <summary>
        /// Same flow as the string-based Login, but it returns the outcome and turns two server
        /// errors into results. After ConvertLMException, a PasswordExpired or MfaSetupRequired
        /// error whose Data holds the matching key becomes a PasswordResetToken or
        /// ContinuationToken result, and database.SessionToken is left alone. Any other error, or
        /// either code without its key, is rethrown as the converted exception.
        /// </summary>
        public static SecurityTokenData Login2(Database database, string xmlRST, Dictionary<string, object> paramBag = null)
        {
            try
            {
                string nego = null;

                // A request with a Username or FederationSamlResponse element in the lfsts
                // namespace authenticates with those values; anything else, such as the
                // default-parameter requests of LoginWindows2 and LoginDevice2, gets an SSPI token
                // for the current Windows user. ContainsNode parses xmlRST, so malformed XML
                // throws here and reaches the catch.
                if (!ContainsNode(xmlRST, "//lfsts:Username", nsLFSts)
                    && !ContainsNode(xmlRST, "//lfsts:FederationSamlResponse", nsLFSts))
                {
                    nego = SspiHelper.SspiLogin(database.Server);
                }

                IssueTokenArgs issueTokenArgs = new IssueTokenArgs
                {
                    NegoToken = nego,
                    XMLBody = xmlRST
                };

                // A missing bag, a missing key or a non-string value all yield null, and
                // HttpIssueToken then sends no forwarding header.
                string sourceIP = TryGetParameter(paramBag, TokenParameterNames.SourceIP) as string;

                String xmlRSTR = HttpIssueToken(database, issueTokenArgs, sourceIP);

                SessionToken session = new SessionToken();
                // The assertion has to be extracted first because the session-token call takes it
                // as input; a response without the expected WS-Trust structure throws
                // LMOException.
                session.SerializedToken = GetSerializedAssertionFromRSTR(xmlRSTR);
                session.Token = GetLMSSessionToken(database.Server, session.SerializedToken);

                // Reached only when both server calls succeed, so a failed login leaves any
                // previous session on the database in place.
                database.SessionToken = session;

                return new SecurityTokenData(TokenType.SecurityToken, session.SerializedToken);
            }
            catch (Exception ex)
            {
                // Conversion happens before the switch so the error-code check sees the
                // LMOException form of the failure.
                ex = Utils.ConvertLMException(ex);

                if (ex is LMOException lmoEx)
                {
                    switch (lmoEx.ErrorCode)
                    {
                        case (int)LMServerException.ErrorCode.PasswordExpired:
                            if (lmoEx.Data.Contains(kPasswordExpiredTokenKey))
                            {
                                return new SecurityTokenData(TokenType.PasswordResetToken, (string)lmoEx.Data[kPasswordExpiredTokenKey]);
                            }
                            break;
                        case (int)LMServerException.ErrorCode.MfaSetupRequired:
                            if (lmoEx.Data.Contains(kMfaTokenKey))
                            {
                                return new SecurityTokenData(TokenType.ContinuationToken, (string)lmoEx.Data[kMfaTokenKey]);
                            }
                            break;
                    }
                }

                throw ex;
            }
        }

        /// <summary>
        /// Default parameters carry no Username, so Login2 attaches an SSPI token for the current
        /// user.
        /// </summary>
        public static SecurityTokenData LoginWindows2(Database database)
        {
            SessionTokenParameters parameters = new SessionTokenParameters();
            String xmlRST = GenerateRstString(database, parameters);
            return Login2(database, xmlRST);
        }

        /// <summary>
        /// Builds exactly the same request as LoginWindows2 from default parameters; nothing in
        /// this method distinguishes a device login.
        /// </summary>
        public static SecurityTokenData LoginDevice2(Database database)
        {
            SessionTokenParameters parameters = new SessionTokenParameters();
            String xmlRST = GenerateRstString(database, parameters);
            return Login2(database, xmlRST);
        }

        /// <summary>
        /// Null or empty organization, password or MFA code are left out of the request by
        /// GenerateRstString; a non-empty username keeps Login2 from using SSPI.
        /// </summary>
        public static SecurityTokenData LoginObnevio2(Database database, string organization, string username, string password, string mfaCode)
        {
            SessionTokenParameters parameters = new SessionTokenParameters();
            parameters.Organization = organization;
            parameters.Password = password;
            parameters.Username = username;
            parameters.MfaCode = mfaCode;
            String xmlRST = GenerateRstString(database, parameters);
            return Login2(database, xmlRST);
        }

        /// <summary>
        /// The repository name travels as a Repository element inside IdentityProviderParameters,
        /// which is written after the context element rather than inside it.
        /// </summary>
        public static SecurityTokenData LoginRepository2(Database database, string identityProvider, string repository, string username, string password)
        {
            SessionTokenParameters parameters = new SessionTokenParameters();
            parameters.IdentityProvider = identityProvider;
            parameters.Username = username;
            parameters.Password = password;
            parameters.IdentityProviderParameters = new Dictionary<string, string>();
            parameters.IdentityProviderParameters["Repository"] = repository;
            String xmlRST = GenerateRstString(database, parameters);
            return Login2(database, xmlRST);
        }

        /// <summary>
        /// Same as LoginRepository2 without the IdentityProviderParameters block; an empty username
        /// would make Login2 fall back to SSPI.
        /// </summary>
        public static SecurityTokenData LoginLDAP2(Database database, string identityProvider, string username, string password)
        {
            SessionTokenParameters parameters = new SessionTokenParameters();
            parameters.IdentityProvider = identityProvider;
            parameters.Password = password;
            parameters.Username = username;

            string rst = GenerateRstString(database, parameters);
            return Login2(database, rst);
        }

        /// <summary>
        /// Perform a login using the information specified in the login parameters structure.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="parameters"></param>
        /// <exception cref="LMOException" />
        public static SecurityTokenData Login2(Database database, SessionTokenParameters parameters)
        {
            // The source IP is carried in a bag so the string-based Login2 can forward it as an
            // X-Forwarded-For header; a null SourceIP is stored as null and produces no header.
            Dictionary<string, object> parameterBag = new Dictionary<string, object>();
            parameterBag.Add(TokenParameterNames.SourceIP, parameters.SourceIP);
            String xmlRST = GenerateRstString(database, parameters);
            return Login2(database, xmlRST, parameterBag);
        }
        
        /// <summary>
        /// Asks the server for the realm's token-signing key in the given mode and returns the
        /// bytes deserialized from the response; every failure, including network errors, is
        /// rethrown through ConvertLMException.
        /// </summary>
        public static byte[] GetEncodedTokenSigningKey(Server server, string realmName, TokenSigningMode mode)
        {
            try
            {
                GetTokenSigningKeyExArgs args = new GetTokenSigningKeyExArgs
                {
                    Mode = (int)mode,
                    RealmName = realmName
                };

                UriBuilder uriBuilder = WebUtils.GetUriBuilder(server);
                uriBuilder.Path = "/lflicmgr/sts/getTokenSigningKeyEx";
                using (var response = WebUtils.SendRequest("POST", uriBuilder.Uri, args))
                {
                    return WebUtils.DeserializeFromStream<byte[]>(response.GetResponseStream());
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Posts the serialized SAML assertion to the license manager and returns the deserialized
        /// service session token. It has no error conversion of its own; most callers wrap it in a
        /// try, but LoginSamlAssertion does not.
        /// </summary>
        internal static LicenseManagerService.SessionToken GetLMSSessionToken(Server server, string serializedAssertion)
        {
            UriBuilder uriBuilder = WebUtils.GetUriBuilder(server);
            uriBuilder.Path = "/lflicmgr/licensemanager/getSessionToken";
            using (var response = WebUtils.SendRequest("POST", uriBuilder.Uri, serializedAssertion))
            {
                return WebUtils.DeserializeFromStream<LicenseManagerService.SessionToken>(response.GetResponseStream());
            }
        }

        /// <summary>
        /// Exchange the SAML assertion for a LM session token
        /// </summary>
        /// <param name="server"></param>
        /// <param name="serializedAssertion">A SAML assertion obtained from a login function.</param>
        /// <returns>A string representation of the session token</returns>
        public static String GetSessionToken(Server server, String serializedAssertion)
        {
            try
            {
                // Only the Token string of the service object is returned; other fields such as
                // ApiVersion are dropped.
                return GetLMSSessionToken(server, serializedAssertion).Token;
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Exchange session token string for a SAML assertion.
        /// </summary>
        /// <param name="server">the server to be used for the exchange</param>
        /// <param name="sessionToken">A string representation of the session token</param>
        /// <returns>The session assertion</returns>
        public static String GetSecurityToken(Server server, String sessionToken)
        {
            try
            {
                // Reverse of GetSessionToken: the session token string is posted as the body and
                // the response is read as one string, with no change to any Database state.
                UriBuilder uriBuilder = WebUtils.GetUriBuilder(server);
                uriBuilder.Path = "/lflicmgr/licensemanager/getSecurityTokenString";

                using (var response = WebUtils.SendRequest("POST", uriBuilder.Uri, sessionToken))
                {
                    return WebUtils.DeserializeFromStream<string>(response.GetResponseStream());
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Performs the windows authentication to log in.
        /// </summary>
        /// <param name="database"></param>
        /// <exception cref="LMOException" />
        public static void LoginWindows(Database database)
        {
            // Default parameters mean no Username element, so Login obtains an SSPI negotiate
            // token for the current user.
            SessionTokenParameters parameters = new SessionTokenParameters();
            String xmlRST = GenerateRstString(database, parameters);
            Login(database, xmlRST);
        }

        /// <summary>
        /// Log in via the device authentication. This will require a valid device license be associated with the computer performing the operation.
        /// </summary>
        /// <param name="database"></param>
        /// <exception cref="LMOException" />
        public static void LoginDevice(Database database)
        {
            // Builds the same request as LoginWindows; nothing in this method itself selects a
            // device license.
            SessionTokenParameters parameters = new SessionTokenParameters();
            String xmlRST = GenerateRstString(database, parameters);
            Login(database, xmlRST);
        }

        /// <summary>
        /// Perform a login using the given authentication information.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="organization"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="mfaCode">the mfa code if two-factor authentication is required</param>
        /// <exception cref="LMOException" />
        public static void LoginObnevio(Database database, String organization, String username, String password, string mfaCode)
        {
            // Null or empty values are omitted by GenerateRstString; a non-empty username is
            // written as an lfsts Username element, which makes Login skip SSPI.
            SessionTokenParameters parameters = new SessionTokenParameters();
            parameters.Organization = organization;
            parameters.Password = password;
            parameters.Username = username;
            parameters.MfaCode = mfaCode;
            String xmlRST = GenerateRstString(database, parameters);
            Login(database, xmlRST);
        }

        /// <summary>
        /// Perform a login with the Obnevio Repository identity provider using the given authentication inforation
        /// </summary>
        /// <param name="database"></param>
        /// <param name="identityProvider"></param>
        /// <param name="repository"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <exception cref="LMOException" />
        public static void LoginRepository(Database database, String identityProvider, String repository, String username, String password)
        {
            // The repository name is passed as a Repository element under
            // IdentityProviderParameters, which GenerateRstString writes after the context
            // element.
            SessionTokenParameters parameters = new SessionTokenParameters();
            parameters.IdentityProvider = identityProvider;
            parameters.Username = username;
            parameters.Password = password;
            parameters.IdentityProviderParameters = new Dictionary<string, string>();
            parameters.IdentityProviderParameters["Repository"] = repository;
            String xmlRST = GenerateRstString(database, parameters);
            Login(database, xmlRST);
        }

        /// <summary>
        /// Perform a login with the LDAP identity provider using the given authentication information
        /// </summary>
        /// <param name="database"></param>
        /// <param name="identityProvider"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <exception cref="LMOException" />
        public static void LoginLDAP(Database database, String identityProvider, String username, String password)
        {
            // Same as LoginRepository without IdentityProviderParameters; an empty username would
            // make Login fall back to SSPI.
            SessionTokenParameters parameters = new SessionTokenParameters();
            parameters.IdentityProvider = identityProvider;
            parameters.Password = password;
            parameters.Username = username;

            string rst = GenerateRstString(database, parameters);
            Login(database, rst);
        }

        /// <summary>
        /// Login with a saml assertion
        /// </summary>
        /// <param name="database"></param>
        /// <param name="assertion"></param>
        /// <exception cref="LMOException" />
        public static void LoginSamlAssertion(Database database, string assertion)
        {
            // Skips the token service: the assertion is stored as given and only exchanged for a
            // service session token. There is no try/catch here, so errors reach the caller
            // without ConvertLMException, and the database keeps its old session if the exchange
            // throws.
            SessionToken session = new SessionToken();
            session.SerializedToken = assertion;
            session.Token = GetLMSSessionToken(database.Server, session.SerializedToken);

            database.SessionToken = session;
        }

        /// <summary>
        /// Perform a login using the information specified in the login parameters structure.
        /// </summary>
        /// <param name="database"></param>
        /// <param name="parameters"></param>
        /// <exception cref="LMOException" />
        public static void Login(Database database, SessionTokenParameters parameters)
        {
            // Wraps SourceIP in a parameter bag so the string-based Login can forward it; a null
            // SourceIP produces no header.
            Dictionary<string, object> parameterBag = new Dictionary<string, object>();
            parameterBag.Add(TokenParameterNames.SourceIP, parameters.SourceIP);
            String xmlRST = GenerateRstString(database, parameters);
            Login(database, xmlRST, parameterBag);
        }

        private static String HttpIssueToken(Database database, IssueTokenArgs args, string sourceIP)
        {
            // Posts the issue arguments and returns the response body as a string, which callers
            // parse as the RSTR XML; the forwarding header is added only for a non-empty IP.
            UriBuilder uriBuilder = WebUtils.GetUriBuilder(database.Server);
            uriBuilder.Path = "/lflicmgr/sts/issuetoken";

            Dictionary<string, string> headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(sourceIP))
            {
                headers["X-Forwarded-For"] = sourceIP;
            }

            using (var response = WebUtils.SendRequest("POST", uriBuilder.Uri, args, headers))
            {
                return WebUtils.DeserializeFromStream<string>(response.GetResponseStream());
            }
        }

        private static bool ContainsNode(string xml, string xpath, string ns)
        {
            // Reports whether the XPath, evaluated with 'lfsts' bound to ns, matches at least one
            // node. The prefix is fixed, so xpath must use 'lfsts' for namespaced names; invalid
            // XML throws XmlException.
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            //Now create XmlNamespaceManager object
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("lfsts", ns);//Add namespace

            return doc.SelectSingleNode(xpath, nsmgr) != null;
        }

        /// <summary>
        /// Core login: decides on SSPI, posts to the issue endpoint, extracts the assertion,
        /// exchanges it for a service token, and only then replaces database.SessionToken. Every
        /// failure on the way, XML parse errors included, is rethrown through ConvertLMException,
        /// so unlike Login2 no error becomes a return value.
        /// </summary>
        public static void Login(Database database, string xmlRST, Dictionary<string, object> paramBag = null)
        {
            try
            {
                string nego = null;

                // No username and no federation response means an integrated login, so an SSPI
                // token for the current Windows user is attached.
                if (!ContainsNode(xmlRST, "//lfsts:Username", nsLFSts)
                    && !ContainsNode(xmlRST, "//lfsts:FederationSamlResponse", nsLFSts))
                {
                    nego = SspiHelper.SspiLogin(database.Server);
                }

                IssueTokenArgs issueTokenArgs = new IssueTokenArgs
                {
                    NegoToken = nego,
                    XMLBody = xmlRST
                };

                string sourceIP = TryGetParameter(paramBag, TokenParameterNames.SourceIP) as string;

                String xmlRSTR = HttpIssueToken(database, issueTokenArgs, sourceIP);

                SessionToken session = new SessionToken();
                session.SerializedToken = GetSerializedAssertionFromRSTR(xmlRSTR);
                session.Token = GetLMSSessionToken(database.Server, session.SerializedToken);

                database.SessionToken = session;
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        /// <summary>
        /// Returns null for a null bag or an absent key, otherwise the stored value, which may
        /// itself be null.
        /// </summary>
        private static object TryGetParameter(Dictionary<string, object> bag, string key)
        {
            if (bag == null || !bag.ContainsKey(key))
            {
                return null;
            }

            return bag[key];
        }

        /// <summary>
        /// Extracts the assertion from an RSTR and renews it. The extraction runs outside the inner
        /// Renew's try, so a malformed rSTR throws its original exception rather than a converted
        /// one.
        /// </summary>
        public static SessionToken Renew(Database database, String rSTR, Dictionary<string, object> paramBag = null)
        {
            String serializedToken = GetSerializedAssertionFromRSTR(rSTR);
            SessionToken token = new SessionToken();
            token.SerializedToken = serializedToken;

            // The inner Renew has already set database.SessionToken; this assigns the same object
            // again.
            database.SessionToken = Renew(database, token, paramBag);

            return database.SessionToken;
        }

        /// <summary>
        /// Renews an assertion that is already serialized; only SerializedToken is set on the
        /// temporary token, since Renew reads nothing else from it.
        /// </summary>
        public static SessionToken RenewAssertion(Database database, string serializedAssertion, Dictionary<string, object> paramBag = null)
        {
            SessionToken token = new SessionToken();
            token.SerializedToken = serializedAssertion;
            database.SessionToken = Renew(database, token, paramBag);

            return database.SessionToken;
        }

        /// <summary>
        /// Builds a WS-Trust Renew request around token.SerializedToken, posts it, and replaces
        /// database.SessionToken with a new SessionToken made from the returned assertion and a
        /// fresh service token. The incoming token object is not modified, and errors are rethrown
        /// through ConvertLMException.
        /// </summary>
        public static SessionToken Renew(Database database, SessionToken token, Dictionary<string, object> paramBag = null)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The declaration is part of OuterXml, so the posted body starts with a utf-16 XML
                // declaration.
                XmlNode xmlDecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-16", null);
                xmlDoc.AppendChild(xmlDecl);

                XmlElement rst = xmlDoc.CreateElement("trust", "RequestSecurityToken", nsWSTrust);
                xmlDoc.AppendChild(rst);

                XmlElement requestType = xmlDoc.CreateElement("trust", "RequestType", nsWSTrust);
                requestType.InnerText = nsWSTrust + "/Renew";
                rst.AppendChild(requestType);

                XmlElement tokenType = xmlDoc.CreateElement("trust", "TokenType", nsWSTrust);
                tokenType.InnerText = @"http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.1#SAMLV2.0";
                rst.AppendChild(tokenType);

                XmlDocumentFragment fragment = xmlDoc.CreateDocumentFragment();
                // Assigning InnerXml parses the assertion as markup, so it must be well-formed; it
                // is then placed inside RenewTarget.
                fragment.InnerXml = token.SerializedToken;

                XmlElement renewTarget = xmlDoc.CreateElement("trust", "RenewTarget", nsWSTrust);
                renewTarget.AppendChild(fragment);
                rst.AppendChild(renewTarget);

                string sourceIP = TryGetParameter(paramBag, TokenParameterNames.SourceIP) as string;

                String rstr = HttpRenewToken(database.Server, xmlDoc.OuterXml, sourceIP);

                // The service token is requested for the renewed assertion, so this must follow
                // the extraction from the new RSTR, not reuse the old assertion.
                var renewed = new SessionToken();
                renewed.SerializedToken = GetSerializedAssertionFromRSTR(rstr);
                renewed.Token = GetLMSSessionToken(database.Server, renewed.SerializedToken);

                database.SessionToken = renewed;

                return database.SessionToken;
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        private static string HttpRenewToken(Server server, string xmlBody, string sourceIP)
        {
            // Posts the renew request as a string body and returns the response body as a string;
            // the forwarding header is added only for a non-empty IP.
            UriBuilder uriBuilder = WebUtils.GetUriBuilder(server);
            uriBuilder.Path = "/lflicmgr/sts/renewToken";


            Dictionary<string, string> headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(sourceIP))
            {
                headers["X-Forwarded-For"] = sourceIP;
            }

            using (var response = WebUtils.SendRequest("POST", uriBuilder.Uri, xmlBody, headers))
            {
                return WebUtils.DeserializeFromStream<string>(response.GetResponseStream());
            }
        }

        /// <summary>
        /// Builds a WS-Trust Cancel request for the assertion, adds a realm context when the
        /// assertion's issuer names one, posts it, and succeeds only if the response contains a
        /// RequestedTokenCancelled element. No Database state is read or changed here.
        /// </summary>
        public static void CancelToken(Server server, String serializedAssertion, Dictionary<string, object> paramBag = null)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlNode xmlDecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-16", null);
                xmlDoc.AppendChild(xmlDecl);

                XmlElement rst = xmlDoc.CreateElement("trust", "RequestSecurityToken", SessionTokenFactory.nsWSTrust);
                xmlDoc.AppendChild(rst);

                //<lfsts:ObnevioContext>
                XmlDocument xmlAssertion = new XmlDocument();
                // The assertion is parsed first to read its SAML 2.0 Issuer; invalid XML throws
                // and is converted in the catch.
                xmlAssertion.LoadXml(serializedAssertion);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlAssertion.NameTable);
                nsmgr.AddNamespace("a", "urn:oasis:names:tc:SAML:2.0:assertion");
                var issuer = xmlAssertion.SelectSingleNode("//a:Issuer", nsmgr);
                if (issuer != null && issuer is XmlElement elem)
                {
                    // Only an issuer with this exact Format attribute contributes a realm. Its
                    // text is split on ';' and the second part is the realm, e.g. "host1;Sales"
                    // gives "Sales"; text with no ';' makes index 1 throw, which the catch
                    // converts.
                    if (elem.HasAttribute("Format") && elem.Attributes["Format"].Value == @"urn:obnevio:names:tc:SAML:2.0:nameid-format:GarmevioLicenseServerAndRealm")
                    {
                        var realmName = elem.InnerText.Split(';')[1];
                        XmlElement obnevioContext = xmlDoc.CreateElement("lfsts", "ObnevioContext", SessionTokenFactory.nsLFSts);
                        XmlElement name = xmlDoc.CreateElement("lfsts", "RealmName", SessionTokenFactory.nsLFSts);
                        name.InnerText = realmName;
                        obnevioContext.AppendChild(name);
                        // The context element is appended before RequestType, so when present it
                        // is the first child of the request.
                        rst.AppendChild(obnevioContext);
                    }
                }

                XmlElement requestType = xmlDoc.CreateElement("trust", "RequestType", SessionTokenFactory.nsWSTrust);
                requestType.InnerText = @"http://docs.oasis-open.org/ws-sx/ws-trust/200512/Cancel";
                rst.AppendChild(requestType);

                // Everything before the first "<Assertion " is dropped, e.g. "<?xml
                // ...?><Assertion ID=...>" keeps only the part from "<Assertion "; if the text is
                // not found the whole string is used. The match is case-sensitive and needs the
                // unprefixed name followed by a space.
                int assertionIndex = serializedAssertion.IndexOf(@"<Assertion ");
                string assertionWithoutSignature = assertionIndex == -1 ? serializedAssertion : serializedAssertion.Substring(assertionIndex);
                XmlDocumentFragment fragment = xmlDoc.CreateDocumentFragment();
                fragment.InnerXml = assertionWithoutSignature;
                XmlElement cancelTarget = xmlDoc.CreateElement("trust", "CancelTarget", nsWSTrust);
                cancelTarget.AppendChild(fragment);
                rst.AppendChild(cancelTarget);

                string sourceIP = TryGetParameter(paramBag, TokenParameterNames.SourceIP) as string;

                String rstr = HttpCancelToken(server, xmlDoc.OuterXml, sourceIP);

                XmlDocument doc = new XmlDocument();
                // The response must parse as XML; a parse failure is converted like any other
                // error.
                doc.LoadXml(rstr);

                XmlNamespaceManager nm = new XmlNamespaceManager(doc.NameTable);
                nm.AddNamespace("wst", nsWSTrust);
                // Any well-formed response without RequestedTokenCancelled in the WS-Trust
                // namespace is treated as a failed cancel.
                if (doc.SelectSingleNode("//wst:RequestedTokenCancelled", nm) == null)
                {
                    throw new LMOException("Invalid server response.");
                }
            }
            catch (Exception ex)
            {
                throw Utils.ConvertLMException(ex);
            }
        }

        private static string HttpCancelToken(Server server, string xmlBody, string sourceIP)
        {
            // Posts the cancel request as a string body and returns the response body as a string;
            // the forwarding header is added only for a non-empty IP.
            UriBuilder uriBuilder = WebUtils.GetUriBuilder(server);
            uriBuilder.Path = "/lflicmgr/sts/canceltoken";

            Dictionary<string, string> headers = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(sourceIP))
            {
                headers["X-Forwarded-For"] = sourceIP;
            }

            using (var response = WebUtils.SendRequest("POST", uriBuilder.Uri, xmlBody, headers))
            {
                return WebUtils.DeserializeFromStream<string>(response.GetResponseStream());
            }
        }

        /// <summary>
        /// Checks that the root is a WS-Trust RequestSecurityTokenResponseCollection, then searches
        /// three levels of siblings and returns the inner markup of the node found at the third
        /// level. Each loop stops at the first sibling that is either in the WS-Trust namespace or
        /// has the expected local name, and a level with no such node throws LMOException. InnerXml
        /// gives the node's children as markup, without the node's own tags.
        /// </summary>
        internal static string GetSerializedAssertionFromRSTR(String rSTRMessageBody)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(rSTRMessageBody);

            // Both the namespace and the local name of the root must match, otherwise the response
            // is rejected before any searching.
            if (xmlDoc.DocumentElement.NamespaceURI != nsWSTrust
                || xmlDoc.DocumentElement.LocalName != @"RequestSecurityTokenResponseCollection")
            {
                throw new LMOException("Invalid server response.");
            }

            // The search starts from the document's first child node; an XML declaration there
            // fails both parts of the condition and is stepped over.
            XmlNode node = xmlDoc.FirstChild;
            for (; node != null && (node.NamespaceURI != nsWSTrust && node.LocalName != "RequestSecurityTokenResponse"); node = node.NextSibling)
            {
                // empty
            }

            if (node == null)
            {
                throw new LMOException("Invalid server response.");
            }

            XmlNode rst = node.FirstChild;
            for (; rst != null && (rst.NamespaceURI != nsWSTrust && rst.LocalName != "RequestedSecurityToken"); rst = rst.NextSibling)
            {
                // empty
            }

            if (rst == null)
            {
                throw new LMOException("Invalid server response.");
            }

            XmlNode assertion = rst.FirstChild;
            for (; assertion != null && (assertion.NamespaceURI != nsWSTrust && assertion.LocalName != "Assertion"); assertion = assertion.NextSibling)
            {
                // empty
            }
            if (assertion == null)
            {
                throw new LMOException("Invalid server response.");
            }

            return assertion.InnerXml;
        }

        /// <summary>
        /// Lists the physical addresses of interfaces that are up, each as lowercase hex bytes
        /// joined by '-', with interfaces joined by ','. For bytes 0A 1B 2C 3D 4E 5F the entry is
        /// "0a-1b-2c-3d-4e-5f". An up interface with no address bytes adds no hex of its own but
        /// can still add a comma, since one is written whenever the builder is already non-empty.
        /// </summary>
        private static String GetHostIDs()
        {
            StringBuilder sb = new StringBuilder();
            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface nic in nics)
            {
                if (nic.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }

                if (sb.Length > 0)
                {
                    sb.Append(",");
                }

                byte[] bytes = nic.GetPhysicalAddress().GetAddressBytes();
                for (int i = 0; i < bytes.Length; i++)
                {
                    if (i > 0)
                    {
                        sb.Append("-");
                    }

                    sb.Append(bytes[i].ToString("x2"));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Serializes the parameters into a WS-Trust Issue request: RequestType and TokenType, an
        /// optional Renewing element, then an lfsts context element with the realm and each
        /// non-empty optional field in a fixed order, then an optional IdentityProviderParameters
        /// block. When NeedMacAddress is set and no MAC address was given, the detected host IDs
        /// are written back into parameters.MACAddress, so the caller's object is changed.
        /// </summary>
        public static String GenerateRstString(Database database, SessionTokenParameters parameters)
        {
            if (string.IsNullOrEmpty(parameters.MACAddress) && parameters.NeedMacAddress)
            {
                parameters.MACAddress = GetHostIDs();
            }

            StringBuilder sb = new StringBuilder();
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Encoding = Encoding.Unicode;
            using (XmlWriter xmlWriter = XmlWriter.Create(sb, xmlWriterSettings))
            {
                xmlWriter.WriteStartElement("trust", "RequestSecurityToken", SessionTokenFactory.nsWSTrust);

                xmlWriter.WriteStartElement("trust", "RequestType", SessionTokenFactory.nsWSTrust);
                xmlWriter.WriteString(@"http://docs.oasis-open.org/ws-sx/ws-trust/200512/Issue");
                xmlWriter.WriteEndElement(); //RequestType

                xmlWriter.WriteStartElement("trust", "TokenType", SessionTokenFactory.nsWSTrust);
                xmlWriter.WriteString(@"http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.1#SAMLV2.0");
                xmlWriter.WriteEndElement(); //TokenType

                // Renewing carries both Allow and OK set to true; without MakeTokenRenewable the
                // element is absent.
                if (parameters.MakeTokenRenewable)
                {
                    xmlWriter.WriteStartElement("trust", "Renewing", SessionTokenFactory.nsWSTrust);
                    xmlWriter.WriteAttributeString("Allow", "true");
                    xmlWriter.WriteAttributeString("OK", "true");
                    xmlWriter.WriteEndElement(); //Renewing
                }

                xmlWriter.WriteStartElement("lfsts", "ObnevioContext", SessionTokenFactory.nsLFSts);

                xmlWriter.WriteStartElement("lfsts", "RealmName", SessionTokenFactory.nsLFSts);
                // The realm is always written and comes from the database, not from the
                // parameters.
                xmlWriter.WriteString(database.RealmName);
                xmlWriter.WriteEndElement();

                if (!String.IsNullOrEmpty(parameters.IdentityProvider))
                {
                    xmlWriter.WriteStartElement("lfsts", "IdentityProvider", SessionTokenFactory.nsLFSts);
                    xmlWriter.WriteString(parameters.IdentityProvider);
                    xmlWriter.WriteEndElement();
                }

                if (!String.IsNullOrEmpty(parameters.MACAddress))
                {
                    xmlWriter.WriteStartElement("lfsts", "MACAddress", SessionTokenFactory.nsLFSts);
                    xmlWriter.WriteString(parameters.MACAddress);
                    xmlWriter.WriteEndElement();
                }

                if (!String.IsNullOrEmpty(parameters.Organization))
                {
                    xmlWriter.WriteStartElement("lfsts", "Organization", SessionTokenFactory.nsLFSts);
                    xmlWriter.WriteString(parameters.Organization);
                    xmlWriter.WriteEndElement();
                }

                if (!String.IsNullOrEmpty(parameters.Password))
                {
                    xmlWriter.WriteStartElement("lfsts", "Password", SessionTokenFactory.nsLFSts);
                    xmlWriter.WriteString(parameters.Password);
                    xmlWriter.WriteEndElement();
                }

                // Only positive values are written; zero or a negative value leaves the element
                // out.
                if (parameters.RenewalInactivityTimeout > 0)
                {
                    xmlWriter.WriteStartElement("lfsts", "RenewalInactivityTimeout", SessionTokenFactory.nsLFSts);
                    xmlWriter.WriteString(parameters.RenewalInactivityTimeout.ToString());
                    xmlWriter.WriteEndElement();
                }

                // The presence of this element is what Login and Login2 test to decide against
                // SSPI.
                if (!String.IsNullOrEmpty(parameters.Username))
                {
                    xmlWriter.WriteStartElement("lfsts", "Username", SessionTokenFactory.nsLFSts);
                    xmlWriter.WriteString(parameters.Username);
                    xmlWriter.WriteEndElement();
                }

                if (!String.IsNullOrEmpty(parameters.OpCode))
                {
                    xmlWriter.WriteStartElement("lfsts", "OpCode", SessionTokenFactory.nsLFSts);
                    xmlWriter.WriteString(parameters.OpCode);
                    xmlWriter.WriteEndElement();
                }

                if (!String.IsNullOrEmpty(parameters.MfaCode))
                {
                    xmlWriter.WriteStartElement("lfsts", "MfaCode", SessionTokenFactory.nsLFSts);
                    xmlWriter.WriteString(parameters.MfaCode);
                    xmlWriter.WriteEndElement();
                }

                if (!String.IsNullOrEmpty(parameters.RelayState))
                {
                    xmlWriter.WriteStartElement("lfsts", "RelayState", SessionTokenFactory.nsLFSts);
                    xmlWriter.WriteString(parameters.RelayState);
                    xmlWriter.WriteEndElement();
                }

                // Also tested by Login and Login2: a non-empty federation response suppresses the
                // SSPI token.
                if (!String.IsNullOrEmpty(parameters.FederationSamlResponse))
                {
                    xmlWriter.WriteStartElement("lfsts", "FederationSamlResponse", SessionTokenFactory.nsLFSts);
                    xmlWriter.WriteString(parameters.FederationSamlResponse);
                    xmlWriter.WriteEndElement();
                }

                // Unlike the optional fields, this flag is always written, as "1" or "0".
                xmlWriter.WriteStartElement("lfsts", "OverrideDeviceLicense", SessionTokenFactory.nsLFSts);
                xmlWriter.WriteString(parameters.OverrideDeviceLicense ? "1" : "0");
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement(); //ObnevioContext

                // Each dictionary key becomes an element name, so a key must be a valid XML name
                // or the writer throws. This block is a sibling of ObnevioContext, not a child of
                // it.
                if (parameters.IdentityProviderParameters != null)
                {
                    xmlWriter.WriteStartElement("lfsts", "IdentityProviderParameters", SessionTokenFactory.nsLFSts);
                    foreach (var kvp in parameters.IdentityProviderParameters)
                    {
                        xmlWriter.WriteStartElement("lfsts", kvp.Key, SessionTokenFactory.nsLFSts);
                        xmlWriter.WriteString(kvp.Value);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                }

                xmlWriter.WriteEndElement(); //RequestSecurityToken
            }

            // The returned text is what Login and Login2 inspect with ContainsNode and post as
            // XMLBody.
            return sb.ToString();
        }
    }

    /// <summary>
    /// This class facilitates the interaction between the Management Client library
    /// and the LicenseManagerService web service
    /// </summary>
    public class SessionToken
    {
        /// <summary>
        /// Service session token; the constructor sets a new empty instance, so it is non-null
        /// until something assigns null to it.
        /// </summary>
        private LicenseManagerService.SessionToken m_Token;
        /// <summary>
        /// Assertion XML; null until a caller sets it.
        /// </summary>
        private String m_serializedToken;

        public SessionToken()
        {
            Token = new LicenseManagerService.SessionToken();
        }
        public LicenseManagerService.SessionToken Token
        {
            get
            {
                return m_Token;
            }
            // The setter is internal, so code outside this assembly can read the service token but
            // not replace it.
            internal set
            {
                m_Token = value;
            }
        }

        /// <summary>
        /// Gets the ApiVersion the token was issued to
        /// </summary>
        public Version ApiVersion
        {
            get
            {
                // Falls back to 1.0 when there is no service token or its version string is empty;
                // otherwise the string is parsed, e.g. "2.1" gives major 2, minor 1. A string
                // Version cannot parse throws on every read.
                if (m_Token == null || string.IsNullOrEmpty(m_Token.ApiVersion))
                {
                    return new Version("1.0");
                }
                else
                {
                    return new Version(m_Token.ApiVersion);
                }
            }
        }
        /// <summary>
        /// The SAML2.0 assertion XML.
        /// </summary>
        public String SerializedToken
        {
            // Plain storage with a public setter; Renew and RenewAssertion put an assertion here
            // before renewing it.
            get { return m_serializedToken; }
            set { m_serializedToken = value; }
        }
    }

    partial class SspiHelper
    {
        const int SEC_E_OK = 0;
        const int SEC_I_CONTINUE_NEEDED = 590610;
        const int SEC_I_COMPLETE_NEEDED = 590611;
        const int SEC_I_COMPLETE_AND_CONTINUE = 590612;
        /// <summary>
        /// Credential-use flag for outbound, client-side credentials, passed to
        /// AcquireCredentialsHandle.
        /// </summary>
        const int SECPKG_CRED_OUTBOUND = 0x00000002;
        const int ISC_REQ_CONNECTION = 0x00000800;
        const int SECURITY_NETWORK_DREP = 0;

        /// <summary>
        /// Declarations of the Windows SSPI functions exported by secur32.dll.
        /// </summary>
        [DllImport("secur32.dll", SetLastError = true)]
        static extern int AcquireCredentialsHandle(string pszPrincipal,
            string pszPackage, int fCredentialUse, IntPtr pAuthenticationID,
            IntPtr pAuthData, int pGetKeyFn, IntPtr pvGetkeyArgument,
            ref SECURITY_HANDLE phCredential, ref SECURITY_INTEGER ptsExpiry);

        [DllImport("secur32.dll", SetLastError = true)]
        static extern int FreeCredentialsHandle(ref SECURITY_HANDLE phCphCredential);

        /// <summary>
        /// Overload for a first InitializeSecurityContext call, where the context and input buffer
        /// are raw pointers so IntPtr.Zero can stand for none.
        /// </summary>
        [DllImport("secur32.dll", SetLastError = true)]
        static extern int InitializeSecurityContext(
            ref SECURITY_HANDLE phCredential,          //input handle
            IntPtr phContext,                //NULL on first call, pointer to returned handle for subsequent calls
            string pszTargetName,            //security context target
            uint fContextReq,                           //context requirements
            uint Reserved1,                             //reserved, must be 0
            uint TargetDataRep,                         //data rep, such as network
            IntPtr pInput,            //input buffer
            uint Reserved2,                             //reserved, must be 0
            ref SECURITY_HANDLE phNewContext,                 //new context handle
            ref SecBufferDesc pOutput,                //output buffer, send to client/server
            ref uint pfContextAttr,                     //context attributes present
            ref SECURITY_INTEGER ptsExpiry);            //life span of security context

        /// <summary>
        /// Overload for continuation calls, which pass the partial context and the server's reply
        /// buffer by reference.
        /// </summary>
        [DllImport("secur32.dll", SetLastError = true)]
        static extern int InitializeSecurityContext(
            ref SECURITY_HANDLE phCredential,          //input handle
            ref SECURITY_HANDLE phContext,             //partially formed context from server
            string pszTargetName,                      //security context target
            uint fContextReq,                          //context requirements
            uint Reserved1,                            //reserved, must be 0
            uint TargetDataRep,                        //data rep, such as network
            ref SecBufferDesc pInput,                  //input buffer from server
            uint Reserved2,                            //reserved, must be 0
            ref SECURITY_HANDLE phNewContext,          //new context handle
            ref SecBufferDesc pOutput,                 //output buffer, send to client/server
            ref uint pfContextAttr,                    //context attributes present
            ref SECURITY_INTEGER ptsExpiry);            //life span of security context

        [DllImport("secur32.dll", SetLastError = true)]
        static extern int CompleteAuthToken(
            ref SECURITY_HANDLE phContext,
            ref SecBufferDesc pToken);

        [DllImport("secur32.dll", CharSet = CharSet.Auto)]
        static extern int DeleteSecurityContext(
            ref SECURITY_HANDLE phContext);

        /// <summary>
        /// Builds a service principal name for the HTTP service, e.g. "lmhost" gives "HTTP/lmhost".
        /// </summary>
        static string GetSPN(string serverName)
        {
            return "HTTP/" + serverName;
        }

        /// <summary>
        /// Any exception from the Negotiate attempt, including the message-less one thrown on
        /// failed credential acquisition, leads to one retry with NTLM; an exception from the NTLM
        /// attempt reaches the caller.
        /// </summary>
        public static string SspiLogin(Server server)
        {
            // Simple policy: if we can we want Kerberos auth, something else is probably
            // not working if we try NTLM auth
            try
            {
                return SspiLogin(server, true);
            }
            catch
            {
                return SspiLogin(server, false);
            }
        }

        /// <summary>
        /// Acquires an outbound credentials handle for the current user with the chosen package,
        /// then runs the negotiation with it. A non-OK status throws a plain Exception with no
        /// message, which the one-argument overload uses as the signal to fall back.
        /// </summary>
        public static string SspiLogin(Server server, bool bUseKerberos)
        {
            SECURITY_HANDLE hCreds = new SECURITY_HANDLE();
            SECURITY_INTEGER ts = new SECURITY_INTEGER();
            if (AcquireCredentialsHandle(null, // User name. Use current user
                        bUseKerberos ? "Negotiate" : "NTLM", // or NTLM if all else fails
                        SECPKG_CRED_OUTBOUND,
                        IntPtr.Zero,
                        IntPtr.Zero,
                        0,
                        IntPtr.Zero,
                        ref hCreds,
                        ref ts) != SEC_E_OK)
            {
                throw new Exception();
            }

            // The finally frees the handle whether Negotiate returns or throws; it is entered only
            // after acquisition succeeded, so a failed acquisition never frees an unset handle.
            try
            {
                return Negotiate(server, bUseKerberos, ref hCreds);
            }
            finally
            {
                FreeCredentialsHandle(ref hCreds);
            }
        }
    }


}
