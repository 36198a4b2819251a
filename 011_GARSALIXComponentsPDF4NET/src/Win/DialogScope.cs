/*
 * Parses a GSUB table header and then three structures placed at offsets from the table start: a
 * NodeService, an AspectResolver and a DeviceTable. From the AspectResolver it builds one sorted
 * index list for each feature flag turned on in a ContextOptions value. That list gathers the
 * RemovePlugin numbers of every LoadView record whose ExitGroup matches the flag's MenuContext.
 * Each of the eight apply methods walks one of these lists and feeds its input through the
 * matching CloseProcess entries, every step taking the previous step's output. The lists are
 * filled only inside ClearBookmark, so a flag left off means its apply method returns the input
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DialogScope : OtfTable
    {
        #region constructors
        internal DialogScope()
            : base()
        {
            tag = OtfTableTag.Gsub;
            filterInitialized = new List<int>();
            generatorPosition = new List<int>();
            windowAvailable = new List<int>();
            reasonCollection = new List<int>();
            propStoreLength = new List<int>();
            handlerSet = new List<int>();
            windowCache = new List<int>();
            nextGenerator = new List<int>();
        }
        #endregion

        #region properties
        /// <summary>
        /// The five header values are kept in read order. The third, fourth and fifth are byte
        /// offsets from the table start, used by ClearBookmark's seeks.
        /// </summary>
        ushort currentSession;
        ushort valuesDisposed;
        ushort valuesInitialized;
        ushort previousTimer;
        ushort lastSession;
        NodeService activeName;
        AspectResolver cancelSet;
        DeviceTable activeCancel;
        /// <summary>
        /// One index list per option flag. Each is filled by ExitConfig for its MenuContext and
        /// read by exactly one apply method. The constructor creates all of them, so they are empty
        /// rather than null when a flag is off.
        /// </summary>
        List<int> filterInitialized;
        List<int> generatorPosition;
        List<int> windowAvailable;
        List<int> reasonCollection;
        List<int> propStoreLength;
        List<int> handlerSet;
        List<int> windowCache;
        List<int> nextGenerator;
        #endregion

        #region properties
        internal ushort ExtractWindow
        {
            get { return currentSession; }
            set { currentSession = value; }
        }
        internal ushort OrderLine
        {
            get { return valuesDisposed; }
            set { valuesDisposed = value; }
        }
        internal ushort OrderDirectory
        {
            get { return valuesInitialized; }
            set { valuesInitialized = value; }
        }
        internal ushort SearchLine
        {
            get { return previousTimer; }
            set { previousTimer = value; }
        }
        internal ushort SavePackage
        {
            get { return lastSession; }
            set { lastSession = value; }
        }
        internal NodeService SortBuilder
        {
            get { return activeName; }
            set { activeName = value; }
        }
        internal AspectResolver DisablePciture
        {
            get { return cancelSet; }
            set { cancelSet = value; }
        }
        internal DeviceTable ChangeVector
        {
            get { return activeCancel; }
            set { activeCancel = value; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Remembers the table start because every seek below adds a header offset to it. For
        /// example, a start of 5000 and a fourth value of 30 parses the AspectResolver at 5030. The
        /// order matters: the AspectResolver must be parsed before any ExitConfig call, since
        /// ExitConfig reads its LoadView.
        /// </summary>
        internal static DialogScope ClearBookmark(Stream currentSession, uint valuesDisposed, ContextOptions urlDisposed)
        {
            long offset = currentSession.Position;
            DialogScope loc = new DialogScope();
            if (valuesDisposed > 0)
                loc.IsValid = offset + valuesDisposed <= currentSession.Length;
            loc.currentSession = OtfTable.ListMethod(currentSession, ref loc.isValid);  //version
            loc.valuesDisposed = OtfTable.ListMethod(currentSession, ref loc.isValid);  //scriptList
            loc.valuesInitialized = OtfTable.ListMethod(currentSession, ref loc.isValid);  //featureList
            loc.previousTimer = OtfTable.ListMethod(currentSession, ref loc.isValid);  //lookupList
            loc.lastSession = OtfTable.ListMethod(currentSession, ref loc.isValid);  //featureVariations
            long positionScriptList = currentSession.Seek(offset + loc.valuesInitialized, SeekOrigin.Begin);
            loc.activeName = NodeService.ClearBookmark(currentSession, 0);
            long positionFeatureList = currentSession.Seek(offset + loc.previousTimer, SeekOrigin.Begin);
            loc.cancelSet = AspectResolver.ClearBookmark(currentSession, 0, urlDisposed);

            // Each flag set in urlDisposed gathers indices for one MenuContext into its own list,
            // so the lists reflect only the options given at parse time.
            if (urlDisposed.EnableForm)
                loc.ExitConfig(loc.filterInitialized, MenuContext.uriCollection);
            if (urlDisposed.ClearSymbol)
                loc.ExitConfig(loc.generatorPosition, MenuContext.lockInitialized);
            if (urlDisposed.SearchRegistry)
                loc.ExitConfig(loc.windowAvailable, MenuContext.previousData);
            if (urlDisposed.ClearTreeNode)
                loc.ExitConfig(loc.reasonCollection, MenuContext.messageCount);
            if (urlDisposed.RebuildDeployment)
                loc.ExitConfig(loc.propStoreLength, MenuContext.propStoreDisposed);
            if (urlDisposed.Change)
                loc.ExitConfig(loc.handlerSet, MenuContext.syncObjectHeader);
            if (urlDisposed.ExtractContext)
                loc.ExitConfig(loc.windowCache, MenuContext.reasonLength);
            if (urlDisposed.RebuildProcess)
                loc.ExitConfig(loc.nextGenerator, MenuContext.parentCaption);
            // The DeviceTable is parsed last, from the fifth header value. It receives this object
            // with its index lists already filled. Its CloseProcess array is what the collected
            // indices point into.
            long positionLookupList = currentSession.Seek(offset + loc.lastSession, SeekOrigin.Begin);
            loc.activeCancel = DeviceTable.ClearBookmark(currentSession, 0, loc, null);
            return loc;
        }

        /// <summary>
        /// Appends, in LoadView order, every record whose ExitGroup equals valuesDisposed.
        /// Duplicates are kept and nothing already in the caller's list is removed.
        /// </summary>
        internal void ClearRegistry(List<ReferenceFactory> currentSession, MenuContext valuesDisposed)
        {
            for (int i = 0; i < cancelSet.LoadView.Count; i++)
            {
                if (cancelSet.LoadView[i].ExitGroup == valuesDisposed)
                    currentSession.Add(cancelSet.LoadView[i]);
            }
        }

        /// <summary>
        /// Merges the RemovePlugin entries of every matching record, with the HashSet dropping
        /// repeats, then appends them and sorts the whole list. For example, matches listing {5, 2}
        /// and {2, 9} add 2, 5, 9. Entries already in the list are sorted along but not
        /// deduplicated against the new ones.
        /// </summary>
        internal void ExitConfig(List<int> currentSession, MenuContext valuesDisposed)
        {
            HashSet<int> set = new HashSet<int>();
            for (int i = 0; i < cancelSet.LoadView.Count; i++)
            {
                if (cancelSet.LoadView[i].ExitGroup == valuesDisposed)
                {
                    for (int j = 0; j < cancelSet.LoadView[i].AllocatePartition.RemovePlugin.Length; j++)
                        set.Add(cancelSet.LoadView[i].AllocatePartition.RemovePlugin[j]);
                }
            }
            currentSession.AddRange(set);
            currentSession.Sort();
        }

        /// <summary>
        /// Chains the value through the CloseProcess entries named in filterInitialized, in
        /// ascending index order because ExitConfig sorted the list. Lookup 3's output becomes
        /// lookup 5's input. Indices below zero or at or past CloseProcess.Length are skipped.
        /// </summary>
        internal int ShowCommand(int currentSession)
        {
            int i = currentSession;
            for (int k = 0; k < filterInitialized.Count; k++)
            {
                int j = filterInitialized[k];
                if (j < 0 || j >= activeCancel.CloseProcess.Length)
                    continue;
                i = (activeCancel.CloseProcess[j] as ServerService).GenerateCondition(i);
            }
            return i;
        }

        /// <summary>
        /// Same chaining over generatorPosition. The two separate checks skip the same out-of-range
        /// indices as the combined check above.
        /// </summary>
        internal int FormatCondition(int currentSession)
        {
            int i = currentSession;
            for (int k = 0; k < generatorPosition.Count; k++)
            {
                int j = generatorPosition[k];
                if (j < 0)
                    continue;
                if (j >= activeCancel.CloseProcess.Length)
                    continue;
                i = (activeCancel.CloseProcess[j] as ServerService).GenerateCondition(i);
            }
            return i;
        }

        /// <summary>
        /// Same chaining over windowAvailable. For example, the list {1, 4} on a three-entry
        /// CloseProcess applies only entry 1.
        /// </summary>
        internal int EnableMethod(int currentSession)
        {
            int i = currentSession;
            for (int k = 0; k < windowAvailable.Count; k++)
            {
                int j = windowAvailable[k];
                if (j < 0)
                    continue;
                if (j >= activeCancel.CloseProcess.Length)
                    continue;
                i = (activeCancel.CloseProcess[j] as ServerService).GenerateCondition(i);
            }
            return i;
        }

        /// <summary>
        /// Same chaining over reasonCollection; an empty list returns the input unchanged.
        /// </summary>
        internal int SearchWindow(int currentSession)
        {
            int i = currentSession;
            for (int k = 0; k < reasonCollection.Count; k++)
            {
                int j = reasonCollection[k];
                if (j < 0)
                    continue;
                if (j >= activeCancel.CloseProcess.Length)
                    continue;
                i = (activeCancel.CloseProcess[j] as ServerService).GenerateCondition(i);
            }
            return i;
        }

        /// <summary>
        /// Same chaining over propStoreLength.
        /// </summary>
        internal int ReplaceToolbox(int currentSession)
        {
            int i = currentSession;
            for (int k = 0; k < propStoreLength.Count; k++)
            {
                int j = propStoreLength[k];
                if (j < 0)
                    continue;
                if (j >= activeCancel.CloseProcess.Length)
                    continue;
                i = (activeCancel.CloseProcess[j] as ServerService).GenerateCondition(i);
            }
            return i;
        }

        /// <summary>
        /// Same chaining over handlerSet.
        /// </summary>
        internal int ShowAssembly(int currentSession)
        {
            int i = currentSession;
            for (int k = 0; k < handlerSet.Count; k++)
            {
                int j = handlerSet[k];
                if (j < 0 || j >= activeCancel.CloseProcess.Length)
                    continue;
                i = (activeCancel.CloseProcess[j] as ServerService).GenerateCondition(i);
            }
            return i;
        }

        /// <summary>
        /// Array form of the chaining over windowCache: each ConnectMenu call receives the array
        /// returned by the previous one. When no index applies, the caller's own array reference
        /// comes back.
        /// </summary>
        internal ushort[] CloseToolbar(ushort[] currentSession)
        {
            ushort[] glyphIndices = currentSession;
            for (int k = 0; k < windowCache.Count; k++)
            {
                int j = windowCache[k];
                if (j < 0 || j >= activeCancel.CloseProcess.Length)
                    continue;
                glyphIndices = (activeCancel.CloseProcess[j] as ServerService).ConnectMenu(glyphIndices);
            }
            return glyphIndices;
        }

        /// <summary>
        /// Same as CloseToolbar, but driven by nextGenerator.
        /// </summary>
        internal ushort[] FormatTemplate(ushort[] currentSession)
        {
            ushort[] glyph = currentSession;
            for (int k = 0; k < nextGenerator.Count; k++)
            {
                int j = nextGenerator[k];
                if (j < 0 || j >= activeCancel.CloseProcess.Length)
                    continue;
                glyph = (activeCancel.CloseProcess[j] as ServerService).ConnectMenu(glyph);
            }

            return glyph;
        }
        #endregion
    }
}
