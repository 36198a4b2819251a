/*
 * Part of a partial class that holds two static string arrays of short tokens and an empty public
 * constructor.
 */
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class DeploymentFactory
    {
        private static string[] nextValues = { "=", "1", "2", "3", ">", "[", "]", "f", "j", "s", "h", "W", "N", "g", "k", "t", "i", "S", "M", "y", "l" };
        private static string[] keywordsToken = { "q", "Q", "-", ".", ">>", "<<" };
        public DeploymentFactory()
        {
        }
    }
}
