/*
 * Reads a count-prefixed run of records, building each with ResourceSettings.SortDevice and
 * passing this table's start position as the base for the records' own offsets. Records returned
 * as null are dropped, so variableCache can hold fewer entries than dataSet says.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class EmulatorSerializer : OtfTable
    {
        ushort dataSet;
        List<ResourceSettings> variableCache;

        internal EmulatorSerializer()
        {
        }

        internal ushort IncreaseDockingPane
        {
            get { return dataSet; }
            set { dataSet = value; }
        }

        internal List<ResourceSettings> DeleteDevice
        {
            get { return variableCache; }
            set { variableCache = value; }
        }
        #region Factory Methods

        internal static EmulatorSerializer SortDevice(System.IO.Stream lastHandler, int managerMap, PDFTrueTypeFontFeatures messageCount)
        {
            long streamPosition = lastHandler.Position;

            EmulatorSerializer mapValueTable = new EmulatorSerializer();
            // With a positive length, the table is marked valid only if it fits: a start of 100, a
            // length of 50 and a stream length of 140 give 150 > 140, so it is marked invalid.
            if (managerMap > 0)
                mapValueTable.IsValid = streamPosition + managerMap <= lastHandler.Length;
            mapValueTable.dataSet = OtfTable.LoadResource(lastHandler, ref mapValueTable.isValid);
            mapValueTable.variableCache = new List<ResourceSettings>();
            for (int i = 0; i < mapValueTable.dataSet; i++)
            {
                // Each call leaves the stream just past its record, so the loop reads the records
                // in order.
                ResourceSettings value = ResourceSettings.SortDevice(lastHandler, 0, streamPosition, messageCount);
                if (value != null)
                {
                    mapValueTable.variableCache.Add(value);
                }
            }
            return mapValueTable;
        }

        #endregion
    }
}
