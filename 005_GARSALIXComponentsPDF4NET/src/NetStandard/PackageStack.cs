/*
 * Plain holder for five values, two service references and three numbers. Each is exposed through
 * an internal property that only reads or writes its field, with no checks or side effects.
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class PackageStack
    {
        #region Private members
        private NetworkService networkService;

        private ServerService serverService;

        private uint unsignedValue;

        private double doubleValue;

        private int intValue;
        #endregion

        #region Constructor

        /// <summary>
        /// Assigns nothing, so the references start null and the numbers start at zero until a
        /// caller sets them.
        /// </summary>
        internal PackageStack()
        {

        }
        #endregion

        internal NetworkService ResolveDisk
        {
            get
            {
                return networkService;
            }
            set
            {
                networkService = value;
            }
        }

        internal ServerService ClearEditor
        {
            get
            {
                return serverService;
            }
            set
            {
                serverService = value;
            }
        }

        internal uint UncheckForm
        {
            get
            {
                return unsignedValue;
            }
            set
            {
                unsignedValue = value;
            }
        }
        internal double AddProcess
        {
            get
            {
                return doubleValue;
            }
            set
            {
                doubleValue = value;
            }
        }
        internal int ConnectQueue
        {
            get
            {
                return intValue;
            }
            set
            {
                intValue = value;
            }
        }
    }
}
