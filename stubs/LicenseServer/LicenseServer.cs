// Stand-in for the licence server (its lflicmgr/ HTTP service) that the LMO client library logs in to.
// It reads every request the client sends and always refuses: it grants no licence, token or key.
// Refusals are JSON error replies {ErrorCode, Message, Data} with an HTTP error status.
// Usage: LicenseServer.exe [port]   (listens on http://localhost:<port>/lflicmgr/, default port 8631)
using System;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Xml;

public class LicenseServer
{
    public const int InvalidRequest = 1, NoLicense = 2, UnknownToken = 3;
    const string nsWSTrust = "http://docs.oasis-open.org/ws-sx/ws-trust/200512";
    const string nsLFSts = "http://obnevio.com/namespaces/sts";
    const string nsSaml = "urn:oasis:names:tc:SAML:2.0:assertion";

    [DataContract]
    class IssueTokenArgs
    {
        [DataMember] public string NegoToken;
        [DataMember] public string XMLBody;
    }

    [DataContract]
    class GetTokenSigningKeyExArgs
    {
        [DataMember] public int Mode;
        [DataMember] public string RealmName;
    }

    [DataContract]
    class ServerError
    {
        [DataMember] public int ErrorCode;
        [DataMember] public string Message;
    }

    class Refusal : Exception
    {
        public readonly int Status, Code;
        public Refusal(int status, int code, string message) : base(message) { Status = status; Code = code; }
    }

    readonly HttpListener listener = new HttpListener();

    public LicenseServer(int port)
    {
        listener.Prefixes.Add("http://localhost:" + port + "/lflicmgr/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8631;
        new LicenseServer(port);
        Console.WriteLine("Licence server stand-in on http://localhost:" + port + "/lflicmgr/ (refuses every request)");
        Thread.Sleep(Timeout.Infinite);
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }

            Refusal refusal;
            try { refusal = Handle(context.Request); }
            catch (Refusal r) { refusal = r; }
            catch (Exception e) { refusal = new Refusal(400, InvalidRequest, "Invalid request: " + e.Message); }
            Console.WriteLine(context.Request.Url.AbsolutePath + ": " + refusal.Code + " " + refusal.Message);

            context.Response.StatusCode = refusal.Status;
            context.Response.ContentType = "application/json";
            var stream = new MemoryStream();
            new DataContractJsonSerializer(typeof(ServerError)).WriteObject(stream, new ServerError { ErrorCode = refusal.Code, Message = refusal.Message });
            context.Response.ContentLength64 = stream.Length;
            context.Response.OutputStream.Write(stream.ToArray(), 0, (int)stream.Length);
            context.Response.Close();
        }
    }

    static T Read<T>(HttpListenerRequest request)
    {
        return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(request.InputStream);
    }

    static XmlDocument LoadRst(string xml, string requestType)
    {
        var doc = new XmlDocument();
        doc.LoadXml(xml);
        if (doc.DocumentElement.LocalName != "RequestSecurityToken" || doc.DocumentElement.NamespaceURI != nsWSTrust
            || Text(doc, "//wst:RequestType/text()") != nsWSTrust + "/" + requestType)
        {
            throw new Refusal(400, InvalidRequest, "Invalid request: not a WS-Trust " + requestType + " request.");
        }
        return doc;
    }

    static string Text(XmlDocument doc, string xpath)
    {
        var nsmgr = new XmlNamespaceManager(doc.NameTable);
        nsmgr.AddNamespace("wst", nsWSTrust);
        nsmgr.AddNamespace("lfsts", nsLFSts);
        nsmgr.AddNamespace("saml", nsSaml);
        return doc.SelectSingleNode(xpath, nsmgr)?.Value;
    }

    // This server issued no token, so every token it is shown is unknown to it.
    static Refusal UnknownAssertion(XmlDocument doc)
    {
        string realm = Text(doc, "//lfsts:RealmName/text()");
        return new Refusal(403, UnknownToken, "Token '" + Text(doc, "//saml:Assertion/@ID") + "'"
            + (realm == null ? "" : " of realm '" + realm + "'") + " was not issued by this server.");
    }

    static Refusal Handle(HttpListenerRequest request)
    {
        if (request.HttpMethod != "POST")
        {
            return new Refusal(405, InvalidRequest, "Invalid request: POST expected.");
        }

        XmlDocument doc = new XmlDocument();
        switch (request.Url.AbsolutePath.ToLowerInvariant())
        {
            case "/lflicmgr/sts/issuetoken":
                IssueTokenArgs args = Read<IssueTokenArgs>(request);
                doc = LoadRst(args.XMLBody, "Issue");
                string user = Text(doc, "//lfsts:Username/text()");
                string org = Text(doc, "//lfsts:Organization/text()");
                string idp = Text(doc, "//lfsts:IdentityProvider/text()");
                string who = user != null ? "user '" + user + "'" + (org == null ? "" : " of organization '" + org + "'") + (idp == null ? "" : " from '" + idp + "'")
                    : Text(doc, "//lfsts:FederationSamlResponse/text()") != null ? "a federated user"
                    : args.NegoToken != null ? "the Windows user" : "an unnamed caller";
                string from = request.Headers["X-Forwarded-For"];
                return new Refusal(403, NoLicense, "Realm '" + Text(doc, "//lfsts:RealmName/text()") + "' grants no licence to " + who
                    + (string.IsNullOrEmpty(from) ? "" : " (forwarded for " + from + ")") + ".");
            case "/lflicmgr/sts/renewtoken":
                return UnknownAssertion(LoadRst(Read<string>(request), "Renew"));
            case "/lflicmgr/sts/canceltoken":
                return UnknownAssertion(LoadRst(Read<string>(request), "Cancel"));
            case "/lflicmgr/licensemanager/getsessiontoken":
                doc.LoadXml(Read<string>(request));
                return UnknownAssertion(doc);
            case "/lflicmgr/licensemanager/getsecuritytokenstring":
                return new Refusal(403, UnknownToken, "Session token '" + Read<string>(request) + "' was not issued by this server.");
            case "/lflicmgr/sts/gettokensigningkeyex":
                GetTokenSigningKeyExArgs keyArgs = Read<GetTokenSigningKeyExArgs>(request);
                return new Refusal(403, NoLicense, "Realm '" + keyArgs.RealmName + "' gives out no signing key (mode " + keyArgs.Mode + ").");
            default:
                return new Refusal(404, InvalidRequest, "Invalid request: no such path.");
        }
    }
}
