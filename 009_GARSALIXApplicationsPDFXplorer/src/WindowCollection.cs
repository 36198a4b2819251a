/*
 * A ConditionFactory operator carrying two unrestricted double operands. FreeWindow writes them in
 * field order through ClientInvoker.DisposeTreeNode before the base output. The parameterless
 * constructor gives the base the nextValues operator type, while the two-value constructor gives
 * keywordsToken, so the constructor used decides the base type.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    public class WindowCollection : ConditionFactory
    {
        private double variableHandle;
        private double variableCache;

        public WindowCollection() : base(PDFContentStreamOperatorType.nextValues)
        {
        }

        public WindowCollection(double nextValues, double keywordsToken)
            : base(PDFContentStreamOperatorType.keywordsToken)
        {
            variableHandle = nextValues;
            variableCache = keywordsToken;
        }

        public double DeleteStub
        {
            get
            {
                return variableHandle;
            }
            set
            {
                variableHandle = value;
            }
        }

        public double ConnectSelection
        {
            get
            {
                return variableCache;
            }
            set
            {
                variableCache = value;
            }
        }

        internal override void FreeWindow(Stream nextValues)
        {
            // For example, new WindowCollection(3, 7) writes 3 then 7. Values are read at write
            // time, so later DeleteStub or ConnectSelection assignments change what is written.
            ClientInvoker.DisposeTreeNode(nextValues, new double[] { variableHandle, variableCache });
            base.FreeWindow(nextValues);
        }
    }
}
