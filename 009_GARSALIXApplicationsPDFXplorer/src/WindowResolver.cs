/*
 * Reads a record of ushort fields and a ushort array from a stream into a WindowResolver, then
 * merges two of them into one int. ExtractFile fills the fields in stream order, passing the
 * inherited logToken by reference to each read; AllocateConnection later combines colorSet and
 * versionPosition.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public abstract class WindowResolver : ViewFactory
    {
        protected ushort lastSession;
        protected DiskStream colorSet;
        protected ushort filterInitialized;
        protected ushort[] firstColor;
        protected ushort versionPosition;

        internal WindowResolver() { }

        internal abstract bool PublishStub();

        internal abstract bool AttachMenuItem(int glyph);

        internal ushort OpenToolbox { get => lastSession; set => lastSession = value; }
        internal DiskStream UpdateSelection { get => colorSet; set => colorSet = value; }
        internal ushort ViewDirectory { get => filterInitialized; set => filterInitialized = value; }
        internal ushort[] EnableLine { get => firstColor; set => firstColor = value; }
        internal ushort Navigate { get => versionPosition; set => versionPosition = value; }

        internal int AllocateConnection()
        {
            // Starts from colorSet alone; versionPosition is ORed in, shifted left, only when the
            // masked test on colorSet matches.
            var result = (int)colorSet;
            if (((int)colorSet & QueueHelper.SearchFile(1667059)) == QueueHelper.SearchFile(1667063))
            {
                result = versionPosition << QueueHelper.SearchFile(1667067) | result;
            }
            return result;
        }

        internal static void ExtractFile(WindowResolver keywordsID, System.IO.Stream windowAvailable)
        {
            // Each call consumes the next value from the stream and updates logToken, so
            // reordering these reads shifts every later field.
            keywordsID.lastSession = ViewFactory.AllocateOptions(windowAvailable, ref keywordsID.logToken);
            keywordsID.colorSet = (DiskStream)ViewFactory.AllocateOptions(windowAvailable, ref keywordsID.logToken);
            keywordsID.filterInitialized = ViewFactory.AllocateOptions(windowAvailable, ref keywordsID.logToken);
            // filterInitialized sets the element count; zero gives an empty array.
            keywordsID.firstColor = new ushort[keywordsID.filterInitialized];
            ViewFactory.HideRegistry(windowAvailable, keywordsID.firstColor, ref keywordsID.logToken);
            // versionPosition is read only when this masked test passes; otherwise it keeps its
            // earlier value.
            if (((int)keywordsID.colorSet & QueueHelper.SearchFile(1667071)) == QueueHelper.SearchFile(1667075))
            {
                keywordsID.versionPosition = ViewFactory.AllocateOptions(windowAvailable, ref keywordsID.logToken);
            }
        }
    }
}
