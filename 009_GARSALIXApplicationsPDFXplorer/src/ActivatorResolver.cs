/*
 * Holds four double values and hands them, together with a stream, to BitmapHelper.ProcessOutline
 * when InsertPath is called, then lets the ToolbarSet base continue with the same stream. The
 * values come from the four-argument constructor or from the four matching properties, and they
 * can change at any time before InsertPath. Each constructor passes the base class an operator
 * type computed by FileStream.ProcessOutline.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class ActivatorResolver : ToolbarSet
    {
        private double managerID;
        private double propStoreCount;
        private double outputHandle;
        private double captionToken;
        /// <summary>
        /// The four values stay at 0.0 here, and the operator type comes from a different
        /// ProcessOutline argument than the one the other constructor uses.
        /// </summary>
        public ActivatorResolver() : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)FileStream.ProcessOutline(1429671))
        {
        }
        /// <summary>
        /// The arguments are stored in order and read back through NavigatePage, ListEditor,
        /// AddControl and ClearProject respectively.
        /// </summary>
        public ActivatorResolver(double wrapperSet, double colorInitialized, double childCaption, double idInstance) : base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)FileStream.ProcessOutline(1429675))
        {
            managerID = wrapperSet;
            propStoreCount = colorInitialized;
            outputHandle = childCaption;
            captionToken = idInstance;
        }
        public double NavigatePage
        {
            get
            {
                return managerID;
            }
            set
            {
                managerID = value;
            }
        }
        public double ListEditor
        {
            get
            {
                return propStoreCount;
            }
            set
            {
                propStoreCount = value;
            }
        }
        public double AddControl
        {
            get
            {
                return outputHandle;
            }
            set
            {
                outputHandle = value;
            }
        }
        public double ClearProject
        {
            get
            {
                return captionToken;
            }
            set
            {
                captionToken = value;
            }
        }
        internal override void InsertPath(System.IO.Stream wrapperSet)
        {
            System.IO.Stream e = wrapperSet;
            // The array length and all four slot indexes come from FileStream.ProcessOutline, and
            // the fields fill the slots in declaration order.
            double[] m = new double[FileStream.ProcessOutline(1429651)];
            m[FileStream.ProcessOutline(1429655)] = managerID;
            m[FileStream.ProcessOutline(1429659)] = propStoreCount;
            m[FileStream.ProcessOutline(1429663)] = outputHandle;
            m[FileStream.ProcessOutline(1429667)] = captionToken;
            // The values go out before base.InsertPath runs, so the base class works with the
            // stream only after this class has handed its values over.
            BitmapHelper.ProcessOutline(e, m);
            base.InsertPath(wrapperSet);
        }
    }
}
