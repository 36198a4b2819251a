using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Reads the header and the image file directories of a TIFF file (written from its callers:
    /// PDFTiffImage, PDFXLTiffImage, and FileList for EXIF data). Each directory becomes a
    /// RegistryDictionary whose entries are keyed by tag.
    /// </summary>
    internal class TiffFile
    {
        private readonly List<RegistryDictionary> frames = new List<RegistryDictionary>();

        internal List<RegistryDictionary> Frames
        {
            get { return frames; }
        }

        internal void Load(Stream stream)
        {
            Load(stream, 0, true, false);
        }

        /// <param name="start">Position of the TIFF header in the stream.</param>
        /// <param name="loadData">Whether the strips or tiles of each frame are read.</param>
        /// <param name="fromStream">Whether a frame's data is copied from the stream when it is saved.</param>
        internal void Load(Stream stream, long start, bool loadData, bool fromStream)
        {
            stream.Position = start;
            int b0 = stream.ReadByte(), b1 = stream.ReadByte();
            EndianReader reader;
            if (b0 == 'I' && b1 == 'I') reader = new LittleEndianReader(stream);
            else if (b0 == 'M' && b1 == 'M') reader = new BigEndianReader(stream);
            else throw new TiffDecodeException("Invalid TIFF header.");
            if (reader.ReadUInt16() != 42) throw new TiffDecodeException("Invalid TIFF header.");

            HashSet<long> visited = new HashSet<long>();
            long next = reader.ReadUInt32();
            while (next != 0 && start + next + 2 <= stream.Length && visited.Add(next))
            {
                stream.Position = start + next;
                RegistryDictionary frame = new RegistryDictionary(reader, fromStream);
                int count = reader.ReadUInt16();
                for (int i = 0; i < count; i++)
                {
                    long entry = stream.Position;
                    PackageStack tag = new PackageStack();
                    tag.ResolveDisk = (NetworkService)reader.ReadUInt16();
                    int type = reader.ReadUInt16();
                    tag.ClearEditor = (ServerService)type;
                    tag.ConnectQueue = (int)reader.ReadUInt32();
                    int size = type == 3 || type == 8 ? 2 : type == 4 || type == 9 || type == 11 ? 4 : type == 5 || type == 10 || type == 12 ? 8 : 1;
                    if (type == 3 && tag.ConnectQueue == 1) tag.UncheckForm = reader.ReadUInt16();
                    else if (size * tag.ConnectQueue <= 4 && tag.ConnectQueue != 1) tag.UncheckForm = (uint)(entry + 8); // values kept in the entry
                    else if (size == 1 && tag.ConnectQueue == 1) tag.UncheckForm = (uint)stream.ReadByte();
                    else tag.UncheckForm = reader.ReadUInt32();
                    if (type == 5 && tag.ConnectQueue == 1 && start + tag.UncheckForm + 8 <= stream.Length)
                    {
                        stream.Position = start + tag.UncheckForm;
                        uint numerator = reader.ReadUInt32(), denominator = reader.ReadUInt32();
                        tag.AddProcess = denominator == 0 ? 0 : (double)numerator / denominator;
                    }
                    frame.ChangeMemory[tag.ResolveDisk] = tag;
                    stream.Position = entry + 12;
                }
                next = reader.ReadUInt32();
                long position = stream.Position;
                frame.EnableFunction(); // BitsPerSample
                frame.CleanConnection(); // ExtraSamples
                frame.DeployAction(); // ColorMap
                if (loadData) frame.TestTextFile();
                stream.Position = position;
                frames.Add(frame);
            }
        }
    }
}
