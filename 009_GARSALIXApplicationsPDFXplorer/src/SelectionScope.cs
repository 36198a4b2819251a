/*
 * A ConditionFactory operator with a single unrestricted double operand. FreeWindow writes it
 * through ClientInvoker.DisposeTreeNode before the base output. Both constructors pass the
 * keywordsToken type, so a default-built instance writes 0.
 */
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    public class SelectionScope : ConditionFactory
    {
        private double timerList;
        public SelectionScope() : base(PDFContentStreamOperatorType.keywordsToken)
        {
        }

        public SelectionScope(double nextValues)
            : base(PDFContentStreamOperatorType.keywordsToken)
        {
            timerList = nextValues;
        }

        public double CloneLine
        {
            get
            {
                return timerList;
            }
            set
            {
                timerList = value;
            }
        }

        internal override void FreeWindow(Stream nextValues)
        {
            // The value is read when the operator is written, so the last CloneLine assignment is
            // what appears.
            ClientInvoker.DisposeTreeNode(nextValues, new double[] { timerList });
            base.FreeWindow(nextValues);
        }
    }
}
