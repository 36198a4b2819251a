/*
 * Abstract base for objects whose state lives entirely in a dictionary-like AddinStack, reached
 * through SplitProject; every property reads and writes entries of that store rather than keeping
 * its own fields. Two numeric arrays are exposed by wrapping them as AspectStack entries, and
 * derived counts come from their lengths. ReplaceRegistry reads an integer kind from a given store
 * and picks one of four subclasses to wrap it. GenerateOutline and PublishPciture are hooks that
 * subclasses such as StoreTable override; here they do nothing.
 */
using System;
using System.Reflection.Emit;

namespace GARSALIX.Applications.PDFXplorer
{
    public abstract class AssemblyLoader
    {
        /// <summary>
        /// Backing store shared with subclasses through SplitProject; the public constructor starts
        /// it as an empty PathEditor, while the internal one adopts an existing store so reads see
        /// its entries.
        /// </summary>
        private AddinStack nextValues;
        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyLoader"/> class.
        /// </summary>
        /// <param name="nextValues">The next values.</param>
        internal AssemblyLoader(AddinStack nextValues)
        {
            this.nextValues = nextValues;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyLoader"/> class.
        /// </summary>
        public AssemblyLoader()
        {
            nextValues = new PathEditor();
        }

        internal AddinStack SplitProject { get => nextValues; set => nextValues = value; }

        /// <summary>
        /// Count derived from the OrderOutline array length divided by a fixed divisor; when that
        /// entry is missing, a fixed fallback is returned instead of throwing.
        /// </summary>
        internal int ReduceGroup => OrderOutline != null ? OrderOutline.Length / AspectSettings.DisposeTreeNode(14537) : AspectSettings.DisposeTreeNode(14533);

        /// <summary>
        /// Same derivation over DisposeServer; virtual so a subclass can compute it differently.
        /// </summary>
        internal virtual int AllocateQueue => DisposeServer != null ? DisposeServer.Length / AspectSettings.DisposeTreeNode(14545) : AspectSettings.DisposeTreeNode(14541);

        public double[] OrderOutline
        {
            get
            {
                double[] values = null;
                // An entry of any other type, or no entry, is treated as missing and gives null.
                if (SplitProject[ConfigDictionary.previousContainer] is AspectStack stackValues)
                {
                    values = stackValues.OrderFunction();
                }
                return values;
            }
            set
            {
                // Unlike DisposeServer, this array is required: null throws rather than removing
                // the entry.
                if (value == null)
                    throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(25874));
                SplitProject[ConfigDictionary.previousContainer] = new AspectStack(value);
            }
        }

        public double[] DisposeServer
        {
            get
            {
                double[] values = null;
                if (SplitProject[ConfigDictionary.captionMap] is AspectStack stackValues)
                {
                    values = stackValues.OrderFunction();
                }
                return values;
            }
            set
            {
                // Null removes the entry, so the getter then returns null and AllocateQueue falls
                // back to its default.
                if (value != null)
                    SplitProject[ConfigDictionary.captionMap] = new AspectStack(value);
                else
                    SplitProject[ConfigDictionary.captionMap] = null;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static AssemblyLoader ReplaceRegistry(AddinStack nextValues)
        {
            AssemblyLoader transform = null;
            // Reads an integer kind from the store, with a default when the key is missing; cases
            // 0, 2, 3 and 4 choose the subclass, and any other value leaves the result null, so
            // callers must check it.
            int node = nextValues.CopyIcon(TextFileSerializer.ShowBuilder(25887), AspectSettings.DisposeTreeNode(14549));
            switch (node)
            {
                case 0:
                    transform = new GroupAttribute(nextValues);
                    break;
                case 2:
                    transform = new LineManager(nextValues);
                    break;
                case 3:
                    transform = new StoreTable(nextValues);
                    break;
                case 4:
                    transform = new CommandContext(nextValues);
                    break;
            }
            return transform;
        }

        /// <summary>
        /// Does nothing by default; StoreTable overrides it to adjust one of its arrays and pass
        /// the call on to its parts.
        /// </summary>
        internal virtual void PublishPciture(SymbolOptions nextValues)
        {
        }

        /// <summary>
        /// Generates an output vector.
        /// </summary>
        /// <param name="nextValues">The input vector.</param>
        /// <returns>The output vector.</returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual double[] GenerateOutline(double[] nextValues)
        {
            return null;
        }
    }
}
