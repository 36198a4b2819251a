/*
 * Holds one fixed-size layout entry of eight byte values and exposes each through a read-only
 * property. One property, ToggleBitmap, derives its value from three of the stored bytes.
 * PageCollection builds a static table of these entries and picks one per render, either by the
 * selected mode or by how many values must fit.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Immutable after construction: all fields are set once in the constructor and only read
    /// through properties.
    /// </summary>
    internal class DeploymentScope
    {
        private byte keywordsID;
        private byte windowAvailable;
        private byte firstCategory;
        private byte lastHandler;
        private byte previousLock;
        private byte uriSet;
        private byte urlCollection;
        private byte urlLength;

        public DeploymentScope(byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler, byte previousLock, byte uriSet, byte urlCollection, byte urlLength)
        {
            this.keywordsID = windowAvailable;
            this.windowAvailable = keywordsID;
            this.firstCategory = firstCategory;
            this.lastHandler = lastHandler;
            this.previousLock = previousLock;
            this.uriSet = uriSet;
            this.urlCollection = urlCollection;
            this.urlLength = urlLength;
        }

        public byte DeployEditor
        {
            get
            {
                return this.keywordsID;
            }
        }

        public byte LoadOutline
        {
            get
            {
                return this.windowAvailable;
            }
        }

        /// <summary>
        /// Derived capacity value from the first three stored bytes, computed in unsigned 32-bit
        /// arithmetic and truncated to its low 8 bits.
        /// </summary>
        public byte ToggleBitmap
        {
            get
            {
                // Example: 4 * 5 - 3 = 17. A product of 400 keeps its low byte, 144. If
                // firstCategory exceeds the product, the uint subtraction wraps, so 6 - 10 yields
                // 252.
                return (byte) ((uint) this.keywordsID * (uint) this.windowAvailable - (uint) this.firstCategory);
            }
        }

        public byte IncreaseXmlFile
        {
            get
            {
                return this.firstCategory;
            }
        }

        public byte OpenNetwork
        {
            get
            {
                return this.lastHandler;
            }
        }

        public byte ListActivity
        {
            get
            {
                return this.previousLock;
            }
        }

        public byte AttachView
        {
            get
            {
                return this.uriSet;
            }
        }

        public byte ExitProject
        {
            get
            {
                return this.urlCollection;
            }
        }

        public byte CheckBookmark
        {
            get
            {
                return this.urlLength;
            }
        }
    }
}
