/*
 * Holds one graphic operator together with its operands, which are stored as an untyped object.
 * ToString renders the pair as text, with the operands first and the operator name last; with no
 * arguments the operator is n.
 */
using System.Text;

namespace App.Parsing
{
    using App.Forms;
    using GARSALIX.Components.PDFRender4NET;

    internal class PdfOperation
    {
        private PdfGraphicOperator graphicOperator;

        /// <summary>
        /// Untyped on purpose of storage: ToString only renders a double[] or a byte[], and any
        /// other value, including null, adds nothing to the text.
        /// </summary>
        private object operands;

        public PdfOperation()
        {
            this.graphicOperator = PdfGraphicOperator.n;
        }

        public PdfOperation(PdfGraphicOperator graphicOperator): this(graphicOperator, null)
        {

        }

        public PdfOperation(PdfGraphicOperator graphicOperator, object operands)
        {
            this.graphicOperator = graphicOperator;
            this.operands = operands;
        }

        internal PdfGraphicOperator Operator
        {
            get
            {
                return this.graphicOperator;
            }
            set
            {
                this.graphicOperator = value;
            }
        }

        internal object Operands
        {
            get
            {
                return this.operands;
            }
            set
            {
                this.operands = value;
            }
        }

        /// <summary>
        /// Example: operands {1, 0, 0} with rg give "1 0 0 rg". A byte[] is decoded by
        /// PdfStringUtilities.DecodeText and followed by one space.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (this.operands is double[])
            {
                double[] array = this.operands as double[];
                for (int i = 0; i < array.Length; i++)
                {
                    stringBuilder.AppendFormat("{0} ", array[i]);
                }
            }
            if (this.operands is byte[])
            {
                string text = global::PdfUtilities.PdfStringUtilities.DecodeText(this.operands as byte[]) + " ";
                stringBuilder.Append(text);
            }
            stringBuilder.AppendFormat("{0}", this.graphicOperator);
            return stringBuilder.ToString();
        }
    }
}
