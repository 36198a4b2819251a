/*
 * Holds one integer operand for a content-stream operator and writes it, widened to long, through
 * BitmapHelper.DetachSolution before the base class writes the operator string.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class SolutionHelper : ToolbarSet
	{
		private int operand;

		public int FindClient
		{
			get
			{
				return operand;
			}
			set
			{
				// Clamps the value: a value below the lower bound becomes one fixed value, a value
				// above the upper bound becomes another, and a value in range is kept.
				operand = ((value < FileStream.ProcessOutline(1429427)) ? FileStream.ProcessOutline(1429439) : ((value <= FileStream.ProcessOutline(1429431)) ? value : FileStream.ProcessOutline(1429435)));
			}
		}

		public SolutionHelper()
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1429451))
		{
		}

		/// <summary>
		/// This constructor stores the value without the property's clamping.
		/// </summary>
		public SolutionHelper(int value)
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1429455))
		{
			operand = value;
		}

		internal override void InsertPath(Stream stream)
		{
			long[] operands = new long[FileStream.ProcessOutline(1429443)];
			operands[FileStream.ProcessOutline(1429447)] = operand;
			BitmapHelper.DetachSolution(stream, operands);
			base.InsertPath(stream);
		}
	}
}
