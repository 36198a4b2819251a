using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Graphics.Shapes
{
	/// <summary>
	/// PDFPie draws a partial outline of an ellipse specified by a rectangle and by radial lines specified by two angles.
	/// </summary>
	public sealed class PDFPie : PDFRectangularObject
	{
		private float startAngle;

		private float sweepAngle;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFPie"/> class.
		/// </summary>
		/// <param name="pen">PDFPen to use</param>
		/// <param name="brush">PDFBrush to use</param>
		/// <param name="top">Top of the rectangle</param>
		/// <param name="left">Left of the rectangle</param>
		/// <param name="width">Width of the rectangle</param>
		/// <param name="height">Height of the rectangle</param>
		/// <param name="startAngle">Start angle in degree</param>
		/// <param name="sweepAngle">Sweep angle in degree</param>
		public PDFPie(PDFPen pen,PDFBrush brush,float top,float left,float width,float height,
					  float startAngle,float sweepAngle):base(pen,brush,left,top,width,height)
		{
			// The base receives left before top, which is the reverse of this constructor's own
			// parameter order.
			this.startAngle = startAngle;
			this.sweepAngle = sweepAngle;
		}

        /// <summary>
		/// Initializes a new instance of the PDFPie class
		/// </summary>
		public PDFPie()
		{
			this.startAngle = 0;
			this.sweepAngle = 0;
		}

		/// <summary>
		/// Initializes a new instance of the PDFPie class with a specified rectangle and angles.
		/// </summary>
		/// <param name="pen">PDFPen to use</param>
		/// <param name="brush">PDFBrush to use</param>
		/// <param name="rect">Rectangle to use as bounding rectangle</param>
		/// <param name="startAngle">Start angle in degree</param>
		/// <param name="sweepAngle">Sweep angle in degree</param>
		public PDFPie(PDFPen pen,PDFBrush brush,RectangleF rect,float startAngle,float sweepAngle):
			base(pen,brush,rect.Left,rect.Top,rect.Width,rect.Height)
		{
			this.startAngle = startAngle;
			this.sweepAngle = sweepAngle;
		}

		/// <summary>
		/// Gets or sets the starting angle in degrees measured clockwise from the x-axis for the arc that outlines the pie.
		/// </summary>
		public float StartAngle
		{
			get
			{
				return this.startAngle;
			}	
			set
			{
				this.startAngle = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the sweep angle, in degrees measured clockwise from the pdfpie.startangle parameter, 
		/// for the arc that outlines the pie.
		/// </summary>
		public float SweepAngle
		{
			get
			{
				return this.sweepAngle;
			}
			set
			{
				this.sweepAngle = value;
			}
		}

		/// <summary>
		/// Writes the pie as one closed path: the centre, a line to the arc start, the Bézier arc
		/// segments, and then a close back to the centre.
		/// </summary>
		internal override void saveObject(System.IO.Stream stream, ref int b)
		{
			// if nothing selected, than return
			if(Pen == null && Brush == null)
				return;

			// These are the PDF painting operators: "f" fills only, "S" strokes only and "B" fills
			// and strokes. The choice depends on which of Pen and Brush is set.
			string stroke;
			// prepare the pdf drawing operator for stroking the graphics path of this object
			if(Pen == null)
				stroke = "f";
			else if(Brush == null)
				stroke = "S";
			else
				stroke = "B";


			int objLen=0;
			base.saveObject(stream,ref objLen);

			// Negative extents are made positive here, so the arc always spans from Left/Top to
			// Left+Width/Top+Height. This changes the object's own Width and Height.
			Width = Math.Abs(Width);
			Height = Math.Abs(Height);
			// draw pie
			StringBuilder pdfCode = new StringBuilder(128);
			// The angles are passed negated to the arc calculation. Each item in the returned list
			// is a float[8] of Bézier points: start, two control points and end.
			ArrayList arcList = PDFArc.calcArcBezier(Left,Top,Left+Width,Top+Height,-(startAngle),-(sweepAngle));
			// With no curves nothing more is written, but the base output above has already gone
			// to the stream.
			if(arcList.Count == 0)
				return;

			// The path starts at the centre of the bounding box. For example, Left 100 and Width
			// 50 give x = 125. The Y value is flipped by the canvas inversion factor.
			pdfCode.AppendFormat("{0:0.0000} {1:0.0000} m\n",ownerCanvas.GetUserSpace().ToPDFUnitX(Left + Width/2),
				ownerCanvas.getInversionUserSpaceYAxis()*ownerCanvas.GetUserSpace().ToPDFUnitY(Top - Height*ownerCanvas.getInversionUserSpaceYAxis()/2));
			
			//move to the point from which we start drawing bezier curve
			float[] curve = (float[])arcList[0];
			// Draws the straight radial edge from the centre to the first arc point.
			pdfCode.AppendFormat("{0:0.0000} {1:0.0000} l\n",ownerCanvas.GetUserSpace().ToPDFUnitX(curve[0]),
				ownerCanvas.getInversionUserSpaceYAxis()*ownerCanvas.GetUserSpace().ToPDFUnitY(curve[1]));
			
			for (int i=0;i<arcList.Count;i++)
			{
				curve = (float[])arcList[i];
				pdfCode.AppendFormat("{0:0.000} {1:0.000} {2:0.000} {3:0.000} {4:0.000} {5:0.000} c\n",
					ownerCanvas.GetUserSpace().ToPDFUnitX(curve[2]),
					ownerCanvas.getInversionUserSpaceYAxis()*ownerCanvas.GetUserSpace().ToPDFUnitY(curve[3]),
					ownerCanvas.GetUserSpace().ToPDFUnitX(curve[4]),
					ownerCanvas.getInversionUserSpaceYAxis()*ownerCanvas.GetUserSpace().ToPDFUnitY(curve[5]),
					ownerCanvas.GetUserSpace().ToPDFUnitX(curve[6]),
					ownerCanvas.getInversionUserSpaceYAxis()*ownerCanvas.GetUserSpace().ToPDFUnitY(curve[7])
					);
			}

			pdfCode.AppendFormat("h\n{0}\n",stroke);

			// b grows only by the pie's own path code. The bytes from the base call are counted in
			// objLen and are not added to b.
			b += pdfCode.Length;

			writeStringToStream(stream,pdfCode.ToString());
		}
	}
}
