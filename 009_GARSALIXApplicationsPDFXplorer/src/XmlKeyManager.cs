/*
 * Reads a structured document from a stream and collects three results from one dictionary in it.
 * The first is a flat list of leaf entries, gathered by recursively walking a nested array. The
 * second is a list of converted dictionary entries, and the third is a single string. DeployEditor
 * opens a file and hands it to LoadOutline, which runs PrepareTextFile. PrepareTextFile builds the
 * parsed node and calls OpenNetwork, which recurses through nested arrays and joins each level's
 * name onto its parent's. Callers read the results through the properties once loading returns.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Flat list of leaf entries in the order OpenNetwork reaches them; nested groups add no
    /// element of their own.
    /// </summary>
    internal class MenuItemSite : List<ViewAttribute>
    {
        // Methods
        internal MenuItemSite()
        {
        }
    }

    internal class PartitionInvoker
    {
        // Fields
        private string m_XmlFileName;
        /// <summary>
        /// Filled by OpenNetwork; each entry carries its full joined path name.
        /// </summary>
        private MenuItemSite MenuStrip_InternalOrder;
        private List<AssistantConverter> MenuStrip_List;
        private string MenuStrip_Order;

        // Methods
        protected PartitionInvoker()
        {
            // An empty name marks a stream this object does not own, so neither load path disposes
            // it.
            this.m_XmlFileName = "";
            this.MenuStrip_InternalOrder = new MenuItemSite();
            this.MenuStrip_List = new List<AssistantConverter>();
        }

        public static PartitionInvoker DeployEditor(string filename)
        {
            // The stream goes to LoadOutline with a non-empty path, which makes the load dispose
            // it after parsing.
            System.IO.FileStream outstrm = new System.IO.FileStream(filename, (FileMode)QueueHelper.SearchFile(16897), (FileAccess)QueueHelper.SearchFile(16901), (FileShare)QueueHelper.SearchFile(16905));
            return LoadOutline(filename, outstrm);
        }

        internal static PartitionInvoker LoadOutline(Stream instrm)
        {
            // Passing an empty name leaves the caller's stream open, since disposal happens only
            // for a non-empty name.
            return LoadOutline("", instrm);
        }

        internal static PartitionInvoker LoadOutline(string filename, Stream instrm)
        {
            PartitionInvoker invoker = new PartitionInvoker();
            invoker.ToggleDialog = filename;
            // The finally block runs ToggleBitmap and releases an owned stream even when parsing
            // throws; the exception still reaches the caller.
            try
            {
                invoker.PrepareTextFile(instrm);
            }
            finally
            {
                if (filename != null)
                {
                    invoker.ToggleBitmap();
                }
                if (filename != "")
                {
                    instrm.Dispose();
                }
            }
            return invoker;
        }

        internal void ToggleBitmap()
        {
        }

        private void PrepareTextFile(Stream instrm)
        {
            // The starting position is captured before Assistant consumes the stream, then passed
            // to SaveConnection.
            long position = instrm.Position;
            Assistant node = new Assistant(instrm);
            node.SaveConnection(position);
            node.NavigateAssembly();
            node.SaveConfig();
            node.PublishSolution();
            // Everything below reads only from this dictionary. If the entry is missing or is not
            // a dictionary, the lists stay empty and the string stays null as the constructor left
            // them.
            PdfDictionary style1 = node.JoinEmulator[AspectSettings.previousManager] as PdfDictionary;
            if (style1 != null)
            {
                PdfArray idxNode = style1[AspectSettings.categoryCache] as PdfArray;
                if (idxNode != null)
                {
                    // Starts the recursive walk with an empty prefix, so top-level names are used
                    // unchanged.
                    this.OpenNetwork(idxNode, "", this.MenuStrip_InternalOrder);
                }
                PdfArray _Folders = style1[AspectSettings.rootName] as PdfArray;
                if (_Folders != null)
                {
                    // Elements that are not dictionaries are skipped rather than failing the load.
                    for (int i = QueueHelper.SearchFile(16909); i < _Folders.JoinTextFile; i += QueueHelper.SearchFile(16913))
                    {
                        PdfDictionary style2 = _Folders[i] as PdfDictionary;
                        if (style2 != null)
                        {
                            AssistantConverter item = AssistantConverter.ExitPackage(style2);
                            this.MenuStrip_List.Add(item);
                        }
                    }
                }
                // Falls back to an empty string when the key is absent, so a null result means the
                // outer dictionary was missing.
                this.MenuStrip_Order = style1.BuildEmulator(LineManager.ExtractControl(2346), "");
            }
            if (this.m_XmlFileName != "")
            {
                instrm.Dispose();
            }
        }

        /// <summary>
        /// Walks an array of dictionaries depth first and appends leaves to the supplied list. For
        /// example, a child named B under a parent whose path is A gets A, then the separator
        /// string, then B as its name; deeper levels keep extending the same path.
        /// </summary>
        internal void OpenNetwork(PdfArray XmlPageConfigs, string xmlFile, MenuItemSite MenuStrip_InternalOrder)
        {
            for (int i = QueueHelper.SearchFile(16917); i < XmlPageConfigs.JoinTextFile; i += QueueHelper.SearchFile(16985))
            {
                PdfDictionary style = XmlPageConfigs[i] as PdfDictionary;
                string str = style.BuildEmulator(LineManager.ExtractControl(24365), "");
                if (xmlFile != "")
                {
                    str = xmlFile + LineManager.ExtractControl(26623) + str;
                }
                PdfArray type = style[AspectSettings.filterToken] as PdfArray;
                // Only a child array with more elements than the threshold counts as a group;
                // otherwise the dictionary is treated as a leaf, even if its child array is
                // present but short.
                bool flag = (type != null) && (type.JoinTextFile > QueueHelper.SearchFile(16921));
                if (flag)
                {
                    this.OpenNetwork(type, str, MenuStrip_InternalOrder);
                }
                else
                {
                    ViewAttribute item = new ViewAttribute();
                    item.ToggleBitmap = str;
                    // A value stored as an array becomes a string array, each element converted
                    // with ToString; any other value is read as a single string with an empty
                    // default.
                    PdfArray type2 = style[AspectSettings.propStoreCollection] as PdfArray;
                    if (type2 != null)
                    {
                        item.OpenNetwork = new string[type2.JoinTextFile];
                        for (int j = QueueHelper.SearchFile(16929); j < type2.JoinTextFile; j += QueueHelper.SearchFile(16933))
                        {
                            item.OpenNetwork[j] = type2[j].ToString();
                        }
                    }
                    else
                    {
                        item.IncreaseXmlFile = style.BuildEmulator(AspectSettings.propStoreCollection, "");
                    }
                    // Each of these six reads falls back to its own default when its key is
                    // absent.
                    item.ListActivity = style.Detach(AspectSettings.cancelPosition, QueueHelper.RebuildToolbar(16937));
                    item.AttachView = style.Detach(AspectSettings.currentCancel, QueueHelper.RebuildToolbar(16945));
                    item.ExitProject = style.Detach(AspectSettings.urlCount, QueueHelper.RebuildToolbar(16953));
                    item.CheckBookmark = style.Detach(AspectSettings.previousVersion, QueueHelper.RebuildToolbar(16961));
                    item.ResolvePane = style.Detach(AspectSettings.outputCache, QueueHelper.RebuildToolbar(16969));
                    item.OpenOutline = style.Detach(AspectSettings.categoryEnabled, QueueHelper.RebuildToolbar(16977));
                    // Leaves are appended in traversal order, so a group's leaves appear where the
                    // group stood in its parent.
                    MenuStrip_InternalOrder.Add(item);
                }
            }
        }

        // Properties
        internal string ToggleDialog
        {
            get
            {
                return this.m_XmlFileName;
            }
            set
            {
                this.m_XmlFileName = value;
            }
        }

        /// <summary>
        /// Returns the same list the parser filled, not a copy, so changes made by callers alter
        /// this object's state.
        /// </summary>
        internal MenuItemSite ToggleAssistant
        {
            get
            {
                return this.MenuStrip_InternalOrder;
            }
        }

        internal List<AssistantConverter> BuildFile
        {
            get
            {
                return this.MenuStrip_List;
            }
        }

        internal string DeleteDomain
        {
            get
            {
                return this.MenuStrip_Order;
            }
        }
    }
}
