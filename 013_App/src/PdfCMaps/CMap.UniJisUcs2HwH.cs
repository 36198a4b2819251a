/*
 * Builds the horizontal "UniJIS-UCS2-HW-H" CMap with one codespace, four character ranges unpacked
 * from a packed row table, and a one-entry lookup table.
 */
using System.Collections.Generic;
using Compression.Strategies;
using CMapMapping;
using ColorModels;

namespace PdfCMaps
{
    internal partial class CMap
    {
        private static CMap CreateUniJisHorizontal()
        {
            var cMap = new CMap();
            cMap.Name = "UniJIS-UCS2-HW-H";
            cMap.Horizontal = true;
            cMap.Codespaces.Add(new CodespaceRange(0, 0x0000, 0x0000));

            var ranges = new ushort[,] {
                { 0x0020,        237, 231 },
                { 0x005c,    0,       8719 },
                { 0x005d,    133,     292 },
                { 0x00a5,    0,       291 },
            };
            // Each row's middle value packs two fields: the bits above the low two give the offset
            // and the low two give the CodeKind, so 237 yields offset 59 and kind 1.
            for (int i = 0, n = ranges.GetLength(0); i < n; ++ i)
                cMap.Ranges.Add(new CidRange(
                    ranges[i, 0],
                    (ushort)((ranges[i, 1]) >> 2),
                    (CodeKind)(ranges[i, 1] & 0x03),
                    ranges[i, 2])
                );
            
            var table = new ushort[] {
                0x0000
            };
            cMap.Table.AddRange(table);

            return cMap;
        }
    }
}
