/*
 * Reads a table tagged Kern: a version and a subtable count, then that many ReferenceInfo
 * subtables read back to back, each given sessionList as the divisor for scaling its values;
 * ReducePackage exposes the parsed subtables.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// ConnectionFactory.Pair information
    /// </summary>
    internal class ConnectionFactory : OtfTable
    {
        private ushort colorLength;
        private ReferenceInfo[] reasonSet;

        /// <summary>
        /// ConnectionFactory.Pair constructor
        /// </summary>
        internal ConnectionFactory()
        {
            tag = OtfTableTag.Kern;
        }

        /// <summary>
        /// ConnectionFactory.Pairs
        /// </summary>
        internal ReferenceInfo[] ReducePackage
        {
            get { return reasonSet; }
        }

        /// <summary>
        /// Read ConnectionFactory.Pair information from stream
        /// </summary>
        internal static ConnectionFactory ExtractToolbox(Stream lastTimer, uint reasonCount, ushort sessionList)
        {
            long offset = lastTimer.Position;
            ConnectionFactory thisInstance = new ConnectionFactory();
            if (reasonCount > 0)
            {
                // A positive reasonCount is the declared table length and IsValid records whether
                // it fits in the stream; 0 skips the check.
                thisInstance.IsValid = offset + reasonCount <= lastTimer.Length;
            }

            thisInstance.colorLength = ExtractView(lastTimer, ref thisInstance.isValid);
            ushort nTables = ExtractView(lastTimer, ref thisInstance.isValid);
            thisInstance.reasonSet = new ReferenceInfo[nTables];

            for (int i = 0; i < nTables; i++)
            {
                // Subtables are read sequentially, so each ReferenceInfo must leave the stream at
                // the start of the next one; a count of 0 yields an empty array.
                thisInstance.reasonSet[i] = ReferenceInfo.ExtractToolbox(
                    lastTimer, 0, sessionList);
            }
            return thisInstance;
        }
    }
}
