using System.Drawing;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Gradient brush holding the start and end colours.
	/// </summary>
	public class PDFGradientBrush : PDFCustomBrush
	{
		protected PDFGraphic graphic = null;

		protected PDFColor startColor = null;

		protected PDFColor endColor = null;

		/// <summary>
		/// Default Construction.
		/// </summary>
		public PDFGradientBrush()
		{
			ra = new pdf4net_symbol000031.f(this);
		}	

		/// <summary>
		/// Construct from other PDFGradientBrush.
		/// </summary>
		/// <param name="gradientBrush"></param>
		public PDFGradientBrush(PDFGradientBrush gradientBrush)
			: this()
		{
			// The copy shares the source's graphic and colour instances rather than duplicating
			// them. The helper is rebuilt so that it is bound to the new brush and not the source.
			graphic = gradientBrush.Graphic;
			startColor = gradientBrush.StartColor;
			endColor = gradientBrush.EndColor;
			ra = new pdf4net_symbol000031.f(this);
		}	

		/// <summary>
		/// Get and Set the PDF Graphics.
		/// </summary>
		internal PDFGraphic Graphic
		{
			get {return graphic;}
			set {graphic = value;}
		}

		/// <summary>
		/// Starting color of gradient.
		/// </summary>
		public PDFColor StartColor
		{
			get {return startColor;}
            set { startColor = value; }
		}

		/// <summary>
		/// Ending color of gradient.
		/// </summary>
		public PDFColor EndColor
		{
			get {return endColor;}
            set { endColor = value; }
		}
	}
}
