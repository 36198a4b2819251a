/*
 * Stores a single double operand for a content-stream operator and serializes it. InsertPath
 * writes the operand array through BitmapHelper.ProcessOutline, and then the base class appends
 * the operator's mapped string.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class CommandConverter : ToolbarSet
	{
		private double operand;

		public double SplitStream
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

		public CommandConverter()
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428999))
		{
		}

		public CommandConverter(double value)
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1429003))
		{
			operand = value;
		}

		internal override void InsertPath(Stream stream)
		{
			double[] operands = new double[FileStream.ProcessOutline(1428991)];
			operands[FileStream.ProcessOutline(1428995)] = operand;
			BitmapHelper.ProcessOutline(stream, operands);
			// Operands go out before the operator string, which matches the operands-then-operator
			// order of PDF content streams.
			base.InsertPath(stream);
		}
	}
}
