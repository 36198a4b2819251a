/*
 * Pairs a content-stream operator value with its operands, which are stored untyped, and prints
 * them back in postfix form: operands first, then the operator.
 */
namespace GARSALIX.Components.PDFRender4NET
{
    using System.Text;

    /// <summary>
    /// Summary description for Operation.
    /// </summary>
    internal class Operation
    {
        private pdfrender4net_symbol08 op;  // operator
        /// <summary>
        /// ToString handles this only as double[] or byte[]; any other value, including null,
        /// prints the operator alone.
        /// </summary>
        private object operands;

        public Operation()
        {
            this.op = pdfrender4net_symbol08.n;
        }

        public Operation(pdfrender4net_symbol08 _operator)
            : this(_operator, null)
        {
        }

        public Operation(pdfrender4net_symbol08 _operator, object operands)
        {
            this.op = _operator;
            this.operands = operands;
        }

        internal pdfrender4net_symbol08 Operator
        {
            get { return this.op; }
            set { this.op = value; }
        }

        internal object Operands
        {
            get { return operands; }
            set { this.operands = value; }
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();

            if (this.operands is double[])
            {
                double[] operands = this.operands as double[];
                for (int i = 0; i < operands.Length; i++)
                {
                    // Each number is followed by a space and formatted with the current culture,
                    // so operands 1 and 0.5 print as "1 0.5 " before the operator, or with a comma
                    // decimal in cultures that use one.
                    result.AppendFormat("{0} ", operands[i]);
                }
            }
            else if (this.operands is byte[])
            {
                byte[] operands = this.operands as byte[];
                // Byte operands go through a static helper and are printed as a single token
                // followed by a space.
                string str = global::pdfrender4net_symbol041.pdfrender4net_symbol001.pdfrender4net_symbol02(operands) + " ";
                result.Append(str);
            }

            result.AppendFormat("{0}", this.op);

            return result.ToString();
        }
    }
}
