using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subtable that points to a subtable of another lookup type.
    /// </summary>
    internal class CommandStream : ImageDesigner
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CommandStream()
        {
        }

        /// <summary>
        /// Reads the referenced subtable from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <param name="settings">Settings.</param>
        /// <param name="lookupType">The lookup type of the referenced subtable.</param>
        /// <returns>The referenced subtable, or null.</returns>
        internal static ImageDesigner UpdateXmlFile(Stream stream, StoreSettings settings, out ushort lookupType)
        {
            long start = stream.Position;
            // The flag is only passed through to the readers and does not change which subtable is
            // returned.
            bool flag = QueueHelper.SearchFile(1666211) != 0;
            ushort format = ViewFactory.AllocateOptions(stream, ref flag);
            lookupType = ViewFactory.AllocateOptions(stream, ref flag);
            // The referenced offset is 32-bit and relative to the start of this subtable.
            uint offset = ViewFactory.UnregisterAction(stream, ref flag);
            stream.Seek(start + offset, (SeekOrigin)QueueHelper.SearchFile(1666215));
            // Only the lookup types with a case here are read; any other value returns null, and
            // lookupType still reports what was read.
            switch (lookupType - QueueHelper.SearchFile(1666219))
            {
                case 0:
                    return DomainContext.UpdateXmlFile(stream);
                case 1:
                    return NodeManager.UpdateXmlFile(stream);
                case 2:
                    return ImageSerializer.UpdateXmlFile(stream);
                case 3:
                    return StreamService.UpdateXmlFile(stream);
                case 4:
                    return DomainType.UpdateXmlFile(stream);
                case 5:
                    return ConfigEventArgs.UpdateXmlFile(stream);
                case 6:
                    // No settings are passed on, so these readers get null settings.
                    return GroupSite.UpdateXmlFile(stream, null);
                case 7:
                    return ViewDictionary.UpdateXmlFile(stream, null);
            }
            return null;
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(495096);
        }
    }
}
