/*
 * A ConditionFactory operator carrying four double operands, each exposed through a read-write
 * property with no range checks. FreeWindow passes all four to ClientInvoker.DisposeTreeNode and
 * then lets the base class append its output, so the operands come first. Both constructors give
 * the base the same operator type. A default-built instance therefore writes four zeros.
 */
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    public class Queue : ConditionFactory
    {
        private double outputPosition;
        private double variableLength;
        private double urlCache;
        private double namesEnabled;

        public Queue() : base(PDFContentStreamOperatorType.keywordsToken)
        {

        }

        public Queue(double nextValues, double keywordsToken, double addressPosition, double outputCache)
            : base(PDFContentStreamOperatorType.keywordsToken)
        {
            outputPosition = nextValues;
            variableLength = keywordsToken;
            urlCache = addressPosition;
            namesEnabled = outputCache;
        }

        public double ViewMenuItem
        {
            get
            {
                return outputPosition;
            }
            set
            {
                outputPosition = value;
            }
        }

        public double ViewWindow
        {
            get
            {
                return variableLength;
            }
            set
            {
                variableLength = value;
            }
        }

        public double PublishCommand
        {
            get
            {
                return urlCache;
            }
            set
            {
                urlCache = value;
            }
        }

        public double ResolveNode
        {
            get
            {
                return namesEnabled;
            }
            set
            {
                namesEnabled = value;
            }
        }

        internal override void FreeWindow(Stream nextValues)
        {
            // The array order matches the constructor parameter order, so new Queue(1, 2, 3, 4)
            // writes 1, 2, 3, 4 before the base output. Values are read at write time, so property
            // changes made after construction are what gets written.
            ClientInvoker.DisposeTreeNode(nextValues, new double[] { outputPosition, variableLength, urlCache, namesEnabled });
            base.FreeWindow(nextValues);
        }
    }
}
