/*
 * Keeps two pieces of state: an AddinStack whose userDataInstance entry is a ToolboxCollection,
 * and an AddinCollection exposed through DetachView. The parameterless constructor sets up both,
 * and the other constructors run it first and then load content. AllocateQueue turns a string into
 * bytes and wraps them in a ServerLoader. It may pass that loader through EmulatorTree.LoadMenu,
 * then stores the result on the ToolboxCollection. Its getter turns that collection's
 * DetachPartition back into a string.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DatabaseScope
    {
        private AddinStack nextValues;
        private AddinCollection keywordsToken;

        /// <summary>
        /// Later members cast the userDataInstance entry to ToolboxCollection, so this setup must
        /// run first. Both other constructors chain to it.
        /// </summary>
        public DatabaseScope()
        {
            ToolboxCollection
                iteminfo = new ToolboxCollection();

            nextValues = new PathEditor();

            nextValues[ConfigDictionary.optionsPosition] = ConfigDictionary.childReason;

            nextValues[ConfigDictionary.userDataInstance] = iteminfo;

            keywordsToken = new AddinCollection();
        }

        public DatabaseScope(string nextValues) : this()
        {
            AllocateQueue = nextValues;
        }

        /// <summary>
        /// From the given stack, only its userDataInstance entry is carried over, and every other
        /// entry keeps the value set by the parameterless constructor. An absent entry gets a fresh
        /// ToolboxCollection. An AddinCollection entry is replaced by a new ToolboxCollection, and
        /// its CheckOutline text is loaded through AllocateQueue. Any other entry object is reused
        /// as it is.
        /// </summary>
        internal DatabaseScope(AddinStack nextValues)
            : this()
        {
            IconSet
                iteminfo2 = nextValues[ConfigDictionary.userDataInstance];

            if (iteminfo2 == null)
            {
                iteminfo2 = new ToolboxCollection();

                this.nextValues[ConfigDictionary.userDataInstance] = iteminfo2;
            }

            else
            {
                AddinCollection
                    iteminfo = iteminfo2 as AddinCollection;

                if (iteminfo != null)
                {
                    iteminfo2 = new ToolboxCollection();

                    this.nextValues[ConfigDictionary.userDataInstance] = iteminfo2;

                    AllocateQueue = iteminfo.CheckOutline;
                }

                else { this.nextValues[ConfigDictionary.userDataInstance] = iteminfo2; }
            }
        }

        internal AddinStack DisposeTreeNode
        {
            get { return nextValues; }
        }

        internal AddinCollection UncheckView
        {
            get { return keywordsToken; }
            set { keywordsToken = value; }
        }

        public string DetachView
        {
            get { return keywordsToken.CheckOutline; }
            set
            {
                // Empty strings are rejected as well as null, and both throw
                // ArgumentNullException.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(TextFileSerializer.ShowBuilder(2048));
                }

                keywordsToken.CheckOutline = value;
            }
        }

        public string AllocateQueue
        {
            get
            {
                string
                    iteminfo = "";
                ToolboxCollection
                    iteminfo2 = nextValues[ConfigDictionary.userDataInstance] as
                    ToolboxCollection;
                // The getter expects DetachPartition to hold a ServerLoader. Any other value makes
                // the as-cast yield null, and the BuildStub call then throws.
                byte[]
                    iteminfo3 = (iteminfo2.DetachPartition as ServerLoader).BuildStub();
                iteminfo = BitmapSerializer.ShowBuilder(iteminfo3, AspectSettings.DisposeTreeNode(2252), iteminfo3.Length);
                return iteminfo;
            }
            set
            {
                if (value == null) { throw new ArgumentNullException(TextFileSerializer.ShowBuilder(2057), TextFileSerializer.ShowBuilder(2070)); }

                byte[]
                    iteminfo = ControlDesigner.UncheckLine.RemovePartition(value);

                ServerLoader
                    iteminfo2 = new ServerLoader(); iteminfo2.Write(iteminfo, AspectSettings.DisposeTreeNode(2256), iteminfo.Length);

                iteminfo = null;

                ToolboxCollection
                    iteminfo3 = nextValues[ConfigDictionary.userDataInstance] as
                    ToolboxCollection;

                // Only data longer than the configured threshold goes through
                // EmulatorTree.LoadMenu. The lastData entry is set to lastMessage only on that
                // path.
                if (iteminfo2.Length > AspectSettings.DisposeTreeNode(2260))
                {
                    iteminfo2 = EmulatorTree.LoadMenu(iteminfo2);

                    iteminfo3[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;
                }

                iteminfo3.ResolveAction = iteminfo2;
            }
        }
    }
}
