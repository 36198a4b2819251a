/*
 * Holds one double operand for a content-stream operator. InsertPath writes an operand array
 * holding it through BitmapHelper.ProcessOutline, then lets ToolbarSet write the string mapped to
 * this object's operator type.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ClientLoader : ToolbarSet
	{
		private double operand;

		public double FreeToolbar
		{
			get
			{
				return operand;
			}
			set
			{
				operand = value;
			}
		}

		/// <summary>
		/// The operand stays 0.0 until FreeToolbar is set.
		/// </summary>
		public ClientLoader()
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1429539))
		{
		}

		public ClientLoader(double value)
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1429543))
		{
			operand = value;
		}

		internal override void InsertPath(Stream stream)
		{
			double[] operands = new double[FileStream.ProcessOutline(1429531)];
			operands[FileStream.ProcessOutline(1429535)] = operand;
			BitmapHelper.ProcessOutline(stream, operands);
			base.InsertPath(stream);
		}
	}
}
