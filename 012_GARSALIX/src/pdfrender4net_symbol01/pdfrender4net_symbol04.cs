using PdfMatrix = pdfrender4net_symbol02.pdfrender4net_symbol03;
using OperatorType = pdfrender4net_symbol03.pdfrender4net_symbol031;

namespace pdfrender4net_symbol01
{
    /// <summary>
    /// Represents an operation that carries a transformation matrix
    /// </summary>
    class pdfrender4net_symbol04 : pdfrender4net_symbol011.pdfrender4net_symbol04
    {       
        /// <summary>
        /// Null when the instance was built with only an operator type.
        /// </summary>
        PdfMatrix transformationMatrix;
        
        internal pdfrender4net_symbol04(OperatorType operatorType)
        {
            this.pdfrender4net_symbol01(operatorType);
        }

        /// <summary>
        /// Keeps a reference to the matrix as passed, so later changes to that matrix show through
        /// this operation.
        /// </summary>
        internal pdfrender4net_symbol04(OperatorType operatorType, PdfMatrix matrix)
            : this(operatorType)
        {
            transformationMatrix = matrix;
        }

        /// <summary>
        /// Gets the transformation matrix
        /// </summary>
        internal PdfMatrix pdfrender4net_symbol00()
        {
            return transformationMatrix;
        }

        /// <summary>
        /// Sets the transformation matrix
        /// </summary>
        internal void pdfrender4net_symbol00(PdfMatrix matrix)
        {
            transformationMatrix = matrix;
        }
    }
}
