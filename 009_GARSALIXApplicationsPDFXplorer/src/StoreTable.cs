/*
 * A piecewise object that splits an input range into intervals and hands each input to one of the
 * parts held in parentValues. The boundaries between parts, the outer limits inherited as
 * OrderOutline, and the output ranges per part are all kept as numeric arrays in the shared store.
 * GenerateOutline clamps the input, finds the part whose interval holds it, rescales the value
 * from that interval to the part's range with MenuItemSerializer.ShowBuilder, and delegates to
 * that part. PublishPciture adjusts one stored array and then forwards the call to every part.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class StoreTable : AssemblyLoader
    {
        /// <summary>
        /// Parts list, built in both constructors over the array entry stored under optionsList.
        /// </summary>
        protected OutlineOptions parentValues;
        /// <summary>
        /// Initializes a new instance of the <see cref="StoreTable"/> class.
        /// </summary>
        /// <param name="nextValues">The next values.</param>
        internal StoreTable(AddinStack nextValues) : base(nextValues)
        {
            parentValues = null;
            // A store without an array of parts gets a new empty one written back into it, so
            // later readers of the store find it.
            if (!(SplitProject[ConfigDictionary.optionsList] is AspectStack stackSource))
            {
                stackSource = new AspectStack();
                SplitProject[ConfigDictionary.optionsList] = stackSource;
            }
            parentValues = new OutlineOptions(stackSource);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="StoreTable"/> class.
        /// </summary>
        public StoreTable()
        {
            parentValues = null;
            AspectStack source = new AspectStack();
            SplitProject[ConfigDictionary.optionsList] = source;
            parentValues = new OutlineOptions(source);
            // Only the parameterless constructor writes this fixed entry; the wrapping constructor
            // leaves the given store as it is.
            SplitProject[ConfigDictionary.nextMessage] = new LineTable(AspectSettings.AllocateQueue(16673));
        }

        public OutlineOptions CloneWindow => parentValues;

        public double[] SplitImage
        {
            get
            {
                // Boundaries between consecutive parts, which GenerateOutline searches; the setter
                // makes this array required.
                double[] values = null;
                if (SplitProject[ConfigDictionary.keywordsMap] is AspectStack stackValues)
                {
                    values = stackValues.OrderFunction();
                }
                return values;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(24354));
                SplitProject[ConfigDictionary.keywordsMap] = new AspectStack(value);
            }
        }

        public double[] UncheckLine
        {
            get
            {
                // Output ranges per part; this array may be absent, in which case GenerateOutline
                // builds a default.
                double[] values = null;
                if (SplitProject[ConfigDictionary.valuesToken] is AspectStack stackValues)
                {
                    values = stackValues.OrderFunction();
                }
                return values;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(26380));
                SplitProject[ConfigDictionary.valuesToken] = new AspectStack(value);
            }
        }

        /// <summary>
        /// Generates an output vector.
        /// </summary>
        /// <param name="nextValues">The input vector.</param>
        /// <returns>The output vector.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override double[] GenerateOutline(double[] nextValues)
        {
            // Writes into the array it is given, so the caller also sees the clamped and rescaled
            // value afterwards.
            int index;
            double interval0Lower, interval0Upper;
            int count = parentValues.Count;
            double[] upperLimits = SplitImage;
            double[] limits = OrderOutline;
            double[] ranges = UncheckLine;
            // With no stored ranges, a default array sized from the part count is filled with
            // fixed values for each part.
            if (ranges == null)
            {
                ranges = new double[AspectSettings.DisposeTreeNode(16421) * count];
                for (index = AspectSettings.DisposeTreeNode(16425); index < count; index += AspectSettings.DisposeTreeNode(16457))
                {
                    ranges[AspectSettings.DisposeTreeNode(16429) * index] = AspectSettings.AllocateQueue(16433);
                    ranges[AspectSettings.DisposeTreeNode(16441) * index + AspectSettings.DisposeTreeNode(16445)] = AspectSettings.AllocateQueue(16449);
                }
            }
            // Clamps the input to the outer limits before searching, so an out-of-range value is
            // handled as the nearest limit.
            nextValues[AspectSettings.DisposeTreeNode(16461)] = (nextValues[AspectSettings.DisposeTreeNode(16465)] > limits[AspectSettings.DisposeTreeNode(16469)]) ? limits[AspectSettings.DisposeTreeNode(16489)] : ((nextValues[AspectSettings.DisposeTreeNode(16473)] < limits[AspectSettings.DisposeTreeNode(16477)]) ? limits[AspectSettings.DisposeTreeNode(16485)] : nextValues[AspectSettings.DisposeTreeNode(16481)]);
            // Linear search over the boundaries that stops at the first one greater than the
            // input, so an input equal to a boundary goes to the following part; if none is
            // greater, the loop ends at its upper bound.
            for (index = AspectSettings.DisposeTreeNode(16493); index < count - AspectSettings.DisposeTreeNode(16505); index += AspectSettings.DisposeTreeNode(16501))
            {
                if (nextValues[AspectSettings.DisposeTreeNode(16497)] < upperLimits[index])
                    break;
            }
            // Picks the interval ends: one branch uses both outer limits, the first part pairs an
            // outer limit with a boundary, the last part pairs a boundary with an outer limit, and
            // inner parts use two neighboring boundaries.
            if (index != 0 ? AspectSettings.DisposeTreeNode(16513) != 0 : count == AspectSettings.DisposeTreeNode(16509))
            {
                interval0Lower = limits[AspectSettings.DisposeTreeNode(16517)];
                interval0Upper = limits[AspectSettings.DisposeTreeNode(16521)];
            }
            else
            {
                if (index == AspectSettings.DisposeTreeNode(16525))
                {
                    interval0Lower = limits[AspectSettings.DisposeTreeNode(16529)];
                    interval0Upper = upperLimits[AspectSettings.DisposeTreeNode(16533)];
                }
                else
                {
                    if (index == count - AspectSettings.DisposeTreeNode(16537))
                    {
                        interval0Lower = upperLimits[count - AspectSettings.DisposeTreeNode(16541)];
                        interval0Upper = limits[AspectSettings.DisposeTreeNode(16545)];
                    }
                    else
                    {
                        interval0Lower = upperLimits[index - AspectSettings.DisposeTreeNode(16549)];
                        interval0Upper = upperLimits[index];
                    }
                }
            }
            // Maps the clamped input from the chosen interval onto that part's range and writes it
            // back; the part's result is then returned unchanged.
            nextValues[AspectSettings.DisposeTreeNode(16553)] = MenuItemSerializer.ShowBuilder(nextValues[AspectSettings.DisposeTreeNode(16557)], interval0Lower, interval0Upper, ranges[AspectSettings.DisposeTreeNode(16561) * index], ranges[AspectSettings.DisposeTreeNode(16565) * index + AspectSettings.DisposeTreeNode(16569)]);
            return parentValues[index].GenerateOutline(nextValues);
        }

        internal override void PublishPciture(SymbolOptions nextValues)
        {
            double[] values;
            // DisposeServer is rewritten only when the options report one particular kind, and
            // only for an array of one exact length.
            if ((int)nextValues.AllocateProject == AspectSettings.DisposeTreeNode(16573))
            {
                values = DisposeServer;
                // A function with no range entry skips the folding and still has its
                // sub-functions converted.
                if (values != null && values.Length == AspectSettings.DisposeTreeNode(16577))
                {
                    double[] val = new double[AspectSettings.DisposeTreeNode(16581)];
                    // Each new entry is a fixed weighted sum of three of the old values; the new
                    // array replaces the stored one through the DisposeServer setter.
                    val[AspectSettings.DisposeTreeNode(16585)] = AspectSettings.AllocateQueue(16589) * values[AspectSettings.DisposeTreeNode(16597)] + AspectSettings.AllocateQueue(16601) * values[AspectSettings.DisposeTreeNode(16609)] + AspectSettings.AllocateQueue(16613) * values[AspectSettings.DisposeTreeNode(16621)];
                    val[AspectSettings.DisposeTreeNode(16625)] = AspectSettings.AllocateQueue(16629) * values[AspectSettings.DisposeTreeNode(16637)] + AspectSettings.AllocateQueue(16641) * values[AspectSettings.DisposeTreeNode(16649)] + AspectSettings.AllocateQueue(16653) * values[AspectSettings.DisposeTreeNode(16661)];
                    DisposeServer = val;
                }
            }
            // Every part receives the same options whatever the kind, so nested parts are adjusted
            // as well.
            for (int index = AspectSettings.DisposeTreeNode(16665); index < parentValues.Count; index += AspectSettings.DisposeTreeNode(16669))
                parentValues[index].PublishPciture(nextValues);
        }
    }
}
