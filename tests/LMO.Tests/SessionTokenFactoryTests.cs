using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Obnevio.LicenseManager.LMO;
using Xunit;

public class SessionTokenFactoryTests
{
    const string Assertion = "<Assertion ID=\"_a1\" Version=\"2.0\" xmlns=\"urn:oasis:names:tc:SAML:2.0:assertion\">"
        + "<Issuer Format=\"urn:obnevio:names:tc:SAML:2.0:nameid-format:GarmevioLicenseServerAndRealm\">lic01;r1</Issuer></Assertion>";

    static readonly int Port = FreePort();
    static readonly LicenseServer Stub = new LicenseServer(Port);

    static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static Database NewDatabase()
    {
        return new Database { Server = new Server { Name = "localhost", Port = Port }, RealmName = "r1" };
    }

    // Each form of a login must reach the server, throw its refusal and leave the session unset.
    static void AssertRefused(Database database, string expected, params Action[] logins)
    {
        foreach (Action login in logins)
        {
            LMOException ex = Assert.Throws<LMOException>(login);
            Assert.Equal(LicenseServer.NoLicense, ex.ErrorCode);
            Assert.Equal(expected, ex.Message);
            Assert.Null(database.SessionToken);
        }
    }

    static XmlNamespaceManager Namespaces(XmlDocument doc)
    {
        var nsmgr = new XmlNamespaceManager(doc.NameTable);
        nsmgr.AddNamespace("wst", SessionTokenFactory.nsWSTrust);
        nsmgr.AddNamespace("lfsts", SessionTokenFactory.nsLFSts);
        return nsmgr;
    }

    [Fact]
    public void GenerateRstStringWritesOnlyTheGivenContext()
    {
        var parameters = new SessionTokenParameters { Username = "bob", Password = "pw", MfaCode = "", NeedMacAddress = false,
            IdentityProviderParameters = new Dictionary<string, string> { ["Repository"] = "repo" } };
        var doc = new XmlDocument();
        doc.LoadXml(SessionTokenFactory.GenerateRstString(NewDatabase(), parameters));
        var ns = Namespaces(doc);
        Assert.Equal("r1", doc.SelectSingleNode("/wst:RequestSecurityToken/lfsts:ObnevioContext/lfsts:RealmName", ns).InnerText);
        Assert.Equal("bob", doc.SelectSingleNode("//lfsts:ObnevioContext/lfsts:Username", ns).InnerText);
        Assert.Equal("0", doc.SelectSingleNode("//lfsts:ObnevioContext/lfsts:OverrideDeviceLicense", ns).InnerText);
        Assert.Null(doc.SelectSingleNode("//lfsts:MfaCode | //lfsts:MACAddress | //lfsts:RenewalInactivityTimeout | //wst:Renewing", ns));
        Assert.Equal("repo", doc.SelectSingleNode("/wst:RequestSecurityToken/lfsts:IdentityProviderParameters/lfsts:Repository", ns).InnerText);

        // The host IDs are filled in only when the caller gave none.
        var device = new SessionTokenParameters { OverrideDeviceLicense = true, MakeTokenRenewable = true, RenewalInactivityTimeout = 30 };
        doc.LoadXml(SessionTokenFactory.GenerateRstString(NewDatabase(), device));
        Assert.Matches(new Regex("^[0-9a-f,-]*$"), device.MACAddress);
        Assert.Equal("1", doc.SelectSingleNode("//lfsts:OverrideDeviceLicense", ns).InnerText);
        Assert.Equal("30", doc.SelectSingleNode("//lfsts:RenewalInactivityTimeout", ns).InnerText);
        Assert.Equal("true", doc.SelectSingleNode("//wst:Renewing/@Allow", ns).Value);
        var given = new SessionTokenParameters { MACAddress = "00-11-22-33-44-55" };
        doc.LoadXml(SessionTokenFactory.GenerateRstString(NewDatabase(), given));
        Assert.Equal("00-11-22-33-44-55", doc.SelectSingleNode("//lfsts:MACAddress", ns).InnerText);
    }

    [Fact]
    public void OrganizationUserLoginIsRefused()
    {
        Database db = NewDatabase();
        AssertRefused(db, "Realm 'r1' grants no licence to user 'bob' of organization 'acme'.",
            () => SessionTokenFactory.LoginObnevio(db, "acme", "bob", "pw", "123456"),
            () => SessionTokenFactory.LoginObnevio2(db, "acme", "bob", "pw", null));
    }

    [Fact]
    public void RepositoryLoginIsRefused()
    {
        Database db = NewDatabase();
        AssertRefused(db, "Realm 'r1' grants no licence to user 'bob' from 'repoidp'.",
            () => SessionTokenFactory.LoginRepository(db, "repoidp", "repo", "bob", "pw"),
            () => SessionTokenFactory.LoginRepository2(db, "repoidp", "repo", "bob", "pw"));
    }

    [Fact]
    public void LdapLoginIsRefused()
    {
        Database db = NewDatabase();
        AssertRefused(db, "Realm 'r1' grants no licence to user 'bob' from 'ldap'.",
            () => SessionTokenFactory.LoginLDAP(db, "ldap", "bob", "pw"),
            () => SessionTokenFactory.LoginLDAP2(db, "ldap", "bob", "pw"));
    }

    [Fact]
    public void FederatedLoginWithParametersForwardsTheSourceAndIsRefused()
    {
        Database db = NewDatabase();
        var parameters = new SessionTokenParameters { FederationSamlResponse = "PHNhbWxwOlJlc3BvbnNlLz4=", SourceIP = "10.1.2.3" };
        AssertRefused(db, "Realm 'r1' grants no licence to a federated user (forwarded for 10.1.2.3).",
            () => SessionTokenFactory.Login(db, parameters),
            () => SessionTokenFactory.Login2(db, parameters));
    }

    [Fact]
    public void SamlAssertionLoginIsRefused()
    {
        Database db = NewDatabase();
        WebException ex = Assert.Throws<WebException>(() => SessionTokenFactory.LoginSamlAssertion(db, Assertion));
        Assert.Equal(HttpStatusCode.Forbidden, ((HttpWebResponse)ex.Response).StatusCode);
        Assert.Null(db.SessionToken);
    }

    [Fact]
    public void WindowsAndDeviceLoginsFailWithoutSspi()
    {
        // Without secur32 (Linux) the sign-on fails before the server is asked.
        Database db = NewDatabase();
        foreach (Action login in new Action[] { () => SessionTokenFactory.LoginWindows(db), () => SessionTokenFactory.LoginDevice2(db) })
        {
            LMOException ex = Assert.Throws<LMOException>(login);
            Assert.IsType<DllNotFoundException>(ex.InnerException);
            Assert.Null(db.SessionToken);
        }
    }

    [Fact]
    public void RenewIsRefusedAndKeepsTheSession()
    {
        Database db = NewDatabase();
        var old = new SessionToken { SerializedToken = Assertion };
        db.SessionToken = old;
        LMOException ex = Assert.Throws<LMOException>(() => SessionTokenFactory.RenewAssertion(db, Assertion));
        Assert.Equal(LicenseServer.UnknownToken, ex.ErrorCode);
        Assert.Equal("Token '_a1' was not issued by this server.", ex.Message);
        Assert.Same(old, db.SessionToken);
    }

    [Fact]
    public void CancelSendsTheIssuerRealmAndIsRefused()
    {
        LMOException ex = Assert.Throws<LMOException>(() => SessionTokenFactory.CancelToken(NewDatabase().Server, Assertion));
        Assert.Equal(LicenseServer.UnknownToken, ex.ErrorCode);
        Assert.Equal("Token '_a1' of realm 'r1' was not issued by this server.", ex.Message);
    }

    [Fact]
    public void TokenExchangesAreRefused()
    {
        Server server = NewDatabase().Server;
        Assert.Equal(LicenseServer.UnknownToken, Assert.Throws<LMOException>(() => SessionTokenFactory.GetSessionToken(server, Assertion)).ErrorCode);
        Assert.Equal(LicenseServer.UnknownToken, Assert.Throws<LMOException>(() => SessionTokenFactory.GetSecurityToken(server, "st1")).ErrorCode);
        Assert.Equal(LicenseServer.NoLicense, Assert.Throws<LMOException>(
            () => SessionTokenFactory.GetEncodedTokenSigningKey(server, "r1", TokenSigningMode.Default)).ErrorCode);
    }

    class Reply : WebResponse
    {
        readonly string body;
        public Reply(string body) { this.body = body; }
        public override Stream GetResponseStream() { return new MemoryStream(Encoding.UTF8.GetBytes(body)); }
    }

    [Fact]
    public void RepliesAreParsed()
    {
        // An RSTR collection yields its assertion, which Renew then sends on.
        Database db = NewDatabase();
        string rstr = "<?xml version=\"1.0\" encoding=\"utf-16\"?><t:RequestSecurityTokenResponseCollection xmlns:t=\"" + SessionTokenFactory.nsWSTrust
            + "\"><t:RequestSecurityTokenResponse><t:RequestedSecurityToken>" + Assertion
            + "</t:RequestedSecurityToken></t:RequestSecurityTokenResponse></t:RequestSecurityTokenResponseCollection>";
        Assert.Equal("Token '_a1' was not issued by this server.", Assert.Throws<LMOException>(() => SessionTokenFactory.Renew(db, rstr)).Message);
        Assert.Equal("Invalid server response.", Assert.Throws<LMOException>(() => SessionTokenFactory.Renew(db, "<t:Other xmlns:t=\"" + SessionTokenFactory.nsWSTrust + "\"/>")).Message);

        // An error reply gives its code, message and data; any other reply keeps the transport's message.
        var expired = (LMOException)Utils.ConvertLMException(new WebException("403", null, WebExceptionStatus.ProtocolError,
            new Reply("{\"ErrorCode\":1001,\"Message\":\"Password expired.\",\"Data\":{\"PasswordExpiredToken\":\"t1\"}}")));
        Assert.Equal((int)LMServerException.ErrorCode.PasswordExpired, expired.ErrorCode);
        Assert.Equal("Password expired.", expired.Message);
        Assert.Equal("t1", expired.Data["PasswordExpiredToken"]);
        var other = (LMOException)Utils.ConvertLMException(new WebException("502", null, WebExceptionStatus.ProtocolError, new Reply("<html/>")));
        Assert.Equal(0, other.ErrorCode);
        Assert.Equal("502", other.Message);
    }
}
