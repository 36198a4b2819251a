namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Win;
    using System.IO;

    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    /// This class represents 
    /// the C (c Curve to operator)
    /// </summary>
    public class PDFCCurveToOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// The two control points and the end point, in operand order. All default to 0 when the
        /// parameterless constructor is used.
        /// </summary>
        private double m_X1;
        private double m_Y1;
        private double m_X2;
        private double m_Y2;
        private double m_X3;
        private double m_Y3;

        /// <summary>
        /// Constructs an instance of the c operator
        /// </summary>
        public PDFCCurveToOperator() : base(PDFContentStreamOperatorType.CCurveTo)
        {
        }

        /// <summary>
        /// Constructs an instance of the c operator
        /// </summary>
        public PDFCCurveToOperator(double x1, double y1, double x2, double y2, double x3, double y3) : base(PDFContentStreamOperatorType.CCurveTo)
        {
            // Fields are stored in the same order the six operands are written in Save.
            m_X1 = x1;
            m_Y1 = y1;
            m_X2 = x2;
            m_Y2 = y2;
            m_X3 = x3;
            m_Y3 = y3;
        }

        /// <summary>
        /// Gets or sets x1
        /// </summary>
        public double X1
        {
            get
            {
                return m_X1;
            }
            set
            {
                m_X1 = value;
            }
        }
        /// <summary>
        /// Gets or sets y1
        /// </summary>
        public double Y1
        {
            get
            {
                return m_Y1;
            }
            set
            {
                m_Y1 = value;
            }
        }
        /// <summary>
        /// Gets or sets x2
        /// </summary>
        public double X2
        {
            get
            {
                return m_X2;
            }
            set
            {
                m_X2 = value;
            }
        }
        /// <summary>
        /// Gets or sets y2
        /// </summary>
        public double Y2
        {
            get
            {
                return m_Y2;
            }
            set
            {
                m_Y2 = value;
            }
        }
        /// <summary>
        /// Gets or sets x3
        /// </summary>
        public double X3
        {
            get
            {
                return m_X3;
            }
            set
            {
                m_X3 = value;
            }
        }
        /// <summary>
        /// Gets or sets y3
        /// </summary>
        public double Y3
        {
            get
            {
                return m_Y3;
            }
            set
            {
                // The setters accept any double, including NaN and infinity. Nothing validates the
                // values before Save writes them.
                m_Y3 = value;
            }
        }

        /// <summary>
        /// Overrides the save method
        /// </summary>
        /// <param name="outStream"></param>
        internal override void Save(Stream outStream)
        {
            // save the members
            ToolboxService.FindProject(outStream, new double[] { m_X1, m_Y1, m_X2, m_Y2, m_X3, m_Y3 });
            // issue the base operator...
            base.Save(outStream);
        }
    }
}
