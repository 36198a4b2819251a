/*
 * Parses format 2 of Drive: the header, then valueCount ConnectionSet records read one after
 * another, then the coverage by offset. The records are read before the coverage seek because they
 * follow the header directly in the stream.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

    internal class Server : Drive
    {
        /// <summary>
        /// One record per value, in stream order.
        /// </summary>
        private ConnectionSet[] pathEnabled;

        internal Server()
        {
        }

        internal static Server FormatDeployment(System.IO.Stream lastTimer)
        {
            long position = lastTimer.Position;
            Server server = new Server();
            server.valuesInitialized = OtfTable.ExtractView(lastTimer, ref server.isValid);
            ushort coverageOffset = OtfTable.ExtractView(lastTimer, ref server.isValid);
            server.queryMap = OtfTable.ExtractView(lastTimer, ref server.isValid);
            ushort valueCount = OtfTable.ExtractView(lastTimer, ref server.isValid);
            server.pathEnabled = new ConnectionSet[valueCount];
            for (int i = 0; i < valueCount; i++)
            {
                server.pathEnabled[i] = ConnectionSet.ExtractToolbox(lastTimer);
            }
            // A zero coverage offset leaves containerHandle null.
            if (coverageOffset > 0)
            {
                lastTimer.Seek(position + coverageOffset, System.IO.SeekOrigin.Begin);
                server.containerHandle = ControlQueue.ExtractToolbox(lastTimer);
            }
            return server;
        }

        public override string ToString()
        {
            return FileAttribute.DisablePackage(0x16243);
        }
    }
}
