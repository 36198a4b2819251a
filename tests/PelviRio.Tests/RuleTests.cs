using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PelviRio.Tests
{
    /// <summary>The rules the jobs rest on: image limits, URL trust, certificate filtering.</summary>
    [Collection("PelviRio")]
    public class RuleTests
    {
        private readonly PelviRioFixture m_fx;
        public RuleTests(PelviRioFixture fx) { m_fx = fx; }

        private static string MakeImage(string name, int width, int height, ImageFormat format, int extraBytes = 0)
        {
            string path = Path.Combine(PelviRioFixture.Home, name);
            using (var bmp = new Bitmap(width, height))
                bmp.Save(path, format);
            using (var f = new FileStream(path, FileMode.Append))
                f.Write(new byte[extraBytes], 0, extraBytes);
            return path;
        }

        [Fact]
        public void ImageResizeLimits()
        {
            Assert.False(Util.NeedsResize(MakeImage("fits.png", 192, 96, ImageFormat.Png), true));
            Assert.True(Util.NeedsResize(MakeImage("wide.png", 193, 96, ImageFormat.Png), true));
            Assert.True(Util.NeedsResize(MakeImage("tall.png", 192, 97, ImageFormat.Png), true));
            Assert.True(Util.NeedsResize(MakeImage("small.tif", 10, 10, ImageFormat.Tiff), true));
            string heavy = MakeImage("heavy.png", 50, 50, ImageFormat.Png, 129 * 1024);
            Assert.True(Util.NeedsResize(heavy, true));
            Assert.Null(Util.NeedsResize(Path.Combine(PelviRioFixture.Home, "missing.png"), true));
            File.WriteAllText(Path.Combine(PelviRioFixture.Home, "text.png"), "not an image");
            Assert.Null(Util.NeedsResize(Path.Combine(PelviRioFixture.Home, "text.png"), true));

            Assert.Equal(new KeyValuePair<int, int>(192, 48), Util.GetResizedWidthHeight(400, 100));
            Assert.Equal(new KeyValuePair<int, int>(48, 96), Util.GetResizedWidthHeight(100, 200));
            Assert.Equal(new KeyValuePair<int, int>(100, 50), Util.GetResizedWidthHeight(100, 50));

            string fits = Path.Combine(PelviRioFixture.Home, "fits.png");
            Assert.Equal(File.ReadAllBytes(fits), Util.GetResizedImage(fits).ToArray());
            using (var converted = new Bitmap(new MemoryStream(Util.GetResizedImage(Path.Combine(PelviRioFixture.Home, "small.tif")).ToArray())))
                Assert.Equal(ImageFormat.Png, converted.RawFormat);
            Assert.True(Util.GetResizedImage(heavy).Length < 128 * 1024);
        }

        [Fact]
        public void UrlTrustIsByNormalisedBaseOnly()
        {
            Assert.Equal("http://host/app", Util.GetBaseURL("HTTP://Host/App/Index.aspx?Doc=1#top"));
            Assert.Equal("http://host/app", Util.GetBaseURL("http://host/app/"));
            var safe = new SafeURLByRegistryClass();
            Assert.True(safe.AddSafeURL("http://rules.example/portal/index.aspx?id=3"));
            Assert.True(safe.TestSafeURL("HTTP://RULES.EXAMPLE/Portal/"));
            Assert.False(safe.TestSafeURL("http://rules.example/portal/sub"));
            Assert.False(safe.TestSafeURL("http://rules.example"));

            Helper.CheckAutoSign.Instance.SetAllowAutoSign("repoA", "http://rules.example/portal/index.aspx");
            Assert.True(Helper.CheckAutoSign.Instance.GetAllowAutoSign("repoA", "http://rules.example/portal"));
            Assert.False(Helper.CheckAutoSign.Instance.GetAllowAutoSign("repoB", "http://rules.example/portal"));
        }

        [Fact]
        public void CertificateFiltering()
        {
            // Only the signer chains to a trusted root and has a private key: it is the default.
            var single = CertificateSigning.GetX509CertificateSingleFromStore();
            Assert.Equal(m_fx.SignerThumbprint, single.Thumbprint, StringComparer.OrdinalIgnoreCase);
            var untrusted = new CertificateInfo(CertificateSigning.GetX509CertificateByThumbprint(
                new System.Security.Cryptography.X509Certificates.X509Certificate2(PelviRioFixture.Home + "/work/untrusted.crt").Thumbprint));
            Assert.True(untrusted.IsCertificatePresent());
            Assert.False(untrusted.IsCertificateValid());
            Assert.True(new CertificateInfo(single).IsCertificateValid());

            // Without a repository nothing is enforced: every certificate with a private key is
            // offered, valid or not; the CA certificate without a key is not.
            var rows = Ui.Get<ListView>(new SelectCertificateDialog(null), "listViewCertificate").Items.Cast<ListViewItem>();
            Assert.Equal(new[] { "Test Signer", "Untrusted Signer" }, rows.Select(r => r.Text));

            // With NSA Suite B enforced by the repository, RSA certificates are not offered.
            new SafeURLByRegistryClass().AddSafeURL(m_fx.Url("suiteb"));
            Ui.Run(() => new CertificateStoreAccess().Init(m_fx.Url("suiteb"), "suiteb", "alice", "k", "en-US"));
            m_fx.Server.Repo("suiteb").EnforceNSASuiteB = true;
            var enforced = new SelectCertificateDialog("suiteb");
            Assert.Empty(Ui.Get<ListView>(enforced, "listViewCertificate").Items);
            Assert.False(Ui.Get<Button>(enforced, "bttnOK").Enabled);

            // Only a document manifest is signed.
            Assert.Throws<NotSupportedException>(() => CertificateSigning.SignManifestByCertThumbprint(single.Thumbprint, Encoding.UTF8.GetBytes("<Other/>"), null, "", out string oid));
        }

        [Fact]
        public void AlgorithmLookupReportsAMissingCertificate()
        {
            string none = new string('0', 40);
            Assert.Equal(Strings.ERROR_CERTIFICATE_NOT_FOUND, Assert.Throws<NotSupportedException>(() => CertificateSigning.GetX509CertificateSigningAlgOidByThumbprint(none)).Message);
            Assert.Equal(Strings.ERROR_CERTIFICATE_NOT_FOUND, Assert.Throws<NotSupportedException>(() => CertificateSigning.GetPrivateKeySigningAlgorithmURIByThumbprint(none)).Message);
        }
    }
}
