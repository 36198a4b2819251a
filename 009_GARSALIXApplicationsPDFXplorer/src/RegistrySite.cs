/*
 * Generic grid base whose storage is an array of rows of T0 (bytes or ints), held as an object and
 * exposed typed through DisableQueue. The constructors record the column count (rootName) and row
 * count (managerID). They also record bounds in syncObjectEnabled as a ComponentFactory spanning
 * origin to origin plus size. DisconnectBitmap allocates storage, using currentColor, which a
 * subclass must set first. Per-type branches handle alpha scaling and raw stream output for byte
 * rows and int rows.
 */
using System;
using System.ComponentModel;
using System.IO;


namespace GARSALIX.Applications.PDFXplorer
{

    public abstract class RegistrySite<T0> : PartitionSettings where T0 : struct
    {
        protected int currentColor;
        protected object wrapperSet;
        public RegistrySite(int wrapperSet, int colorInitialized) : this(FileStream.ProcessOutline(66101), FileStream.ProcessOutline(66105), wrapperSet, colorInitialized)
        {
        }
        
        public RegistrySite() : this(FileStream.ProcessOutline(66109), FileStream.ProcessOutline(66113), FileStream.ProcessOutline(66117), FileStream.ProcessOutline(66121))
        {
        }
        
        internal RegistrySite(int wrapperSet, int colorInitialized, int childCaption, int idInstance) : this(null, wrapperSet, colorInitialized, childCaption, idInstance)
        {
        }

        /// <summary>
        /// With origin (10, 20) and size 100 by 50, syncObjectEnabled spans (10, 20) to (110, 70).
        /// Null rows are stored as null; this constructor never allocates.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal RegistrySite(T0[][] wrapperSet, int colorInitialized, int childCaption, int idInstance, int currentCategory)
        {
            rootName = idInstance;
            managerID = currentCategory;
            syncObjectEnabled = new ComponentFactory(colorInitialized, childCaption, colorInitialized + rootName, childCaption + managerID);
            this.wrapperSet = wrapperSet;
        }

        /// <summary>
        /// Byte grids get DirectoryTree slots; other grids get AssistantLayout slots built from the
        /// same object viewed as RegistrySite&lt;int&gt;.
        /// </summary>
        internal override void InsertGroup(int wrapperSet)
        {
            RegistrySite<byte> byteSite = this as RegistrySite<byte>;
            if (byteSite != null)
            {
                containerHandle = new DirectoryTree[wrapperSet];
                for (int i = FileStream.ProcessOutline(65961); i < wrapperSet; i += FileStream.ProcessOutline(65965))
                {
                    containerHandle[i] = new DirectoryTree(byteSite);
                }
            }
            else
            {
                containerHandle = new AssistantLayout[wrapperSet];
                for (int i = FileStream.ProcessOutline(65969); i < wrapperSet; i += FileStream.ProcessOutline(65973))
                {
                    containerHandle[i] = new AssistantLayout(this as RegistrySite<int>);
                }
            }
        }

        /// <summary>
        /// The as cast returns null when no rows are stored or the stored array is not T0 rows.
        /// </summary>
        public T0[][] DisableQueue
        {
            get { return wrapperSet as T0[][]; }
        }

        /// <summary>
        /// Replaces any existing rows with new zeroed ones of childCaption times currentColor
        /// elements each; old pixel data is not copied. It updates the size and bounds first.
        /// </summary>
        internal override void DisconnectBitmap(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
        {
            rootName = childCaption;
            managerID = idInstance;
            syncObjectEnabled = new ComponentFactory(wrapperSet, colorInitialized, wrapperSet + rootName, colorInitialized + managerID);
            T0[][] rows = new T0[idInstance][];
            for (int row = FileStream.ProcessOutline(65977); row < idInstance; row += FileStream.ProcessOutline(65981))
            {
                rows[row] = new T0[childCaption * currentColor];
            }
            this.wrapperSet = rows;
        }
        
        /// <summary>
        /// Scales one channel by wrapperSet: the value is multiplied, a constant is added, and the
        /// result is shifted right. Byte grids change one byte at a fixed position inside each
        /// pixel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void AttachWindow(byte wrapperSet)
        {
            if (typeof(T0) == typeof(byte))
            {
                byte[][] rows = this.wrapperSet as byte[][];
                for (int row = FileStream.ProcessOutline(65985); row < managerID; row += FileStream.ProcessOutline(66021))
                {
                    for (int column = FileStream.ProcessOutline(65989); column < rootName; column += FileStream.ProcessOutline(66017))
                    {
                        rows[row][FileStream.ProcessOutline(65993) * column + FileStream.ProcessOutline(65997)] = (byte)(FileStream.ProcessOutline(66001) + rows[row][FileStream.ProcessOutline(66005) * column + FileStream.ProcessOutline(66009)] * wrapperSet >> FileStream.ProcessOutline(66013));
                    }
                }
            }
            else
            {
                int[][] pixelRows = this.wrapperSet as int[][];
                byte alpha;
                for (int row = FileStream.ProcessOutline(66025); row < managerID; row += FileStream.ProcessOutline(66057))
                {
                    for (int column = FileStream.ProcessOutline(66029); column < rootName; column += FileStream.ProcessOutline(66053))
                    {
                        // For int pixels the byte named alpha is shifted out, scaled the same way,
                        // and shifted back; the mask keeps the pixel's other bits.
                        alpha = (byte)(pixelRows[row][column] >> FileStream.ProcessOutline(66033));
                        alpha = (byte)(FileStream.ProcessOutline(66037) + alpha * wrapperSet >> FileStream.ProcessOutline(66041));
                        pixelRows[row][column] = (alpha << FileStream.ProcessOutline(66045)) + (pixelRows[row][column] & FileStream.ProcessOutline(66049));
                    }
                }
            }
        }
        
        internal override DeviceProvider CloneQueue(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
        {
            return new AspectType(wrapperSet, colorInitialized, childCaption, idInstance);
        }
        
        internal override PartitionSettings GeneratePlugin(int wrapperSet, int colorInitialized, int childCaption, int idInstance)
        {
            return new DirectoryEditor<int>(wrapperSet, colorInitialized, childCaption, idInstance);
        }
        
        internal override int InsertFile()
        {
            return FileStream.ProcessOutline(66061);
        }
        
        /// <summary>
        /// Byte rows are written whole; int rows go through a byte buffer reused for every row.
        /// </summary>
        internal override void RegisterSymbol(Stream wrapperSet)
        {
            if (typeof(T0) == typeof(byte))
            {
                byte[][] rows = this.wrapperSet as byte[][];
                for (int row = FileStream.ProcessOutline(66065); row < managerID; row += FileStream.ProcessOutline(66073))
                {
                    wrapperSet.Write(rows[row], FileStream.ProcessOutline(66069), rows[row].Length);
                }
            }
            else
            {
                int[][] pixelRows = this.wrapperSet as int[][];
                byte[] buffer = new byte[rootName * FileStream.ProcessOutline(66077)];
                for (int row = FileStream.ProcessOutline(66081); row < managerID; row += FileStream.ProcessOutline(66097))
                {
                    // Buffer.BlockCopy counts bytes and copies raw memory, so each int lands in
                    // the platform's byte order.
                    Buffer.BlockCopy(pixelRows[row], FileStream.ProcessOutline(66085), buffer, FileStream.ProcessOutline(66089), buffer.Length);
                    wrapperSet.Write(buffer, FileStream.ProcessOutline(66093), buffer.Length);
                }
            }
        }
    }

}
