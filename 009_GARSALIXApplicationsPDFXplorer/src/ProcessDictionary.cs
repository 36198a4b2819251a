/*
 * Stores a pixel grid as an array of byte rows on top of RegistrySite<byte>, each row holding the
 * column count times currentColor bytes. The constructors either adopt the given rows or allocate
 * new ones through DisconnectBitmap. The other members fill every pixel, test whether the grid is
 * large enough, and copy a rectangle into a new EditorTree<byte>. Rows can also be written to a
 * stream, either raw or through one of two encoders. Both stream writers record each row's start
 * position and byte count in arrays supplied by the caller. The extent written per row comes from
 * syncObjectEnabled, the ComponentFactory built by the base constructor.
 */
using System;
using System.ComponentModel;
using System.IO;


namespace GARSALIX.Applications.PDFXplorer
{
    public class ProcessDictionary : RegistrySite<byte>
    {
        public ProcessDictionary(int wrapperSet, int colorInitialized) : this(FileStream.ProcessOutline(65921), FileStream.ProcessOutline(65925), wrapperSet, colorInitialized)
        {
        }

        public ProcessDictionary() : this(FileStream.ProcessOutline(65929), FileStream.ProcessOutline(65933), FileStream.ProcessOutline(65937), FileStream.ProcessOutline(65941))
        {
        }

        internal ProcessDictionary(int wrapperSet, int colorInitialized, int childCaption, int idInstance) : this(null, wrapperSet, colorInitialized, childCaption, idInstance)
        {
        }

        /// <summary>
        /// The base constructor records the origin and size; rows passed in are kept as they are,
        /// while null rows trigger a fresh allocation below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ProcessDictionary(byte[][] wrapperSet, int colorInitialized, int childCaption, int idInstance, int currentCategory) : base(wrapperSet, colorInitialized, childCaption, idInstance, currentCategory)
        {
            outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(65945);
            // This must come before DisconnectBitmap, because the base method sizes each new row
            // as width times currentColor.
            currentColor = FileStream.ProcessOutline(65949);
            if (wrapperSet == null)
            {
                DisconnectBitmap(colorInitialized, childCaption, idInstance, currentCategory);
            }

            outputHandle = FileStream.ProcessOutline(65953) != 0;
            propStoreCount = FileStream.ProcessOutline(65957);
        }

        /// <summary>
        /// Fills containerHandle with ConditionResolver objects bound to this grid, instead of the
        /// DirectoryTree objects the base class creates for byte grids.
        /// </summary>
        internal override void InsertGroup(int wrapperSet)
        {
            containerHandle = new ConditionResolver[wrapperSet];
            for (int i = FileStream.ProcessOutline(65773); i < wrapperSet; i += FileStream.ProcessOutline(65777))
            {
                containerHandle[i] = new ConditionResolver(this);
            }
        }

        internal override void DisconnectBitmap(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
        {
            base.DisconnectBitmap(wrapperSet, colorInitialized, childCaption, idInstance);
        }

        /// <summary>
        /// Stamps the first three argument bytes at each offset step across every row, overwriting
        /// the pixel data held there.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void UnregisterForm(byte wrapperSet, byte colorInitialized, byte childCaption, byte idInstance)
        {
            byte[][] rows = DisableQueue;
            for (int row = FileStream.ProcessOutline(65781); row < rows.Length; row += FileStream.ProcessOutline(65801))
            {
                byte[] line = rows[row];
                for (int offset = FileStream.ProcessOutline(65785); offset < line.Length; offset += FileStream.ProcessOutline(65797))
                {
                    line[offset] = wrapperSet;
                    line[offset + FileStream.ProcessOutline(65789)] = colorInitialized;
                    line[offset + FileStream.ProcessOutline(65793)] = childCaption;
                }
            }
        }

        internal override void ReplaceWindow()
        {
        }

        /// <summary>
        /// Returns true when the grid is too small, meaning it has fewer rows than colorInitialized
        /// or the indexed row has fewer than wrapperSet times currentColor bytes; a 10-row grid
        /// asked for 12 rows returns true before the row length is checked.
        /// </summary>
        internal override bool DisableDisk(int wrapperSet, int colorInitialized)
        {
            byte[][] rows = DisableQueue;
            return rows.Length < colorInitialized || rows[FileStream.ProcessOutline(65805)].Length < wrapperSet * currentColor;
        }

        /// <summary>
        /// Builds an EditorTree&lt;byte&gt; of the given size. When currentCategory is true, it
        /// copies the rectangle that starts at column wrapperSet and row colorInitialized into the
        /// new grid's top-left corner. Three bytes are copied per pixel and the fourth byte of each
        /// target pixel is set to a fixed value; with false the new grid is returned unfilled.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override PartitionSettings ToggleCommand(int wrapperSet, int colorInitialized, int childCaption, int idInstance, bool currentCategory)
        {
            EditorTree<byte> result = new EditorTree<byte>(wrapperSet, colorInitialized, childCaption, idInstance);
            if (currentCategory)
            {
                int targetOffset = FileStream.ProcessOutline(65817);
                int sourceOffset = FileStream.ProcessOutline(65821);
                byte[][] source = DisableQueue;
                byte[][] target = result.DisableQueue;
                for (int row = FileStream.ProcessOutline(65825); row < idInstance; row += FileStream.ProcessOutline(65869))
                {
                    for (int column = FileStream.ProcessOutline(65829); column < childCaption; column += FileStream.ProcessOutline(65865))
                    {
                        // Source and target offsets are each scaled by their own stride factor.
                        // For example, with wrapperSet 2, column 0 reads source pixel column 2 and
                        // writes target column 0.
                        sourceOffset = FileStream.ProcessOutline(65833) * (column + wrapperSet);
                        targetOffset = FileStream.ProcessOutline(65837) * column;
                        target[row][targetOffset] = source[row + colorInitialized][sourceOffset];
                        target[row][targetOffset + FileStream.ProcessOutline(65841)] = source[row + colorInitialized][sourceOffset + FileStream.ProcessOutline(65845)];
                        target[row][targetOffset + FileStream.ProcessOutline(65849)] = source[row + colorInitialized][sourceOffset + FileStream.ProcessOutline(65853)];
                        target[row][targetOffset + FileStream.ProcessOutline(65857)] = (byte)FileStream.ProcessOutline(65861);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Writes the first rowLength bytes of each row raw, storing each row's stream start in
        /// colorInitialized and its length in childCaption; both arrays need at least AllocateMenu
        /// entries.
        /// </summary>
        internal override void ReducePath(Stream wrapperSet, int[] colorInitialized, int[] childCaption)
        {
            int rowLength = syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(65873);
            int rowCount = syncObjectEnabled.AllocateMenu;
            byte[][] rows = DisableQueue;
            for (int row = FileStream.ProcessOutline(65877); row < rowCount; row += FileStream.ProcessOutline(65885))
            {
                colorInitialized[row] = (int)wrapperSet.Position;
                wrapperSet.Write(rows[row], FileStream.ProcessOutline(65881), rowLength);
                childCaption[row] = rowLength;
            }
        }

        internal override void ResolveGroup(Stream wrapperSet, ContextList colorInitialized, int[] childCaption, int[] idInstance)
        {
            int rowLength = syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(65889);
            int rowCount = syncObjectEnabled.AllocateMenu;
            byte[][] rows = DisableQueue;
            // The ContextList value picks the encoder. Both branches encode each whole row array,
            // not just rowLength bytes.
            if ((int)colorInitialized == FileStream.ProcessOutline(65893))
            {
                for (int row = FileStream.ProcessOutline(65897); row < rowCount; row += FileStream.ProcessOutline(65901))
                {
                    childCaption[row] = (int)wrapperSet.Position;
                    MemoryStream buffer = new MemoryStream(rows[row]);
                    long written = PathEditor.AddPage(buffer, wrapperSet);
                    // Position is set from the count AddPage returns, so the next row starts right
                    // after this one however AddPage left the stream.
                    wrapperSet.Position = childCaption[row] + written;
                    idInstance[row] = (int)written;
                }
            }
            else
            {
                for (int row = FileStream.ProcessOutline(65905); row < rowCount; row += FileStream.ProcessOutline(65909))
                {
                    childCaption[row] = (int)wrapperSet.Position;
                    MemoryStream buffer = new MemoryStream(rows[row]);
                    StubList encoder = new StubList(new MethodStack());
                    encoder.AttachControl(buffer, wrapperSet);
                    // Here the byte count is taken from how far the encoder moved the stream
                    // position.
                    idInstance[row] = (int)(wrapperSet.Position - childCaption[row]);
                }
            }
        }

        /// <summary>
        /// Copies the first AllocateStub times a per-pixel factor bytes of row wrapperSet into the
        /// caller's buffer at childCaption; Buffer.BlockCopy throws ArgumentException if the buffer
        /// is too short.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OpenPartition(int wrapperSet, byte[] colorInitialized, int childCaption, int idInstance)
        {
            byte[][] rows = DisableQueue;
            Buffer.BlockCopy(rows[wrapperSet], FileStream.ProcessOutline(65913), colorInitialized, childCaption, syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(65917));
        }
    }

}
