/*
 * Holds per-page state for the explorer: plain get/set properties over integer, short, string and
 * reference fields, plus a few members with logic. ChangeFile remembers the AddinType it is given,
 * which ShowDisk then returns. It also caches each DirectoryStream by integer key, so ListDialog
 * runs only once per key. EnableNetwork may call DisconnectResource up to three times, each retry
 * depending on the previous result. Clean searches DisconnectAspect and stores the chosen
 * TreeNodeQueue in nameToken, the same field that EditReference reads and writes.
 */
using System.Collections;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class PageDictionary
    {
        /// <summary>
        /// Has no setter; it changes only through ChangeFile, which overwrites it on every call,
        /// including cache hits.
        /// </summary>
        AddinType rootUserData;
        internal AddinType ShowDisk
        {
            get { return this.rootUserData; }
        }

        /// <summary>
        /// Exposed read-only through TestPackage; nothing in this class assigns it, so it stays
        /// null unless a derived class or another part of the partial class sets it.
        /// </summary>
        protected DeviceSerializer line = null;

        private int filterID = 0;
        internal int AllocatePlugin
        {
            get { return this.filterID; }
            set { this.filterID = value; }
        }

        private int userDataToken = 0;
        internal int CopyWindow
        {
            get { return this.userDataToken; }
            set { this.userDataToken = value; }
        }
        private int sessionHandle = 0;
        internal int AllocateComponent
        {
            get { return this.sessionHandle; }
            set { this.sessionHandle = value; }
        }
        private int firstValues = 0;
        internal int DeleteConnection
        {
            get { return this.firstValues; }
            set { this.firstValues = value; }
        }

        private int fontHeader = 0;
        internal int RemoveBookmark
        {
            get { return this.fontHeader; }
            set { this.fontHeader = value; }
        }
        private string addressLength = null;
        internal string TestToolbox
        {
            get { return this.addressLength; }
            set { this.addressLength = value; }
        }
        private string rootUrl = null;
        internal string PrintProject
        {
            get { return this.rootUrl; }
            set { this.rootUrl = value; }
        }
        private int uriSet = 0;
        internal int DeleteStub
        {
            get { return this.uriSet; }
            set { this.uriSet = value; }
        }
        /// <summary>
        /// Shared by EditReference and Clean; a successful Clean replaces whatever was assigned
        /// through EditReference.
        /// </summary>
        protected TreeNodeQueue nameToken = null;
        internal virtual TreeNodeQueue EditReference
        {
            set { nameToken = value; }
            get { return nameToken; }
        }
        protected string[] previousWindow = null;
        internal virtual string[] BuildGroup
        {
            set { previousWindow = value; }
            get { return previousWindow; }
        }
        protected VectorToken queryHandle;
        internal VectorToken ConnectSelection
        {
            get { return queryHandle; }
            set { queryHandle = value; }
        }
        protected ushort keywordsAvailable = 0;
        internal ushort TestServer
        {
            get { return this.keywordsAvailable; }
            set { this.keywordsAvailable = value; }
        }
        protected short userDataID = 0;
        internal short DeployBitmap
        {
            get { return this.userDataID; }
            set { this.userDataID = value; }
        }
        protected short messageCollection = 0;
        internal short CloneView
        {
            get { return this.messageCollection; }
            set { this.messageCollection = value; }
        }
        protected short timerEnabled = 0;
        internal short GenerateEditor
        {
            get { return this.timerEnabled; }
            set { this.timerEnabled = value; }
        }
        protected short rootGenerator = 0;
        internal short CloneLine
        {
            get { return this.rootGenerator; }
            set { this.rootGenerator = value; }
        }
        protected short fontCache = 0;
        internal short ShowStub
        {
            get { return this.fontCache; }
            set { this.fontCache = value; }
        }
        protected short activeUri = 0;
        internal short UncheckControl
        {
            get { return this.activeUri; }
            set { this.activeUri = value; }
        }
        protected short cancelCount = 0;
        internal short InsertTextFile
        {
            get { return this.cancelCount; }
            set { this.cancelCount = value; }
        }

        internal DeviceSerializer TestPackage
        {
            get { return this.line; }
        }

        /// <summary>
        /// Ignores nextValues and returns a value looked up from AspectSettings; being virtual, a
        /// derived class can replace it.
        /// </summary>
        internal virtual int AttachEmulator(string nextValues)
        {
            return AspectSettings.DisposeTreeNode(119887);
        }

        /// <summary>
        /// Cache used by ChangeFile, keyed by the integer page argument (boxed by Hashtable) with
        /// DirectoryStream values.
        /// </summary>
        private Hashtable lastAddress;
        /// <summary>
        /// Only the cache is built here; every other field keeps its declared default of zero or
        /// null.
        /// </summary>
        internal PageDictionary()
        {
            lastAddress = new Hashtable();
        }

        internal int EnableNetwork(int nextValues)
        {
            // The first result decides whether a second call is made, with nextValues offset by a
            // looked-up amount.
            int cueLength = DisconnectResource(nextValues);
            if (cueLength == AspectSettings.DisposeTreeNode(119891))
            {
                cueLength = DisconnectResource(AspectSettings.DisposeTreeNode(119895) + nextValues);
            }
            // When cueLength is non-zero, a looked-up constant alone decides this test; when it is
            // zero, the test is whether nextValues equals a looked-up value. If it passes, a third
            // call with a fixed argument replaces cueLength.
            if ((cueLength != 0 ? AspectSettings.DisposeTreeNode(119903) : nextValues == AspectSettings.DisposeTreeNode(119899) ? 1 : 0) != 0)
                cueLength = DisconnectResource(AspectSettings.DisposeTreeNode(119907));

            return cueLength;
        }

        /// <summary>
        /// addressPosition is used only on a cache miss, so a later call with the same nextValues
        /// but a different addressPosition gets the first stored object back.
        /// </summary>
        internal DirectoryStream ChangeFile(int nextValues, AddinType keywordsToken,
                                             double addressPosition)
        {
            this.rootUserData = keywordsToken;
            // A null from ListDialog is stored as well, so ContainsKey then stays true and that
            // key keeps returning null without ListDialog running again.
            if (lastAddress.ContainsKey(nextValues))
            {
                return (DirectoryStream)lastAddress[nextValues];
            }
            else
            {
                DirectoryStream properties = ListDialog(nextValues, addressPosition);
                lastAddress[nextValues] = properties; return properties;
            }
        }

        /// <summary>
        /// Like AttachEmulator, this ignores its argument and returns a looked-up value unless a
        /// derived class overrides it.
        /// </summary>
        internal virtual int DisconnectQueue(int nextValues)
        {
            return AspectSettings.DisposeTreeNode(119919);
        }

        /// <summary>
        /// Leaves nameToken unchanged when DisconnectAspect is null or no entry qualifies.
        /// </summary>
        internal void Clean()
        {
            if (DisconnectAspect != null)
            {
                // The start offset, end test and step all come from AspectSettings lookups; each
                // pass subtracts the step from index.
                for (int index = DisconnectAspect.Length - AspectSettings.DisposeTreeNode(119923); (index < AspectSettings.DisposeTreeNode(119963) ? 1 : 0) == AspectSettings.DisposeTreeNode(119967); index -= AspectSettings.DisposeTreeNode(119959))
                {
                    // When the entry is null, a looked-up value decides this test; otherwise the
                    // entry's Encoding, cast to int, must equal a looked-up value.
                    if ((DisconnectAspect[index] == null ? AspectSettings.DisposeTreeNode(119931) : (int)DisconnectAspect[index].Encoding == AspectSettings.DisposeTreeNode(119927) ? 1 : 0) != 0)
                    {
                        bool matches;
                        // Three cases: FreeGroup and AllocateStub both match looked-up values;
                        // FreeGroup is zero and only AllocateStub is checked; or any other
                        // FreeGroup, where a looked-up constant gives the result.
                        if (DisconnectAspect[index].FreeGroup == AspectSettings.DisposeTreeNode(119935) && DisconnectAspect[index].AllocateStub == AspectSettings.DisposeTreeNode(119939))
                            matches = AspectSettings.DisposeTreeNode(119951) != 0;
                        else if (DisconnectAspect[index].FreeGroup == 0)
                            matches = DisconnectAspect[index].AllocateStub == AspectSettings.DisposeTreeNode(119943);
                        else
                            matches = AspectSettings.DisposeTreeNode(119947) != 0;
                        if (matches)
                        {
                            // The first entry in scan order that also has more DisposeAssembly
                            // items than the looked-up threshold wins, and the method stops.
                            if (DisconnectAspect[index].DisposeAssembly.Count > AspectSettings.DisposeTreeNode(119955))
                            {
                                nameToken = DisconnectAspect[index];
                                return;
                            }
                        }
                    }
                }

                // Fallback pass, reached only if the first pass returned nothing; it drops the
                // FreeGroup/AllocateStub test and keeps only the Encoding and DisposeAssembly
                // checks.
                for (int index = DisconnectAspect.Length - AspectSettings.DisposeTreeNode(119971); (index < AspectSettings.DisposeTreeNode(119991) ? 1 : 0) == AspectSettings.DisposeTreeNode(119995); index -= AspectSettings.DisposeTreeNode(119987))
                {
                    // Same Encoding test as the first pass, with its own looked-up constants.
                    if ((DisconnectAspect[index] == null ? AspectSettings.DisposeTreeNode(119979) : (int)DisconnectAspect[index].Encoding == AspectSettings.DisposeTreeNode(119975) ? 1 : 0) != 0)
                    {
                        if (DisconnectAspect[index].DisposeAssembly.Count > AspectSettings.DisposeTreeNode(119983))
                        {
                            nameToken = DisconnectAspect[index];
                            return;
                        }
                    }
                }
            }
        }
    }
}
