/*
 * Reads two double values in sequence from the stream's current position, after the usual
 * HideImage length check, and exposes them through settable properties. No seek takes place, so
 * the caller positions the stream first; the stream ends just after the second value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class PackageFactory : PcitureCollection
    {
        private double rootName;
        private double managerID;

        internal PackageFactory()
        {
        }

        internal double LoadAddin
        {
            get { return rootName; }
            set { rootName = value; }
        }

        internal double EditControl
        {
            get { return managerID; }
            set { managerID = value; }
        }

        internal static PackageFactory ToggleDirectory(System.IO.Stream wrapperSet, int colorInitialized)
        {
            PackageFactory e = new PackageFactory() ;
            if (colorInitialized > FileStream.ProcessOutline(1432455))
            {
                e.HideImage = (wrapperSet.Position + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1432459);
            }

            // The read order fixes the layout: rootName comes from the first value and managerID
            // from the one directly after it.
            e.rootName = PcitureCollection.SaveControl(wrapperSet, ref e.lockLength);
            e.managerID = PcitureCollection.SaveControl(wrapperSet, ref e.lockLength);
            return e;
        }
    }
}
