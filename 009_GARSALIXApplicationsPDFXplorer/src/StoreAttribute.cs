using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Pair record with an optional glyph and two value records.
    /// </summary>
    internal class StoreAttribute : ViewFactory
    {
        #region Fields

        private ushort secondGlyph;
        private PluginProvider firstValue;
        private PluginProvider secondValue;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public StoreAttribute()
        {
        }

        #region Properties

        internal ushort ReduceAction
        {
            get
            {
                return secondGlyph;
            }
        }

        internal PluginProvider BatchBuild
        {
            get
            {
                return firstValue;
            }
        }

        internal PluginProvider LoadTemplate
        {
            get
            {
                return secondValue;
            }
        }

        #endregion

        /// <summary>
        /// Reads the record from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <param name="readGlyph">Whether the record starts with a glyph id.</param>
        /// <param name="firstFormat">Format of the first value record.</param>
        /// <param name="secondFormat">Format of the second value record.</param>
        /// <returns>The record.</returns>
        internal static StoreAttribute UpdateXmlFile(Stream stream, bool readGlyph, short firstFormat, short secondFormat)
        {
            StoreAttribute record = new StoreAttribute();
            // When readGlyph is false the glyph stays zero.
            if (readGlyph)
            {
                record.secondGlyph = ViewFactory.AllocateOptions(stream, ref record.logToken);
            }
            // A format of zero means the record has no value of that kind and nothing is read for
            // it.
            if ((uint)firstFormat > (uint)QueueHelper.SearchFile(1666579))
            {
                // The first value is read before the second because they are stored in that order.
                record.firstValue = PluginProvider.UpdateToolbar(stream, firstFormat);
            }
            if ((uint)secondFormat > (uint)QueueHelper.SearchFile(1666583))
            {
                record.secondValue = PluginProvider.UpdateToolbar(stream, secondFormat);
            }
            return record;
        }
    }
}
