/*
 * Reads a wrapper record holding a lookup type and a 32-bit offset, jumps to the wrapped subtable
 * and parses it with the parser for that type. The type is also handed back through urlDisposed,
 * so the caller knows which kind it got.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ServerEditor : AssemblyService
    {
        public ServerEditor()
        {

        }

        internal static AssemblyService ClearBookmark(Stream currentSession, DialogScope valuesDisposed, out ushort urlDisposed)
        {
            long offset = currentSession.Position;

            bool local = true;
            ushort lineDisposed = OtfTable.ListMethod(currentSession, ref local);
            urlDisposed = OtfTable.ListMethod(currentSession, ref local);
            // The offset is measured from the record start, so the seek adds it to the saved
            // position.
            uint valuePoint = OtfTable.JoinAction(currentSession, ref local);

            long pos = currentSession.Seek(offset + valuePoint, SeekOrigin.Begin);
            switch (urlDisposed)
            {
                case 1: return SelectionFactory.ClearBookmark(currentSession);
                case 2: return LineManager.ClearBookmark(currentSession);
                case 3: return SymbolStream.ClearBookmark(currentSession);
                case 4: return ServerSet.ClearBookmark(currentSession);
                case 5: return ConditionInfo.ClearBookmark(currentSession, valuesDisposed);
                case 6: return QueueSerializer.ClearBookmark(currentSession, valuesDisposed);
                // Type 7, and any type outside 1 to 7, gives null.
                case 7: return null;
            }
            return null;
        }

        override public string ToString()
        {
            return "FeatureVariationsSubtable";
        }
    }
}
