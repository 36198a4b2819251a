/*
 * Holds a fixed record of six ushort values read in order from a stream, plus an optional
 * truncation flag. BuilderSerializer reads these records back to back. It uses the first field to
 * choose a decoding, the fourth as a type, the fifth as a byte length and the sixth as an offset
 * into its string area.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    class SelectionResolver : PcitureCollection
    {
        private ushort urlCollection;
        private ushort timerCache;
        private ushort sessionInitialized;
        private ushort lastCaption;
        private ushort rootLog;
        private ushort uriPosition;
        /// <summary>
        /// 构造函数
        /// </summary>
        internal SelectionResolver()
        {
        }
        /// <summary>
        /// BuilderSerializer decodes a string as big-endian UTF-16 only when this is zero and the
        /// length is even.
        /// </summary>
        internal ushort NavigateDirectory
        {
            get { return urlCollection; }
            set { urlCollection = value; }
        }

        internal ushort TestMenu
        {
            get { return timerCache; }
            set { timerCache = value; }
        }

        internal ushort ReplaceResource
        {
            get { return sessionInitialized; }
            set { sessionInitialized = value; }
        }
        /// <summary>
        /// 属性：给类型赋值
        /// </summary>
        internal ushort FreeTextFile
        {
            get { return lastCaption; }
            set { lastCaption = value; }
        }
        /// <summary>
        /// 属性：给属性值长度赋值
        /// </summary>
        internal ushort ViewTemplate
        {
            // Byte count of the record's string; BuilderSerializer allocates and reads exactly
            // this many bytes.
            get { return rootLog; }
            set { rootLog = value; }
        }
        /// <summary>
        /// 属性：给属性值偏移量地址赋值
        /// </summary>
        internal ushort AttachConnection
        {
            // Offset of the string relative to the owning list's string area, not to the stream
            // start.
            get { return uriPosition; }
            set { uriPosition = value; }
        }
        /// <summary>
        /// 读取文件
        /// </summary>
        internal static SelectionResolver ToggleDirectory(System.IO.Stream wrapperSet, int colorInitialized)
        {
            SelectionResolver m = new SelectionResolver();
            long e = wrapperSet.Position;
            // The truncation check runs only when the given size exceeds a ProcessOutline
            // threshold; BuilderSerializer passes 6.
            if (colorInitialized > FileStream.ProcessOutline(1434303))
            {
                m.HideImage = (e + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1434307);
            }
            // Fields are read strictly in declaration order, so reordering these reads shifts
            // every later field.
            m.urlCollection = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.timerCache = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.sessionInitialized = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.lastCaption = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.rootLog = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.uriPosition = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            return m;
        }
    }
}
