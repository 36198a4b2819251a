using System;
using System.Windows.Forms;
using PelviRio;

namespace AutoSignExample
{
    /// <summary>
    /// Makes the calls a portal page script makes on the signing control: trust and share the
    /// session, configure the auto-sign certificate, check it, then sign imported documents
    /// automatically. Usage: AutoSignExample.exe url repository user sharingKey documentIds
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string url = args[0], repository = args[1], user = args[2], sharingKey = args[3], ids = args[4];
            Application.EnableVisualStyles();
            var control = new CertificateStoreAccess();
            control.Init(url, repository, user, sharingKey, "en-US");
            control.ConfigureSigningCertificate(repository);
            Console.WriteLine("IsDefaultThumbprintValid: " + control.IsDefaultThumbprintValid(repository));
            control.AutoSignDocumentById(repository, ids);
            Console.WriteLine("AutoSignDocumentById done: " + ids);
        }
    }
}
