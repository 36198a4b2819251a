/*
 * Parses a TIFF header and its chain of image file directories from a stream. CleanServer picks a
 * byte-order reader from the first two bytes, checks the version number 42, then follows directory
 * offsets, building one FileScope per directory from entries that ExtractDevice reads and keys by
 * tag. Once the chain ends, the collected directories go through up to four passes in a fixed
 * order, and results pile up in one list that later calls keep appending to.
 */
using System.IO;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class StreamType
    {
        /// <summary>
        /// Directories in the order they were reached; the property below returns this same list
        /// instance.
        /// </summary>
        private List<FileScope> reasonLength;

        internal StreamType()
        {
            reasonLength = new List<FileScope>();
        }

        internal List<FileScope> UnregisterPartition
        {
            get
            {
                return reasonLength;
            }
        }

        /// <summary>
        /// Parses with a base offset of zero and both optional passes enabled.
        /// </summary>
        internal void CleanServer(Stream reasonLength)
        {
            CleanServer(reasonLength, 0, true, true);
        }

        /// <summary>
        /// Each directory offset is added to lineDisposed before seeking; the two flags gate the
        /// last two passes.
        /// </summary>
        internal void CleanServer(Stream reasonLength, long lineDisposed, bool variableDisposed, bool queryAvailable)
        {
            WindowInvoker depthLength = null;
            int indexTree = reasonLength.ReadByte();
            int methodProperty = reasonLength.ReadByte();
            // 'II' and 'MM' are the TIFF byte-order marks; any other pair throws.
            if (indexTree == 'I' && methodProperty == 'I')
            {
                depthLength = new ClientQueue(reasonLength);
            }
            else if (indexTree == 'M' && methodProperty == 'M')
            {
                depthLength = new MethodSet(reasonLength);
            }
            else
            {
                throw new TiffDecodeException(BookmarkSet.UnregisterPartition(26281));
            }

            methodProperty = depthLength.CleanServer();
            if (methodProperty != 42)
            {
                throw new TiffDecodeException(string.Format(BookmarkSet.UnregisterPartition(26360), methodProperty));
            }

            // The chain ends on a zero offset, an offset already seen (so a cycle cannot loop
            // forever), a target at or past the stream end, or a negative entry count.
            HashSet<uint> visitedOffsets = new HashSet<uint>();
            while (true)
            {
                uint width = depthLength.RebuildSymbol();
                if (width <= 0)
                {
                    break;
                }

                if (!visitedOffsets.Add(width))
                {
                    break;
                }

                if (lineDisposed + width >= reasonLength.Length)
                {
                    break;
                }

                long as_ = reasonLength.Seek(lineDisposed + width, SeekOrigin.Begin);
                short table = depthLength.CleanServer();
                if (table < 0)
                {
                    break;
                }

                // table is the entry count read after the seek; a repeated tag overwrites the
                // earlier entry, and a zero tag stops the directory early.
                FileScope viewMember = new FileScope(depthLength, !variableDisposed);
                this.reasonLength.Add(viewMember);
                for (; table > 0; --table)
                {
                    XmlFileEditor uTF8Streamwriter = ExtractDevice(depthLength);
                    if (uTF8Streamwriter == null)
                    {
                        break;
                    }

                    viewMember.OpenDirectory[uTF8Streamwriter.RebuildSymbol] = uTF8Streamwriter;
                }
            }

            // Each pass finishes over all directories before the next starts.
            for (int i = 0; i < this.reasonLength.Count; i++)
            {
                this.reasonLength[i].FindCommand();
            }

            for (int i = 0; i < this.reasonLength.Count; i++)
            {
                this.reasonLength[i].CleanStream();
            }

            if (variableDisposed)
            {
                for (int i = 0; i < this.reasonLength.Count; i++)
                {
                    this.reasonLength[i].OpenTemplate();
                }
            }

            if (queryAvailable)
            {
                for (int i = 0; i < this.reasonLength.Count; i++)
                {
                    this.reasonLength[i].ConnectDomain();
                }
            }
        }

        /// <summary>
        /// Reads one directory entry and returns null on a zero tag. With the
        /// MemorySerializer.lineDisposed kind and a count of one, the value is two bytes followed
        /// by two read and dropped; otherwise four bytes are read as the offset or value.
        /// </summary>
        private XmlFileEditor ExtractDevice(WindowInvoker reasonLength)
        {
            ushort tag = reasonLength.ExtractDevice();
            if (tag <= 0)
            {
                return null;
            }

            MemorySerializer header = (MemorySerializer)reasonLength.CleanServer();
            int methodName = reasonLength.ShowPage();
            uint offset = 0;
            if (header == MemorySerializer.lineDisposed && methodName == 1)
            {
                offset = reasonLength.ExtractDevice();
                reasonLength.CleanServer();
            }
            else
            {
                offset = reasonLength.RebuildSymbol();
            }

            XmlFileEditor entry = new XmlFileEditor();
            entry.RebuildSymbol = (PaneDictionary)tag;
            entry.EnablePartition = header;
            entry.TestTreeNode = offset;
            entry.SearchPage = methodName;
            // For this kind the field points to two unsigned integers; the reader jumps there,
            // reads them, then restores its position so the next entry follows in sequence. For
            // example, 300 and 2 give 150.0, while a zero denominator leaves ReduceDatabase unset.
            if (header == MemorySerializer.queryAvailable)
            {
                long valueCount = reasonLength.TestTreeNode.Position;
                long w = reasonLength.TestTreeNode.Seek(offset, SeekOrigin.Begin);
                uint numerator = reasonLength.RebuildSymbol();
                uint denominator = reasonLength.RebuildSymbol();
                reasonLength.TestTreeNode.Position = valueCount;
                if (denominator != 0)
                {
                    entry.ReduceDatabase = (double)numerator / (double)denominator;
                }
            }

            return entry;
        }
    }
}
