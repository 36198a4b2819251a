/*
 * Reads a header of three ushort values (version, length, mask). When the mask's high byte matches
 * a value from FileStream.ProcessOutline, it also reads a table of entries, each made of two
 * unsigned keys and one signed value. Each value is rescaled using childCaption and stored in
 * ExtractOutline under a key packed from the two unsigned fields. The boolean properties test bits
 * of the mask, and UncheckMemory looks entries up by category and index, returning -1 when
 * missing.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    class CommandProvider : PcitureCollection
    {
        /// <summary>
        /// 版本号
        /// </summary>
        private ushort versionAvailable;
        /// <summary>
        /// Declared length of the block; it limits how many table entries are read.
        /// </summary>
        private ushort rootLog;
        /// <summary>
        /// 属性掩码
        /// </summary>
        private ushort parentHandler;
        /// <summary>
        /// Map from packed key to rescaled value, filled by ToggleDirectory and read by
        /// UncheckMemory.
        /// </summary>
        private Dictionary<int, Int16> categoryToken;
        /// <summary>
        /// 构造函数
        /// </summary>
        internal CommandProvider()
        {
            categoryToken = new Dictionary<int, Int16>();
        }
        /// <summary>
        /// 属性：属性掩码
        /// </summary>
        internal ushort BuildQueue { get { return parentHandler; } }
        /// <summary>
        /// 属性：属性掩码信息
        /// </summary>
        internal bool ExitReference { get { return (parentHandler & FileStream.ProcessOutline(1434007)) == FileStream.ProcessOutline(1434011); } }
        /// <summary>
        /// 属性：属性掩码信息
        /// </summary>
        internal bool CleanVector { get { return (parentHandler & FileStream.ProcessOutline(1434015)) == FileStream.ProcessOutline(1434019); } }
        /// <summary>
        /// 属性：属性掩码信息
        /// </summary>
        internal bool QuoteDatabase { get { return (parentHandler & FileStream.ProcessOutline(1434023)) == FileStream.ProcessOutline(1434027); } }
        /// <summary>
        /// 属性：属性掩码信息
        /// </summary>
        internal bool CleanTextFile { get { return (parentHandler & FileStream.ProcessOutline(1434031)) == FileStream.ProcessOutline(1434035); } }
        /// <summary>
        /// 属性：属性掩码信息
        /// </summary>
        internal bool PrintBuilder { get { return (parentHandler & 0x0010) == 0x0010 ? true : false; } }
        /// <summary>
        /// 属性：属性掩码信息
        /// </summary>
        internal bool FormatPackage { get { return (parentHandler & 0x0020) == 0x0020 ? true : false; } }
        /// <summary>
        /// 属性：版本
        /// </summary>
        internal byte RemoveNetwork { get { return (byte)((this.parentHandler >> 8) & 0xFF); } }
        /// <summary>
        /// The setter replaces the whole map, so later UncheckMemory calls read from the new one.
        /// </summary>
        internal Dictionary<int, Int16> ExtractOutline
        {
            get { return this.categoryToken; }
            set { this.categoryToken = value; }
        }
        /// <summary>
        /// 获取指定分类的值
        /// </summary>
        /// <param name="wrapperSet">分类PRODUCTID</param>
        /// <param name="colorInitialized">分类序号</param>
        internal Int16 UncheckMemory(int wrapperSet, int colorInitialized)
        {
            // Packs the category into the top 8 bits and the index into the low 24, e.g. (2, 5)
            // gives (2 << 24) | 5 = 33554437; index bits above the low 24 are dropped.
            int unique = (wrapperSet << 24) | ((colorInitialized) & 0x0FFFFFF);
            if (this.ExtractOutline.ContainsKey(unique))
            {
                return this.ExtractOutline[unique];
            }
            else
            {
                // -1 marks a missing entry, so a stored value of -1 cannot be told apart from
                // absence.
                return -1;
            }
        }
        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="wrapperSet">数据流</param>
        /// <param name="colorInitialized">长度</param>
        /// <returns>文件对象</returns>
        internal static CommandProvider ToggleDirectory(Stream wrapperSet, uint colorInitialized, ushort childCaption)
        {
            CommandProvider m = new CommandProvider();
            long e = wrapperSet.Position;
            // Truncation flag: set when the declared size reaches past the stream end, and checked
            // only for sizes above a threshold from ProcessOutline.
            if (colorInitialized > (uint)FileStream.ProcessOutline(1434063))
            {
                m.HideImage = (e + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1434067);
            }
            m.versionAvailable = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.rootLog = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            m.parentHandler = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
            // Only a matching high byte of the mask leads to a table, e.g. a mask of 0x0310 gives
            // a high byte of 3; otherwise ExtractOutline stays empty.
            if (m.RemoveNetwork == FileStream.ProcessOutline(1434071))
            {
                // Capacity is the declared length less two header amounts, divided by an entry
                // size, with all three values coming from ProcessOutline.
                ushort catlength = (ushort)((m.rootLog - FileStream.ProcessOutline(1434075) - FileStream.ProcessOutline(1434079)) / FileStream.ProcessOutline(1434083));
                ushort num = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
                // The entry count read from the stream is clamped to that capacity, so the loop
                // reads no more entries than the declared length allows.
                if (num > catlength)
                {
                    num = catlength;
                }
                // Repositions the stream by an offset and an origin both taken from ProcessOutline
                // before the entries are read.
                wrapperSet.Seek((long)FileStream.ProcessOutline(1434087), (SeekOrigin)FileStream.ProcessOutline(1434091));
                ushort productId, num1;
                Int16 num2;
                for (int i = FileStream.ProcessOutline(1434095); i < num; i += FileStream.ProcessOutline(1434119))
                {
                    productId = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
                    num1 = PcitureCollection.ExitNetwork(wrapperSet, ref m.lockLength);
                    num2 = PcitureCollection.TestComponent(wrapperSet, ref m.lockLength);
                    // Multiplies the signed value by an AllocateMenu factor, divides by
                    // childCaption, adds an AllocateMenu offset, then narrows the result to short.
                    num2 = (short)(num2 * FileStream.AllocateMenu(1434099) / childCaption + FileStream.AllocateMenu(1434107));
                    // Key is productId shifted left plus num1; a repeated key overwrites the
                    // earlier value.
                    m.ExtractOutline[(productId << FileStream.ProcessOutline(1434115)) + num1] = num2;
                }
            }
            return m;
        }
    }
}
