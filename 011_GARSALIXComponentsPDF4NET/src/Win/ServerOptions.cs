/*
 * Declares plain data holders that only store fields, read and written directly by other code.
 * Arrays with initializers start zero-filled at fixed sizes. Every other reference field starts as
 * null, and every number starts at zero.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ServerOptions
    {
        internal bool userDataAvailable;

        internal uint uriDisposed, currentNode, dataHandle;

        internal int categoryEnabled;
    }

    internal class ClientQueue
    {
        internal byte userDataAvailable;

        internal uint uriDisposed, currentNode;

        internal int dataHandle, categoryEnabled;

        internal uint handlerSet, syncObjectDisposed;

        internal bool lastTimer;

        internal int handlerPosition;

        internal bool optionsCount;

        internal ContextInvoker categoryInstance;

        internal bool variableID;
    }

    internal class ProjectSettings
    {
        internal uint userDataAvailable, uriDisposed;

        internal int currentNode, dataHandle;

        internal byte[] categoryEnabled;

        /// <summary>
        /// The three constants are distinct single bits, so when combined with OR each one can be
        /// tested on its own with AND.
        /// </summary>
        internal const int handlerSet = 1;

        internal const int syncObjectDisposed = 2;

        internal const int lastTimer = 4;
    }

    internal class RegistryToken
    {
        internal int userDataAvailable;

        internal TemplateService uriDisposed;

        internal byte currentNode, dataHandle, categoryEnabled;
    }

    /// <summary>
    /// A TemplateService holds an array of RegistryToken, and each token can point back to a
    /// TemplateService, so the two types can form linked structures.
    /// </summary>
    internal class TemplateService
    {
        internal int userDataAvailable;

        internal RegistryToken[] uriDisposed;
    }

    internal class ConnectionToken
    {
        internal int userDataAvailable, uriDisposed, currentNode;

        /// <summary>
        /// Leaves all three fields at zero.
        /// </summary>
        internal ConnectionToken()
        {
        }

        internal ConnectionToken(int userDataAvailable, int uriDisposed, int currentNode)
        {
            this.userDataAvailable = userDataAvailable;
            this.uriDisposed = uriDisposed;
            this.currentNode = currentNode;
        }
    }

    internal class PathSettings
    {
        internal int userDataAvailable;

        internal int uriDisposed;

        internal byte[] currentNode;

        internal int dataHandle, categoryEnabled, handlerSet;

        internal uint syncObjectDisposed;
    }

    internal class StreamDictionary
    {
        internal bool userDataAvailable;

        internal Project uriDisposed;

        internal int currentNode, dataHandle;

        internal bool categoryEnabled;

        internal byte[] handlerSet = new byte[4];
    }

    internal class PartitionEventArgs
    {
        internal bool userDataAvailable;

        internal bool uriDisposed;

        internal int currentNode;

        internal ToolbarStream dataHandle;

        internal uint categoryEnabled, handlerSet;

        internal TemplateService syncObjectDisposed, lastTimer, handlerPosition, optionsCount;

        internal int categoryInstance;

        internal bool lockAvailable;

        /// <summary>
        /// Every instance gets its own 8-byte and 4-byte buffers.
        /// </summary>
        internal byte[] variableID = new byte[8];

        internal byte[] valuesInitialized = new byte[4];
    }
}
