/*
 * Describes a transparency group as a content operator: its graphics state, bounding box,
 * isolation flag and blend mode, each held in a plain settable field.
 */
namespace Compression.Policies
{
	internal class TransparencyGroup : App.Primitives.ContentOperator
	{
		private App.Graphics.PdfGraphicsState graphicState;

		private double[] bbox;

		private bool isolated;

		private string blendMode;

		internal App.Graphics.PdfGraphicsState GraphicState
		{
			get
			{
				return this.graphicState;
			}
			set
			{
				this.graphicState = value;
			}
		}

		internal double[] Bbox
		{
			get
			{
				return this.bbox;
			}
			set
			{
				this.bbox = value;
			}
		}

		internal bool Isolated
		{
			get
			{
				return this.isolated;
			}
			set
			{
				this.isolated = value;
			}
		}

		internal string BlendMode
		{
			get
			{
				return this.blendMode;
			}
			set
			{
				this.blendMode = value;
			}
		}

		internal TransparencyGroup(App.Graphics.PdfGraphicsState graphicState)
		{
			// Tags the base kind so code that checks OperatorType treats this as a transparency
			// group; bbox and blend mode stay null and isolated stays false until set.
			base.OperatorType = App.Forms.OperatorKind.TransparencyGroup;
			this.graphicState = graphicState;
		}
	}
}
