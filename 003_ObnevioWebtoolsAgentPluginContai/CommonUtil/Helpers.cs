using System.Diagnostics;
using System.Text;

namespace Obnevio.WebtoolsAgent.CommonUtil
{
    public static class Helpers
    {
        /// <summary>
        /// A debugging aid: shows the message in a message box. Calls to it are compiled in only
        /// when the calling project defines SHOW_DEBUG_MESSAGEBOX, so a normal build never blocks.
        /// </summary>
        [Conditional("SHOW_DEBUG_MESSAGEBOX")]
        public static void ShowDebugMessageBox(string message)
        {
            System.Windows.Forms.MessageBox.Show(message, "Debug");
        }

        /// <summary>
        /// Lower-case hex of the bytes, e.g. a public key token; null or empty gives "".
        /// </summary>
        public static string ByteArrayToString(byte[] bytes)
        {
            var sb = new StringBuilder();
            if (bytes != null)
            {
                foreach (var b in bytes)
                {
                    sb.Append(b.ToString("x2"));
                }
            }
            return sb.ToString();
        }
    }
}
