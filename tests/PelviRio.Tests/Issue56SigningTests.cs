using System;
using System.Text;
using Xunit;

namespace PelviRio.Tests
{
    [Collection("PelviRio")]
    public class Issue56SigningTests
    {
        [Fact]
        public void SigningWithAThumbprintNotInTheStoreReportsTheCertificateAsNotFound()
        {
            byte[] manifest = Encoding.UTF8.GetBytes("<DocumentManifest><ElecDoc/></DocumentManifest>");
            var ex = Assert.Throws<NotSupportedException>(() => CertificateSigning.SignManifestByCertThumbprint(new string('0', 40), manifest, null, "", out string oid));
            Assert.Equal(Strings.ERROR_CERTIFICATE_NOT_FOUND, ex.Message);
        }
    }
}
