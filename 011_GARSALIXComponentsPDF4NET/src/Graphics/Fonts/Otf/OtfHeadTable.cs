using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
    /// <summary>
    /// Fixed-layout header table, read field by field in file order.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class OtfHeadTable : OtfTable
    {
        // head table fixed data here
        private ushort majorMap;
        private ushort minorMap;
        private double pipeHandle;
        private uint fileMap;
        private uint managerHandle;
        private ushort imageMap;
        private ushort unitsPerEm;              //  Em unit to be used for the get FontMetrics correct the font's char widths.
        private double data;
        private double dataHandle;
        private short xMin;                     //  min x value for all glyphs
        private short yMin;                     //  min y value for all glyphs
        private short xMax;                     //  max x value for all glyphs
        private short yMax;                     //  max y value for all glyphs
        private ushort category;
        private ushort provider;
        private short attributeValue;
        private short keywords;
        private short installationComponent;
        
        internal OtfHeadTable()
        {
            this.tag = 1751474532;
        }

        internal ushort PrintDatabase { get { return majorMap; } set { majorMap = value; } }

        internal ushort RemoveForm { get { return minorMap; } set { minorMap = value; } }

        internal double ProcessTextFile { get { return pipeHandle; } set { pipeHandle = value; } }

        internal uint SearchSelection { get { return fileMap; } set { fileMap = value; } }

        internal uint AttachProcess { get { return managerHandle; } set { managerHandle = value; } }

        internal ushort BuildStream { get { return imageMap; } set { imageMap = value; } }

        /// <summary>
        /// This is the raw value from the file. No range check is made here, so 0 is kept as read.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ushort UnitsPerEm { get { return unitsPerEm; } set { unitsPerEm = value; } }

        internal double HideDeployment { get { return data; } set { data = value; } }

        internal double PublishDevice { get { return dataHandle; } set { dataHandle = value; } }

        /// <summary>
        /// Bounding box values are kept in raw font units and are not scaled to 1000 per em.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public short XMin { get { return xMin; } set { xMin = value; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public short YMin { get { return yMin; } set { yMin = value; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public short XMax { get { return xMax; } set { xMax = value; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public short YMax { get { return yMax; } set { yMax = value; } }

        internal ushort ExitStore { get { return category; } set { category = value; } }

        internal ushort DisconnectProcess { get { return provider; } set { provider = value; } }

        internal short TestStub { get { return attributeValue; } set { attributeValue = value; } }

        internal short DetachComponent { get { return keywords; } set { keywords = value; } }

        internal short AttachAssistant { get { return installationComponent; } set { installationComponent = value; } }

        internal static OtfHeadTable SortDevice(System.IO.Stream lastHandler, uint managerMap)
        {
            long startPos = lastHandler.Position;
            OtfHeadTable outputSnapshot = new OtfHeadTable();

            // With a length of 0 the validity flag is left as constructed. Otherwise the table is
            // valid only if it fits between the current position and the stream end.
            if (managerMap > 0)
            {
                outputSnapshot.IsValid = (startPos + managerMap <= lastHandler.Length);
            }

            // Reads are strictly sequential with no seeks, so reordering, adding or dropping any
            // read shifts every later field. isValid is passed by reference so each read helper
            // may update it.
            outputSnapshot.majorMap = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.minorMap = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.pipeHandle = OtfTable.ReplaceVector(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.fileMap = OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);   //  checkSumAdjustment
            outputSnapshot.managerHandle = OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);//  Magic number ( have no effect here)
            outputSnapshot.imageMap = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);  //  font flags (have no effect here)
            outputSnapshot.unitsPerEm = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid); //  Em unit to be used for the get FontMetrics correct the font's char widths.

            // we don't use these fields (created and modified dates)
            OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);
            OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);
            OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);
            uint trash = OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);

            // The four 32-bit reads above consume 16 bytes. Dropping one would make xMin through
            // yMax come from the wrong bytes.
            outputSnapshot.xMin = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);           //   these fields need, use for caculate the FontBBox.
            outputSnapshot.yMin = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);           //   these fields need, use for caculate the FontBBox.
            outputSnapshot.xMax = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);           //   these fields need, use for caculate the FontBBox.
            outputSnapshot.yMax = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);           //   these fields need, use for caculate the FontBBox.
            outputSnapshot.category = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.provider = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.attributeValue = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.keywords = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.installationComponent = OtfTable.SplitClient(lastHandler, ref outputSnapshot.isValid);

            return outputSnapshot;
        }
    }
}
