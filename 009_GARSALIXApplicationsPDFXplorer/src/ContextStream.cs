/*
 * Parses a header of ushort fields, then follows up to four offsets, each counted from the header
 * start, to parse two ProjectResolver objects, a DatabaseAttribute and an ActivatorQueue. An
 * offset at or below its threshold skips that sub-structure and leaves its field null.
 * DisconnectXmlFile then maps an int through dataLength, and through handlerInstance when one was
 * parsed, to a short result. The bit constants are single-flag masks.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ContextStream : PcitureCollection
    {
        internal const int childSyncObject = 1 << 1;
        internal const int activeCategory = 1 << 2;
        internal const int parentVariable = 1 << 3;
        internal const int rootWindow = 1 << 4;
        internal const int containerEnabled = 1 << 5;
        internal const int previousSession = 1 << 6;
        /// <summary>
        /// syncObjectInstance is the union of three single-bit flags: 64 | 32 | 16 = 112.
        /// </summary>
        internal const int syncObjectInstance = previousSession | containerEnabled | rootWindow;
        private ushort wrapperSet;
        private ushort colorInitialized;
        private ProjectResolver dataLength;
        private DatabaseAttribute generatorInstance;
        private ushort keywordsInitialized;
        private ProjectResolver handlerInstance;
        private ActivatorQueue parentPropStore;

        internal ContextStream()
        {
            containerCache = FileStream.ProcessOutline(1433615);
        }

        internal ushort SortProcess
        {
            get { return wrapperSet; }
            set { wrapperSet = value; }
        }

        internal ushort DeleteContext
        {
            get { return colorInitialized; }
            set { colorInitialized = value; }
        }

        internal ProjectResolver AllocateAddin
        {
            get { return dataLength; }
            set { dataLength = value; }
        }

        internal DatabaseAttribute DeployLine
        {
            get { return generatorInstance; }
            set { generatorInstance = value; }
        }

        internal ushort SplitDatabase
        {
            get { return keywordsInitialized; }
            set { keywordsInitialized = value; }
        }

        internal ProjectResolver CloneActivator
        {
            get { return handlerInstance; }
            set { handlerInstance = value; }
        }

        internal ActivatorQueue CleanSymbol
        {
            get { return parentPropStore; }
            set { parentPropStore = value; }
        }

        /// <summary>
        /// True once the first ProjectResolver offset has been followed. DisconnectXmlFile
        /// dereferences dataLength without a null check, so callers should test this first.
        /// </summary>
        internal bool ExtractEditor
        {
            get { return dataLength != null; }
        }

        internal static ContextStream ToggleDirectory(System.IO.Stream wrapperSet, uint colorInitialized)
        {
            // e keeps the header start because every offset read below is added to it.
            long e = wrapperSet.Position;
            ContextStream m = new ContextStream() ;
            if (colorInitialized > (uint)FileStream.ProcessOutline(1433531))
            {
                m.HideImage = (e + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1433535);
            }

            m.wrapperSet = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.colorInitialized = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            // x, y and ah are offsets from e. They must be read in header order so that the stream
            // advances past each field correctly.
            ushort x = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            ushort y = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.keywordsInitialized = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            ushort ah = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            // ai keeps a constant default and is read from the stream only when the
            // colorInitialized comparison holds. Otherwise the stream doesn't advance past a
            // fourth offset.
            ushort ai = (ushort)FileStream.ProcessOutline(1433539);
            if ((m.colorInitialized < FileStream.ProcessOutline(1433543) ? 1 : 0) == FileStream.ProcessOutline(1433547))
            {
                ai = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            }

            // Each seek is absolute from e, so the order of these blocks doesn't change where each
            // one reads. The stream ends wherever the last parsed sub-structure stops.
            if (x > FileStream.ProcessOutline(1433551))
            {
                wrapperSet.Seek(e + x, (System.IO.SeekOrigin)FileStream.ProcessOutline(1433555));
                m.dataLength = ProjectResolver.ToggleDirectory(wrapperSet);
            }

            if (y > FileStream.ProcessOutline(1433559))
            {
                long bb = wrapperSet.Seek(e + y, (System.IO.SeekOrigin)FileStream.ProcessOutline(1433563));
                // This goes through the DeployLine setter, which only assigns the field, so the
                // effect is the same as a direct assignment.
                m.DeployLine = DatabaseAttribute.ToggleDirectory(wrapperSet);
            }

            if (ah > FileStream.ProcessOutline(1433571))
            {
                long be = wrapperSet.Seek(e + ah, (System.IO.SeekOrigin)FileStream.ProcessOutline(1433575));
                m.handlerInstance = ProjectResolver.ToggleDirectory(wrapperSet);
            }

            if (ai > FileStream.ProcessOutline(1433579))
            {
                long bh = wrapperSet.Seek(e + ai, (System.IO.SeekOrigin)FileStream.ProcessOutline(1433583));
                m.parentPropStore = ActivatorQueue.ToggleDirectory(wrapperSet);
            }

            return m;
        }

        /// <summary>
        /// Looks the input up in dataLength, then uses the result minus a base constant to choose
        /// among three fixed results and one computed result. dataLength must be non-null.
        /// </summary>
        internal short DisconnectXmlFile(int wrapperSet)
        {
            int e = dataLength.ViewAddin(wrapperSet);
            int m;
            int x = e;
            m = x;
            switch (m - FileStream.ProcessOutline(1433587))
            {
                case 0:
                    return (short)FileStream.ProcessOutline(1433591);
                case 1:
                    return (short)FileStream.ProcessOutline(1433595);
                case 2:
                    e = FileStream.ProcessOutline(1433599);
                    if (handlerInstance != null)
                    {
                        e = handlerInstance.ViewAddin(wrapperSet);
                    }

                    // e keeps its constant default when handlerInstance is null. The value is
                    // shifted, ORed with a constant and cast to short, so any bits above the low
                    // 16 are dropped.
                    return (short)(FileStream.ProcessOutline(1433603) | e << FileStream.ProcessOutline(1433607));
                default:
                    return (short)FileStream.ProcessOutline(1433611);
            }
        }
    }
}
