/*
 * Carries two double operands for a content-stream operator, exposed as PrintProject and
 * EnableMemory. InsertPath puts them into an operand array in first-then-second order, writes it
 * with BitmapHelper.ProcessOutline, and then has ToolbarSet write the operator's mapped string.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class DatabaseOptions : ToolbarSet
	{
		private double firstOperand;

		private double secondOperand;

		public double PrintProject
		{
			get
			{
				return firstOperand;
			}
			set
			{
				firstOperand = value;
			}
		}

		public double EnableMemory
		{
			get
			{
				return secondOperand;
			}
			set
			{
				secondOperand = value;
			}
		}

		/// <summary>
		/// Both operands stay 0.0 until they are set through the properties.
		/// </summary>
		public DatabaseOptions()
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428311))
		{
		}

		public DatabaseOptions(double first, double second)
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428315))
		{
			firstOperand = first;
			secondOperand = second;
		}

		internal override void InsertPath(Stream stream)
		{
			double[] operands = new double[FileStream.ProcessOutline(1428299)];
			operands[FileStream.ProcessOutline(1428303)] = firstOperand;
			operands[FileStream.ProcessOutline(1428307)] = secondOperand;
			BitmapHelper.ProcessOutline(stream, operands);
			// The operator string is written after the operands.
			base.InsertPath(stream);
		}
	}
}
