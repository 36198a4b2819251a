/*
 * Holds one PdfDictionary with two lookups keyed by PdfDictionary, one to StubHelper and one to
 * ConnectionLoader, plus a DeviceLoader and an IconDesigner; XmlFileTree reaches it by casting the
 * parser's timerMap and reads DeleteDomain from it.
 */
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer
{
    internal class DatabaseStack
    {
        private PdfDictionary connection;
        private Dictionary<PdfDictionary, StubHelper> stubs;
        private Dictionary<PdfDictionary, ConnectionLoader> loaders;
        private DeviceLoader deviceLoader;
        private IconDesigner iconDesigner;
        /// <summary>
        /// Creates both lookups and an IconDesigner up front, while deviceLoader stays null until
        /// ToggleBitmap is assigned.
        /// </summary>
        internal DatabaseStack(PdfDictionary connection)
        {
            this.connection = connection;
            stubs = new Dictionary<PdfDictionary, StubHelper>();
            loaders = new Dictionary<PdfDictionary, ConnectionLoader>();
            iconDesigner = new IconDesigner();
        }
        internal PdfDictionary DeleteDomain
        {
            get 
            {
                return connection;
            }
            set 
            { 
                connection = value;
            }
        }
        /// <summary>
        /// Hands out the live dictionary rather than a copy, so entries added through this property
        /// are seen by every holder of this stack.
        /// </summary>
        internal Dictionary<PdfDictionary, StubHelper> DeployEditor
        {
            get
            {
                return stubs;
            }
        }
        internal Dictionary<PdfDictionary, ConnectionLoader> LoadOutline
        {
            get
            {
                return loaders;
            }
        }
        internal DeviceLoader ToggleBitmap
        {
            get
            {
                return deviceLoader;
            }
            set
            {
                deviceLoader = value;
            }
        }
        internal IconDesigner IncreaseXmlFile
        {
            get
            {
                return iconDesigner;
            }
            set
            {
                iconDesigner = value;
            }
        }
    }
}
