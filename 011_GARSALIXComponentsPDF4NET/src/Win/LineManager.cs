/*
 * Parses a table whose header holds two values and a count of offsets. The second header value is
 * the offset of a NetworkToken lookup, and each offset points to a counted array of ushort IDs.
 * ConnectMenu uses the lookup to map each input ID to an index and replaces that ID with the ID
 * array stored at that index.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;
using GARSALIX.Components.PDF4NET;
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class LineManager : AssemblyService
    {
        public LineManager()
            : base()
        {
        }

        ushort entryID = 0;
        ushort keywordLength = 0;
        NetworkToken reconstructionEvent;
        ushort[][] glyphIDItem;

        internal ushort ChangeDrive
        {
            get { return entryID; }
            set { entryID = value; }
        }

        internal ushort ToggleGroup
        {
            get { return keywordLength; }
            set { keywordLength = value; }
        }

        internal NetworkToken UpdateDialog
        {
            get { return reconstructionEvent; }
            set { reconstructionEvent = value; }
        }

        internal ushort[][] ExtractNode
        {
            get { return glyphIDItem; }
            set { glyphIDItem = value; }
        }

        /// <summary>
        /// All offsets are relative to the position captured before the first read. A zero second
        /// header value means no NetworkToken is read, which makes ConnectMenu return its input
        /// unchanged.
        /// </summary>
        internal static LineManager ClearBookmark(Stream currentSession)
        {
            long position = currentSession.Position;

            LineManager gsub = new LineManager();
            gsub.entryID = OtfTable.ListMethod(currentSession, ref gsub.isValid);
            gsub.keywordLength = OtfTable.ListMethod(currentSession, ref gsub.isValid);
            ushort scriptCount = OtfTable.ListMethod(currentSession, ref gsub.isValid);
            ushort[] scriptOffsets = new ushort[scriptCount];
            OtfTable.PrintGroup(currentSession, scriptOffsets, ref gsub.isValid);
            if (gsub.keywordLength > 0)
            {
                currentSession.Seek(position + gsub.keywordLength, SeekOrigin.Begin);
                gsub.reconstructionEvent = NetworkToken.ClearBookmark(currentSession);
            }
            gsub.glyphIDItem = new ushort[scriptCount][];
            for (int i = 0; i < scriptCount; i++)
            {
                long index = currentSession.Seek(position + scriptOffsets[i], SeekOrigin.Begin);
                ushort lookupCount = OtfTable.ListMethod(currentSession, ref gsub.isValid);
                gsub.glyphIDItem[i] = new ushort[lookupCount];
                OtfTable.PrintGroup(currentSession, gsub.glyphIDItem[i], ref gsub.isValid);
            }
            return gsub;
        }

        /// <summary>
        /// Example: for input {5, 9}, where LoadRegistry(5) returns 1, entry 1 holds {20, 21}, and
        /// LoadRegistry(9) returns -1, the result is {20, 21, 9}. An index outside the array keeps
        /// the original ID. An in-range entry can also be empty, which drops the ID. Without a
        /// lookup, the same array instance is returned.
        /// </summary>
        internal override ushort[] ConnectMenu(params ushort[] glyphIDs)
        {
            if (reconstructionEvent != null)
            {
                List<ushort> supGlyphIDItem = new List<ushort>();
                for (int i = 0; i < glyphIDs.Length; i++)
                {
                    int index = reconstructionEvent.LoadRegistry(glyphIDs[i]);
                    if (index >= 0 && index < glyphIDItem.Length)
                    {
                        supGlyphIDItem.AddRange(glyphIDItem[index]);
                    }
                    else
                    {
                        supGlyphIDItem.Add(glyphIDs[i]);
                    }
                }
                return supGlyphIDItem.ToArray();
            }
            return glyphIDs;
        }

        public override string ToString()
        {
            return AddinList.ToggleFile(91097);
        }
    }
}
