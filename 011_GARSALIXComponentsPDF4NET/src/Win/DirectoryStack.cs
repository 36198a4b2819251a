/*
 * Reads every directory of a TIFF stream into a list of GroupQueue objects. BatchBuildPath checks
 * the byte-order mark and version, then follows the chain of directory offsets from the header. It
 * reads each directory's tag entries through DeployMenu into a GroupQueue keyed by tag, then runs
 * up to four passes over the finished lists. baseOffset holds the stream position the offsets are
 * relative to, and DeployMenu uses it when it follows an offset.
 */
using System.IO;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Define a stack of lists
    /// </summary>
    internal class DirectoryStack
    {
        private List<GroupQueue> extractModel;
        private long baseOffset;

        /// <summary>
        /// Create a new instance of DirectoryStack.
        /// </summary>
        internal DirectoryStack()
        {
            this.extractModel = new List<GroupQueue>();
        }
        /// <summary>
        /// Gets all lists in the stack.
        /// </summary>
        internal List<GroupQueue> CloneToolbox
        {
            get { return this.extractModel; }
        }
        /// <summary>
        /// Reads the specified stream
        /// </summary>
        internal void BatchBuildPath(Stream userDataAvailable)
        {
            // Uses base offset 0 and enables both optional passes.
            this.BatchBuildPath(userDataAvailable, 0, true, true);
        }
        /// <summary>
        /// Reads the specified stream and sets the dictionary to be in the current directory level.
        /// </summary>
        internal void BatchBuildPath(Stream userDataAvailable, long uriDisposed, bool currentNode, bool dataHandle)
        {
            AssistantQueue workStream = null;
            this.baseOffset = uriDisposed;
            int byte1 = userDataAvailable.ReadByte();
            int byte2 = userDataAvailable.ReadByte();
            // TIFF marks byte order with II for little-endian and MM for big-endian. Each selects
            // its own reader over the same stream, and any other pair is rejected.
            if ((byte1 == 'I') && (byte2 == 'I'))
            {
                workStream = new LineFactory(userDataAvailable);
            }
            else if ((byte1 == 'M') && (byte2 == 'M'))
            {
                workStream = new DialogTable(userDataAvailable);
            }
            else
                throw new Imaging.Tiff.TiffDecodeException("Invalid TIFF header.");
            byte2 = workStream.BatchBuildPath();
            // The 16-bit value after the byte-order mark must be 42.
            if (byte2 != 42)
                throw new Imaging.Tiff.TiffDecodeException(string.Format("Invalid TIFF File. TIFF version failed! ({0})", byte2));
            HashSet<long> visitedOffsets = new HashSet<long>();
            while (true)
            {
                // Each SortWindow call reads a 32-bit directory offset: the first comes from the
                // header, later ones from the field after a directory's entries. The chain ends at
                // offset 0, at an offset past the stream's end, or at an offset already visited,
                // which stops a loop of directories.
                uint num = workStream.SortWindow();
                if (num <= 0)
                    break;
                if (uriDisposed + num >= userDataAvailable.Length)
                    break;
                if (!visitedOffsets.Add(uriDisposed + num))
                    break;
                userDataAvailable.Seek(uriDisposed + num, SeekOrigin.Begin);
                short count = workStream.BatchBuildPath();
                if (count < 0)
                    break;
                GroupQueue list = new GroupQueue(workStream, !currentNode);
                this.extractModel.Add(list);
                // Entries are stored by tag, so a repeated tag keeps the last entry; a null entry
                // stops reading the directory.
                for (; count > 0; count--)
                {
                    DomainSite tag = this.DeployMenu(workStream);
                    if (tag == null)
                    {
                        break;
                    }
                    list.ConnectAspect[tag.SortWindow] = tag;
                }
            }
            // Each pass finishes over every directory before the next pass starts.
            for (int index = 0; index < this.extractModel.Count; index++)
            {
                this.extractModel[index].HideConnection();
            }
            for (int index = 0; index < this.extractModel.Count; index++)
            {
                this.extractModel[index].HideProject();
            }
            if (currentNode)
            {
                for (int index = 0; index < this.extractModel.Count; index++)
                {
                    this.extractModel[index].DisposeAssembly();
                }
            }
            if (dataHandle)
            {
                for (int index = 0; index < this.extractModel.Count; index++)
                {
                    this.extractModel[index].Extract();
                }
            }
        }
        /// <summary>
        /// Reads one tag entry: tag, type, count and a 32-bit value field. A tag of 0 returns null.
        /// For type LineDesigner.uriDisposed with count 1 the value is the first 16-bit half and
        /// the other half is read and dropped; otherwise all 32 bits are kept.
        /// </summary>
        private DomainSite DeployMenu(AssistantQueue userDataAvailable)
        {
            ushort pluginCount = userDataAvailable.DeployMenu();
            if (pluginCount <= 0)
                return null;
            LineDesigner columnType = (LineDesigner)userDataAvailable.BatchBuildPath();
            int length = userDataAvailable.CheckPlugin();
            uint offset = 0;
            if ((columnType == LineDesigner.uriDisposed)
                && (length == 1))
            {
                offset = userDataAvailable.DeployMenu();
                userDataAvailable.BatchBuildPath();
            }
            else
            {
                offset = userDataAvailable.SortWindow();
            }
            DomainSite newTag = new DomainSite();
            newTag.SortWindow = (ToolboxTable)pluginCount;
            newTag.ExtractLine = columnType;
            newTag.DisposeRegistry = offset;
            newTag.CloseMemory = length;
            // For LineDesigner.dataHandle the field is an offset from baseOffset to two 32-bit
            // values. Their quotient is stored (300 and 1 give 300.0) and the stream position is
            // restored so entry reading continues. A zero denominator leaves FreePackage unset.
            if (columnType == LineDesigner.dataHandle)
            {
                long oldPosition = userDataAvailable.DisposeRegistry.Position;
                long position = userDataAvailable.DisposeRegistry.Seek(this.baseOffset + offset, SeekOrigin.Begin);
                uint num1 = userDataAvailable.SortWindow();
                uint num2 = userDataAvailable.SortWindow();
                userDataAvailable.DisposeRegistry.Position = oldPosition;
                if (num2 != 0)
                {
                    newTag.FreePackage = (double)num1 / (double)num2;
                }
            }
            return newTag;
        }
    }
}
