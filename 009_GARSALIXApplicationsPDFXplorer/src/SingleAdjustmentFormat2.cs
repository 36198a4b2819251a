using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Single subtable of the second format: one value record for each covered glyph, read as
    /// PcitureSettings reads the first format's one record. Written from its caller,
    /// DomainContext.UpdateXmlFile.
    /// </summary>
    internal class SingleAdjustmentFormat2 : DomainContext
    {
        private PluginProvider[] records;

        internal static SingleAdjustmentFormat2 NavigateView(Stream stream)
        {
            long start = stream.Position;
            SingleAdjustmentFormat2 result = new SingleAdjustmentFormat2();
            result.lastWindow = ViewFactory.BatchBuildDomain(stream, ref result.logToken);
            ushort coverage = ViewFactory.AllocateOptions(stream, ref result.logToken);
            result.containerList = ViewFactory.BatchBuildDomain(stream, ref result.logToken);
            ushort count = ViewFactory.AllocateOptions(stream, ref result.logToken);
            result.records = new PluginProvider[count];
            for (int i = 0; i < count; i++)
            {
                result.records[i] = PluginProvider.UpdateToolbar(stream, result.containerList);
            }
            if (coverage > SharedMap.AllocateProcess)
            {
                stream.Seek(start + coverage, SeekOrigin.Begin);
                result.filterAvailable = BuilderDesigner.UpdateXmlFile(stream);
            }
            return result;
        }
    }
}
