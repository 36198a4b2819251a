/*
 * Evaluates a sampled lookup table that maps a vector of input values to a vector of output values
 * by multilinear interpolation between grid samples. All settings are entries in the base class's
 * FindStore, reached through typed properties that wrap arrays in AspectFactory and integers in
 * SelectionService, while the raw sample bytes come from the store's BookmarkStack. The first
 * GenerateLine call decodes those bytes into the private table through BuildTable, and later calls
 * reuse it. Each call clamps and rescales every input into grid coordinates, interpolates each
 * output, maps it through that output's entries pair and clamps it to the output range.
 * ReplaceFunction rewrites the range, entries and sample bytes together, but only for one writer
 * mode and one bit width.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Lookup table
    /// </summary>
    public class PcitureDictionary : OutlineStack
    {
        #region Private fields

        /// <summary>
        /// Decoded samples, with the output index varying fastest and then each input's grid index;
        /// null until the first GenerateLine call runs BuildTable, and reused by every call after
        /// that.
        /// </summary>
        private double[] table; // Actual LUT

        #endregion

        #region Constructors

        /// <summary>
        /// Wraps an existing MethodStack and writes nothing, so the dataMap entry and every
        /// property hold whatever the store already contains.
        /// </summary>
        internal PcitureDictionary(MethodStack dict)
            : base(dict) { }

        /// <summary>
        /// Initalizes an instance of the <see cref="PcitureDictionary"/> class.
        /// </summary>
        public PcitureDictionary()
        {
            // Writes a constant SelectionService under the dataMap key; the full constructor
            // chains here first, so this entry is in place before any other property is set.
            FindStore[ActivitySite.dataMap] = new SelectionService(FileStream.AllocateMenu(17233));
        }

        /// <summary>
        /// Constructor to build the LUT
        /// </summary>
        /// <param name="dimensions">Dimensions of the LUT</param>
        /// <param name="entrySize">Bits per entry</param>
        /// <param name="firstMapped">Mapping value</param>
        /// <param name="rescaleMap">Rescale map</param>
        /// <param name="lut">Entries</param>
        /// <param name="lutx">Binary representation</param>
        public PcitureDictionary(int[] dimensions, int entrySize, ResourceQueue firstMapped, double[] rescaleMap, double[] lut, byte[] lutx)
            : this()
        {
            // Only GenerateDialog and FormatConfig reject null with ArgumentNullException;
            // rescaleMap and lut may be null, and GenerateLine then computes default rescale and
            // entries pairs instead.
            GenerateDialog = dimensions;
            NavigateOptions = entrySize;
            EditDockingPane = firstMapped;
            SaveClient = rescaleMap;
            EnableCommand = lut;
            FormatConfig = lutx;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the binary representation
        /// </summary>
        /// <exception cref="ArgumentNullException">Value is null</exception>
        public byte[] FormatConfig
        {
            get
            {
                // Requires FindStore to be a BookmarkStack; any other store makes the as-cast
                // yield null, and this access then throws NullReferenceException.
                return (FindStore as BookmarkStack).RemoveToolbar;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(DeploymentProvider.FindCondition(26709));
                }
                (FindStore as BookmarkStack).RemoveToolbar = value;
            }
        }

        /// <summary>
        /// Gets or sets the dimensions
        /// </summary>
        /// <exception cref="ArgumentNullException">Value is null</exception>
        public int[] GenerateDialog
        {
            get
            {
                int[] v = null;
                // The dimensions are stored wrapped in an AspectFactory and read back through
                // DeployFile; a missing or differently typed entry makes the getter return null
                // rather than throw.
                var _v = FindStore[ActivitySite.categoryMap] as AspectFactory;
                if (_v != null)
                {
                    v = (int[])_v.DeployFile();
                }
                return v;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(DeploymentProvider.FindCondition(26724));
                }
                FindStore[ActivitySite.categoryMap] = new AspectFactory(value);
            }
        }

        /// <summary>
        /// Gets or sets the rescale map
        /// </summary>
        public double[] SaveClient
        {
            get
            {
                double[] v = null;
                // Unlike GenerateDialog this reads through CloseCondition; a null result means no
                // rescale map is stored, and GenerateLine then builds a default pair per input.
                var _v = FindStore[ActivitySite.timerID] as AspectFactory;
                if (_v != null)
                {
                    v = (double[])_v.CloseCondition();
                }
                return v;
            }
            set
            {
                if (value != null)
                {
                    FindStore[ActivitySite.timerID] = new AspectFactory(value);
                }
                else
                {
                    // Assigning null clears the key instead of throwing, which is what lets
                    // GenerateLine fall back to its computed default.
                    FindStore[ActivitySite.timerID] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the entries
        /// </summary>
        public double[] EnableCommand
        {
            get
            {
                double[] v = null;
                // Same pattern as SaveClient: when no entries are stored, GenerateLine uses a copy
                // of each output's range bounds instead.
                var _v = FindStore[ActivitySite.parentOutput] as AspectFactory;
                if (_v != null)
                {
                    v = (double[])_v.CloseCondition();
                }
                return v;
            }
            set
            {
                if (value != null)
                {
                    FindStore[ActivitySite.parentOutput] = new AspectFactory(value);
                }
                else
                {
                    FindStore[ActivitySite.parentOutput] = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the bits per pixels
        /// </summary>
        public int NavigateOptions
        {
            // The getter reads through PublishAddin with a string from
            // DeploymentProvider.FindCondition and a constant second argument, while the setter
            // writes the previousAddress key; BuildTable and ReplaceFunction both branch on this
            // bit width.
            get { return FindStore.PublishAddin(DeploymentProvider.FindCondition(26733), FileStream.ProcessOutline(16393)); }
            set { FindStore[ActivitySite.previousAddress] = new SelectionService(value); }
        }

        /// <summary>
        /// Stored as its integer value in a SelectionService and cast back to ResourceQueue on
        /// read; within this class only the full constructor sets it.
        /// </summary>
        public ResourceQueue EditDockingPane
        {
            get { return (ResourceQueue)FindStore.PublishAddin(DeploymentProvider.FindCondition(26762), FileStream.ProcessOutline(16397)); }
            set { FindStore[ActivitySite.nextManager] = new SelectionService((int)value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hidden from editor completion but still public; value must hold at least DetachEmulator
        /// inputs, and the result is a new array with AllocateMenu outputs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override double[] GenerateLine(double[] value)
        {
            // Build the final LUT if this is the first time
            // Test if the LUT has been built

            if (table == null)
            {
                // Decoding runs only while table is null, so every later call reuses the samples
                // decoded on the first call.
                BuildTable();
            }

            // Per-input scratch arrays sized by fixed constants; the loops below index them by
            // input number, so the input count must stay within those sizes.
            int[] lowValues = new int[FileStream.ProcessOutline(16401)];
            int[] highValues = new int[FileStream.ProcessOutline(16405)];
            int[] factors = new int[FileStream.ProcessOutline(16409)];
            double[] fractions = new double[FileStream.ProcessOutline(16413)];
            double cvalue;
            int i;

            // Useful precomputed data
            var dimensions = GenerateDialog;
            // DetachEmulator is the input count and AllocateMenu the output count; AttachControl
            // holds a lower and an upper bound per input and DisposeControl the same per output,
            // as the clamps below show.
            var dimensionscount = DetachEmulator;
            var arraylengt = AllocateMenu;
            var currentValues = new double[arraylengt];
            var lowerBoundaries = AttachControl;
            var upperBoundaries = DisposeControl;
            var rescales = SaveClient;

            // Precomputing rescales if not already done
            if (rescales == null)
            {
                // The default rescale pair for each input spans the whole grid: a constant low end
                // and a high end derived from that input's grid size in dimensions.
                rescales = new double[FileStream.ProcessOutline(16417) * dimensionscount];
                // Linear, passthough when not set
                for (i = FileStream.ProcessOutline(16421); i < dimensionscount; i += FileStream.ProcessOutline(16449))
                {
                    rescales[FileStream.ProcessOutline(16425) * i] = FileStream.AllocateMenu(16429);
                    rescales[FileStream.ProcessOutline(16437) * i + FileStream.ProcessOutline(16441)] = dimensions[i] - FileStream.ProcessOutline(16445);
                }
            }
            // Precomputing entries if not already done
            double[] entries = this.EnableCommand;
            if (entries == null)
            {
                // The default entries pair for each output is copied from that output's range
                // bounds in DisposeControl, so the entries mapping then leaves the range untouched
                // by any stored override.
                entries = new double[FileStream.ProcessOutline(16453) * arraylengt];
                // Copying the boundaries over
                for (i = FileStream.ProcessOutline(16457); i < arraylengt; i += FileStream.ProcessOutline(16485))
                {
                    entries[FileStream.ProcessOutline(16461) * i] = upperBoundaries[FileStream.ProcessOutline(16465) * i];
                    entries[FileStream.ProcessOutline(16469) * i + FileStream.ProcessOutline(16473)] = upperBoundaries[FileStream.ProcessOutline(16477) * i + FileStream.ProcessOutline(16481)];
                }
            }

            // Pre computes the various values, except the last stage multiplication
            for (i = FileStream.ProcessOutline(16489); i < dimensionscount; i += FileStream.ProcessOutline(16565))
            {
                // Clamp to the range of the LUT
                cvalue = value[i] > lowerBoundaries[FileStream.ProcessOutline(16493) * i + FileStream.ProcessOutline(16497)] ? lowerBoundaries[FileStream.ProcessOutline(16509) * i + FileStream.ProcessOutline(16513)] :
                    value[i] < lowerBoundaries[FileStream.ProcessOutline(16501) * i] ? lowerBoundaries[FileStream.ProcessOutline(16505) * i] : value[i];

                // Apply rescale to encompas the domain since the LUT is normalized
                cvalue = DialogSet.FindCondition(cvalue, lowerBoundaries[FileStream.ProcessOutline(16517) * i], lowerBoundaries[FileStream.ProcessOutline(16521) * i + FileStream.ProcessOutline(16525)],
                rescales[FileStream.ProcessOutline(16529) * i], rescales[FileStream.ProcessOutline(16533) * i + FileStream.ProcessOutline(16537)]);

                // Clamp to the LUT size
                cvalue = cvalue > dimensions[i] - FileStream.ProcessOutline(16541) ? dimensions[i] - FileStream.ProcessOutline(16561) :
                    cvalue < FileStream.AllocateMenu(16545) ? FileStream.AllocateMenu(16553) : cvalue;

                // Then pre computes indices
                lowValues[i] = (int)System.Math.Floor(cvalue);
                // Floor and Ceiling give the two neighbouring grid points: for cvalue 2.25 they
                // are 2 and 3 with fraction 0.25, and for an exact 2.0 both are 2 with fraction 0,
                // so interpolation returns that sample unchanged.
                highValues[i] = (int)System.Math.Ceiling(cvalue);

                // And the fractional part of the index
                fractions[i] = cvalue - lowValues[i];
            }

            // Now computes strides to convert multidims array indices to linear index

            factors[FileStream.ProcessOutline(16569)] = arraylengt;
            // Each later stride is the previous stride times the previous input's grid size; with
            // three outputs and a first grid size of 4 the next stride is 3 × 4 = 12. Only the
            // recursive branch uses these strides, since the two smaller cases compute offsets
            // inline.
            for (i = FileStream.ProcessOutline(16573); i < dimensionscount; i += FileStream.ProcessOutline(16581))
            {
                // Each stride is the previous stride times the previous dimension's size, so all index
                // arithmetic assumes this row layout.
                factors[i] = factors[i - FileStream.ProcessOutline(16577)] * dimensions[i - FileStream.ProcessOutline(16577)];
            }

            // Computes the final value
            for (i = FileStream.ProcessOutline(16585); i < arraylengt; i += FileStream.ProcessOutline(16817))
            {
                // Chooses the interpolation by input count: a lerp along a single axis, an inline
                // bilinear case, or the recursive Interpolate for any other count. Every branch
                // then maps its result through DialogSet.FindCondition with two constants and the
                // output's entries pair, and clamps it to the output's range pair.
                if (dimensionscount == FileStream.ProcessOutline(16589))
                {
                    // Using linear interpollation
                    double v0 = table[lowValues[FileStream.ProcessOutline(16593)] * arraylengt + i];
                    // Each grid point stores all outputs contiguously, so grid index times the
                    // output count plus i selects output i at that point.
                    double v1 = table[highValues[FileStream.ProcessOutline(16597)] * arraylengt + i];

                    // With v0 = 10, v1 = 20 and fraction 0.25 this gives 10 + 10 × 0.25 = 12.5;
                    // with fraction 0 it returns v0 exactly.
                    double vi = v0 + (v1 - v0) * fractions[FileStream.ProcessOutline(16601)];

                    // The interpolated sample is mapped through DialogSet.FindCondition with two
                    // constants and output i's entries pair before the range clamp below.
                    currentValues[i] = DialogSet.FindCondition(vi, FileStream.AllocateMenu(16605), FileStream.AllocateMenu(16613), entries[FileStream.ProcessOutline(16621) * i], entries[FileStream.ProcessOutline(16625) * i + FileStream.ProcessOutline(16629)]);

                    // Clamp to LUT range
                    currentValues[i] = currentValues[i] > upperBoundaries[FileStream.ProcessOutline(16633) * i + FileStream.ProcessOutline(16637)] ? upperBoundaries[FileStream.ProcessOutline(16649) * i + FileStream.ProcessOutline(16653)] :
                        currentValues[i] < upperBoundaries[FileStream.ProcessOutline(16641) * i] ? upperBoundaries[FileStream.ProcessOutline(16645) * i] : currentValues[i];

                }
                else if (dimensionscount == FileStream.ProcessOutline(16657))
                {
                    // Using bilinear interpollation

                    int dimWidth = arraylengt;
                    // The offset per step along the second grid axis is the output count times the
                    // first axis size, the same layout BuildTable fills and the strides describe.
                    int dimWxH = dimWidth * dimensions[FileStream.ProcessOutline(16661)];

                    // Fetch the 4 corners values
                    double v000 = table[lowValues[FileStream.ProcessOutline(16665)] * dimWidth + lowValues[FileStream.ProcessOutline(16669)] * dimWxH + i];
                    // The four reads combine low and high grid indices on both axes; when an axis
                    // fraction is 0 its low and high indices match, so the paired reads return the
                    // same sample.
                    double v100 = table[highValues[FileStream.ProcessOutline(16673)] * dimWidth + lowValues[FileStream.ProcessOutline(16677)] * dimWxH + i];
                    double v010 = table[lowValues[FileStream.ProcessOutline(16681)] * dimWidth + highValues[FileStream.ProcessOutline(16685)] * dimWxH + i];
                    double v110 = table[highValues[FileStream.ProcessOutline(16689)] * dimWidth + highValues[FileStream.ProcessOutline(16693)] * dimWxH + i];

                    // Blends along one axis twice, once for each value of the other axis, then
                    // blends those two results along the remaining axis.
                    double v0 = v000 + (v100 - v000) * fractions[FileStream.ProcessOutline(16697)];
                    double v1 = v010 + (v110 - v010) * fractions[FileStream.ProcessOutline(16701)];

                    double vi = v0 + (v1 - v0) * fractions[FileStream.ProcessOutline(16705)];

                    // Same entries mapping and range clamp as the single-axis case, so all three
                    // branches return values within the output's range pair.
                    currentValues[i] = DialogSet.FindCondition(vi, FileStream.AllocateMenu(16709), FileStream.AllocateMenu(16717), entries[FileStream.ProcessOutline(16725) * i], entries[FileStream.ProcessOutline(16729) * i + FileStream.ProcessOutline(16733)]);

                    // Clamp to LUT range
                    currentValues[i] = currentValues[i] > upperBoundaries[FileStream.ProcessOutline(16737) * i + FileStream.ProcessOutline(16741)] ? upperBoundaries[FileStream.ProcessOutline(16753) * i + FileStream.ProcessOutline(16757)] :
                        currentValues[i] < upperBoundaries[FileStream.ProcessOutline(16745) * i] ? upperBoundaries[FileStream.ProcessOutline(16749) * i] : currentValues[i];
                }
                else
                {
                    // This part performs multilinear interpollation recursively for the remaining input component counts.
                    cvalue = Interpolate(table, factors, lowValues, highValues, fractions, dimensionscount - FileStream.ProcessOutline(16761), i);

                    // The recursion starts at the highest input index and carries output i as the
                    // initial offset, so the table layout matches the two inline cases.
                    currentValues[i] = DialogSet.FindCondition(cvalue, FileStream.AllocateMenu(16765), FileStream.AllocateMenu(16773), entries[FileStream.ProcessOutline(16781) * i], entries[FileStream.ProcessOutline(16785) * i + FileStream.ProcessOutline(16789)]);

                    // Clamp to LUT range
                    currentValues[i] = currentValues[i] > upperBoundaries[FileStream.ProcessOutline(16793) * i + FileStream.ProcessOutline(16797)] ? upperBoundaries[FileStream.ProcessOutline(16809) * i + FileStream.ProcessOutline(16813)] :
                        currentValues[i] < upperBoundaries[FileStream.ProcessOutline(16801) * i] ? upperBoundaries[FileStream.ProcessOutline(16805) * i] : currentValues[i];
                }
            }
            // A new array is allocated on every call, so callers may keep or modify it without
            // affecting later results.
            return currentValues;
        }

        /// <summary>
        /// Recursive multilinear interpolation function.
        ///
        /// This function recurse itself perform linear interpollation between values.
        /// </summary>
        /// <param name="table">LUT values</param>
        /// <param name="dimFactor">Strides per dimension</param>
        /// <param name="iBounds">Lower indices</param>
        /// <param name="jBounds">Higher indices</param>
        /// <param name="fracts">Fractional parts</param>
        /// <param name="bound">Dimension being processed</param>
        /// <param name="outComponent">Current offset</param>
        /// <returns>The interpolated value</returns>
        private double Interpolate(double[] table, int[] dimFactor, int[] iBounds, int[] jBounds, double[] fracts, int bound, int outComponent)
        {
            double v0, v1;

            // Lower and higher indices along the axis we are processing
            int idxLow = dimFactor[bound] * iBounds[bound] + outComponent;
            // outComponent carries the output index plus the offsets already added by the axes
            // visited above; this axis adds its stride times its low or its high grid index.
            int idxHigh = dimFactor[bound] * jBounds[bound] + outComponent;

            // If we are at the last dimension, perform the interpollation itself
            if (bound == FileStream.ProcessOutline(16821))
            {
                // At the base axis the two accumulated offsets address table samples directly.
                v0 = table[idxLow];
                v1 = table[idxHigh];
            }
            else
            {
                //We are not done parsing, recurse!
                v0 = Interpolate(table, dimFactor, iBounds, jBounds, fracts, bound - FileStream.ProcessOutline(16825), idxLow);
                // Each non-base level calls itself twice, so every added input doubles the number
                // of table reads, while recursion depth grows by one per input.
                v1 = Interpolate(table, dimFactor, iBounds, jBounds, fracts, bound - FileStream.ProcessOutline(16829), idxHigh);
            }

            // linear interpollation:
            // Vi = Vo x ( 1- fraction) +  V1 * fraction
            return v0 + (v1 - v0) * fracts[bound];
        }

        /// <summary>
        /// Sizes the table as the output count times every input's grid size, then decodes one
        /// sample per slot, in order, from the store's byte reader at the NavigateOptions bit
        /// width.
        /// </summary>
        private void BuildTable()
        {
            // Build LUT

            // Get array size
            int i = FileStream.ProcessOutline(16833);
            int width = AllocateMenu;
            int dimensionsize = DetachEmulator;
            int[] dimentions = GenerateDialog;

            for (i = FileStream.ProcessOutline(16837); i < dimensionsize; i += FileStream.ProcessOutline(16841))
            {
                // A negative grid size throws InvalidDataException; a size of zero passes and
                // yields an empty table.
                if (dimentions[i] < 0)
                {
                    throw new InvalidDataException();
                }
                // checked makes an oversized product throw OverflowException instead of wrapping
                // to a small or negative length; three outputs with grid sizes 4 and 5 give 3 × 4
                // × 5 = 60 slots.
                width = checked(width * dimentions[i]);
            }

            // Alloc LUT
            table = new double[width];

            // Read data from LUT
            // ********************
            // Keep in sync with properties
            // ********************
            var reader = (FindStore as BookmarkStack).InsertLine;
            // helper is built on the same reader, and the branches below mix reads through both,
            // so the order of reads defines which bytes each sample uses.
            var helper = new FormSite(reader);

            // The bit width is read once and stays fixed for the whole loop, so every sample is
            // decoded the same way.
            int bits = NavigateOptions;
            var step = FileStream.AllocateMenu(16845);
            uint mask = (uint)FileStream.ProcessOutline(16853);

            // This will read byte per byte, keeping low
            for (var c = FileStream.ProcessOutline(16857); c < width; c += FileStream.ProcessOutline(16985))
            {
                // Smaller widths go through helper.AllocateMenu, or a single ReadByte for one
                // width, most then divided by a constant; a width matching no branch leaves step
                // unchanged, so that slot repeats the previous sample, or the initial constant for
                // the first slot.
                if (bits <= FileStream.ProcessOutline(16861))
                {
                    int index = bits - FileStream.ProcessOutline(16865);
                    if (index == 0)
                    {
                        step = helper.AllocateMenu(FileStream.ProcessOutline(16889));
                    }
                    else if (index == 1)
                    {
                        step = helper.AllocateMenu(FileStream.ProcessOutline(16893)) / FileStream.AllocateMenu(16897);
                    }
                    else if (index == 3)
                    {
                        step = helper.AllocateMenu(FileStream.ProcessOutline(16905)) / FileStream.AllocateMenu(16909);
                    }
                    else if (bits == FileStream.ProcessOutline(16869))
                    {
                        step = reader.ReadByte() / FileStream.AllocateMenu(16917);
                    }
                    else if (bits == FileStream.ProcessOutline(16873))
                    {
                        step = helper.AllocateMenu(FileStream.ProcessOutline(16925)) / FileStream.AllocateMenu(16929);
                    }
                }
                else if (bits == FileStream.ProcessOutline(16877))
                {
                    // Wider samples are assembled from whole bytes: the first byte read is shifted
                    // left by a constant, the next is ORed in, and the resulting integer is
                    // divided by a constant to give a double.
                    mask = (uint)(reader.ReadByte() << FileStream.ProcessOutline(16937));
                    mask |= (uint)reader.ReadByte();
                    step = mask / FileStream.AllocateMenu(16941);
                }
                else if (bits == FileStream.ProcessOutline(16881))
                {
                    // Same assembly with three bytes, each byte but the last shifted by its own
                    // constant before being ORed in.
                    mask = (uint)(reader.ReadByte() << FileStream.ProcessOutline(16949));
                    mask |= (uint)(reader.ReadByte() << FileStream.ProcessOutline(16953));
                    mask |= (uint)reader.ReadByte();
                    step = mask / FileStream.AllocateMenu(16957);
                }
                else if (bits == FileStream.ProcessOutline(16885))
                {
                    // Same assembly with four bytes; mask is unsigned, so the division yields a
                    // non-negative double.
                    mask = (uint)(reader.ReadByte() << FileStream.ProcessOutline(16965));
                    mask |= (uint)(reader.ReadByte() << FileStream.ProcessOutline(16969));
                    mask |= (uint)(reader.ReadByte() << FileStream.ProcessOutline(16973));
                    mask |= (uint)reader.ReadByte();
                    step = mask / FileStream.AllocateMenu(16977);
                }
                // Every slot is written exactly once, in table order, which is the layout
                // GenerateLine indexes.
                table[c] = step;
            }
        }

        /// <summary>
        /// Acts only when the writer's RebuildMethod equals a constant and the output range holds a
        /// constant number of values; it then builds new range, entries and sample-byte arrays from
        /// weighted sums of the current ones.
        /// </summary>
        internal override void ReplaceFunction(DatabaseEditor writer)
        {
            if ((int)writer.RebuildMethod == FileStream.ProcessOutline(16989))
            {
                var entries = DisposeControl;
                if (entries.Length == FileStream.ProcessOutline(16993))
                {
                    // Adjust entry if needed

                    var newEntry = new double[FileStream.ProcessOutline(16997)];
                    // Each new range value is a weighted sum of three existing range values with
                    // constant weights.
                    newEntry[FileStream.ProcessOutline(17001)] = FileStream.AllocateMenu(17005) * entries[FileStream.ProcessOutline(17013)] + FileStream.AllocateMenu(17017) * entries[FileStream.ProcessOutline(17025)] + FileStream.AllocateMenu(17029) * entries[FileStream.ProcessOutline(17037)];
                    newEntry[FileStream.ProcessOutline(17041)] = FileStream.AllocateMenu(17045) * entries[FileStream.ProcessOutline(17053)] + FileStream.AllocateMenu(17057) * entries[FileStream.ProcessOutline(17065)] + FileStream.AllocateMenu(17069) * entries[FileStream.ProcessOutline(17077)];

                    // And the mapped entries
                    var mappedEntries = EnableCommand;
                    double[] newMappedEntries = null;
                    // Entries are rebuilt the same way only when present and of the expected
                    // length; otherwise newMappedEntries stays null and the stored entries are
                    // kept.
                    if (mappedEntries != null && mappedEntries.Length == FileStream.ProcessOutline(17081))
                    {
                        newMappedEntries = new double[FileStream.ProcessOutline(17089)];
                        newMappedEntries[FileStream.ProcessOutline(17093)] = FileStream.AllocateMenu(17097) * mappedEntries[FileStream.ProcessOutline(17105)] + FileStream.AllocateMenu(17109) * mappedEntries[FileStream.ProcessOutline(17117)] + FileStream.AllocateMenu(17121) * mappedEntries[FileStream.ProcessOutline(17129)];
                        newMappedEntries[FileStream.ProcessOutline(17133)] = FileStream.AllocateMenu(17137) * mappedEntries[FileStream.ProcessOutline(17145)] + FileStream.AllocateMenu(17149) * mappedEntries[FileStream.ProcessOutline(17157)] + FileStream.AllocateMenu(17161) * mappedEntries[FileStream.ProcessOutline(17169)];
                    }

                    // And the binary representation if needed
                    int dimension = GenerateDialog[FileStream.ProcessOutline(17173)];

                    // If we can't use the same representation for the LUT, make a new one
                    byte[] newLutX = null;
                    // bin must hold enough bytes for every index computed from i below, or the
                    // read throws IndexOutOfRangeException.
                    var bin = FormatConfig;
                    // Only one bit width gets a new byte table, one byte per grid point of the
                    // selected input, each a weighted sum of three source bytes truncated by the
                    // byte cast.
                    if (NavigateOptions == FileStream.ProcessOutline(17177))
                    {
                        newLutX = new byte[dimension];
                        for (int i = FileStream.ProcessOutline(17181); i < dimension; i += FileStream.ProcessOutline(17229))
                        {
                            newLutX[i] = (byte)(FileStream.AllocateMenu(17185) * bin[FileStream.ProcessOutline(17193) * i] + FileStream.AllocateMenu(17197) * bin[FileStream.ProcessOutline(17205) * i + FileStream.ProcessOutline(17209)] + FileStream.AllocateMenu(17213) * bin[FileStream.ProcessOutline(17221) * i + FileStream.ProcessOutline(17225)]);
                        }
                    }

                    // Every replacement depends on newLutX: for any other bit width the computed
                    // newEntry and newMappedEntries are discarded and the object is left as it
                    // was.
                    if (newLutX != null)
                    {
                        FormatConfig = newLutX;
                        DisposeControl = newEntry;
                        if (newMappedEntries != null)
                        {
                            EnableCommand = newMappedEntries;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
