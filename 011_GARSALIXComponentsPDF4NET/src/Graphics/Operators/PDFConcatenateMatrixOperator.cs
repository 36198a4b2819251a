namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Win;
    using System.IO;

    /// <summary>
    /// This class represents the concatenate matrix operator
    /// </summary>
    public class PDFConcatenateMatrixOperator : PDFContentStreamOperator
    {
        /// <summary>
        /// The six matrix components in operand order. With the parameterless constructor all are
        /// 0, which is a degenerate matrix rather than the identity.
        /// </summary>
        private double m_M11;
        private double m_M12;
        private double m_M21;
        private double m_M22;
        private double m_DX;
        private double m_DY;

        /// <summary>
        /// Constructs an instance of the Concatenate Matrix Operator
        /// </summary>
        public PDFConcatenateMatrixOperator() : base(PDFContentStreamOperatorType.ConcatenateMatrix)
        {
        }

        /// <summary>
        /// Constructs an instance of the Concatenate Matrix Operator
        /// </summary>
        public PDFConcatenateMatrixOperator(double m11, double m12, double m21, double m22, double dx, double dy) : base(PDFContentStreamOperatorType.ConcatenateMatrix)
        {
            // The identity matrix is 1 0 0 1 0 0 and a pure translation is 1 0 0 1 dx dy.
            m_M11 = m11;
            m_M12 = m12;
            m_M21 = m21;
            m_M22 = m22;
            m_DX = dx;
            m_DY = dy;
        }

        /// <summary>
        /// Gets or sets M11
        /// </summary>
        public double M11
        {
            get
            {
                return m_M11;
            }
            set
            {
                m_M11 = value;
            }
        }
        /// <summary>
        /// Gets or sets M12
        /// </summary>
        public double M12
        {
            get
            {
                return m_M12;
            }
            set
            {
                m_M12 = value;
            }
        }
        /// <summary>
        /// Gets or sets M21
        /// </summary>
        public double M21
        {
            get
            {
                return m_M21;
            }
            set
            {
                m_M21 = value;
            }
        }
        /// <summary>
        /// Gets or sets M22
        /// </summary>
        public double M22
        {
            get
            {
                return m_M22;
            }
            set
            {
                m_M22 = value;
            }
        }
        /// <summary>
        /// Gets or sets Dx
        /// </summary>
        public double DX
        {
            get
            {
                return m_DX;
            }
            set
            {
                m_DX = value;
            }
        }
        /// <summary>
        /// Gets or sets Dy
        /// </summary>
        public double DY
        {
            get
            {
                return m_DY;
            }
            set
            {
                // No validation, so a singular matrix such as all zeros is accepted as given.
                m_DY = value;
            }
        }

        /// <summary>
        /// Overrides the save method
        /// </summary>
        /// <param name="outStream"></param>
        internal override void Save(Stream outStream)
        {
            // save the members
            ToolboxService.FindProject(outStream, new double[] { m_M11, m_M12, m_M21, m_M22, m_DX, m_DY });
            // issue the base operator...
            base.Save(outStream);
        }
    }
}
