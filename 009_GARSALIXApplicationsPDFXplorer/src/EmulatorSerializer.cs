/*
 * Carries two double operands for a content-stream operator, exposed as DeleteBookmark and
 * FindPciture. InsertPath places them in an operand array in first-then-second order, writes the
 * array through BitmapHelper.ProcessOutline, and then lets the ToolbarSet base append the string
 * mapped to the operator type.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class EmulatorSerializer : ToolbarSet
	{
		private double firstOperand;

		private double secondOperand;

		public double DeleteBookmark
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

		public double FindPciture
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
		/// Both operands default to 0.0 and can be set through the properties before writing.
		/// </summary>
		public EmulatorSerializer()
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428331))
		{
		}

		public EmulatorSerializer(double first, double second)
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428335))
		{
			firstOperand = first;
			secondOperand = second;
		}

		internal override void InsertPath(Stream stream)
		{
			double[] operands = new double[FileStream.ProcessOutline(1428319)];
			operands[FileStream.ProcessOutline(1428323)] = firstOperand;
			operands[FileStream.ProcessOutline(1428327)] = secondOperand;
			BitmapHelper.ProcessOutline(stream, operands);
			// The operands must precede the operator string in the output.
			base.InsertPath(stream);
		}
	}
}
