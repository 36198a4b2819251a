/*
 * Provides only constructors, each forwarding to a MemoryLoader base constructor, with a
 * PdfDictionary, string, Stream, Font or another instance as the source. The three-argument string
 * and Stream forms get their int argument from QueueHelper.SearchFile and chain to the
 * four-argument forms, which add a flag from another SearchFile call and a new ConfigSite.
 */
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class NetworkStream : MemoryLoader
    {
        internal NetworkStream(PdfDictionary keywordsID, bool windowAvailable)
            : base(keywordsID, windowAvailable)
        {
        }

        public NetworkStream(string keywordsID, double windowAvailable, bool firstCategory)
            : this(keywordsID, QueueHelper.SearchFile(0x151EBA), windowAvailable, firstCategory)
        {
        }

        public NetworkStream(string keywordsID, int windowAvailable, double firstCategory, bool lastHandler)
            : base(keywordsID, windowAvailable, firstCategory, lastHandler, QueueHelper.SearchFile(0x151EBE) != 0, new ConfigSite())
        {
        }

        public NetworkStream(Stream keywordsID, double windowAvailable, bool firstCategory)
            : this(keywordsID, QueueHelper.SearchFile(0x151EC2), windowAvailable, firstCategory)
        {
        }

        public NetworkStream(Stream keywordsID, int windowAvailable, double firstCategory, bool lastHandler)
            : base(keywordsID, windowAvailable, firstCategory, lastHandler, QueueHelper.SearchFile(0x151EC6) != 0, new ConfigSite())
        {
        }

        public NetworkStream(NetworkStream keywordsID)
            : base(keywordsID)
        {
        }

        public NetworkStream(NetworkStream keywordsID, double windowAvailable)
            : this(keywordsID)
        {
            // This is set after the base copy constructor has run, so it overrides any value that
            // constructor assigned.
            SaveConnection = windowAvailable;
        }

        /// <summary>
        /// This form passes no int or double; its flag comes from whether SearchFile returns
        /// nonzero.
        /// </summary>
        public NetworkStream(Font keywordsID, bool windowAvailable)
            : base(keywordsID, windowAvailable, QueueHelper.SearchFile(0x151ECA) != 0, new ConfigSite())
        {
        }
    }
}
