/*
 * Parses and applies a substitution that replaces a covered glyph, plus a fixed run of following
 * glyphs, with one glyph. ClearBookmark reads a coverage table and, for each coverage index, a
 * list of PageService entries, each giving a replacement glyph and the glyph ids that must follow.
 * ConnectMenu scans the input and emits the replacement of the first entry that matches.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ServerSet : AssemblyService
    {
        ushort containerID;
        ushort summaryIdentifier;
        NetworkToken informationColumns;
        /// <summary>
        /// Indexed by coverage index; each inner array keeps its entries in stored order, which
        /// decides which entry wins when several match.
        /// </summary>
        PageService[][] SerializerContent;
        
        public ServerSet()
        {
        }

        internal ushort ChangeDrive { get { return containerID; } set { containerID = value; } }
        internal ushort ToggleGroup { get { return summaryIdentifier; } set { summaryIdentifier = value; } }
        internal NetworkToken UpdateDialog { get { return informationColumns; } set { informationColumns = value; } }
        internal PageService[][] ResolveCondition { get { return SerializerContent; } set { SerializerContent = value; } }

        override public string ToString()
        {
            return "FeatureVariations";
        }

        #region Binary Serialization

        internal static ServerSet ClearBookmark(Stream currentSession)
        {
            // Start of the subtable; the coverage offset and every set offset are added to it.
            long offset = currentSession.Position;

            ServerSet result = new ServerSet();
            result.containerID = OtfTable.ListMethod(currentSession, ref result.isValid);
            result.summaryIdentifier = OtfTable.ListMethod(currentSession, ref result.isValid);

            ushort recordOffsetsSize = OtfTable.ListMethod(currentSession, ref result.isValid);
            ushort[] recordOffsets = new ushort[recordOffsetsSize];
            OtfTable.PrintGroup(currentSession, recordOffsets, ref result.isValid);

            if (result.summaryIdentifier > 0)
            {
                currentSession.Seek(offset + result.summaryIdentifier, SeekOrigin.Begin);
                result.informationColumns = NetworkToken.ClearBookmark(currentSession);
            }

            result.SerializerContent = new PageService[recordOffsetsSize][];
            for (int i = 0; i < recordOffsetsSize; i++)
            {
                // Entry offsets inside a set are relative to that set, so both offsets are added
                // to the start.
                long pos = currentSession.Seek(offset + recordOffsets[i], SeekOrigin.Begin);
                ushort sequenceSize = OtfTable.ListMethod(currentSession, ref result.isValid);
                ushort[] sequences = new ushort[sequenceSize];
                OtfTable.PrintGroup(currentSession, sequences, ref result.isValid);

                result.SerializerContent[i] = new PageService[sequenceSize];
                for (int k = 0; k < sequenceSize; k++)
                {
                    long pos2 = currentSession.Seek(offset + recordOffsets[i] + sequences[k], SeekOrigin.Begin);
                    result.SerializerContent[i][k] = PageService.ClearBookmark(currentSession);
                }
            }

            return result;
        }

        #endregion

        #region FeatureVariation Serialization

        /// <summary>
        /// If no coverage table was read, the input array is returned as is; otherwise a new array
        /// is built.
        /// </summary>
        internal override ushort[] ConnectMenu(params ushort[] activeKeywords)
        {
            List<ushort> processData = new List<ushort>();
            if (informationColumns != null)
            {
                for (int i = 0; i < activeKeywords.Length; i++)
                {
                    int condition = informationColumns.LoadRegistry(activeKeywords[i]);
                    // A glyph outside the coverage, or one whose index is past the set list, is
                    // copied unchanged.
                    if (condition >= 0 && condition < SerializerContent.Length)
                    {
                        PageService[] conditions = SerializerContent[condition];
                        bool found = false;

                        for (int j = 0; j < conditions.Length; j++)
                        {
                            int n = 0;
                            int k = i + 1;
                            // Compares the following glyphs with the entry's ids exactly; reaching
                            // the end of input before the last id means no match. An entry with no
                            // ids matches the covered glyph alone.
                            while (k < activeKeywords.Length && n < conditions[j].ProcessProject.Length)
                            {
                                if (activeKeywords[k] != conditions[j].ProcessProject[n])
                                {
                                    break;
                                }
                                k++;
                                n++;
                            }

                            // For example, input [a, b, c] with a covered, entry ids [b, c] and
                            // replacement x gives output [x]; i advances by 2, and the loop's i++
                            // moves past c.
                            if (n == conditions[j].ProcessProject.Length)
                            {
                                found = true;
                                processData.Add(conditions[j].CleanBuilder);                                
                                i += n;
                                break;
                            }

                        }

                        // No entry matched, so the covered glyph is kept as it was.
                        if (!found)
                        {
                            processData.Add(activeKeywords[i]);
                        }
                    }
                    else
                    {
                        processData.Add(activeKeywords[i]);
                    }
                }
                activeKeywords = processData.ToArray();
            }

            return activeKeywords;
        }

        #endregion
    }

    /// <summary>
    /// Reads one entry: the replacement glyph, then a component count that includes the covered
    /// glyph, followed by the remaining ids.
    /// </summary>
    internal class PageService : OtfTable
    {
        ushort childSyncObject;
        ushort[] activeNames;

        public PageService()
        {
        }

        internal ushort CleanBuilder { get { return childSyncObject; } set { childSyncObject = value; } }
        internal ushort[] ProcessProject { get { return activeNames; } set { activeNames = value; } }

        internal static PageService ClearBookmark(Stream currentSession)
        {
            PageService result = new PageService();
            
            result.childSyncObject = OtfTable.ListMethod(currentSession, ref result.isValid);
            ushort replacementSizeSize = OtfTable.ListMethod(currentSession, ref result.isValid);
            // A count of 3 stores 2 ids, because ConnectMenu compares from the glyph after the
            // covered one; a count of 0 is clamped to an empty array.
            result.activeNames = new ushort[replacementSizeSize > 0 ? replacementSizeSize - 1 : 0];
            OtfTable.PrintGroup(currentSession, result.activeNames, ref result.isValid);

            return result;
        }
    }
}
