/*
 * Builds an ActionCollection from a stream. It first reads a header of ushort fields with
 * AllocateOptions. Some of those fields are offsets from the record's start position: when one
 * exceeds a threshold from QueueHelper.SearchFile, the stream seeks there and CommandInvoker,
 * StubSerializer or AspectSite parses the sub-record. Each seek has to come before its nested
 * parse, because those parsers read from the stream's current position. HideSelection then uses
 * the two parsed CommandInvoker objects to map an int to a short. Every read passes the inherited
 * logToken by reference.
 */
using System.IO;
using BitMiracle.LibJpeg.Classic;
namespace GARSALIX.Applications.PDFXplorer
{
    class ActionCollection : ViewFactory
    {
        #region Init generated values
        /// <summary>
        /// Sets the inherited keywordsCount to a value taken from QueueHelper.SearchFile.
        /// </summary>
        internal ActionCollection()
            : base()
        {
            keywordsCount = QueueHelper.SearchFile(1661958);
        }
        #endregion

        internal const int filterMap = 0x00000002;
        internal const int childId = 0x00000004;
        internal const int activeLock = 0x00000008;
        internal const int addressToken = 0x00000010;
        internal const int propStoreSet = 0x00000020;
        internal const int addressList = 0x00000040;
        /// <summary>
        /// Combines three of the flags above into one mask: 0x10 | 0x20 | 0x40 = 0x70.
        /// </summary>
        internal const int childUrl = addressToken | propStoreSet | addressList;

        internal ushort PublishToolbox { get { return keywordsID; } set { keywordsID = value; } }

        internal ushort DeployToolbox { get { return windowAvailable; } set { windowAvailable = value; } }

        internal CommandInvoker HideFunction { get { return lastPath; } set { lastPath = value; } }

        internal StubSerializer ToggleToolbar { get { return nextVersion; } set { nextVersion = value; } }

        internal ushort FindRegistry { get { return rootFilter; } set { rootFilter = value; } }

        internal CommandInvoker QuoteMethod { get { return lastKeywords; } set { lastKeywords = value; } }

        internal AspectSite UpdateToolbox { get { return userDataHeader; } set { userDataHeader = value; } }

        /// <summary>
        /// True only after UpdateXmlFile has parsed a CommandInvoker into lastPath, which happens
        /// only when the filterId offset passed its threshold.
        /// </summary>
        internal bool DisconnectBookmark { get { return lastPath != null; } }

        ushort keywordsID;
        ushort windowAvailable;
        CommandInvoker lastPath;
        StubSerializer nextVersion;
        ushort rootFilter;
        CommandInvoker lastKeywords;
        AspectSite userDataHeader;

        internal static ActionCollection UpdateXmlFile(Stream keywordsID, uint windowAvailable)
        {
            // Captures the record's start before any field is read, so every offset below is
            // measured from this position and not from where the header ends.
            long firstCategory = keywordsID.Position;

            ActionCollection routerManager = new ActionCollection();

            // When a declared length is given, ConnectNode stores whether the record would run
            // past the end of the stream. For example, Position 100, length 50 and stream Length
            // 120 give 150 > 120, so 1, and that flag is compared with a SearchFile value.
            if (windowAvailable > (uint)QueueHelper.SearchFile(1661874))
                routerManager.ConnectNode = (keywordsID.Position + (long)windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661878);

            routerManager.keywordsID = AllocateOptions(keywordsID, ref routerManager.logToken);
            routerManager.windowAvailable = AllocateOptions(keywordsID, ref routerManager.logToken);
            // filterId, cacheMap and cacheCollection are kept only as locals, because they are
            // used only as seek offsets for the nested parses below.
            ushort filterId = AllocateOptions(keywordsID, ref routerManager.logToken);
            ushort cacheMap = AllocateOptions(keywordsID, ref routerManager.logToken);
            routerManager.rootFilter = AllocateOptions(keywordsID, ref routerManager.logToken);
            ushort cacheCollection = AllocateOptions(keywordsID, ref routerManager.logToken);
            // asyncIdentifier starts at a SearchFile default and is read from the stream only when
            // the check on windowAvailable matches, so whether this header field is present
            // depends on that earlier field.
            ushort asyncIdentifier = (ushort)QueueHelper.SearchFile(1661882);
            if ((routerManager.windowAvailable < QueueHelper.SearchFile(1661886) ? 1 : 0) == QueueHelper.SearchFile(1661890))
                asyncIdentifier = AllocateOptions(keywordsID, ref routerManager.logToken);

            if (filterId > QueueHelper.SearchFile(1661894))
            {
                // The returned position is not used; the target is firstCategory + filterId, taken
                // against the SeekOrigin given by SearchFile.
                long threadCount = keywordsID.Seek(firstCategory + filterId, (SeekOrigin)QueueHelper.SearchFile(1661898));
                routerManager.lastPath = CommandInvoker.UpdateXmlFile(keywordsID);
            }
            if (cacheMap > QueueHelper.SearchFile(1661902))
            {
                long processingTimeout = keywordsID.Seek(firstCategory + cacheMap, (SeekOrigin)QueueHelper.SearchFile(1661906));
                routerManager.ToggleToolbar = StubSerializer.UpdateXmlFile(keywordsID);
            }
            if (routerManager.rootFilter > QueueHelper.SearchFile(1661910))
            {
            }
            if (cacheCollection > QueueHelper.SearchFile(1661914))
            {
                // The nested parses run in a fixed order, and each one seeks first, so none of
                // them depends on where the previous nested parse left the stream.
                long sandbox = keywordsID.Seek(firstCategory + cacheCollection, (SeekOrigin)QueueHelper.SearchFile(1661918));
                routerManager.lastKeywords = CommandInvoker.UpdateXmlFile(keywordsID);
            }
            if (asyncIdentifier > QueueHelper.SearchFile(1661922))
            {
                long sandbox = keywordsID.Seek(firstCategory + asyncIdentifier, (SeekOrigin)QueueHelper.SearchFile(1661926));
                routerManager.userDataHeader = AspectSite.UpdateXmlFile(keywordsID);
            }

            return routerManager;
        }

        /// <summary>
        /// Requires lastPath to be set (see DisconnectBookmark), because it is dereferenced
        /// unconditionally. The result is chosen from the difference between lastPath.DetachIcon's
        /// value and a SearchFile base.
        /// </summary>
        internal short HideSelection(int keywordsID)
        {
            int chunk = lastPath.DetachIcon(keywordsID);
            switch (chunk - QueueHelper.SearchFile(1661930))
            {
                // Differences 0 and 1 map straight to fixed SearchFile values.
                case 0:
                    return (short)QueueHelper.SearchFile(1661934);
                case 1:
                    return (short)QueueHelper.SearchFile(1661938);
                case 2:
                    // lastKeywords is optional: when it is null, chunk keeps this SearchFile
                    // default instead of a second lookup.
                    chunk = QueueHelper.SearchFile(1661942);
                    if (lastKeywords != null)
                        chunk = lastKeywords.DetachIcon(keywordsID);
                    // ORs a constant with chunk shifted left, then casts to short, which keeps
                    // only the low 16 bits of the combined int.
                    return (short)(QueueHelper.SearchFile(1661946) | chunk << QueueHelper.SearchFile(1661950));
            }

            // Any other difference, including negative ones, falls through to this default value.
            return (short)QueueHelper.SearchFile(1661954);
        }
    }
}
