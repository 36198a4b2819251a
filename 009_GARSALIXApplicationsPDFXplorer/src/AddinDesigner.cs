/*
 * Reads one record from a binary stream: two ushort values that bound a range of codes, then a
 * uint offset used to seek to and parse a nested AssemblySite body. ToggleDirectory is the only
 * code that sets the fields, and the properties expose them read-only. BitmapTable seeks the
 * stream to each record before calling, and ProcessStack later compares a code against
 * UncheckStream and SaveConnection before asking FormatVector for a value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class AddinDesigner : PcitureCollection
    {
        private ushort dataPosition;
        private ushort wrapperID;
        private AssemblySite logList;

        internal AddinDesigner()
        {
        }

        internal ushort UncheckStream
        {
            get { return dataPosition; }
        }

        internal ushort SaveConnection
        {
            get { return wrapperID; }
        }

        internal AssemblySite FormatVector
        {
            get { return logList; }
        }

        internal static AddinDesigner ToggleDirectory(System.IO.Stream wrapperSet, uint colorInitialized, uint childCaption)
        {
            long e = wrapperSet.Position;
            AddinDesigner m = new AddinDesigner() ;
            // The size check runs only when the declared length is above the threshold; HideImage
            // then depends on whether that many bytes from the record start would pass the end of
            // the stream.
            if (colorInitialized > (uint)FileStream.ProcessOutline(1432627))
            {
                m.HideImage = (e + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1432631);
            }

            m.dataPosition = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.wrapperID = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            uint x = PcitureCollection.DisposeCondition(wrapperSet, ref m.lockLength);
            // The offset x is added to childCaption, the base position the caller passes in, not
            // to this record's own start. The result of the seek is not used.
            long am = wrapperSet.Seek((long)(childCaption + x), (System.IO.SeekOrigin)FileStream.ProcessOutline(1432635));
            // The length handed to the nested parser comes from the span between the two range
            // values plus a constant; e.g. a range of 10 to 14 contributes 4 plus that constant.
            m.logList = AssemblySite.ToggleDirectory(wrapperSet, (uint)m.wrapperID - (uint)m.dataPosition + (uint)FileStream.ProcessOutline(1432639));
            return m;
        }
    }
}
