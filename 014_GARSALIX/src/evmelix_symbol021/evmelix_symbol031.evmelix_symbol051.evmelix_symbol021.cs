/*
 * Pairs an operator value with an optional operands object and renders both as text. The default
 * constructor sets the operator to n with no operands, and the properties let either be replaced
 * later.
 */
using System.Text;

using global::evmelix_symbol051;

namespace evmelix_symbol021
{
	class evmelix_symbol01
	{
		private evmelix_symbol001 op;
		private object operands;

		#region (public) Constructor(s)

		public evmelix_symbol01()
		{
			this.op = evmelix_symbol001.n;
		}

		public evmelix_symbol01(evmelix_symbol001 _operator) : this(_operator, null)
		{
		}

		public evmelix_symbol01(evmelix_symbol001 _operator, object operands)
		{
			op = _operator;
			this.operands = operands;
		}

		#endregion
		#region (internal) Properties

		internal evmelix_symbol001 Operator 
		{
			get 
			{ return this.op; }
			set 
			{ this.op = value; }
		}

		internal object Operands
		{
			get 
			{ return this.operands; }
			set 
			{ this.operands = value; }
		}

		#endregion
		#region (public) Method(s)

		public override string ToString() 
		{
			StringBuilder sb;
			sb = new StringBuilder();
			// Only double[] and byte[] operands are printed; null or any other type yields just
			// the operator. For example, doubles {1, 0.5} with re give "1 0.5 re", and the doubles
			// are formatted in the current culture.
			if (this.operands is double[])
			{
				double[] db;
				db = this.operands as double[];
				for (int i = 0; i < db.Length; i = i + 1)
				{
					sb.AppendFormat("{0} ", db[i]);
				}
			}
			if (this.operands is byte[])
			{
				byte[] bt;
				string s;
				bt = operands as byte[];
				s = global::evmelix_symbol031.evmelix_symbol061.evmelix_symbol02(bt) + " ";
				sb.Append(s);
			}
			sb.AppendFormat("{0}", this.op);
		
			return sb.ToString();
		}

		#endregion
	}
}
