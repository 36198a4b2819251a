using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using SigningService;
using Xunit;

namespace PelviRio.Tests
{
    /// <summary>One test per job of the signing client, each started as Program.Main starts it.</summary>
    [Collection("PelviRio")]
    public class JobTests
    {
        private readonly PelviRioFixture m_fx;
        public JobTests(PelviRioFixture fx) { m_fx = fx; }

        private static RegistryKey ToolKey { get { return Registry.CurrentUser.CreateSubKey(@"Software\Obnevio\WebAccessSigningTool"); } }

        /// <summary>Init for a portal base the user already trusts, as the program's link does.</summary>
        private CertificateStoreAccess Connect(string repo)
        {
            new SafeURLByRegistryClass().AddSafeURL(m_fx.Url(repo));
            var csa = new CertificateStoreAccess();
            Ui.Run(() => csa.Init(m_fx.Url(repo), repo, "alice", "key-" + repo, "en-US"));
            return csa;
        }

        [Fact]
        public void Job1_UntrustedUrlIsConfirmedOnceAndDeclinedUrlAllowsNothing()
        {
            string url = m_fx.Url("trust");
            var csa = new CertificateStoreAccess();
            Ui.Run(() => csa.Init(url, "trust", "alice", "k", "en-US"),
                Ui.On<ConfirmURLDialog>(d =>
                {
                    Assert.Equal(url, Ui.Get<Label>(d, "lblURL").Text);
                    Ui.Click(d, "bttnOK");
                }));
            Assert.Contains(Util.GetBaseURL(url), (string[])ToolKey.GetValue("SafeURLs"));
            Assert.True(m_fx.Server.Repo("trust").Shared);
            // Trusted now: a second start asks nothing.
            Ui.Run(() => new CertificateStoreAccess().Init(url.ToUpperInvariant().Replace("INDEX.ASPX", "index.aspx?x=1"), "trust", "alice", "k", "en-US"));

            string other = m_fx.Url("declined");
            var declined = new CertificateStoreAccess();
            Ui.Run(() => declined.Init(other, "declined", "alice", "k", "en-US"),
                Ui.On<ConfirmURLDialog>(d => Ui.Click(d, "bttnCancel")));
            Assert.False(new SafeURLByRegistryClass().TestSafeURL(other));
            Assert.False(m_fx.Server.Repo("declined").Shared);
            Assert.Throws<NotSupportedException>(() => declined.SignDocumentById("declined", "1", "d"));
        }

        [Fact]
        public void Job2_SessionIsSharedWithTheServerAndARefusalIsShown()
        {
            Connect("share");
            var repo = m_fx.Server.Repo("share");
            Assert.True(repo.Shared);
            Assert.Equal("alice", repo.User);
            Assert.Equal("en-US", repo.Language);
            Assert.True(new LoginServiceProxy().CheckSharedConnectionValid("share"));

            // An empty sharing key is refused by the server: the user is told.
            var texts = new List<string>();
            new SafeURLByRegistryClass().AddSafeURL(m_fx.Url("refused"));
            Ui.Run(() => new CertificateStoreAccess().Init(m_fx.Url("refused"), "refused", "bob", "", "en-US"),
                Ui.MessageBox(DialogResult.OK, texts));
            Assert.Equal(new[] { Strings.ResourceManager.GetString("ERROR_UNABLE_TO_SHARE_CONNECTION") }, texts);

            // A call on a session the server does not know reports the lost session and throws.
            texts.Clear();
            Ui.Run(() => Assert.Throws<Exception>(() => new SigningServiceProxy().GetSigningDialogSettingsKeys("refused")),
                Ui.MessageBox(DialogResult.OK, texts));
            Assert.Equal(string.Format(Strings.ERROR_CHECK_EVENT_LOG, Strings.TIMEOUT_ERROR_MSG), texts.Single());
        }

        [Fact]
        public void Job3_SignsSeveralDocumentsWithTheStoreCertificate()
        {
            var csa = Connect("docs");
            Ui.Run(() => csa.SignDocumentById("docs", "11,12", "Contract"),
                Ui.On<SignDocumentDialog>(d =>
                {
                    Assert.Equal(m_fx.SignerThumbprint, d.SelectedCertificate.Thumbprint, StringComparer.OrdinalIgnoreCase);
                    Ui.Get<TextBox>(d, "tbComment").Text = " approved ";
                    Ui.Click(d, "bttnOK");
                }));
            foreach (int id in new[] { 11, 12 })
            {
                var sig = m_fx.Server.Repo("docs").Signatures[id].Single();
                Assert.True(sig.Valid);
                Assert.Equal(m_fx.SignerThumbprint, sig.Thumbprint);
                Assert.Equal("approved", sig.Comment);
            }
        }

        [Fact]
        public void Job3_CountersignsExistingSignatures()
        {
            var csa = Connect("counter");
            var other = new StoredSignature { Thumbprint = "00112233445566778899AABBCCDDEEFF00112233", Signature = new byte[] { 1, 2, 3 } };
            m_fx.Server.Repo("counter").Signatures[7] = new List<StoredSignature> { other };
            Ui.Run(() => csa.SignDocumentById("counter", "7", "Minutes"),
                Ui.On<SignDocumentDialog>(d =>
                {
                    var box = Ui.Get<CheckBox>(d, "cbCounterSignExisting");
                    Assert.True(box.Enabled);
                    box.Checked = true;
                    Ui.Click(d, "bttnOK");
                }));
            var sigs = m_fx.Server.Repo("counter").Signatures[7];
            Assert.Equal(2, sigs.Count);
            Assert.True(sigs[1].Valid);
            Assert.Equal("1", m_fx.Server.Repo("counter").DialogSettings["[SETTINGS]SignExistingSignatures"]);
        }

        [Fact]
        public void Job4_SignsABriefcaseOrReportsCancelAndAbort()
        {
            var csa = Connect("brief");
            Ui.Run(() => csa.SignBriefcase("brief", "s1", "HASH-1", "token-1"),
                Ui.On<SignBriefcaseDialog>(d => Ui.Click(d, "bttnOK")));
            var stored = m_fx.Server.Briefcases["token-1"];
            Assert.True(stored.Valid);
            Assert.Contains("<BriefcaseDataHash>HASH-1</BriefcaseDataHash>", System.Text.Encoding.UTF8.GetString(stored.Signature));

            var texts = new List<string>();
            Ui.Run(() => csa.SignBriefcase("brief", "s1", "HASH-2", "token-2"),
                Ui.On<SignBriefcaseDialog>(d => Ui.Click(d, "bttnCancel")),
                Ui.MessageBox(DialogResult.Yes, texts));
            Ui.Run(() => csa.SignBriefcase("brief", "s1", "HASH-3", "token-3"),
                Ui.On<SignBriefcaseDialog>(d => Ui.Click(d, "bttnCancel")),
                Ui.MessageBox(DialogResult.No, texts));
            Assert.Equal(new[] { "SignCancelled", "SignAborted" }, m_fx.Server.Repo("brief").Events);
            Assert.False(m_fx.Server.Briefcases.ContainsKey("token-2"));
        }

        [Fact]
        public void Job5_PicksAndInspectsACertificateAndRefusesAnInvalidOne()
        {
            var csa = Connect("pick");
            string shownFingerprint = null;
            Ui.Run(() => csa.SignDocumentById("pick", "5", "Report"),
                Ui.On<SignDocumentDialog>(d => Ui.Click(d, "buttonSigningCertificate")),
                Ui.On<SelectCertificateDialog>(d =>
                {
                    var list = Ui.Get<ListView>(d, "listViewCertificate");
                    Assert.Equal("Untrusted Signer", list.Items[1].Text);
                    list.Items[1].Selected = true;
                    Ui.Click(d, "bttnOK");
                }),
                Ui.On<CertificateInvalidDialog>(d => Ui.Click(d, "bttnCancel")),
                Ui.On<SelectCertificateDialog>(d =>
                {
                    Ui.Get<ListView>(d, "listViewCertificate").Items[0].Selected = true;
                    Ui.Click(d, "bttnViewDetails");
                }),
                Ui.On<CertificateInfoDialog>(d =>
                {
                    shownFingerprint = Ui.Get<TextBox>(d, "tbFingerprint").Text;
                    Ui.Click(d, "bttnClose");
                }),
                Ui.On<SelectCertificateDialog>(d => Ui.Click(d, "bttnOK")),
                Ui.On<SignDocumentDialog>(d =>
                {
                    Assert.Equal("Test Signer", Ui.Get<Label>(d, "lblSignedByValue").Text);
                    Ui.Click(d, "bttnCancel");
                }));
            Assert.Equal(m_fx.SignerThumbprint, shownFingerprint, StringComparer.OrdinalIgnoreCase);
            Assert.DoesNotContain(m_fx.Server.Repo("pick").Signatures.Values, sigs => sigs.Count > 0);
        }

        [Fact]
        public void Job6_SignatureImageIsResizedAndTheChoicesAreRemembered()
        {
            string image = Path.Combine(PelviRioFixture.Home, "wide.png");
            using (var bmp = new Bitmap(400, 100))
                bmp.Save(image, ImageFormat.Png);
            SavedParametersRegistryAccess.SavedImagePath = image;
            var csa = Connect("image");
            Ui.Run(() => csa.SignDocumentById("image", "21", "Plan"),
                Ui.On<SignDocumentDialog>(d =>
                {
                    Ui.Get<TextBox>(d, "tbComment").Text = "with image";
                    Ui.Click(d, "bttnOK");
                }));
            var sig = m_fx.Server.Repo("image").Signatures[21].Single();
            Assert.True(sig.Valid);
            using (var sent = new Bitmap(new MemoryStream(sig.Image)))
            {
                Assert.Equal(new Size(192, 48), sent.Size);
                Assert.Equal(ImageFormat.Png, sent.RawFormat);
            }
            Assert.Equal(m_fx.SignerThumbprint, (string)ToolKey.GetValue("SavedCertificateThumbprint"), StringComparer.OrdinalIgnoreCase);
            Assert.Equal("with image", ToolKey.GetValue("SavedComment"));
            Assert.Equal(image, ToolKey.GetValue("SavedImagePath"));
        }

        [Fact]
        public void Job7_ScriptCallsConfigureCheckAndAutoSign()
        {
            string url = m_fx.Url("auto");
            new SafeURLByRegistryClass().AddSafeURL(url);
            Ui.Run(() => AutoSignExample.Program.Main(new[] { url, "auto", "alice", "k", "31,32" }),
                Ui.On<ConfigureAutoSignCertDialog>(d =>
                {
                    Ui.Get<TextBox>(d, "tbComment").Text = "imported";
                    Ui.Click(d, "bttnOK");
                }),
                Ui.On<ConfirmAutoSigningDialog>(d => Ui.Click(d, "bttnOK")));
            var repo = m_fx.Server.Repo("auto");
            Assert.Equal(m_fx.SignerThumbprint, (string)repo.ImportAutoSigning["SigningCertificateThumbprint"], StringComparer.OrdinalIgnoreCase);
            Assert.Equal("imported", repo.ImportAutoSigning["SigningComment"]);
            Assert.True(repo.Signatures[31].Single().Valid && repo.Signatures[32].Single().Valid);
            Assert.True(Helper.CheckAutoSign.Instance.GetAllowAutoSign("auto", url));

            // Allowed now: the next import is signed without any dialog, with the repository default.
            repo.ImportAutoSigning["UseDefaultImportSignature"] = "1";
            var csa = new CertificateStoreAccess();
            Ui.Run(() => { csa.Init(url, "auto", "alice", "k", "en-US"); csa.AutoSignDocumentById("auto", "33"); });
            Assert.Equal("imported", repo.Signatures[33].Single().Comment);
            Assert.Equal("true", csa.IsDefaultThumbprintValid("auto"));
        }

        [Fact]
        public void Job7_ConfigureDialogShowsEachNameBesideItsCaption()
        {
            using (var d = new ConfigureAutoSignCertDialog("auto", null, "", null))
            {
                Assert.Equal(Ui.Get<Label>(d, "lblSignedByValue").Top, Ui.Get<Label>(d, "lblSignedBy").Top);
                Assert.Equal(Ui.Get<Label>(d, "lblIssuedByValue").Top, Ui.Get<Label>(d, "lblIssuedBy").Top);
            }
        }
    }
}
