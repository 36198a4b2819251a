using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Per-state lookup tables: stubs and loaders are indexed by the connection list, and there is
    /// a current connection and device loader.
    /// </summary>
    internal class DatabaseStack
    {
        private ConnectionList connection;
        private Dictionary<ConnectionList, StubHelper> stubs;
        private Dictionary<ConnectionList, ConnectionLoader> loaders;
        private DeviceLoader deviceLoader;
        private IconDesigner iconDesigner;
        /// <summary>
        /// deviceLoader starts as null until it is set; the other fields are created here.
        /// </summary>
        internal DatabaseStack(ConnectionList connection)
        {
            this.connection = connection;
            stubs = new Dictionary<ConnectionList, StubHelper>();
            loaders = new Dictionary<ConnectionList, ConnectionLoader>();
            iconDesigner = new IconDesigner();
        }
        internal ConnectionList DeleteDomain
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
        /// Returns the live dictionary, so callers add their entries directly to it.
        /// </summary>
        internal Dictionary<ConnectionList, StubHelper> DeployEditor
        {
            get
            {
                return stubs;
            }
        }
        internal Dictionary<ConnectionList, ConnectionLoader> LoadOutline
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
