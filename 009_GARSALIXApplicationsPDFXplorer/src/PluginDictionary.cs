/*
 * Keeps plugin entries found in a PdfDictionary, keyed by slot index, for lookup during
 * deserialization. OpenSelection fills lastKeywords from the names in captionPosition, and
 * SelectConnection reads them back, returning null for any index never stored. The other overrides
 * return fixed values or pass an ID through. The constructor sets logCount and prepares the
 * transform, the double array and an empty pathCollection.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// 存储插件的类
    /// </summary>
    class PluginDictionary : ControlStream
    {
        #region 属性变量
        /// <summary>
        /// Maps a captionPosition index to the matching plugin's Enable value. OpenSelection
        /// overwrites an index on each match and never removes entries.
        /// </summary>
        Dictionary<int, StreamBuffer> lastKeywords;
        /// <summary>
        /// 插件集合
        /// </summary>
        private AffineTransform propStoreSet;


        private double[] userDataHeader;

        ConnectionInfo[] pathCollection;
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        internal PluginDictionary()
            : base()
        {
            this.logCount = (ConditionScope)QueueHelper.SearchFile(1093315);
            propStoreSet = new AffineTransform();
            PluginDictionary length = this;
            // The array length and both filled elements come from QueueHelper values; any other
            // elements stay 0.
            double[] b = new double[QueueHelper.SearchFile(1093319)];
            b[QueueHelper.SearchFile(1093323)] = QueueHelper.ToggleAssistant(1093327);
            b[QueueHelper.SearchFile(1093335)] = QueueHelper.ToggleAssistant(1093339);
            length.userDataHeader = b;
            lastKeywords = new Dictionary<int, StreamBuffer>();
            // The array is only allocated here, so its elements stay null unless set elsewhere;
            // BatchBuildPciture returns this same array.
            pathCollection = new ConnectionInfo[QueueHelper.SearchFile(1093347)];
        }

        #endregion
        #region 属性
        /// <summary>
        /// 插件集合
        /// </summary>
        internal AffineTransform DeployComponent
        {
            get { return propStoreSet; }
            set { propStoreSet = value; }
        }
        /// <summary>
        /// 索引范围
        /// </summary>
        internal double[] SplitStream
        {
            get { return userDataHeader; }
            set { userDataHeader = value; }
        }
        #endregion
        #region override属性
        /// <summary>
        /// 页签集合
        /// </summary>
        internal override ConnectionInfo[] BatchBuildPciture
        {
            get
            {
                return pathCollection;
            }
        }
        #endregion
        #region 反序列化用的函数
        /// <summary>
        /// 插件反序列化用的函数
        /// </summary>
        /// <param name="keywordsID">序列化ID</param>
        /// <returns>导入插件实体</returns>
        internal StreamBuffer SelectConnection(int keywordsID)
        {
            StreamBuffer plugin = null;
            // The ContainsKey check keeps the indexer from throwing KeyNotFoundException, so an
            // unknown ID yields null instead.
            if (lastKeywords.ContainsKey(keywordsID))
            {
                plugin = lastKeywords[keywordsID];
            }
            return plugin;
        }
        #endregion
        #region override的方法
        /// <summary>
        /// 根据页签的功能模块ID获取相应的序列化ID
        /// </summary>
        /// <param name="keywordsID">页签的功能模块ID</param>
        /// <returns>序列化ID</returns>
        internal override int UnregisterTemplate(int keywordsID)
        {

            // Only this one ID is remapped; every other value is returned unchanged.
            if (keywordsID == QueueHelper.SearchFile(1093295))
            {
                keywordsID = QueueHelper.SearchFile(1093299);
            }

            return keywordsID;
        }

        protected override GroupManager ProcessActivity(int keywordsID, double windowAvailable, PathBuilder firstCategory)
        {
            // Returns null for every input, so callers of this override get no GroupManager.
            return null;
        }
        /// <summary>
        /// 获取插件序列化ID
        /// </summary>
        /// <param name="keywordsID">插件序列化字符串</param>
        /// <returns>插件序列化ID</returns>
        internal override int CheckPlugin(string keywordsID)
        {
            // The string argument is not read, so every call returns the same QueueHelper value.
            int n = QueueHelper.SearchFile(1093303);
            return n;
        }
        #endregion
        #region 将当前关联的插件存入Dictionary

        internal void OpenSelection(PdfDictionary keywordsID)
        {
            for (int i = QueueHelper.SearchFile(1093307); i < this.captionPosition.Length; i += QueueHelper.SearchFile(1093311))
            {
                if (this.captionPosition[i] != null)
                {
                    // The key is the string from LineManager.ExtractControl(2002) joined with the
                    // entry. The as cast gives null for anything that is not a ViewEditor, and the
                    // next check skips those entries.
                    ViewEditor plugin = keywordsID[LineManager.ExtractControl(2002) + this.captionPosition[i]] as ViewEditor;
                    if (plugin != null)
                    {
                        lastKeywords[i] = plugin.Enable;
                    }
                }
            }
        }
        #endregion
    }
}
