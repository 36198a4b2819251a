/*
 * Small helper types. StreamToken is a bit matrix that packs each row into 32-bit ints and can
 * copy a row out to a PcitureManager. RegistryInvoker overrides StreamEventArgs.JoinConnection to
 * pack pairs of ASCII digits into single bytes. ComponentSettings builds a static lookup from
 * names to numbered entries on its first TestDeployment call. DirectorySet and QueueSettings hold
 * values fixed in their constructors and derive a few results from them, DiskInfo pairs two
 * DriveStack references, and ControlOptions exposes two distinct instances.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    class RegistryInvoker: StreamEventArgs
    {
        internal RegistryInvoker()
        {
        }

        /// <summary>
        /// Returns null for null input. Odd-length input gets a leading '0' so pairs stay aligned:
        /// "123" becomes "0123", giving 1 + 130 = 131 and 23 + 130 = 153, and every output byte is
        /// in 130..229. A non-digit throws PDFBarcodeException with its index in the padded array,
        /// which for odd input is one past its position in data.
        /// </summary>
        internal override byte[] JoinConnection(byte[] data)
        {
            if (data == null)
                return null;

            byte[] temp = data;
            if (temp.Length % 2 == 1)
            {
                temp = new byte[data.Length + 1];
                temp[0] = (byte) '0';
                Array.Copy(data, 0, temp, 1, data.Length);
            }
            byte[] encoded = new byte[temp.Length/2];
            for ( int i = 0; i < encoded.Length; i++ )
            {
                if ( temp[2 * i] < '0' || temp[2 * i] > '9' )
                {
                    throw new PDFBarcodeException(AddinList.ToggleFile(27132) + ( 2 * i ) );
                }
                if ( temp[2 * i + 1] < '0' || temp[2 * i + 1] > '9' )
                {
                    throw new PDFBarcodeException(AddinList.ToggleFile(27132) + ( 2 * i + 1 ) );
                }
                encoded[i] = (byte) ( 10 * ( temp[2 * i] - '0' ) + ( temp[2 * i + 1] - '0' ) + 130 );
            }
            return encoded;
        }
    }

    /// <summary>
    /// Stores a grid size, row and column steps, and four values that are passed through unchanged.
    /// The derived properties divide by the steps, so rowStep and columnStep must be nonzero.
    /// </summary>
    class DirectorySet
    {
        int width;
        int height;
        int rowStep;
        int columnStep;
        int valueA;
        int valueB;
        int valueC;
        int valueD;

        internal DirectorySet(
            int width, int height, int rowStep, 
            int columnStep, 
            int valueA, int valueB, int valueC, int valueD )
        {
            this.width = width;
            this.height = height;
            this.rowStep = rowStep;
            this.columnStep = columnStep;
            this.valueA = valueA;
            this.valueB = valueB;
            this.valueC = valueC;
            this.valueD = valueD;
        }

        internal int ConnectDisk
        {
            get
            {
                return width;
            }
        }

        internal int NavigateProject
        {
            get
            {
                return height;
            }
        }

        /// <summary>
        /// Counts the whole column steps left after two steps of margin, truncated. Width 100 with
        /// columnStep 10 gives (100 - 20) / 10 = 8, and width 105 still gives 8.
        /// </summary>
        internal int ClonePackage
        {
            get
            {
                return ( width - 2 * columnStep ) / columnStep;
            }
        }

        internal int InsertPackage
        {
            get
            {
                // Same calculation along the height, using rowStep.
                return ( height - 2 * rowStep ) / rowStep;
            }
        }

        internal int EnableForm
        {
            get
            {
                return rowStep;
            }
        }

        internal int ClearSymbol
        {
            get
            {
                return columnStep;
            }
        }

        /// <summary>
        /// Width covered by the whole steps: 8 * 10 = 80 in both examples above, which is less than
        /// width - 2 * columnStep when that value is not a multiple of the step.
        /// </summary>
        internal int SearchRegistry
        {
            get
            {
                return this.ClonePackage * columnStep;
            }
        }

        internal int ClearTreeNode
        {
            get
            {
                return this.InsertPackage * rowStep;
            }
        }

        internal int RebuildDeployment
        {
            get
            {
                return valueA;
            }
        }

        internal int Change
        {
            get
            {
                return valueB;
            }
        }
        internal int ExtractContext
        {
            get
            {
                return valueC;
            }
        }
        internal int RebuildProcess
        {
            get
            {
                return valueD;
            }
        }

    }

    /// <summary>
    /// The default JoinConnection returns null for any input.
    /// </summary>
    class StreamEventArgs
    {
        public StreamEventArgs() { }

        virtual internal byte[] JoinConnection( byte[] data )
        {
            return null;
        }
    }

    class QueueSettings
    {
        byte first;
        byte second;
        byte third;
        byte fourth;
        byte fifth;
        byte sixth;
        byte seventh;
        byte eighth;

        public QueueSettings(byte first, byte second, byte third, byte fourth,
                            byte fifth, byte sixth, byte seventh, byte eighth)
        {
            this.first = second;
            this.second = first;
            this.third = third;
            this.fourth = fourth;
            this.fifth = fifth;
            this.sixth = sixth;
            this.seventh = seventh;
            this.eighth = eighth;
        }

        public byte ConnectDisk
        {
            get
            {
                return first;
            }
        }

        public byte NavigateProject
        {
            get
            {
                return second;
            }
        }

        public byte ClonePackage
        {
            get
            {
                // Multiplies and subtracts in int, then keeps the low eight bits. Fields first =
                // 20, second = 20, third = 0 give 400, returned as 144, and a result of -1 becomes
                // 255.
                return (byte) ( (first * second) - third );
            }
        }

        public byte InsertPackage
        {
            get
            {
                return third;
            }
        }

        public byte EnableForm
        {
            get
            {
                return fourth;
            }
        }

        public byte ClearSymbol
        {
            get
            {
                return fifth;
            }
        }

        public byte SearchRegistry
        {
            get
            {
                return sixth;
            }
        }

        public byte ClearTreeNode
        {
            get
            {
                return seventh;
            }
        }

        public byte RebuildDeployment
        {
            get
            {
                return eighth;
            }
        }
    }

    /// <summary>
    /// currentSession is the width, valuesDisposed the height, urlDisposed the number of ints per
    /// row, and messageInitialized holds the rows back to back.
    /// </summary>
    sealed class StreamToken
    {
        internal int currentSession;
        internal int valuesDisposed;
        internal int urlDisposed;
        internal int[] messageInitialized;

        internal StreamToken(int dimension) : this(dimension, dimension)
        {
        }

        internal StreamToken(int width, int height)
        {
            if (width < 1 || height < 1)
            {
                throw new System.ArgumentException(AddinList.ToggleFile(29107));
            }
            this.currentSession = width;
            this.valuesDisposed = height;
            // Width divided by 32, rounded up: width 70 gives 2, plus 1 for the remaining 6 bits,
            // so 3.
            int rowSize = width >> 5;
                    // divide by 32
            if ((width & 0x1F) != 0)
            {
                rowSize++;
            }
            this.urlDisposed = rowSize;
            this.messageInitialized = new int[rowSize*height];
        }

        /// <summary>
        /// Bit (x, y) is bit x mod 32 of int y * urlDisposed + x / 32; with width 70, point (37, 2)
        /// is int 7, bit 5.
        /// </summary>
        internal bool HideAssistant(int x, int y)
        {
            int offset = y*urlDisposed +
                                     (x >> 5);
            return ((messageInitialized[offset] >> (x & 0x1f)) &
                    1) != 0;
        }

        /// <summary>
        /// Sets the bit with OR, so setting it twice leaves it set.
        /// </summary>
        internal void ConnectAssistant(int x, int y)
        {
            int offset = y*
                                          this.urlDisposed +
                                          (x >> 5);
            this.messageInitialized[offset] |= 1 << (x & 0x1F);
        }

        /// <summary>
        /// Flips the bit with XOR: a set bit is cleared and a clear one is set.
        /// </summary>
        internal void ClearDatabase(int x, int y)
        {
            int offset = y*
                                          this.urlDisposed +
                                          (x >> 5);
            this.messageInitialized[offset] ^= 1 << (x & 0x1F);
        }

        internal void TestDeployment()
        {
            int length = messageInitialized.Length;
            for (int i = 0; i < length;
                 i++)
            {
                messageInitialized[i] = 0;
            }
        }

        /// <summary>
        /// Sets every bit in the rectangle, with right and bottom exclusive. The whole rectangle
        /// must lie inside the matrix, or ArgumentException is thrown before any bit changes.
        /// </summary>
        internal void ConnectDisk(
            int left, int top, int width, int height)
        {
            if (top < 0 || left < 0)
            {
                throw new System.ArgumentException(
                    AddinList.ToggleFile(28890));
            }
            if (height < 1 || width < 1)
            {
                throw new System.ArgumentException(
                    AddinList.ToggleFile(28963));
            }
            int right = left + width;
            int bottom = top + height;
            if (bottom > this.valuesDisposed || right > this.currentSession)
            {
                throw new System.ArgumentException(
                    AddinList.ToggleFile(29036));
            }
            for (int y = top;
                 y < bottom; y++)
            {
                int offset = y*
                                      this.urlDisposed;
                for (int x = left;
                     x < right; x++)
                {
                    this.messageInitialized[offset + (x >> 5)] |=
                        1 << (x & 0x1F);
                }
            }
        }

        /// <summary>
        /// Hands row y to row one int at a time, passing each int's first bit index (x &lt;&lt; 5)
        /// with its 32 bits. A null row, or one whose FreePciture result is below the width, is
        /// replaced by a new PcitureManager, so callers must use the returned object.
        /// </summary>
        internal PcitureManager NavigateProject(int y, PcitureManager row)
        {
            if (row == null || row.FreePciture() < currentSession)
            {
                row = new PcitureManager(currentSession);
            }
            int offset = y*this.urlDisposed;
            for (int x = 0; x < this.urlDisposed; x++)
            {
                row.ClearDatabase(x << 5, this.messageInitialized[offset + x]);
            }
            return row;
        }

        /// <summary>
        /// ClonePackage and EnableForm both return the width; InsertPackage returns the height.
        /// </summary>
        internal int ClonePackage()
        {
            return currentSession;
        }

        internal int InsertPackage()
        {
            return valuesDisposed;
        }

        internal int EnableForm()
        {
            return currentSession;
        }

        /// <summary>
        /// Appends one ToggleFile string per cell, chosen by HideAssistant, and ends each row with
        /// '\n'; the capacity allows width + 1 characters per row.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder result = new System.Text.StringBuilder(valuesDisposed*
                                                            (currentSession + 1));
            for (int y = 0; y < this.valuesDisposed; y++)
            {
                for (int x = 0; x < this.currentSession; x++)
                {
                    result.Append(
                        (HideAssistant(x, y)
                             ? AddinList.ToggleFile(29102)
                             : AddinList.ToggleFile(29097)));
                }
                result.Append('\n');
            }
            return result.ToString();
        }
    }

    sealed class DiskInfo
    {
        private DriveStack first;
        private DriveStack second;

        internal DiskInfo(DriveStack first, DriveStack second)
        {
            this.first = first;
            this.second = second;
        }

        internal DriveStack FreePciture()
        {
            return first;
        }

        internal DriveStack UncheckAssembly()
        {
            return second;
        }
    }

    /// <summary>
    /// Named numeric entries kept in a static map that is built on the first lookup; one entry can
    /// be reached under more than one name.
    /// </summary>
    class ComponentSettings
    {
        private static System.Collections.Generic.Dictionary<string, ComponentSettings>
            byName;
        private string name;
        private int value;

        private ComponentSettings(int value, string name)
        {
            this.value = value;
            this.name = name;
        }

        /// <summary>
        /// Fills a local map and assigns byName only at the end, so TestDeployment's null check
        /// never finds a half-built map. No entries are registered for values 14 and 19.
        /// </summary>
        private static void UncheckAssembly()
        {
            System.Collections.Generic.Dictionary<string, ComponentSettings> map =
                new System.Collections.Generic.Dictionary<string, ComponentSettings>();

            ClearDatabase(0, AddinList.ToggleFile(29245), map);

            ClearDatabase(1, new string[] { AddinList.ToggleFile(29256),
                                                          AddinList.ToggleFile(29275) }, map);

            ClearDatabase(2, AddinList.ToggleFile(29245), map);

            ClearDatabase(3, new string[] { AddinList.ToggleFile(29256),
                                                          AddinList.ToggleFile(29275) }, map);

            ClearDatabase(4, new string[] { AddinList.ToggleFile(29296),
                                                          AddinList.ToggleFile(29315) }, map);

            ClearDatabase(5, new string[] { AddinList.ToggleFile(29336),
                                                          AddinList.ToggleFile(29355) }, map);

            ClearDatabase(6, new string[] { AddinList.ToggleFile(29376),
                                                          AddinList.ToggleFile(29395) }, map);

            ClearDatabase(7, new string[] { AddinList.ToggleFile(29416),
                                                          AddinList.ToggleFile(29435) }, map);

            ClearDatabase(8, new string[] { AddinList.ToggleFile(29456),
                                                          AddinList.ToggleFile(29475) }, map);

            ClearDatabase(9, new string[] { AddinList.ToggleFile(29496),
                                                          AddinList.ToggleFile(29515) }, map);

            ClearDatabase(10, new string[] { AddinList.ToggleFile(29536),
                                                          AddinList.ToggleFile(29555) }, map);

            ClearDatabase(11, new string[] { AddinList.ToggleFile(29576),
                                                          AddinList.ToggleFile(29595) }, map);

            ClearDatabase(12, new string[] { AddinList.ToggleFile(29616),
                                                          AddinList.ToggleFile(29637) }, map);

            ClearDatabase(13, new string[] { AddinList.ToggleFile(29660),
                                                          AddinList.ToggleFile(29681) }, map);

            ClearDatabase(15, new string[] { AddinList.ToggleFile(29704),
                                                          AddinList.ToggleFile(29725) }, map);

            ClearDatabase(16, new string[] { AddinList.ToggleFile(29748),
                                                          AddinList.ToggleFile(29769) }, map);

            ClearDatabase(17, new string[] { AddinList.ToggleFile(29792),
                                                          AddinList.ToggleFile(29813) }, map);

            ClearDatabase(18, new string[] { AddinList.ToggleFile(29836),
                                                          AddinList.ToggleFile(29857) }, map);

            ClearDatabase(20, new string[] { AddinList.ToggleFile(29880),
                                                          AddinList.ToggleFile(29889) }, map);

            ComponentSettings.byName = map;
                // Make visible to all
        }

        internal string HideAssistant()
        {
            return name;
        }

        internal int ConnectAssistant()
        {
            return value;
        }

        private static void ClearDatabase(
            int value, string name,
            System.Collections.Generic.Dictionary<string, ComponentSettings> map)
        {
            ComponentSettings settings =
                new ComponentSettings(value, name);
            map[name] = settings;
        }

        /// <summary>
        /// All the names share one instance whose name is names[0], so a lookup by any of them
        /// returns an object whose HideAssistant gives the first name. If a name is already
        /// present, the indexer replaces its entry, so the last registration wins.
        /// </summary>
        private static void ClearDatabase(
            int value, string[] names,
            System.Collections.Generic.Dictionary<string, ComponentSettings> map)
        {
            ComponentSettings settings =
                new ComponentSettings(value, names[0]);
            for (int i = 0; i < names.Length; i++)
            {
                map[names[i]] =
                    settings;
            }
        }

        /// <summary>
        /// TryGetValue leaves settings null for an unknown name, so callers get null rather than an
        /// exception; a null name makes TryGetValue throw ArgumentNullException.
        /// </summary>
        internal static ComponentSettings TestDeployment(string name)
        {
            if (byName == null)
            {
                UncheckAssembly();
            }
            ComponentSettings settings;
            byName.TryGetValue(name, out settings);
            return settings;
        }
    }

    /// <summary>
    /// The constructor is private and only these two static instances are created, so callers tell
    /// them apart by reference.
    /// </summary>
    sealed class ControlOptions
    {
        private ControlOptions() {  }
        internal static readonly ControlOptions currentSession = 
            new ControlOptions();

        internal static readonly ControlOptions valuesDisposed =
            new ControlOptions();
    }
}
