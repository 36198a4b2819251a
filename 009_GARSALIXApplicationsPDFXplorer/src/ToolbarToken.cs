/*
 * Carries a ComponentType value as the operand of a content-stream operator. InsertPath writes its
 * integer value in a long array through BitmapHelper.DetachSolution, and then the base writes the
 * operator string.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ToolbarToken : ToolbarSet
	{
		private ComponentType componentValue;

		public ComponentType SearchQueue
		{
			get
			{
				return componentValue;
			}
			set
			{
				componentValue = value;
			}
		}

		public ToolbarToken()
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428939))
		{
		}

		public ToolbarToken(ComponentType value)
			: base((PDFContentStreamOperatorType)FileStream.ProcessOutline(1428943))
		{
			componentValue = value;
		}

		internal override void InsertPath(Stream stream)
		{
			long[] operands = new long[FileStream.ProcessOutline(1428931)];
			// The enum is converted to int and then widened to long to fit the array.
			operands[FileStream.ProcessOutline(1428935)] = (int)componentValue;
			BitmapHelper.DetachSolution(stream, operands);
			base.InsertPath(stream);
		}
	}
}
