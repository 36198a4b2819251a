/*
 * Passes its file manager and byte buffer straight to the base parser and exposes three private
 * flags as read-only properties.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class Component : ContentStreamParser
    {
        private bool firstCategory;
        private bool lastHandler;
        private bool previousLock;

        internal Component(FileManager keywordsID, byte[] windowAvailable)
                : base(keywordsID, windowAvailable)
        {
        }

        internal bool Detach
        {
            get { return this.firstCategory; }
        }

        internal bool BuildEmulator
        {
            get { return this.lastHandler; }
        }

        internal bool SelectFile
        {
            get { return this.previousLock; }
        }
    }
}
