/*
 * Parses a stream through PcitureInfo and exposes one of its entries at a time as the current
 * selection. The path constructors open a FileStream, and the Stream constructors use the caller's
 * stream. Every constructor ends in ExitProject, which parses the stream, records the entry count
 * and assigns OpenOutline. Assigning OpenOutline clamps the index and checks the chosen entry,
 * throwing WindowList on a rejected entry. It then rebuilds FormatTextFile and uriSet, which
 * OpenNetwork and ListActivity read and write. CopyProcess is a separate static probe that
 * inspects a few header bytes of a stream.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <exclude/>
    public class DiskLayout : QueueService
    {
        /// <summary>
        /// Parsed source; its ExtractControl list is indexed by firstCategory in OpenOutline,
        /// ExitDevice and DeleteEditor.
        /// </summary>
        private PcitureInfo activeWrapper;
        /// <summary>
        /// Entry count captured once at load and returned by ResolvePane. The constructor parameter
        /// of the same name is not stored here; it is passed on as the first OpenOutline value.
        /// </summary>
        private int windowAvailable;
        /// <summary>
        /// Current entry index; after ExitProject seeds it, only the OpenOutline setter changes it.
        /// </summary>
        private int firstCategory;

        public DiskLayout(string keywordsID) : this(keywordsID, QueueHelper.SearchFile(1429194))
        {
        }

        public DiskLayout(string keywordsID, int windowAvailable)
        {
            // The mode, access and share arguments are cast from QueueHelper lookups. The stream
            // lives only for the parse, and the finally block disposes it even when ExitProject
            // throws, for example on a rejected entry.
            System.IO.FileStream stream = new System.IO.FileStream(keywordsID, (FileMode)QueueHelper.SearchFile(1429198), (FileAccess)QueueHelper.SearchFile(1429202), (FileShare)QueueHelper.SearchFile(1429206));
            try
            {
                this.ExitProject(stream, windowAvailable);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// The caller keeps ownership of a passed Stream; this path never disposes it.
        /// </summary>
        public DiskLayout(Stream keywordsID) : this(keywordsID, QueueHelper.SearchFile(1429210))
        {
        }

        public DiskLayout(Stream keywordsID, int windowAvailable)
        {
            this.ExitProject(keywordsID, windowAvailable);
        }

        /// <summary>
        /// The order matters: activeWrapper must be parsed and firstCategory seeded before
        /// OpenOutline is assigned, because the setter indexes the entry list and compares against
        /// firstCategory.
        /// </summary>
        private void ExitProject(Stream keywordsID, int windowAvailable)
        {
            this.activeWrapper = new PcitureInfo();
            this.activeWrapper.SearchFile(keywordsID);
            this.windowAvailable = this.activeWrapper.ExtractControl.Count;
            // The setter's guard compares the new value with this seed, so the seed decides
            // whether the initial assignment loads an entry.
            this.firstCategory = QueueHelper.SearchFile(1429026);
            this.OpenOutline = windowAvailable;
        }

        public int ResolvePane
        {
            get
            {
                return this.windowAvailable;
            }
        }

        public int OpenOutline
        {
            get
            {
                return this.firstCategory;
            }
            set
            {
                // The body runs only when the equality flag between value and the current index
                // matches a looked-up value; otherwise the assignment changes nothing.
                if ((value == this.firstCategory ? 1 : 0) == QueueHelper.SearchFile(1429030))
                {
                    this.firstCategory = value;
                    // The index is clamped against an upper bound derived from the entry count and
                    // then against a lower bound, so out-of-range requests snap to the nearest end
                    // instead of indexing past the list.
                    if (this.firstCategory > this.activeWrapper.ExtractControl.Count - QueueHelper.SearchFile(1429034))
                    {
                        this.firstCategory = this.activeWrapper.ExtractControl.Count - QueueHelper.SearchFile(1429038);
                    }
                    if (this.firstCategory < QueueHelper.SearchFile(1429042))
                    {
                        this.firstCategory = QueueHelper.SearchFile(1429046);
                    }
                    ToolboxOptions options = this.activeWrapper.ExtractControl[this.firstCategory];
                    // When the entry carries the key, its DeleteDomain value is read as an
                    // AspectStream code and compared with three looked-up codes. A match throws
                    // WindowList, and by that point firstCategory already holds the new index.
                    if (options.ListActivity.ContainsKey((ToolbarType)QueueHelper.SearchFile(1429050)))
                    {
                        LineTree lineTree = options.ListActivity[(ToolbarType)QueueHelper.SearchFile(1429054)];
                        AspectStream format = (AspectStream)(int)lineTree.DeleteDomain;
                        bool unsupported = ((int)format == QueueHelper.SearchFile(1429058) || (int)format == QueueHelper.SearchFile(1429062)
                            ? QueueHelper.SearchFile(1429070)
                            : ((int)format == QueueHelper.SearchFile(1429066) ? 1 : 0)) != 0;
                        if (unsupported)
                        {
                            throw new WindowList(LineManager.ExtractControl(411708));
                        }
                    }
                    int joinStub = options.JoinStub;
                    int formatTextFile = options.FormatTextFile;
                    // The entry is rejected when the product of its two size fields equals a
                    // looked-up value.
                    if (joinStub * formatTextFile == QueueHelper.SearchFile(1429074))
                    {
                        throw new WindowList(LineManager.ExtractControl(411795));
                    }
                    // Both FormatTextFile and uriSet are rebuilt from the accepted entry, so each
                    // later read of OpenNetwork or ListActivity reflects the current selection.
                    this.FormatTextFile = options.SearchLine(QueueHelper.SearchFile(1429078) != 0);
                    this.uriSet = BitmapInvoker.DeleteEditor(this.FormatTextFile[AspectSettings.childPath]);
                }
            }
        }

        public override int OpenNetwork
        {
            get
            {
                // Reads the number with a fallback default, so a missing entry yields that default
                // rather than an error.
                return this.FormatTextFile.ToggleMemory(LineManager.ExtractControl(347902), QueueHelper.SearchFile(1429082));
            }
            set
            {
                // Values that fail the looked-up bound check throw ArgumentOutOfRangeException
                // before anything is written. Accepted values are stored as a PdfNumber under
                // rootFont.
                if ((value > QueueHelper.SearchFile(1429086) ? 1 : 0) == QueueHelper.SearchFile(1429090))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14927), LineManager.ExtractControl(411255));
                }
                this.FormatTextFile[AspectSettings.rootFont] = new PdfNumber((double) value);
            }
        }

        public override int ListActivity
        {
            get
            {
                return this.FormatTextFile.ToggleMemory(LineManager.ExtractControl(347915), QueueHelper.SearchFile(1429094));
            }
            set
            {
                // Same guard-then-store pattern as OpenNetwork, writing under valuesHeader.
                if ((value > QueueHelper.SearchFile(1429098) ? 1 : 0) == QueueHelper.SearchFile(1429102))
                {
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14938), LineManager.ExtractControl(411342));
                }
                this.FormatTextFile[AspectSettings.valuesHeader] = new PdfNumber((double) value);
            }
        }

        public double ExitDevice
        {
            get
            {
                // ExitDevice and DeleteEditor read straight from the selected entry rather than
                // from FormatTextFile.
                return this.activeWrapper.ExtractControl[this.firstCategory].DisableOutline;
            }
        }

        public double DeleteEditor
        {
            get
            {
                return this.activeWrapper.ExtractControl[this.firstCategory].SortEmulator;
            }
        }

        internal static bool CopyProcess(Stream keywordsID)
        {
            // Reads a fixed number of bytes into the buffer and then repositions the stream with
            // Seek, so the caller can continue reading from a known position.
            byte[] header = new byte[QueueHelper.SearchFile(1429106)];
            keywordsID.Read(header, QueueHelper.SearchFile(1429110), QueueHelper.SearchFile(1429114));
            keywordsID.Seek((long)QueueHelper.SearchFile(1429118), (SeekOrigin)QueueHelper.SearchFile(1429122));
            // The nested conditional first tests two byte pairs, then a byte pair involving zero,
            // then single bytes. Each branch yields either a looked-up value or a final byte
            // comparison, and the result becomes a bool through != 0.
            bool flag = (!(header[QueueHelper.SearchFile(1429126)] == QueueHelper.SearchFile(1429130) && header[QueueHelper.SearchFile(1429134)] == QueueHelper.SearchFile(1429138)
                    || header[QueueHelper.SearchFile(1429142)] == QueueHelper.SearchFile(1429146) && header[QueueHelper.SearchFile(1429150)] == QueueHelper.SearchFile(1429154))
                ? QueueHelper.SearchFile(1429190)
                : !(header[QueueHelper.SearchFile(1429158)] != QueueHelper.SearchFile(1429162) || header[QueueHelper.SearchFile(1429166)] != 0)
                    ? QueueHelper.SearchFile(1429186)
                    : header[QueueHelper.SearchFile(1429170)] != 0
                        ? QueueHelper.SearchFile(1429182)
                        : (header[QueueHelper.SearchFile(1429174)] == QueueHelper.SearchFile(1429178) ? 1 : 0)) != 0;
            return flag;
        }
    }
}
