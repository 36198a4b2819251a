/*
 * Writes a content-stream operator, whose type comes from a lookup, that carries one number. The
 * setter clamps the value into a range. FreeWindow writes it as a one-element array through
 * ClientInvoker.DisposeTreeNode before the base class adds its own output.
 */
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Applications.PDFXplorer
{
    public class CommandScope : ConditionFactory
    {
        private double __a;

        public CommandScope() : base((PDFContentStreamOperatorType)AspectSettings.DisposeTreeNode(1435260))
        {
        }

        /// <summary>
        /// This constructor assigns the field directly, so a value outside the setter's range is
        /// kept as given.
        /// </summary>
        public CommandScope(double a)
            : base((PDFContentStreamOperatorType)AspectSettings.DisposeTreeNode(1435264))
        {
            this.__a = a;
        }

        public double ChangeDeployment
        {
            get { return __a; }
            set
            {
                // Values below a lower lookup bound and values above an upper bound are each
                // replaced by their own lookup value; anything in between is stored unchanged.
                this.__a = value < AspectSettings.AllocateQueue(1435220) ? AspectSettings.AllocateQueue(1435244) : (value > AspectSettings.AllocateQueue(1435228) ? AspectSettings.AllocateQueue(1435236) : value);
            }
        }

        internal override void FreeWindow(System.IO.Stream outputdDocument)
        {
            System.IO.Stream output = outputdDocument;
            // The array size and the slot holding __a both come from lookups.
            double[] matrix = new double[AspectSettings.DisposeTreeNode(1435252)];
            matrix[AspectSettings.DisposeTreeNode(1435256)] = __a;

            ClientInvoker.DisposeTreeNode(output, matrix);
            base.FreeWindow(outputdDocument);
        }
    }
}
