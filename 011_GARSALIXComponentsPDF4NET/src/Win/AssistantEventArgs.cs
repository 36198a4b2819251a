/*
 * Parses a table tagged Svg by reading a header, jumping to a document index and building one
 * TemplateList per index record, each holding an inclusive glyph ID range and the raw bytes of its
 * document. ExtractToolbox must run before SelectMethod, which scans those records for the range
 * containing a glyph ID and returns its bytes, inflating gzip data on first access and caching the
 * result back into the record.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// AssistantEventArgs
    /// </summary>
    internal class AssistantEventArgs : OtfTable
    {
        /// <summary>
        /// Index records in file order; null until ExtractToolbox fills it, so SelectMethod on an
        /// unparsed instance has nothing to scan.
        /// </summary>
        private TemplateList[] @lock;

        /// <summary>
        /// AssistantEventArgs constructor
        /// </summary>
        internal AssistantEventArgs()
        {
            tag = OtfTableTag.Svg;
        }

        /// <summary>
        /// Read AssistantEventArgs table from stream
        /// </summary>
        internal static AssistantEventArgs ExtractToolbox(Stream lastTimer, uint reasonCount)
        {
            long offset = lastTimer.Position;
            AssistantEventArgs thisInstance = new AssistantEventArgs();
            if (reasonCount > 0)
            {
                thisInstance.IsValid = offset + reasonCount <= lastTimer.Length;
            }

            ushort nMajor = ExtractView(lastTimer, ref thisInstance.isValid);
           
            //The beginning index of documents
            uint imageReference = CloseImage(lastTimer, ref thisInstance.isValid);
            // The index offset is relative to the table start, so a table at 2000 with an index
            // offset of 10 puts the index at 2010.
            long ret = lastTimer.Seek(offset + imageReference, SeekOrigin.Begin);

            //The number of document index records
            ushort numDocIndex = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.@lock = new TemplateList[numDocIndex];

            for (int i = 0; i < numDocIndex; i++)
            {
                // Passing 0 skips each record's own length check, and the base handed over is the
                // index start rather than the table start, so document offsets resolve from 2010
                // in the example above.
                thisInstance.@lock[i] = TemplateList.ExtractToolbox(lastTimer, 0, (uint)(offset + imageReference));
            }
            
            return thisInstance;
        }

        internal byte[] SelectMethod(ushort lastTimer)
        {
            for (int i = 0; i < @lock.Length; i++)
            {
                // Both ends of the range are inclusive, and if ranges overlap the first record in
                // file order wins.
                if (@lock[i].AttachDomain <= lastTimer && lastTimer <= @lock[i].ExitMenu)
                {
                    byte[] dump = @lock[i].CheckProject;
                    // Bytes 1F 8B 08 are the gzip signature with the deflate method; storing the
                    // inflated bytes back into the record means later calls for the same range
                    // skip decompression.
                    if (dump != null && dump.Length > 3 && dump[0] == 0x1f && dump[1] == 0x8b 
                        && dump[2] == 0x08)
                    {
                        dump = Filter.ConnectTemplate(new MemoryStream(dump)).ToArray();
                        @lock[i].CheckProject = dump;
                    }
                    return dump;
                }
            }
            // No record's range covers the glyph.
            return null;
        }
    }
}
