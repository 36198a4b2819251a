/*
 * Builds a lookup and its array of subtables, choosing a reader for each subtable from the
 * lookup's type. After WindowResolver.ExtractFile has processed the lookup, the inherited
 * firstColor entries serve as subtable offsets added to start and lastSession as the type that
 * selects the reader. Every subtable is then stamped with its effective type through
 * IncreaseDevice. AttachMenuItem asks the subtables in order and stops at the first one reporting
 * coverage.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Lookup with its subtables.
    /// </summary>
    internal class NetworkQueue : WindowResolver
    {
        #region Fields

        private ImageDesigner[] subtables;

        #endregion

        #region Constructor

        internal NetworkQueue()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the subtables.
        /// </summary>
        internal ImageDesigner[] ReplaceOptions
        {
            get
            {
                return subtables;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the lookup from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <param name="length">Length of the lookup data.</param>
        /// <param name="settings">Settings.</param>
        /// <returns>The lookup.</returns>
        internal static NetworkQueue UpdateXmlFile(Stream stream, int length, StoreSettings settings)
        {
            long start = stream.Position;
            NetworkQueue lookup = new NetworkQueue();
            if (length > QueueHelper.SearchFile(1666223))
            {
                // ConnectNode is set only when length passes the first check, from whether start +
                // length runs past the stream end, compared with a QueueHelper.SearchFile value;
                // with start 100, length 50 and a 120-byte stream, 150 > 120 gives 1.
                lookup.ConnectNode = (start + length > stream.Length ? 1 : 0) == QueueHelper.SearchFile(1666227);
            }
            // Must run before the loop, which reads firstColor and lastSession from the lookup.
            WindowResolver.ExtractFile(lookup, stream);
            // Keeps its initial value until a CommandStream read overwrites it through the out
            // parameter, and then carries that value into later iterations.
            ushort extensionType = (ushort)QueueHelper.SearchFile(1666231);
            lookup.subtables = new ImageDesigner[lookup.firstColor.Length];
            for (int i = QueueHelper.SearchFile(1666235); i < lookup.firstColor.Length; i += QueueHelper.SearchFile(1666251))
            {
                stream.Seek(start + lookup.firstColor[i], (SeekOrigin)QueueHelper.SearchFile(1666239));
                // The type is shifted by a QueueHelper.SearchFile value into cases 0 to 8, and a
                // type outside that range matches no case.
                switch (lookup.lastSession - QueueHelper.SearchFile(1666243))
                {
                    case 0:
                        lookup.subtables[i] = DomainContext.UpdateXmlFile(stream);
                        break;
                    case 1:
                        lookup.subtables[i] = NodeManager.UpdateXmlFile(stream);
                        break;
                    case 2:
                        lookup.subtables[i] = ImageSerializer.UpdateXmlFile(stream);
                        break;
                    case 3:
                        lookup.subtables[i] = StreamService.UpdateXmlFile(stream);
                        break;
                    case 4:
                        lookup.subtables[i] = DomainType.UpdateXmlFile(stream);
                        break;
                    case 5:
                        lookup.subtables[i] = ConfigEventArgs.UpdateXmlFile(stream);
                        break;
                    case 6:
                        lookup.subtables[i] = GroupSite.UpdateXmlFile(stream, null);
                        break;
                    case 7:
                        lookup.subtables[i] = ViewDictionary.UpdateXmlFile(stream, null);
                        break;
                    case 8:
                        lookup.subtables[i] = CommandStream.UpdateXmlFile(stream, settings, out extensionType);
                        break;
                }
                // When lastSession equals a QueueHelper.SearchFile value, the type reported
                // through extensionType is stored instead of lastSession.
                lookup.subtables[i].IncreaseDevice = lookup.lastSession == QueueHelper.SearchFile(1666247) ? extensionType : lookup.lastSession;
            }
            return lookup;
        }

        internal override bool PublishStub()
        {
            return QueueHelper.SearchFile(1666255) != 0;
        }

        internal override bool AttachMenuItem(int glyph)
        {
            // With no subtables the initial value is returned; otherwise the result is true at the
            // first subtable reporting coverage, or else the answer of the last subtable visited.
            bool covered = QueueHelper.SearchFile(1666259) != 0;
            for (int i = QueueHelper.SearchFile(1666263); i < subtables.Length; i += QueueHelper.SearchFile(1666267))
            {
                covered = subtables[i].AttachMenuItem(glyph);
                if (covered)
                {
                    break;
                }
            }
            return covered;
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(495153);
        }

        #endregion
    }
}
