// Stand-in for the portal's SigningService.ashx, the server the signing client talks to.
// Serves POST <prefix>SigningService.ashx/<method>?repo=<name> with a JSON body and answers {"d": value}.
// It keeps what it is sent (shared sessions, signatures, settings, briefcase signatures, dialog
// outcomes) and answers from that; signatures are checked against the certificate sent with them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;
using System.Xml;

namespace SigningService
{
    public class StoredSignature
    {
        public string Thumbprint;
        public byte[] Signature;
        public string Comment;
        public byte[] Image;
        public bool Valid;
    }

    public class RepositoryState
    {
        public string User;
        public bool Shared;
        public string Language;
        public bool EnforceNSASuiteB;
        public Dictionary<string, string> DialogSettings = new Dictionary<string, string>();
        public Dictionary<string, object> ImportAutoSigning = new Dictionary<string, object> { { "UseDefaultImportSignature", "0" } };
        public Dictionary<int, List<StoredSignature>> Signatures = new Dictionary<int, List<StoredSignature>>();
        public List<string> Events = new List<string>();
    }

    public class SigningServer : IDisposable
    {
        public readonly Dictionary<string, RepositoryState> Repositories = new Dictionary<string, RepositoryState>();
        public readonly Dictionary<string, StoredSignature> Briefcases = new Dictionary<string, StoredSignature>();
        public readonly string Prefix;
        private readonly HttpListener m_listener = new HttpListener();
        private readonly JavaScriptSerializer m_json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        public TextWriter Log = TextWriter.Null;

        public SigningServer(int port)
        {
            Prefix = string.Format("http://localhost:{0}/", port);
            m_listener.Prefixes.Add(Prefix);
            m_listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public RepositoryState Repo(string name)
        {
            lock (Repositories)
            {
                RepositoryState state;
                if (!Repositories.TryGetValue(name ?? "", out state))
                    Repositories[name ?? ""] = state = new RepositoryState();
                return state;
            }
        }

        /// <summary>The manifest of a document version; it lists the stored signatures when asked.</summary>
        public static byte[] Manifest(int id, int version, IEnumerable<StoredSignature> signatures)
        {
            var sb = new StringBuilder("<DocumentManifest><ElecDoc id=\"" + id + "\" version=\"" + version + "\" />");
            foreach (var sig in signatures ?? new StoredSignature[0])
                sb.Append("<Signature thumbprint=\"" + sig.Thumbprint + "\">" + Convert.ToBase64String(sig.Signature) + "</Signature>");
            return Encoding.UTF8.GetBytes(sb.Append("</DocumentManifest>").ToString());
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); } catch (Exception) { return; }
                int status = 200;
                string reply;
                try
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    var args = string.IsNullOrEmpty(body) ? new Dictionary<string, object>() : (Dictionary<string, object>)m_json.DeserializeObject(body);
                    string method = ctx.Request.Url.AbsolutePath.Substring(ctx.Request.Url.AbsolutePath.LastIndexOf('/') + 1);
                    Log.WriteLine(method + " " + body.Length + " bytes");
                    lock (Repositories)
                        reply = m_json.Serialize(new Dictionary<string, object> { { "d", Call(method, ctx.Request.QueryString["repo"], args) } });
                }
                catch (Exception ex)
                {
                    status = 500;
                    reply = m_json.Serialize(new Dictionary<string, object> { { "Message", ex.Message } });
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private static string S(Dictionary<string, object> a, string key) { object v; return a.TryGetValue(key, out v) && v != null ? v.ToString() : null; }
        private static bool B(Dictionary<string, object> a, string key) { object v; return a.TryGetValue(key, out v) && v is bool && (bool)v; }
        private static byte[] Bytes(Dictionary<string, object> a, string key) { return Convert.FromBase64String(S(a, key) ?? ""); }

        private object Call(string method, string repoParam, Dictionary<string, object> a)
        {
            string repoName = S(a, "repository") ?? repoParam ?? "";
            switch (method)
            {
                case "ShareConnectionByKey":
                    var shared = Repo(repoName);
                    shared.Shared = !string.IsNullOrEmpty(S(a, "sharingKey"));
                    shared.User = S(a, "user");
                    return shared.Shared;
                case "CheckSharedConnectionValid":
                    return Repo(repoName).Shared;
                case "SetLanguage":
                    Repo(repoName).Language = S(a, "localeString");
                    return true;
                case "LogoutPelviRio":
                    Repo(repoName).Events.Add("Logout");
                    Repo(repoName).Shared = false;
                    return true;
                case "SignCancelled":
                case "SignAborted":
                    Repo(repoName).Events.Add(method);
                    return true;
                case "GetEnforceNSASuiteBSettings":
                    return new Dictionary<string, object> { { "EnforceNSASuiteB", Repo(repoName).EnforceNSASuiteB } };
            }
            var repo = Repo(repoName);
            if (!repo.Shared && method != "SignBriefcase")
                throw new InvalidOperationException("Invalid connection: the session is not shared.");
            switch (method)
            {
                case "GetSigningDialogSettingsKeys":
                    return repo.DialogSettings;
                case "SetSigningDialogSettingsKeys":
                    repo.DialogSettings["[SETTINGS]SignExistingSignatures"] = B(a, "signExistingSigs") ? "1" : "0";
                    repo.DialogSettings["[SETTINGS]RemoveExistingSignatures"] = B(a, "removeExistingSigs") ? "1" : "0";
                    return true;
                case "GetImportAutoSigningSettings":
                    return repo.ImportAutoSigning;
                case "SetImportAutoSigningSettings":
                    repo.ImportAutoSigning["SigningCertificateThumbprint"] = S(a, "certThumbprint");
                    repo.ImportAutoSigning["SigningComment"] = S(a, "signingComment");
                    repo.ImportAutoSigning["SigningImage"] = S(a, "signingImagePath");
                    return true;
                case "EnableImportAutoSigning":
                    repo.ImportAutoSigning["UseDefaultImportSignature"] = "1";
                    return true;
                case "GetSignatureThumbprintSet":
                    var ids = ((object[])a["docIDs"]).Select(Convert.ToInt32);
                    return ids.SelectMany(id => Sigs(repo, id)).Select(s => s.Thumbprint).Distinct().ToArray();
                case "GetManifestByIdVersion":
                    return Convert.ToBase64String(Manifest(Convert.ToInt32(a["id"]), Convert.ToInt32(a["version"]), null));
                case "GetManifestByIdVersionWithAllSigs":
                    return Convert.ToBase64String(ManifestWithSigs(repo, a, "curSigThumbprint"));
                case "SignDocManifestByIdVersionEx":
                    return AddDocumentSignature(repo, a, Manifest(Convert.ToInt32(a["id"]), Convert.ToInt32(a["version"]), null));
                case "SignDocManifestByIdVersionWithAllSigsEx":
                    bool counter = Sigs(repo, Convert.ToInt32(a["id"])).Any(s => !string.Equals(s.Thumbprint, S(a, "certThumbPrint"), StringComparison.OrdinalIgnoreCase));
                    bool ok = AddDocumentSignature(repo, a, ManifestWithSigs(repo, a, "certThumbPrint"));
                    return new Dictionary<string, object> { { "Result", ok }, { "Error", !ok }, { "Counter", ok && counter } };
                case "SignBriefcase":
                    var xml = new XmlDocument { PreserveWhitespace = true };
                    xml.LoadXml(Encoding.UTF8.GetString(Bytes(a, "xmlSignature")));
                    var signed = new SignedXml(xml);
                    signed.LoadXml((XmlElement)xml.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
                    Briefcases[S(a, "exportToken")] = new StoredSignature { Signature = Bytes(a, "xmlSignature"), Comment = S(a, "signatureComment"), Image = Bytes(a, "signatureImage"), Valid = signed.CheckSignature() };
                    return Briefcases[S(a, "exportToken")].Valid;
            }
            throw new NotSupportedException("Unknown method " + method);
        }

        private static List<StoredSignature> Sigs(RepositoryState repo, int id)
        {
            List<StoredSignature> list;
            if (!repo.Signatures.TryGetValue(id, out list))
                repo.Signatures[id] = list = new List<StoredSignature>();
            return list;
        }

        private static byte[] ManifestWithSigs(RepositoryState repo, Dictionary<string, object> a, string thumbKey)
        {
            var sigs = Sigs(repo, Convert.ToInt32(a["id"]));
            string own = S(a, thumbKey);
            bool remove = B(a, "removePreviousSigs") || B(a, "removePrevSigs");
            return Manifest(Convert.ToInt32(a["id"]), Convert.ToInt32(a["version"]), sigs.Where(s => !remove || !string.Equals(s.Thumbprint, own, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Checks the signature over manifest + image + UTF-16 comment with the sent certificate
        /// (hash by the signing spec: SHA-256 for ...1.11, SHA-512 for ...1.12/1.13, else SHA-1), then stores it.
        /// </summary>
        private static bool AddDocumentSignature(RepositoryState repo, Dictionary<string, object> a, byte[] manifest)
        {
            var cert = new X509Certificate2(Bytes(a, "publicCertData"));
            byte[] image = Bytes(a, "signatureImage");
            byte[] comment = string.IsNullOrEmpty(S(a, "signatureComment")) ? new byte[0] : Encoding.Unicode.GetBytes(S(a, "signatureComment"));
            byte[] data = manifest.Concat(image).Concat(comment).ToArray();
            string oid = S(a, "oid") ?? "";
            string hashName = oid.EndsWith("1.1.11") ? "SHA256" : (oid.EndsWith("1.1.12") || oid.EndsWith("1.1.13")) ? "SHA512" : "SHA1";
            byte[] hash = ((HashAlgorithm)CryptoConfig.CreateFromName(hashName)).ComputeHash(data);
            var rsa = (RSACryptoServiceProvider)cert.PublicKey.Key;
            bool valid = rsa.VerifyHash(hash, CryptoConfig.MapNameToOID(hashName), Bytes(a, "manifestSigData"));
            if (!valid)
                return false;
            var sigs = Sigs(repo, Convert.ToInt32(a["id"]));
            if (B(a, "removePrevSigs"))
                sigs.RemoveAll(s => string.Equals(s.Thumbprint, cert.Thumbprint, StringComparison.OrdinalIgnoreCase));
            sigs.Add(new StoredSignature { Thumbprint = cert.Thumbprint.ToUpperInvariant(), Signature = Bytes(a, "manifestSigData"), Comment = S(a, "signatureComment"), Image = image, Valid = true });
            return true;
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }

    public static class Program
    {
        /// <summary>Usage: SigningService.exe [port] (default 8765). Runs until Enter or end of input.</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            using (var server = new SigningServer(port) { Log = Console.Out })
            {
                Console.WriteLine("SigningService stand-in listening on " + server.Prefix);
                if (Console.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
