/*
 * Each time OpenPartition is set, the code reads an array from the AspectFactory stored in
 * GenerateView under ActivitySite.logAvailable and builds a four-value array from it. It then
 * stores a new AspectFactory made from that array under ActivitySite.lastFont. The constructors
 * only forward to RegistryType.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DirectoryConverter : RegistryType
    {
        public DirectoryConverter(double wrapperSet, double colorInitialized)
            : base(wrapperSet, colorInitialized)
        {
        }
        #region Constructors

        internal DirectoryConverter(ViewEditor wrapperSet)
            : base(wrapperSet)
        {
        }
        #endregion
        /// <summary>
        /// The getter always returns 0, so reading the property back does not give the last value
        /// assigned.
        /// </summary>
        internal virtual int OpenPartition
        {
            get
            {
                return 0;
            }

            set
            {
                // Only element 1 of this array is used. If the stored object is not an
                // AspectFactory, the as cast yields null and the CloseCondition call throws.
                double[] array = (GenerateView[ActivitySite.logAvailable] as AspectFactory).CloseCondition();

                double[] unknow = null;
                // Every case starts with 0 and -1 and only changes the signs of the last two
                // entries. With array[1] = 5, value 1 gives {0, -1, 5, -5} and value 3 gives {0,
                // -1, -5, 5}.
                switch (value)
                {
                    case 0:
                        unknow = new double[]
                        {
                            0.0d,
                            -1.0d,
                            -array[1],
                            -array[1]
                        };
                        break;
                    case 1:
                        unknow = new double[]
                        {
                            0.0d,
                            -1.0d,
                            array[1],
                            -array[1]
                        };
                        break;
                    case 2:
                        unknow = new double[]
                        {
                            0.0d,
                            -1.0d,
                            array[1],
                            array[1]
                        };
                        break;
                    case 3:
                        unknow = new double[]
                        {
                            0.0d,
                            -1.0d,
                            -array[1],
                            array[1]
                        };
                        break;
                    // Any value outside 0 to 3 leaves unknow null, and the AspectFactory
                    // constructor then receives null.
                    default:
                        break;
                }
                // This replaces whatever was stored under lastFont.
                GenerateView[ActivitySite.lastFont] = new AspectFactory(unknow);

            }
        }
    }
}
