using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The byte buffer that the LZW coder XmlFileCollection writes its codes into (AssistantHelper.ListActivity,
    /// WindowList in XmlUtilities.cs): keywordsID holds the bytes, windowAvailable is its size, firstCategory the next
    /// write position, lastHandler the count of bytes ready; ToggleAssistant writes those bytes to the stream.
    /// </summary>
    internal class LzwOutputBuffer
    {
        internal byte[] keywordsID;
        internal int windowAvailable;
        internal int firstCategory;
        internal int lastHandler;
        readonly Stream output;

        internal LzwOutputBuffer(Stream output)
        {
            this.output = output;
            this.windowAvailable = 8192;
            this.keywordsID = new byte[this.windowAvailable];
        }

        /// <summary>Writes the lastHandler bytes held at the start of the buffer to the stream.</summary>
        internal void ToggleAssistant()
        {
            if (this.lastHandler > 0)
                this.output.Write(this.keywordsID, 0, this.lastHandler);
            this.lastHandler = 0;
        }
    }
}
