/*
 * Reads two ushort identifiers and a uint from the stream, then picks a ReferenceQueue value for
 * the identifier pair through DisposeSelection. Only urlCollection, timerCache, urlList and
 * messageAvailable are set by the parser. nameAvailable, pathCache and captionCache are filled
 * only through their setters by other code. Each instance starts with its own empty captionCache
 * dictionary, so no state is shared between instances.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DirectoryType : PcitureCollection
    {
        private ushort urlCollection;
        private ushort timerCache;
        private uint urlList;
        private ushort nameAvailable;
        private ushort pathCache;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ReferenceQueue messageAvailable;
        private System.Collections.Generic.Dictionary<int, int> captionCache;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public DirectoryType()
        {
            // A fresh dictionary per instance means AttachTemplate is never null unless a caller
            // assigns null through its setter.
            captionCache = new System.Collections.Generic.Dictionary<int, int>();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort NavigateDirectory
        {
            get { return urlCollection; }
            set { urlCollection = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort TestMenu
        {
            get { return timerCache; }
            set { timerCache = value; }
        }

        internal uint ReducePane
        {
            get { return urlList; }
            set { urlList = value; }
        }

        internal ushort RemoveNetwork
        {
            get { return nameAvailable; }
            set { nameAvailable = value; }
        }

        internal ushort ExtractDevice
        {
            get { return pathCache; }
            set { pathCache = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ReferenceQueue Encoding
        {
            get => messageAvailable;
            set => messageAvailable = value;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Collections.Generic.Dictionary<int, int> AttachTemplate
        {
            get { return captionCache; }
            set { captionCache = value; }
        }

        internal static DirectoryType ToggleDirectory(System.IO.Stream wrapperSet, int colorInitialized)
        {
            long e = wrapperSet.Position;
            DirectoryType m = new DirectoryType() ;
            // The check is skipped when the declared length is at or below the threshold.
            // Otherwise HideImage depends on whether that many bytes from the record start would
            // pass the end of the stream.
            if (colorInitialized > FileStream.ProcessOutline(1433151))
            {
                m.HideImage = (e + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1433155);
            }

            m.urlCollection = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.timerCache = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.urlList = PcitureCollection.DisposeCondition(wrapperSet, ref m.lockLength);
            // Encoding is derived from the two ushorts just read, so it has to come after those
            // reads.
            m.Encoding = DisposeSelection(m.urlCollection, m.timerCache);
            return m;
        }

        /// <summary>
        /// Tests identifier-pair rules in a fixed order and returns the ReferenceQueue value of the
        /// first rule that holds, or a final default when none holds. An earlier rule that holds
        /// hides every later one, so reordering the branches changes results.
        /// </summary>
        internal static ReferenceQueue DisposeSelection(int wrapperSet, int colorInitialized)
        {
            // Each test works the same way: if the first argument differs from the rule's
            // constant, the outcome is a second constant cast to byte; otherwise the outcome is
            // whether the second argument equals a third constant. The byte cast means only the
            // low eight bits of that second constant decide the outcome.
            if ((byte)(wrapperSet != FileStream.ProcessOutline(1433159) ? FileStream.ProcessOutline(1433167) : colorInitialized == FileStream.ProcessOutline(1433163) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433171);
            }
            else if ((byte)(wrapperSet != 0 ? FileStream.ProcessOutline(1433179) : colorInitialized == FileStream.ProcessOutline(1433175) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433183);
            }
            else if ((byte)(wrapperSet != FileStream.ProcessOutline(1433187) ? FileStream.ProcessOutline(1433195) : colorInitialized == FileStream.ProcessOutline(1433191) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433199);
            }
            else if ((byte)(wrapperSet != FileStream.ProcessOutline(1433203) ? FileStream.ProcessOutline(1433211) : colorInitialized == FileStream.ProcessOutline(1433207) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433215);
            }
            else if ((byte)(wrapperSet != FileStream.ProcessOutline(1433219) ? FileStream.ProcessOutline(1433227) : colorInitialized == FileStream.ProcessOutline(1433223) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433231);
            }
            else if ((byte)(wrapperSet != FileStream.ProcessOutline(1433235) ? FileStream.ProcessOutline(1433243) : colorInitialized == FileStream.ProcessOutline(1433239) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433247);
            }
            else if ((byte)(wrapperSet != FileStream.ProcessOutline(1433251) ? FileStream.ProcessOutline(1433259) : colorInitialized == FileStream.ProcessOutline(1433255) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433263);
            }
            else if ((byte)(wrapperSet != FileStream.ProcessOutline(1433267) ? FileStream.ProcessOutline(1433275) : colorInitialized == FileStream.ProcessOutline(1433271) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433279);
            }
            else if ((byte)(wrapperSet != FileStream.ProcessOutline(1433283) ? FileStream.ProcessOutline(1433291) : colorInitialized == FileStream.ProcessOutline(1433287) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433295);
            }
            else if ((byte)(wrapperSet != FileStream.ProcessOutline(1433299) ? FileStream.ProcessOutline(1433307) : colorInitialized == FileStream.ProcessOutline(1433303) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433311);
            }
            else if ((byte)(wrapperSet != FileStream.ProcessOutline(1433315) ? FileStream.ProcessOutline(1433323) : colorInitialized == FileStream.ProcessOutline(1433319) ? 1 : 0) != 0)
            {
                return (ReferenceQueue)FileStream.ProcessOutline(1433327);
            }
            else
            {
                // Reached only when none of the eleven rules above held.
                return (ReferenceQueue)FileStream.ProcessOutline(1433331);
            }
        }
    }
}
