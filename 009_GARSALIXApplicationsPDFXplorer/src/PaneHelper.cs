/*
 * Builds a char lookup table and a set of DockingPane entries from records fetched by offset, then
 * uses them to derive one check character. EnableMemory must run before DisconnectForm, because
 * the table exists only after it runs. DisconnectForm sums two parts of each selected pane's
 * AllocateMenu value over firstOptions. It reduces both sums by modulo and uses them as row and
 * column in that table.
 */
using DevExpress.XtraEditors;

namespace GARSALIX.Applications.PDFXplorer
{
    public class PaneHelper : DriveTable
    {
        private char[][] parentPropStore = null;

        public PaneHelper()
        {
        }

        public PaneHelper(string wrapperSet)
            : base(wrapperSet)
        {
        }

        protected override void EnableMemory()
        {
            // Base setup runs first so that the assignments below override whatever it set.
            base.EnableMemory();
            this.generatorAvailable = (char)FileStream.ProcessOutline(1314085);
            this.lineAvailable = (char)FileStream.ProcessOutline(1314089);
            this.pathCache = FileStream.ProcessOutline(1314093) != 0;
            this.categorySet = this.DeploymentProvider.FindCondition(364411);
            // The row array must exist before FillPropRow, which stores each row at its fetched
            // index.
            this.parentPropStore = new char[FileStream.ProcessOutline(1314097)][];
            this.FillPropRow(1314101);
            this.FillPropRow(1314122);
            this.FillPropRow(1314143);
            this.FillPropRow(1314164);
            this.FillPropRow(1314185);
            this.FillPropRow(1314206);

            this.AddPane(1314227, 2);
            this.AddPane(1314259);
            this.AddPane(1314280);
            this.AddPane(1314301);
            this.AddPane(1314322);
            this.AddPane(1314343);
            this.AddPane(1314364);
            this.AddPane(1314385, 2);
            this.AddPane(1314417);
            this.AddPane(1314438);
            this.AddPane(1314459);
            this.AddPane(1314480);
            this.AddPane(1314501);
            this.AddPane(1314522);
            this.AddPane(1314543, 2);
            this.AddPane(1314575);
            this.AddPane(1314596);
            this.AddPane(1314617);
            this.AddPane(1314638);
            this.AddPane(1314659);
            this.AddPane(1314680);
            this.AddPane(1314701, 2);
            this.AddPane(1314733);
            this.AddPane(1314754);
            this.AddPane(1314775);
            this.AddPane(1314796);
            this.AddPane(1314817);
            this.AddPane(1314838);
            this.AddPane(1314859, 2);
            this.AddPane(1314891);
            this.AddPane(1314912);
            this.AddPane(1314933);
            this.AddPane(1314954);
            this.AddPane(1314975);
            this.AddPane(1314996);
            this.AddPane(1315017, 2);
            this.AddPane(1315049, 1);
            this.AddPane(1315073, 1);
        }

        /// <summary>
        /// A record holds the row index at offset, the row length at offset + 4 and the characters
        /// from offset + 8.
        /// </summary>
        private void FillPropRow(int offset)
        {
            int rowIndex = FileStream.ProcessOutline(offset);
            char[] row = new char[FileStream.ProcessOutline(offset + 4)];
            FileStream.GenerateLine(row, offset + 8);
            this.parentPropStore[rowIndex] = row;
        }

        /// <summary>
        /// A record holds the key, symbol, width and pattern length four apart, with the pattern
        /// bytes filled from offset + 16.
        /// </summary>
        private void AddPane(int offset)
        {
            int key = FileStream.ProcessOutline(offset);
            int symbol = FileStream.ProcessOutline(offset + 4);
            int width = FileStream.ProcessOutline(offset + 8);
            byte[] pattern = new byte[FileStream.ProcessOutline(offset + 12)];
            FileStream.GenerateLine(pattern, offset + 16);
            this.nameInstance[(char)key] = new DockingPane((char)symbol, width, pattern);
        }

        /// <summary>
        /// Only setCount index/value pairs are stored, eight apart from offset + 16, and the other
        /// bytes stay zero. For offset 1314227 with two pairs, they sit at 1314243/1314247 and
        /// 1314251/1314255, and the next record starts at 1314259.
        /// </summary>
        private void AddPane(int offset, int setCount)
        {
            int key = FileStream.ProcessOutline(offset);
            int symbol = FileStream.ProcessOutline(offset + 4);
            int width = FileStream.ProcessOutline(offset + 8);
            byte[] pattern = new byte[FileStream.ProcessOutline(offset + 12)];
            for (int i = 0; i < setCount; i++)
            {
                pattern[FileStream.ProcessOutline(offset + 16 + 8 * i)] = (byte)FileStream.ProcessOutline(offset + 20 + 8 * i);
            }
            this.nameInstance[(char)key] = new DockingPane((char)symbol, width, pattern);
        }

        protected internal override char[] DisconnectForm()
        {
            if (this.pathCache)
            {
                char[] checkChars = new char[FileStream.ProcessOutline(1315097)];
                int rowSum = FileStream.ProcessOutline(1315101), columnSum = FileStream.ProcessOutline(1315105);
                for (int index = FileStream.ProcessOutline(1315109); index < this.firstOptions.Length; index += FileStream.ProcessOutline(1315121))
                {
                    // Every character in firstOptions must be a key whose entry is a DockingPane,
                    // or the cast throws InvalidCastException.
                    DockingPane pane = (DockingPane)this.nameInstance[this.firstOptions[index]];
                    // Shifting and masking split one AllocateMenu value into a row part and a
                    // column part.
                    rowSum += pane.AllocateMenu >> FileStream.ProcessOutline(1315113);
                    columnSum += pane.AllocateMenu & FileStream.ProcessOutline(1315117);
                }
                // The modulo keeps each sum usable as an index into parentPropStore.
                rowSum %= FileStream.ProcessOutline(1315125);
                columnSum %= FileStream.ProcessOutline(1315129);
                // Only one slot receives the looked-up character; the others stay '\0'.
                checkChars[FileStream.ProcessOutline(1315133)] = this.parentPropStore[rowSum][columnSum];
                return checkChars;
            }
            else
            {
                // Returns null when pathCache is false, so callers must handle a missing result.
                return null;
            }
        }
    }
}
