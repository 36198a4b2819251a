/*
 * Parses a list block from a stream: a header of three ushort values (version, record count,
 * string-area offset), then that many six-field SelectionResolver records, then the strings those
 * records point at. ToggleDirectory reads the header and all records back to back, then seeks to
 * each record's string and decodes those of types 1, 4 and 5 into namesList, childManager and
 * propStoreEnabled. GenerateAspect then picks one of those three strings in a fixed priority
 * order. It skips any string still equal to the FindCondition(1501) sentinel that the constructor
 * stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using static GARSALIX.Applications.PDFXplorer.DeploymentProvider;

namespace GARSALIX.Applications.PDFXplorer
{
    class BuilderSerializer : PcitureCollection
    {
        /// <summary>
        /// Decoded string of the first record with type 1, or the FindCondition(1501) sentinel when
        /// no such record was found.
        /// </summary>
        private string namesList;
        /// <summary>
        /// Decoded string of the first record with type 4; GenerateAspect(true) tries it before the
        /// other two.
        /// </summary>
        private string childManager;
        /// <summary>
        /// Decoded string of the first record with type 5; it is the last fallback in both branches
        /// of GenerateAspect.
        /// </summary>
        private string propStoreEnabled;
        /// <summary>
        /// 清单版本
        /// </summary>
        private ushort versionAvailable;
        /// <summary>
        /// Record count from the header; it sizes wrapperDisposed and bounds both loops in
        /// ToggleDirectory, so a count of 0 leaves all three strings at their sentinel.
        /// </summary>
        private ushort idSet;
        /// <summary>
        /// Offset, counted from the block start, of the area holding the record strings; each
        /// record's own offset is added to it.
        /// </summary>
        private ushort childCategory;
        /// <summary>
        /// Records in stream order; they are filled by ToggleDirectory and index the strings by
        /// type, length and offset.
        /// </summary>
        private SelectionResolver[] wrapperDisposed;
        /// <summary>
        /// 构造函数
        /// </summary>
        internal BuilderSerializer()
        {
            containerCache = FileStream.ProcessOutline(1434299);
            // All three strings start as the FindCondition(1501) sentinel, which is the value
            // GenerateAspect treats as not found.
            this.propStoreEnabled = FindCondition(1501);
            this.namesList = FindCondition(1501);
            this.childManager = FindCondition(1501);
        }
        /// <summary>
        /// 属性：给namesList赋值
        /// </summary>
        internal string DisablePartition
        {
            // Set by ToggleDirectory from the type-1 record with NUL characters removed.
            get { return namesList; }
            set { namesList = value; }
        }
        /// <summary>
        /// 属性：给childManager赋值
        /// </summary>
        internal string SelectWindow
        {
            get { return childManager; }
            set { childManager = value; }
        }
        /// <summary>
        /// 属性：给BuildConfig赋值
        /// </summary>
        internal string BuildConfig
        {
            get { return propStoreEnabled; }
            set { propStoreEnabled = value; }
        }
        /// <summary>
        /// 属性：给版本号赋值
        /// </summary>
        internal ushort UnregisterMethod
        {
            get { return versionAvailable; }
            set { versionAvailable = value; }
        }

        /// <summary>
        /// 属性：给清单数量赋值
        /// </summary>
        internal ushort QuoteProject
        {
            get { return idSet; }
            set { idSet = value; }
        }
        /// <summary>
        /// 属性：给首地址偏移量地址赋值
        /// </summary>
        internal ushort AllocatePlugin
        {
            get { return childCategory; }
            set { childCategory = value; }
        }
        /// <summary>
        /// 属性：清单
        /// </summary>
        internal SelectionResolver[] LoadIcon
        {
            get { return wrapperDisposed; }
            set { wrapperDisposed = value; }
        }
        /// <summary>
        /// 获取值
        /// </summary>
        internal string GenerateAspect(bool wrapperSet)
        {
            // The initial value is replaced in both branches: true tries type 4, then 1, then 5;
            // false tries 1, then 4, then 5. Example: if only a type-5 string was found, either
            // call returns propStoreEnabled, and if none was found the sentinel itself comes back.
            string r = FindCondition(1501);
            if (wrapperSet)
            {
                r = childManager;
                if (r == FindCondition(1501))
                {
                    r = namesList;
                }
                if (r == FindCondition(1501))
                {
                    r = propStoreEnabled;
                }
            }
            else
            {
                r = namesList;
                if (r == FindCondition(1501))
                {
                    r = childManager;
                }
                if (r == FindCondition(1501))
                {
                    r = propStoreEnabled;
                }
            }
            return r;
        }
        /// <summary>
        /// 读取文件
        /// </summary>
        internal static BuilderSerializer ToggleDirectory(Stream wrapperSet, uint colorInitialized)
        {
            BuilderSerializer m = new BuilderSerializer();
            // Block start; the string-area offset and every record offset are measured from here.
            long e = wrapperSet.Position;
            if (colorInitialized > 6)
            {
                // Flags the block as truncated when its declared size runs past the stream end,
                // e.g. start 100 + size 50 > length 120; sizes of 6 or less skip the check.
                m.HideImage = (e + colorInitialized > wrapperSet.Length ? 1 : 0) == 1;
            }
            m.versionAvailable = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.idSet = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.childCategory = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            // Records follow the header directly and are read one after another without seeking.
            m.wrapperDisposed = new SelectionResolver[m.idSet];
            for (int i = 0; i < m.idSet; i++)
            {
                m.wrapperDisposed[i] = SelectionResolver.ToggleDirectory(wrapperSet, 6);
            }
            Dictionary<int, string> d = new Dictionary<int, string>();
            for (int i = 0; i < m.idSet; ++i)
            {
                int isCharType = m.wrapperDisposed[i].NavigateDirectory;
                int typeId = m.wrapperDisposed[i].FreeTextFile;
                int length = m.wrapperDisposed[i].ViewTemplate;
                int position = m.wrapperDisposed[i].AttachConnection;
                // Absolute position is block start + string-area offset + record offset, e.g. 100
                // + 30 + 8 = 138; the stream is left after the last string read, not restored.
                long f = wrapperSet.Seek((long)(e + m.childCategory + position), SeekOrigin.Begin);
                byte[] buffer = new byte[length];
                int readLength = wrapperSet.Read(buffer, 0, length);
                // Only types 1, 4 and 5 are decoded; records of other types are skipped but still
                // count toward the loop.
                if (typeId == 1 || typeId == 4 || typeId == 5)
                {
                    string data;
                    // A zero first field with an even byte count is read as big-endian UTF-16 (two
                    // bytes per character); odd counts and any non-zero first field go through
                    // OpenOutline instead.
                    if (isCharType == 0)
                    {
                        if (length % 2 == 0)
                        {
                            data = System.Text.Encoding.BigEndianUnicode.GetString(buffer, 0, buffer.Length);
                        }
                        else
                        {
                            data = ActivityToken.SaveClient.OpenOutline(buffer, 0, buffer.Length);
                        }
                    }
                    else
                    {
                        data = ActivityToken.SaveClient.OpenOutline(buffer, 0, buffer.Length);
                    }

                    // The first record of a type wins; later records of the same type are ignored.
                    if (!d.ContainsKey(typeId))
                    {
                        d[typeId] = data;
                    }
                    // Once all three wanted types are collected, the remaining records are not
                    // visited.
                    if (d.Count == 3)
                    {
                        break;
                    }
                }
            }
            if (d.ContainsKey(1))
            {
                // Embedded NUL characters are stripped before the string is stored.
                m.namesList = d[1].Replace("\0", "");
            }
            if (d.ContainsKey(4))
            {
                m.childManager = d[4].Replace("\0", "");
            }
            if (d.ContainsKey(5))
            {
                m.propStoreEnabled = d[5].Replace("\0", "");
            }
            return m;
        }
    }
}
