/*
 * Writes a content-stream operator that carries four numbers. Each number is clamped by its setter
 * and written in a fixed order through ClientInvoker.DisposeTreeNode, before the base class writes
 * its part. The parameterless constructor leaves all four at 0.0.
 */
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ControlConverter : ConditionFactory
    {
        private double _a;

        private double _b;
        private double _c;
        private double _d;

        public ControlConverter() : base((PDFContentStreamOperatorType)AspectSettings.DisposeTreeNode(1435172))
        {
        }

        /// <summary>
        /// The values go through the property setters, so every argument is clamped.
        /// </summary>
        public ControlConverter(double horizontalScale, double horizontalSkew, double verticalSkew, double verticalScale)
            : base((PDFContentStreamOperatorType)AspectSettings.DisposeTreeNode(1435176))
        {
            QuoteCondition = horizontalScale;
            // horizontalSkew ends up in _c and verticalSkew in _b, because of how each property is
            // paired with its backing field.
            DisconnectSelection = horizontalSkew;
            DisconnectQueue = verticalSkew;
            EditBitmap = verticalScale;
        }

        public double QuoteCondition
        {
            get { return _a; }
            // Each of the four setters clamps in the same pattern: below its lower lookup bound,
            // or above its upper one, the value is replaced by a lookup value; otherwise it is
            // kept.
            set { this._a = value < AspectSettings.AllocateQueue(1435024) ? AspectSettings.AllocateQueue(1435048) : (value > AspectSettings.AllocateQueue(1435032) ? AspectSettings.AllocateQueue(1435040) : value); }
        }

        public double DisconnectSelection
        {
            get { return _c; }
            set { this._c = value < AspectSettings.AllocateQueue(1435056) ? AspectSettings.AllocateQueue(1435080) : (value > AspectSettings.AllocateQueue(1435064) ? AspectSettings.AllocateQueue(1435072) : value); }
        }

        public double DisconnectQueue
        {
            get { return _b; }
            set
            {
                this._b = value < AspectSettings.AllocateQueue(1435088) ? AspectSettings.AllocateQueue(1435112) : (value > AspectSettings.AllocateQueue(1435096) ? AspectSettings.AllocateQueue(1435104) : value);
            }
        }

        public double EditBitmap
        {
            get { return _d; }
            set { this._d = value < AspectSettings.AllocateQueue(1435120) ? AspectSettings.AllocateQueue(1435144) : (value > AspectSettings.AllocateQueue(1435128) ? AspectSettings.AllocateQueue(1435136) : value); }
        }

        internal override void FreeWindow(System.IO.Stream outputdDocument)
        {
            System.IO.Stream output = outputdDocument;
            double[] matrix = new double[AspectSettings.DisposeTreeNode(1435152)];
            // The output order is horizontal scale (_a), horizontal skew (_c), vertical skew (_b),
            // then vertical scale (_d); array indices come from lookups.
            matrix[AspectSettings.DisposeTreeNode(1435156)] = _a;
            matrix[AspectSettings.DisposeTreeNode(1435160)] = _c;
            matrix[AspectSettings.DisposeTreeNode(1435164)] = _b;
            matrix[AspectSettings.DisposeTreeNode(1435168)] = _d;

            ClientInvoker.DisposeTreeNode(output, matrix);
            base.FreeWindow(outputdDocument);
        }
    }
}
