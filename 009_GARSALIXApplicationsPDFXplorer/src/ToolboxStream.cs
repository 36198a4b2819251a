/*
 * Parses a block whose header holds five ushort values, three of them offsets measured from the
 * block start. It follows those offsets to read a DeploymentService, then an Emulator, and last a
 * ControlContext. Between the Emulator and the ControlContext, each flag set on the
 * FunctionSerializer fills one id list with the sorted distinct ids of one AddinToken kind taken
 * from the Emulator's FreeToolbox. A family of methods then passes a value or an array through
 * SplitDevice or CopyMenu on the ControlContext entries those ids index. ToggleMemory needs
 * joinDatabase and the lookup methods need changeNode, so an object is only usable after
 * ToggleDirectory returns.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    class ToolboxStream : PcitureCollection
    {
        /// <summary>
        /// The first two header values are only stored and exposed; ToggleDirectory does not use
        /// them for seeking.
        /// </summary>
        private ushort sortProcess;
        private ushort deleteContext;
        /// <summary>
        /// Offset from the block start to the DeploymentService data.
        /// </summary>
        private ushort changeQueue;
        /// <summary>
        /// 偏移量
        /// </summary>
        private ushort loadStore;
        /// <summary>
        /// 偏移量
        /// </summary>
        private ushort copyPane;
        /// <summary>
        /// Sub-structures read from the three offsets; changeNode is read last and supplies the
        /// ExtractNode entries that the id lists index.
        /// </summary>
        private DeploymentService detachBuilder;
        private Emulator joinDatabase;
        private ControlContext changeNode;
        /// <summary>
        /// Id lists, each a sorted set of indexes into changeNode.ExtractNode for one AddinToken
        /// kind; a list stays empty when its flag is off.
        /// </summary>
        private List<int> node;
        private List<int> currentLine;
        private List<int> captionCollection;
        private List<int> nodeCollection;
        private List<int> currentUri;
        private List<int> propStoreInstance;
        private List<int> colorSet;
        private List<int> optionsAvailable;

        /// <summary>
        /// 构造函数
        /// </summary>
        internal ToolboxStream(){ 
            // Sets the inherited containerCache and creates all eight id lists empty, so the
            // lookup methods return their input unchanged until lists are filled.
            containerCache = FileStream.ProcessOutline(1433875);
            node = new List<int>();
            currentLine = new List<int>();
            captionCollection = new List<int>();
            nodeCollection = new List<int>();
            currentUri = new List<int>();
            propStoreInstance = new List<int>();
            colorSet = new List<int>();
            optionsAvailable = new List<int>();
        }

        /// <summary>
        /// 属性：给sortProcess赋值
        /// </summary>
        internal ushort SortProcess
        {
            get { return sortProcess; }
            set { sortProcess = value; }
        }

        /// <summary>
        /// 属性：给deleteContext赋值
        /// </summary>
        internal ushort DeleteContext
        {
            get { return deleteContext; }
            set { deleteContext = value; }
        }

        /// <summary>
        /// 属性：给changeQueue赋值
        /// </summary>
        internal ushort ChangeQueue
        {
            get { return changeQueue; }
            set { changeQueue = value; }
        }

        /// <summary>
        /// 属性：给loadStore赋值
        /// </summary>
        internal ushort LoadStore
        {
            get { return loadStore; }
            set { loadStore = value; }
        }

        /// <summary>
        /// 属性：给copyPane赋值
        /// </summary>
        internal ushort CopyPane
        {
            get { return copyPane; }
            set { copyPane = value; }
        }

        /// <summary>
        /// 属性：给detachBuilder赋值
        /// </summary>
        internal DeploymentService DetachBuilder
        {
            get { return detachBuilder; }
            set { detachBuilder = value; }
        }

        /// <summary>
        /// 属性：给joinDatabase赋值
        /// </summary>
        internal Emulator JoinDatabase
        {
            get { return joinDatabase; }
            set { joinDatabase = value; }
        }

        /// <summary>
        /// 属性：给changeNode赋值
        /// </summary>
        internal ControlContext ChangeNode
        {
            get { return changeNode; }
            set { changeNode = value; }
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        internal static ToolboxStream ToggleDirectory(Stream wrapperSet, uint colorInitialized, FunctionSerializer childCaption)
        {
            ToolboxStream m = new ToolboxStream();
            // Block start; the three header offsets are added to it before each seek.
            long e = wrapperSet.Position;
            if (colorInitialized > (uint)FileStream.ProcessOutline(1433671))
            {
                // Truncation flag, set when the declared size runs past the stream end and checked
                // only above a ProcessOutline threshold.
                m.HideImage = (e + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1433675);
            }
            m.sortProcess = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.deleteContext = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.changeQueue = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.loadStore = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.copyPane = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            // Seeks by block start plus the changeQueue offset, e.g. start 200 and offset 12 give
            // 212, with the origin taken from ProcessOutline, and reads the DeploymentService
            // there.
            long av = wrapperSet.Seek((long)(e + m.changeQueue), (SeekOrigin)FileStream.ProcessOutline(1433679));
            m.detachBuilder = DeploymentService.ToggleDirectory(wrapperSet, FileStream.ProcessOutline(1433683));
            long ay = wrapperSet.Seek((long)(e + m.loadStore), (SeekOrigin)FileStream.ProcessOutline(1433687));
            // The Emulator is read with childCaption and must be in place before the ToggleMemory
            // calls that scan its FreeToolbox.
            m.joinDatabase = Emulator.ToggleDirectory(wrapperSet, FileStream.ProcessOutline(1433691), childCaption);
            // Each flag on childCaption fills one id list with the ids of entries of a fixed
            // AddinToken kind; a cleared flag leaves its list empty.
            if (childCaption.ReplaceFunction)
            {
                m.ToggleMemory(m.node, (AddinToken)FileStream.ProcessOutline(1433695));
            }
            if (childCaption.ResolveControl)
            {
                m.ToggleMemory(m.currentLine, (AddinToken)FileStream.ProcessOutline(1433699));
            }
            if (childCaption.AddPage)
            {
                m.ToggleMemory(m.captionCollection, (AddinToken)FileStream.ProcessOutline(1433703));
            }
            if (childCaption.DisableVector)
            {
                m.ToggleMemory(m.nodeCollection, (AddinToken)FileStream.ProcessOutline(1433707));
            }
            if (childCaption.FindStore)
            {
                m.ToggleMemory(m.colorSet, (AddinToken)FileStream.ProcessOutline(1433711));
            }
            // changeNode is read last and receives this object, whose id lists are already filled
            // at that point.
            long bb = wrapperSet.Seek((long)(e + m.copyPane), (SeekOrigin)FileStream.ProcessOutline(1433715));
            m.changeNode = ControlContext.ToggleDirectory(wrapperSet, FileStream.ProcessOutline(1433719), m, null);

            return m;

        }

        /// <summary>
        /// Appends FreeToolbox entries whose ShowOptions equals categoryToken to the caller's list
        /// in array order, without clearing the list first.
        /// </summary>
        internal void SearchProcess(List<RegistryInvoker> registryToken, AddinToken categoryToken)
        {
            for (int i = FileStream.ProcessOutline(1433723); i < this.joinDatabase.FreeToolbox.Length; i += FileStream.ProcessOutline(1433727))
            {
                if (this.joinDatabase.FreeToolbox[i].ShowOptions == categoryToken)
                {
                    registryToken.Add(this.joinDatabase.FreeToolbox[i]);
                }
            }
        }

        internal void ToggleMemory(List<int> specIds, AddinToken categoryToken)
        {
            // Duplicates are removed only among ids found in this call; ids already in specIds
            // stay and may repeat.
            HashSet<int> set = new HashSet<int>();
            for (int i = FileStream.ProcessOutline(1433731); i < this.joinDatabase.FreeToolbox.Length; i += FileStream.ProcessOutline(1433743))
            {
                if (this.joinDatabase.FreeToolbox[i].ShowOptions == categoryToken)
                {
                    // Collects the ReduceDevice values of a matching entry, each cast to int.
                    for (int j = FileStream.ProcessOutline(1433735); j < this.joinDatabase.FreeToolbox[i].CheckDeployment.ReduceDevice.Length; j += FileStream.ProcessOutline(1433739))
                    {
                        set.Add((int)this.joinDatabase.FreeToolbox[i].CheckDeployment.ReduceDevice[j]);
                    }
                }
            }
            // Appends and then sorts the whole list ascending, e.g. matching entries holding {3,
            // 1} and {1, 2} add 1, 2, 3.
            specIds.AddRange(set);
            specIds.Sort();
        }

        internal int AddCondition(int pid)
        {
            // Threads pid through SplitDevice of the ExtractNode entries named in node, in list
            // order, each output feeding the next; an empty list returns pid unchanged. Example:
            // node [2, 5] yields ExtractNode[5].SplitDevice(ExtractNode[2].SplitDevice(pid)).
            int id = pid;
            int specId;
            for (int i = FileStream.ProcessOutline(1433747); i < this.node.Count; i += FileStream.ProcessOutline(1433759))
            {
                specId = this.node[i];
                // Ids below a ProcessOutline threshold are all accepted or all skipped depending
                // on a second ProcessOutline value; other ids must be below ExtractNode.Length, so
                // out-of-range ids are skipped.
                if (specId < FileStream.ProcessOutline(1433751) ? FileStream.ProcessOutline(1433755) != 0 : specId < this.changeNode.ExtractNode.Length)
                {
                    // The indexed entry must be a SelectionEventArgs, because the result of as is
                    // used directly.
                    SelectionEventArgs refSection = this.changeNode.ExtractNode[specId] as SelectionEventArgs;
                    id = refSection.SplitDevice(id);
                }
            }
            return id;
        }

        internal int ToggleSelection(int pid)
        {
            // Same chaining as AddCondition, over the currentLine ids.
            int id = pid;
            int specId;
            for (int i = FileStream.ProcessOutline(1433763); i < this.currentLine.Count; i += FileStream.ProcessOutline(1433775))
            {
                specId = this.currentLine[i];
                if (specId < FileStream.ProcessOutline(1433767) ? FileStream.ProcessOutline(1433771) != 0 : specId < this.changeNode.ExtractNode.Length)
                {
                    SelectionEventArgs refSection = this.changeNode.ExtractNode[specId] as SelectionEventArgs;
                    id = refSection.SplitDevice(id);
                }
            }
            return id;
        }

        internal int PrintBitmap(int pid)
        {
            // Same chaining as AddCondition, over the captionCollection ids.
            int id = pid;
            int specId;
            for (int i = FileStream.ProcessOutline(1433779); i < this.captionCollection.Count; i += FileStream.ProcessOutline(1433791))
            {
                specId = this.captionCollection[i];
                if (specId < FileStream.ProcessOutline(1433783) ? FileStream.ProcessOutline(1433787) != 0 : specId < this.changeNode.ExtractNode.Length)
                {
                    SelectionEventArgs refSection = this.changeNode.ExtractNode[specId] as SelectionEventArgs;
                    id = refSection.SplitDevice(id);
                }
            }
            return id;
        }

        internal int ShowGroup(int pid)
        {
            // Same chaining as AddCondition, over the nodeCollection ids.
            int id = pid;
            int specId;
            for (int i = FileStream.ProcessOutline(1433795); i < this.nodeCollection.Count; i += FileStream.ProcessOutline(1433807))
            {
                specId = this.nodeCollection[i];
                if (specId < FileStream.ProcessOutline(1433799) ? FileStream.ProcessOutline(1433803) != 0 : specId < this.changeNode.ExtractNode.Length)
                {
                    SelectionEventArgs refSection = this.changeNode.ExtractNode[specId] as SelectionEventArgs;
                    id = refSection.SplitDevice(id);
                }
            }
            return id;
        }

        internal int CloseOptions(int pid)
        {
            // Same chaining as AddCondition, over the currentUri ids.
            int id = pid;
            int specId;
            for (int i = FileStream.ProcessOutline(1433811); i < this.currentUri.Count; i += FileStream.ProcessOutline(1433823))
            {
                specId = this.currentUri[i];
                if (specId < FileStream.ProcessOutline(1433815) ? FileStream.ProcessOutline(1433819) != 0 : specId < this.changeNode.ExtractNode.Length)
                {
                    SelectionEventArgs refSection = this.changeNode.ExtractNode[specId] as SelectionEventArgs;
                    id = refSection.SplitDevice(id);
                }
            }
            return id;
        }

        internal int NavigateAddin(int pid)
        {
            // Same chaining as AddCondition, over the propStoreInstance ids.
            int id = pid;
            int specId;
            for (int i = FileStream.ProcessOutline(1433827); i < this.propStoreInstance.Count; i += FileStream.ProcessOutline(1433839))
            {
                specId = this.propStoreInstance[i];
                if (specId < FileStream.ProcessOutline(1433831) ? FileStream.ProcessOutline(1433835) != 0 : specId < this.changeNode.ExtractNode.Length)
                {
                    SelectionEventArgs refSection = this.changeNode.ExtractNode[specId] as SelectionEventArgs;
                    id = refSection.SplitDevice(id);
                }
            }
            return id;
        }

        internal ushort[] InsertBitmap(ushort[] pictures)
        {
            // Array counterpart: passes the array through CopyMenu for each colorSet id in order;
            // with no ids the caller's own array is returned.
            ushort[] data = pictures;
            int specId;
            for (int i = FileStream.ProcessOutline(1433843); i < this.colorSet.Count; i += FileStream.ProcessOutline(1433855))
            {
                specId = this.colorSet[i];
                if (specId < FileStream.ProcessOutline(1433847) ? FileStream.ProcessOutline(1433851) != 0 : specId < this.changeNode.ExtractNode.Length)
                {
                    SelectionEventArgs refSection = this.changeNode.ExtractNode[specId] as SelectionEventArgs;
                    data = refSection.CopyMenu(data);
                }
            }
            return data;
        }

        internal ushort[] SaveImage(ushort[] pictures)
        {
            // Same array chaining as InsertBitmap, over the optionsAvailable ids.
            ushort[] data = pictures;
            int specId;
            for (int i = FileStream.ProcessOutline(1433859); i < this.optionsAvailable.Count; i += FileStream.ProcessOutline(1433871))
            {
                specId = this.optionsAvailable[i];
                if (specId < FileStream.ProcessOutline(1433863) ? FileStream.ProcessOutline(1433867) != 0 : specId < this.changeNode.ExtractNode.Length)
                {
                    SelectionEventArgs refSection = this.changeNode.ExtractNode[specId] as SelectionEventArgs;
                    data = refSection.CopyMenu(data);
                }
            }
            return data;
        }
    }
}
