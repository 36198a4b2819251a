/*
 * Mutable record of five int fields, one short and one byte, each exposed through a plain get/set
 * property. AttachView fills six of the fields from QueueHelper.SearchFile, and ToString renders
 * four of them.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    class PluginType
    {
        int deleteDomain;
        int deployEditor;
        int loadOutline;
        int toggleBitmap;
        int increaseXmlFile;
        short openNetwork;
        byte listActivity;

        public PluginType()
        {

        }

        internal int DeleteDomain
        {

            get { return deleteDomain; }
            set { deleteDomain = value; }
        }

        internal int DeployEditor
        {

            get { return deployEditor; }
            set { deployEditor = value; }
        }

        internal int LoadOutline
        {

            get { return loadOutline; }
            set { loadOutline = value; }
        }


        internal int ToggleBitmap
        {

            get { return toggleBitmap; }
            set { toggleBitmap = value; }
        }

        internal int IncreaseXmlFile
        {

            get { return increaseXmlFile; }
            set { increaseXmlFile = value; }
        }

        internal short OpenNetwork
        {

            get { return openNetwork; }
            set { openNetwork = value; }
        }

        internal byte ListActivity
        {

            get { return listActivity; }
            set { listActivity = value; }
        }

        /// <summary>
        /// Overwrites every field except deleteDomain, which keeps the value set through
        /// DeleteDomain or its default of zero. The short and byte casts keep only the low bits of
        /// the looked-up int unless overflow checking is enabled, in which case an out-of-range
        /// value throws OverflowException.
        /// </summary>
        internal void AttachView()
        {
            deployEditor = QueueHelper.SearchFile(1437666);
            loadOutline = QueueHelper.SearchFile(1437670);
            toggleBitmap = QueueHelper.SearchFile(1437674);
            increaseXmlFile = QueueHelper.SearchFile(1437678);
            openNetwork = (short)QueueHelper.SearchFile(1437682);
            listActivity = (byte)QueueHelper.SearchFile(1437686);
        }
        /// <summary>
        /// Uses a format string from LineManager.ExtractControl and an argument array whose size
        /// and slot indices are looked up. The format must not reference a slot past the array's
        /// end, or string.Format throws FormatException. openNetwork, listActivity and deleteDomain
        /// are not passed.
        /// </summary>
        public override string ToString()
        {
            string format = LineManager.ExtractControl(417050);
            object[] args = new object[QueueHelper.SearchFile(1437690)];
            args[QueueHelper.SearchFile(1437694)] = toggleBitmap;
            args[QueueHelper.SearchFile(1437698)] = increaseXmlFile;
            args[QueueHelper.SearchFile(1437702)] = deployEditor;
            args[QueueHelper.SearchFile(1437706)] = loadOutline;
            return string.Format(format, args);
        }
    }
}
