/*
 * Builds a PDF content stream in memory. Each drawing call first writes pen and brush settings
 * through the active CanvasState, then writes path, image, form or text operators through
 * OperatorWriter into contentStream's MemoryStream. Images, fonts and form objects are also
 * registered in the /Resources dictionary of the container's raw object, so the operators can
 * refer to them by name. A stack of CanvasState objects mirrors the save and restore operators:
 * the constructor and dja seed it with one base state that cdx() will not pop, and the six-value
 * matrix helper saves before writing its matrix. The stream begins with a header written from
 * BoundingRectangle, and cdt marks where that header ends so it can be replaced without losing the
 * drawing after it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using PDFPen = global::evmelix_symbol061.evmelix_symbol02;
using PDFBrush = global::evmelix_symbol08.evmelix_symbol05;
using PDFPoint = global::GARSALIX.Components.EvmeLix.evmelix_symbol01;
using OperatorWriter = global::evmelix_symbol09.evmelix_symbol031;
using CanvasState = global::evmelix_symbol011.evmelix_symbol061;
using StreamObject = global::evmelix_symbol02.ai;
using BoxArray = global::evmelix_symbol011.ah;
using PdfDictionary = global::evmelix_symbol05.aj;
using ImageSource = global::evmelix_symbol031.evmelix_symbol041;
using TextLayout = global::evmelix_symbol031.evmelix_symbol051;
using RatioOptions = global::evmelix_symbol021.evmelix_symbol06;
using ImageLoadOptions = global::evmelix_symbol06.evmelix_symbol02;
using Mirroring = global::evmelix_symbol041.evmelix_symbol00;
using FormXObject = global::evmelix_symbol041.evmelix_symbol021;
using FillRule = global::evmelix_symbol03.evmelix_symbol02;
using TextSettings = global::evmelix_symbol011.evmelix_symbol07;
using TextClipping = global::evmelix_symbol081.evmelix_symbol05;
using TextAlignment = global::evmelix_symbol08.evmelix_symbol061;

namespace evmelix_symbol04
{
	/// <summary>
	/// Holds one content stream, the container it draws for (cds) and the save stack. Callers must
	/// pair every evmelix_symbol03() with a cdx(), because only these two calls keep the stack and
	/// the written save and restore operators in step.
	/// </summary>
	internal class evmelix_symbol04
	{
		/// <summary>
		/// Container whose raw object receives the /Resources entries, and which is passed to the
		/// canvas state when pen and brush settings are written. Every drawing call reads it, so it
		/// must be set at construction.
		/// </summary>
		protected PDFGraphicsContainer cds;
		/// <summary>
		/// Byte offset in the stream where the header written by the BoundingRectangle setter ends
		/// and drawn content begins. It is 0 after construction and after dja, so the next setter
		/// call keeps every byte already in the stream.
		/// </summary>
		protected long cdt = 0;
		/// <summary>
		/// Box as x, y, width, height. It is set through BoundingRectangle, or read from /BBox when
		/// RawStream is replaced.
		/// </summary>
		protected double[] cdu;
        private StreamObject contentStream;
        /// <summary>
        /// Never empty: the base state pushed here and in dja is the one cdx() refuses to pop, so
        /// ActiveCanvasState can always Peek.
        /// </summary>
        private Stack<CanvasState> canvasStates;

		internal evmelix_symbol04(PDFGraphicsContainer graphicsContainer)
		{
			this.cds = graphicsContainer;

			this.canvasStates = new Stack<CanvasState>();
            this.canvasStates.Push(new CanvasState());

            this.contentStream = new StreamObject();
            // Drawing starts with an empty stream and cdt at 0, so the first BoundingRectangle
            // assignment puts its header in front of whatever has been drawn by then.
            this.contentStream.InternalStream = new MemoryStream();
		}

		/// <summary>
        /// [0] = x, [1] = y, [2] = width, [3] = height
		/// </summary>
		internal virtual double[] BoundingRectangle
		{
			// Returns the stored array itself. Changing its elements does not rewrite the header;
			// only assigning the property does.
			get { return cdu; }
			// Replaces the header at the start of the stream. Content after cdt is read out, a new
			// stream gets the header built from the four values, cdt moves to the new header end,
			// and the saved content is appended. For example, with a 120-byte stream and cdt 20,
			// the 100 drawn bytes are kept; if the new header takes 25 bytes, cdt becomes 25 and
			// the stream is 125 bytes long.
			set
			{
				// The value must hold at least four entries, because indexes 0 to 3 are read
				// below.
				cdu = value;

				byte[] bytes = null;

				if (RawStream.InternalStream != null)
				{
					// Starting at cdt skips the old header, so repeated assignments never stack
					// one header on another.
					RawStream.InternalStream.Position = cdt;
                    bytes = new byte[RawStream.InternalStream.Length - cdt];
                    this.RawStream.InternalStream.Read(bytes, 0, bytes.Length);
					// The old stream is disposed once its tail is copied out, so any reference
					// held elsewhere to it is left disposed.
					RawStream.InternalStream.Dispose();
				}

				// When there was no stream before, only the header is written and bytes stays
				// null.
				RawStream.InternalStream = new MemoryStream();
				OperatorWriter.evmelix_symbol00(RawStream.InternalStream, cdu[0], cdu[1], cdu[2], cdu[3], 0);
				// Recorded right after the header and before the saved content is appended, so it
				// marks exactly where drawn content starts for the next assignment.
				cdt = RawStream.InternalStream.Position;

				if (bytes != null)
				{
					// Rewrite...
					RawStream.InternalStream.Write(bytes, 0, bytes.Length);
				}
			}
		}

		/// <summary>
		/// Gets or sets the raw stream.
		/// </summary>
		/// <value>The raw stream.</value>
        internal StreamObject RawStream
		{
			// Returns the stream object that every drawing method writes into through its
			// InternalStream.
			get { return contentStream; }
			set
			{
                contentStream = value;

				if (contentStream != null)
				{
                    // If the new stream's dictionary holds a /BBox array, its values become the
                    // box. If /BBox is missing or of another type, the cast gives null and the
                    // previous box stays.
                    BoxArray obj = this.contentStream.Dictionary["/BBox"] as BoxArray;
					if (obj != null)
					{
						cdu = obj.evmelix_symbol06();
					}
				}
			}
		}

		internal CanvasState ActiveCanvasState
		{
			// Top of the save stack. Pen, brush and axis-direction changes go to whichever state
			// was pushed last.
			get { return this.canvasStates.Peek(); }
		}

		/// <summary>
		/// Clears the stream for redrawing: filters are removed, the stream is replaced by an empty
		/// one, cdt is reset and the save stack is cut back to one new base state. It writes no
		/// header; evmelix_symbol06 calls it and then reassigns BoundingRectangle to write one.
		/// </summary>
		internal void dja()
		{
			// all stream filters are removed here
			this.contentStream.Dictionary.cyl("/Filter");

			if (this.contentStream.InternalStream != null)
			{
				this.contentStream.InternalStream.Dispose();
				this.contentStream.InternalStream = null;
			}

            this.contentStream.InternalStream = new MemoryStream();

			// Zero because the new stream holds no header yet, so a later BoundingRectangle
			// assignment keeps the whole stream as content.
			this.cdt = 0;

			// Clearing and then pushing keeps the rule that the stack never drops below one entry.
			this.canvasStates.Clear();
            this.canvasStates.Push(new CanvasState());
		}

		/// <summary>
		/// Writes the pen state, a segment from (x1, y1) to (x2, y2) and the pen-only finishing
		/// operator. Nothing is written when the pen or its colour is null. The underline,
		/// strikethrough and overline code of the box text method draws through this overload.
		/// </summary>
		public void evmelix_symbol02(PDFPen pen, double x1, double y1, double x2, double y2)
		{
			if (pen != null && pen.Color != null)
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				OperatorWriter.evmelix_symbol02(this.contentStream.InternalStream, x1, y1, x2, y2);
				OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
			}
		}

		/// <summary>
		/// Casts the float coordinates to double and delegates to the overload above.
		/// </summary>
		public void evmelix_symbol02(PDFPen pen, PointF start, PointF end)
		{
			this.evmelix_symbol02(pen, (double)start.X, (double)start.Y, (double)end.X, (double)end.Y);
		}

		/// <summary>
		/// The first point is written with the path-start call and each later point with the
		/// segment call, then the path is finished with the pen-only operator. For three points
		/// that is one start and two segments. A null array, fewer than two points, or a pen
		/// without colour writes nothing.
		/// </summary>
		public void evmelix_symbol02(PDFPen pen, PointF[] points)
		{
			if (pen != null && pen.Color != null && points != null && points.Length >= 2)
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);

				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, (double)points[0].X, (double)points[0].Y);
				for (int i = 1; i < points.Length; i++)
				{
					OperatorWriter.evmelix_symbol01(this.contentStream.InternalStream, (double)points[i].X, (double)points[i].Y);
				}

				OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
			}
		}

		/// <summary>
		/// This method and the pen-only, brush-only and RectangleF overloads after it all reach the
		/// seven-argument method below. They pass null for the missing pen or brush and 0 for a
		/// missing angle, and a RectangleF supplies Left, Top, Width and Height as x, y, width and
		/// height.
		/// </summary>
		public void evmelix_symbol03(PDFPen pen, double x, double y, double width, double height)
		{
			this.evmelix_symbol02(pen, (PDFBrush)null, x, y, width, height, 0.0d);
		}

		public void evmelix_symbol02(PDFPen pen, double x, double y, double width, double height, double angle)
		{
			this.evmelix_symbol02(pen, (PDFBrush)null, x, y, width, height, angle);
		}

		public void evmelix_symbol02(PDFPen pen, RectangleF rect)
		{
			this.evmelix_symbol02(pen, (PDFBrush)null, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, 0.0d);
		}

		public void evmelix_symbol02(PDFPen pen, RectangleF rect, double angle)
		{
			this.evmelix_symbol02(pen, (PDFBrush)null, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, angle);
		}

		public void evmelix_symbol02(PDFBrush brush, double x, double y, double width, double height)
		{
			this.evmelix_symbol02((PDFPen)null, brush, x, y, width, height, 0.0d);
		}

		public void evmelix_symbol02(PDFBrush brush, double x, double y, double width, double height, double angle)
		{
			this.evmelix_symbol02((PDFPen)null, brush, x, y, width, height, angle);
		}

		public void evmelix_symbol02(PDFBrush brush, RectangleF rect)
		{
			this.evmelix_symbol02((PDFPen)null, brush, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, 0.0d);
		}

		public void evmelix_symbol02(PDFBrush brush, RectangleF rect, double angle)
		{
			this.evmelix_symbol02((PDFPen)null, brush, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, angle);
		}

		public void evmelix_symbol02(PDFPen pen, PDFBrush brush, double x, double y, double width, double height)
		{
			this.evmelix_symbol02(pen, brush, x, y, width, height, 0.0d);
		}

		/// <summary>
		/// Core rectangle writer. The pen state and brush state are both written, then the path
		/// with its angle, then one finishing operator chosen by which of the two has a colour: the
		/// combined one when both do, the pen-only one for a pen alone, the brush-only one
		/// otherwise. The outer test ensures the last branch is reached only when the brush has a
		/// colour.
		/// </summary>
		public void evmelix_symbol02(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double angle)
		{
			if ((pen != null && pen.Color != null) || (brush != null && brush.Color != null))
			{
				// Both state calls are made even when one argument is null or has no colour, so
				// the CanvasState method receives that null as it is.
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, brush, this.cds);
				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, x, y, width, height, angle);
				if (pen != null && pen.Color != null && brush != null && brush.Color != null)
				{
					OperatorWriter.evmelix_symbol07(this.contentStream.InternalStream);
				}
				else if (pen != null && pen.Color != null)
				{
					OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
				}
				else
				{
					OperatorWriter.evmelix_symbol05(this.contentStream.InternalStream);
				}
			}
		}

		public void evmelix_symbol02(PDFPen pen, PDFBrush brush, RectangleF rect)
		{
			this.evmelix_symbol02(pen, brush, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, 0.0d);
		}

		public void evmelix_symbol02(PDFPen pen, PDFBrush brush, RectangleF rect, double angle)
		{
			this.evmelix_symbol02(pen, brush, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, angle);
		}

		/// <summary>
		/// Rounded-corner variant: r1 and r2 go to the path writer, and the angle defaults to 0.
		/// </summary>
		public void evmelix_symbol02(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double r1, double r2)
		{
			this.evmelix_symbol02(pen, brush, x, y, width, height, r1, r2, 0.0d);
		}
		
		/// <summary>
		/// Same state writes and finishing-operator choice as the plain rectangle; only the path
		/// call differs, taking r1 and r2 as well.
		/// </summary>
		public void evmelix_symbol02(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double r1, double r2, double angle)
		{
			if ((pen != null && pen.Color != null) || (brush != null && brush.Color != null))
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, brush, this.cds);
				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, x, y, width, height, r1, r2, angle);

				if (pen != null && pen.Color != null && brush != null && brush.Color != null)
				{
					OperatorWriter.evmelix_symbol07(this.contentStream.InternalStream);
				}
				else if (pen != null && pen.Color != null)
				{
					OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
				}
				else
				{
					OperatorWriter.evmelix_symbol05(this.contentStream.InternalStream);
				}
			}
		}

		/// <summary>
		/// Pen-only and brush-only forms of the rounded-corner shape. All of them reach the
		/// nine-argument method above.
		/// </summary>
		public void evmelix_symbol02(PDFPen pen, double x, double y, double width, double height, double r1, double r2)
		{
			this.evmelix_symbol02(pen, (PDFBrush)null, x, y, width, height, r1, r2, 0.0d);
		}

		public void evmelix_symbol02(PDFPen pen, double x, double y, double width, double height, double r1, double r2, double angle)
		{
			this.evmelix_symbol02(pen, (PDFBrush)null, x, y, width, height, r1, r2, angle);
		}

		public void evmelix_symbol02(PDFBrush brush, double x, double y, double width, double height, double r1, double r2)
		{
			this.evmelix_symbol02((PDFPen)null, brush, x, y, width, height, r1, r2, 0.0d);
		}

		public void evmelix_symbol02(PDFBrush brush, double x, double y, double width, double height, double r1, double r2, double angle)
		{
			this.evmelix_symbol02((PDFPen)null, brush, x, y, width, height, r1, r2, angle);
		}

		/// <summary>
		/// Draws a closed shape.
		/// </summary>
		/// <param name="points">The points that define the shape. These points are the vertices
		/// of the shape and the current point.</param>
		public void evmelix_symbol02(PDFPen pen, PDFBrush brush, PointF[][] points, FillRule fillRule)
		{
			// A null outer array throws before anything is written. A null inner array fails
			// later, when its Length is read during flattening.
			if (points == null)
			{
				throw new ArgumentNullException("points", "points array cannot be null");
			}

			if ((pen != null && pen.Color != null) || (brush != null && brush.Color != null))
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, brush, this.cds);

				// Each point array becomes one flat list of x, y pairs: points[j] = {(1,2),(3,4)}
				// gives pp[j] = {1,2,3,4}. All the lists are handed to the writer in one call.
				double[][] pp = new double[points.Length][];
				for (int j = 0; j < points.Length; j++)
				{
					pp[j] = new double[points[j].Length * 2];
					for (int i = 0; i < points[j].Length; i++)
					{
						pp[j][2 * i] = points[j][i].X;
						pp[j][2 * i + 1] = points[j][i].Y;
					}
				}
				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, pp);

				// The fill rule only chooses between the two fill-and-stroke operators and between
				// the two fill operators; a pen alone ignores it. NonZeroWinding selects the same
				// operators the rectangle methods use, and any other value selects the alternative
				// ones.
				if (pen != null && pen.Color != null && brush != null && brush.Color != null)
				{
					if (fillRule == FillRule.NonZeroWinding)
					{
						OperatorWriter.evmelix_symbol07(this.contentStream.InternalStream);
					}
					else
					{
						OperatorWriter.evmelix_symbol08(this.contentStream.InternalStream);
					}
				}
				else if (pen != null && pen.Color != null)
				{
					OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
				}
				else
				{
					if (fillRule == FillRule.NonZeroWinding)
					{
						OperatorWriter.evmelix_symbol05(this.contentStream.InternalStream);
					}
					else
					{
						OperatorWriter.evmelix_symbol06(this.contentStream.InternalStream);
					}
				}
			}
		}

		/// <summary>
		/// Single-outline version taking PDFPoint values. The points are flattened into one x, y
		/// list, and the finishing operator is chosen exactly as in the jagged-array overload.
		/// </summary>
		public void evmelix_symbol02(PDFPen pen, PDFBrush brush, PDFPoint[] points, FillRule fillRule)
		{
			if (points == null)
			{
				throw new ArgumentNullException("points", "points array cannot be null");
			}

			if ((pen != null && pen.Color != null) || (brush != null && brush.Color != null))
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, brush, this.cds);

				double[] pp = new double[points.Length * 2];
				for (int i = 0; i < points.Length; i++)
				{
					pp[2 * i] = points[i].X;
					pp[2 * i + 1] = points[i].Y;
				}
				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, pp);

				if (pen != null && pen.Color != null && brush != null && brush.Color != null)
				{
					if (fillRule == FillRule.NonZeroWinding)
					{
						OperatorWriter.evmelix_symbol07(this.contentStream.InternalStream);
					}
					else
					{
						OperatorWriter.evmelix_symbol08(this.contentStream.InternalStream);
					}
				}
				else if (pen != null && pen.Color != null)
				{
					OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
				}
				else
				{
					if (fillRule == FillRule.NonZeroWinding)
					{
						OperatorWriter.evmelix_symbol05(this.contentStream.InternalStream);
					}
					else
					{
						OperatorWriter.evmelix_symbol06(this.contentStream.InternalStream);
					}
				}
			}
		}

		/// <summary>
		/// Shape written by OperatorWriter.evmelix_symbol01 from a box and an angle; this overload
		/// sets the angle to 0.
		/// </summary>
		public void evmelix_symbol03(PDFPen pen, PDFBrush brush, double x, double y, double width, double height)
		{
            evmelix_symbol03(pen, brush, x, y, width, height, 0.0d);
		}

		/// <summary>
		/// Same pen and brush state writes and finishing choice as the rectangle method, with a
		/// different path call.
		/// </summary>
		public void evmelix_symbol03(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double angle)
		{
			if ((pen != null && pen.Color != null) || (brush != null && brush.Color != null))
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, brush, this.cds);
				OperatorWriter.evmelix_symbol01(this.contentStream.InternalStream, x, y, width, height, angle);
				if (pen != null && pen.Color != null && brush != null && brush.Color != null)
				{
					OperatorWriter.evmelix_symbol07(this.contentStream.InternalStream);
				}
				else if (pen != null && pen.Color != null)
				{
					OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
				}
				else
				{
					OperatorWriter.evmelix_symbol05(this.contentStream.InternalStream);
				}
			}
		}

        /// <summary>
        /// The overloads from here to the next angle-pair method delegate to the seven-argument
        /// method above. They pass null for the missing pen or brush and 0 for the angle.
        /// </summary>
        public void cdx(PDFPen pen, double x, double y, double width, double height)
		{
			this.evmelix_symbol03(pen, (PDFBrush)null, x, y, width, height, 0.0d);
		}

        public void evmelix_symbol03(PDFPen pen, double x, double y, double width, double height, double angle)
		{
			this.evmelix_symbol03(pen, (PDFBrush)null, x, y, width, height, angle);
		}

        public void evmelix_symbol03(PDFPen pen, RectangleF rect)
		{
			this.evmelix_symbol03(pen, (PDFBrush)null, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, 0.0d);
		}

        public void evmelix_symbol03(PDFBrush brush, double x, double y, double width, double height)
		{
			this.evmelix_symbol03((PDFPen)null, brush, x, y, width, height, 0.0d);
		}

        public void evmelix_symbol03(PDFBrush brush, double x, double y, double width, double height, double angle)
		{
			this.evmelix_symbol03((PDFPen)null, brush, x, y, width, height, angle);
		}

        public void evmelix_symbol03(PDFBrush brush, RectangleF rect)
		{
			this.evmelix_symbol03((PDFPen)null, brush, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, 0.0d);
		}

        public void evmelix_symbol03(PDFPen pen, PDFBrush brush, RectangleF rect)
		{
			this.evmelix_symbol03(pen, brush, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, 0.0d);
		}

        /// <summary>
        /// Pen-only path built from startAngle and sweepAngle. The trailing 0 given to the path
        /// writer differs from the 1 and 2 used by the two pen-and-brush variants below, so
        /// changing these literals changes what the writer is asked to produce.
        /// </summary>
        public void evmelix_symbol03(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
			if (pen != null && pen.Color != null)
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, x, y, width, height, startAngle, sweepAngle, 0);
				OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
			}
		}

        /// <summary>
        /// Like the pen-only variant, but with the trailing code 1 and a finishing operator chosen
        /// from pen and brush. With only a coloured brush, just the brush-only operator is written.
        /// </summary>
        public void evmelix_symbol03(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
			if ((pen != null && pen.Color != null) || (brush != null && brush.Color != null))
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, brush, this.cds);
				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, x, y, width, height, startAngle, sweepAngle, 1);

				if (pen != null && pen.Color != null && brush != null && brush.Color != null)
				{
					OperatorWriter.evmelix_symbol07(this.contentStream.InternalStream);
				}
				else if (pen != null && pen.Color != null)
				{
					OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
				}
				else
				{
					OperatorWriter.evmelix_symbol05(this.contentStream.InternalStream);
				}
			}
		}

        /// <summary>
        /// Brush-only and pen-only shortcuts to the pen-and-brush method above.
        /// </summary>
        public void evmelix_symbol03(PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
            evmelix_symbol03((PDFPen)null, brush, x, y, width, height, startAngle, sweepAngle);
		}

        public void cdx(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
            evmelix_symbol03(pen, (PDFBrush)null, x, y, width, height, startAngle, sweepAngle);
		}

        /// <summary>
        /// RectangleF forms of the rounded-corner shape. They reach the eight-argument overload,
        /// which adds angle 0.
        /// </summary>
        public void evmelix_symbol02(PDFPen pen, RectangleF rect, double r1, double r2)
		{
			this.evmelix_symbol02(pen, (PDFBrush)null, rect, r1, r2);
		}

        public void evmelix_symbol02(PDFBrush brush, RectangleF rect, double r1, double r2)
		{
			this.evmelix_symbol02((PDFPen)null, brush, rect, r1, r2);
		}

        public void evmelix_symbol02(PDFPen pen, PDFBrush brush, RectangleF rect, double r1, double r2)
		{
			this.evmelix_symbol02(pen, brush, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, r1, r2);
		}

        /// <summary>
        /// Second pen-and-brush angle-pair path, passing trailing code 2 to the same writer. The
        /// overloads after it funnel here with null for the missing pen or brush.
        /// </summary>
        public void cdx(PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
			if ((pen != null && pen.Color != null) || (brush != null && brush.Color != null))
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, brush, this.cds);
				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, x, y, width, height, startAngle, sweepAngle, 2);

				if (pen != null && pen.Color != null && brush != null && brush.Color != null)
				{
					OperatorWriter.evmelix_symbol07(this.contentStream.InternalStream);
				}
				else if (pen != null && pen.Color != null)
				{
					OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
				}
				else
				{
					OperatorWriter.evmelix_symbol05(this.contentStream.InternalStream);
				}
			}
		}

        public void evmelix_symbol05(PDFPen pen, double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
            cdx(pen, (PDFBrush)null, x, y, width, height, startAngle, sweepAngle);
		}

        public void evmelix_symbol03(PDFPen pen, RectangleF rect, double startAngle, double sweepAngle)
		{
            cdx(pen, (PDFBrush)null, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, startAngle, sweepAngle);
		}

        public void cdx(PDFBrush brush, double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
			cdx((PDFPen)null, brush, x, y, width, height, startAngle, sweepAngle);
		}

        public void evmelix_symbol03(PDFBrush brush, RectangleF rect, double startAngle, double sweepAngle)
		{
            cdx((PDFPen)null, brush, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, startAngle, sweepAngle);
		}

        public void evmelix_symbol03(PDFPen pen, PDFBrush brush, RectangleF rect, double startAngle, double sweepAngle)
		{
            cdx(pen, brush, (double)rect.Left, (double)rect.Top, (double)rect.Width, (double)rect.Height, startAngle, sweepAngle);
		}

        /// <summary>
        /// Pen-only path from four points given as eight coordinates. It is written in one writer
        /// call and finished with the pen-only operator.
        /// </summary>
        public void evmelix_symbol02(PDFPen pen, double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4)
		{
			if (pen != null && pen.Color != null)
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);

				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, x1, y1, x2, y2, x3, y3, x4, y4);
				OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
			}
		}

        /// <summary>
        /// The first point opens the path and each following group of three points forms one
        /// segment, so n = (Length - 1) / 3. For 7 points n = 2, using indexes 1-3 and 4-6. For 8
        /// points n is still 2 and the last point is not written. For fewer than 4 points,
        /// including an empty array, n is 0 and nothing is written.
        /// </summary>
        public void evmelix_symbol03(PDFPen pen, PointF[] points)
		{
			if (points == null)
			{
				throw new ArgumentNullException("points", "points array cannot be null");
			}

			int n = (points.Length - 1)/ 3;

			if (pen != null && pen.Color != null && n > 0)
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);

				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, (double)points[0].X, (double)points[0].Y);
				for (int i = 0; i < n; i++)
				{
					OperatorWriter.evmelix_symbol01(this.contentStream.InternalStream, 
						(double)points[3 * i + 1].X, (double)points[3 * i + 1].Y,
						(double)points[3 * i + 2].X, (double)points[3 * i + 2].Y,
						(double)points[3 * i + 3].X, (double)points[3 * i + 3].Y);
				}

				OperatorWriter.evmelix_symbol04(this.contentStream.InternalStream);
			}
		}

        /// <summary>
        /// The file-path overloads add angle 0, KeepNone, code 0 and ImageLoadOptions.Default in
        /// turn. They then wrap the file in an ImageSource and share the ImageSource method.
        /// </summary>
        public void evmelix_symbol02(string filepath, double x, double y, double width, double height)
		{
			this.evmelix_symbol02(filepath, x, y, width, height, 0.0d);
		}

		public void evmelix_symbol02(string filepath, double x, double y, double width, double height, double angle)
		{
			this.evmelix_symbol02(filepath, x, y, width, height, angle, RatioOptions.KeepNone);
		}

		public double evmelix_symbol02(string filepath, double x, double y, double width, double height, double angle, RatioOptions ratioOptions)
		{
			return evmelix_symbol02(filepath, x, y, width, height, angle, ratioOptions, 0);
		}

		public double evmelix_symbol02(string filepath, double x, double y, double width, double height,
									double angle, RatioOptions ratioOptions, int code)
		{
			return evmelix_symbol02(filepath, x, y, width, height, angle, ratioOptions, code, ImageLoadOptions.Default);
		}

		public double evmelix_symbol02(string filepath, double x, double y, double width, double height,
									double angle, RatioOptions ratioOptions, int code, ImageLoadOptions secondsource)
		{
			ImageSource pdfImage = new ImageSource(filepath, code, secondsource);
			return evmelix_symbol02(pdfImage, x, y, width, height, angle, ratioOptions);
		}

		/// <summary>
		/// The Stream overloads add the same defaults as the file-path ones and build the
		/// ImageSource from the stream.
		/// </summary>
		public void evmelix_symbol02(Stream stream, double x, double y, double width, double height)
		{
			this.evmelix_symbol02(stream, x, y, width, height, 0.0d);
		}

		public void evmelix_symbol02(Stream stream, double x, double y, double width, double height, double angle)
		{
			this.evmelix_symbol02(stream, x, y, width, height, angle, RatioOptions.KeepNone);
		}

		public double evmelix_symbol02(Stream stream, double x, double y, double width, double height, double angle, RatioOptions ratioOptions)
		{
			return evmelix_symbol02(stream, x, y, width, height, angle, ratioOptions, 0);
		}

		public double evmelix_symbol02(Stream stream, double x, double y, double width, double height,
									double angle, RatioOptions ratioOptions, int code)
		{
			return evmelix_symbol02(stream, x, y, width, height, angle, ratioOptions, code, ImageLoadOptions.Default);
		}

		public double evmelix_symbol02(Stream stream, double x, double y, double width, double height,
									double angle, RatioOptions ratioOptions, int code, ImageLoadOptions secondsource)
		{
			ImageSource pdfImage = new ImageSource(stream, code, secondsource);
			return evmelix_symbol02(pdfImage, x, y, width, height, angle, ratioOptions);
		}

		/// <summary>
		/// The Bitmap overloads add the same defaults and build the ImageSource from the bitmap.
		/// </summary>
		public void evmelix_symbol02(Bitmap image, double x, double y, double width, double height)
		{
			this.evmelix_symbol02(image, x, y, width, height, 0.0d);
		}

		public void evmelix_symbol02(Bitmap image, double x, double y, double width, double height, double angle)
		{
			this.evmelix_symbol02(image, x, y, width, height, angle, RatioOptions.KeepNone);
		}

		public double evmelix_symbol02(Bitmap image, double x, double y, double width, double height, double angle, RatioOptions ratioOptions)
		{
			return evmelix_symbol02(image, x, y, width, height, angle, ratioOptions, 0);
		}

		public double evmelix_symbol02(Bitmap image, double x, double y, double width, double height,
									double angle, RatioOptions ratioOptions, int code)
		{
			return evmelix_symbol02(image, x, y, width, height, angle, ratioOptions, code, ImageLoadOptions.Default);
		}

		public double evmelix_symbol02(Bitmap image, double x, double y, double width, double height,
									double angle, RatioOptions ratioOptions, int code, ImageLoadOptions secondsource)
		{
			ImageSource pdfImage = new ImageSource(image, code, secondsource);
			return evmelix_symbol02(pdfImage, x, y, width, height, angle, ratioOptions);
		}

		/// <summary>
		/// ImageSource overloads; the void forms discard the returned value, and NoMirroring is the
		/// default.
		/// </summary>
		public void evmelix_symbol02(ImageSource image, double x, double y, double width, double height)
		{
			this.evmelix_symbol02(image, x, y, width, height, 0.0d);
		}

		public void evmelix_symbol02(ImageSource image, double x, double y, double width, double height, double angle)
		{
			this.evmelix_symbol02(image, x, y, width, height, angle, RatioOptions.KeepNone);
		}

		public double evmelix_symbol02(ImageSource image, double x, double y, double width, double height, double angle, RatioOptions ratioOptions)
		{
			return this.evmelix_symbol02(image, x, y, width, height, angle, ratioOptions, Mirroring.NoMirroring);
		}

		/// <summary>
		/// Core image method. It checks the arguments, registers the image under /Resources
		/// /XObject of the container's raw object, adjusts width or height for the ratio option and
		/// writes the placement operator. It returns -1 for KeepNone and KeepBoth, the new height
		/// for KeepWidth and the new width for KeepHeight.
		/// </summary>
		public double evmelix_symbol02(ImageSource image, double x, double y, double width, double height,
									double angle, RatioOptions ratioOptions, Mirroring mirroring)
		{
			if (image == null)
			{
				throw new ArgumentNullException("image", "image cannot be null");
			}

			// Only exact zero is rejected; negative sizes pass through.
			if (width == 0.0d)
			{
				throw new ArgumentOutOfRangeException("width", "Image width cannot be zero");
			}

			if (height == 0.0d)
			{
				throw new ArgumentOutOfRangeException("height", "Image height cannot be zero");
			}

			// Looks up /Resources with a null default and, when it is absent, creates and stores
			// an empty dictionary, so the /XObject lookup always has a dictionary to work on.
			PdfDictionary res = this.cds.RawGraphicsContainer.Dictionary.evmelix_symbol01("/Resources", (PdfDictionary)null);
			if (res == null)
			{
				res = new PdfDictionary();
				this.cds.RawGraphicsContainer.Dictionary.cyu("/Resources", res);
			}

			PdfDictionary xobj = res.evmelix_symbol01("/XObject", (PdfDictionary)null);
			if (xobj == null)
			{
				xobj = new PdfDictionary();
				res.cyu("/XObject", xobj);
			}

			// The container returns the object to keep; it replaces image.ImageObject before being
			// registered under image.Name.
			image.ImageObject = this.cds.evmelix_symbol00(res, image.ImageObject);
			xobj.cyv(image.Name, image.ImageObject);

			double newWidth = -1.0d;
			// Width-to-height ratio of the source image; a 200 by 100 image gives 2.
			double ratioWidth = 1.0d * image.Width / image.Height;
			switch (ratioOptions)
			{
				// Fits the image inside the box. With ratio 2 and a 100 by 80 box, the derived
				// height 50 fits, so height becomes 50. With a 300 by 80 box, the derived height
				// 150 is too tall, so width becomes 80 * 2 = 160.
				case RatioOptions.KeepBoth:
					double newHeight = width / ratioWidth;
					if (newHeight > height)
					{
						width = height * ratioWidth;
					}
					else
					{
						height = newHeight;
					}
					break;

				// Height follows the given width (width 100 at ratio 2 gives height 50), and that
				// height is the value returned.
				case RatioOptions.KeepWidth:
					height = width / ratioWidth;
					newWidth = height;
					break;

				// Width follows the given height (height 40 at ratio 2 gives width 80), and that
				// width is returned.
				case RatioOptions.KeepHeight:
					width = height * ratioWidth;
					newWidth = width;
					break;

				default:
					break;
			}

			// Each mirroring flag turns its factor into -1; with XAxisMirroring alone, mXs is -1
			// and mYs stays 1.
			int mXs = (mirroring & Mirroring.XAxisMirroring) == Mirroring.XAxisMirroring ? -1 : 1;
			int mYs = (mirroring & Mirroring.YAxisMirroring) == Mirroring.YAxisMirroring ? -1 : 1;
			// The adjusted width and height are passed twice: in the size positions, and again
			// after the angle.
			OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, image.Name, x, y, width, height, angle, width, height, mXs, mYs);

			return newWidth;
		}

        /// <summary>
        /// Single-line text overloads fill in a null pen, angle 0 and TopLeft before reaching the
        /// full method.
        /// </summary>
        public void evmelix_symbol02(string text, PDFFontBase font, PDFBrush brush, double x, double y)
		{
			this.evmelix_symbol02(text, font, (PDFPen)null, brush, x, y);
		}

		public void evmelix_symbol02(string text, PDFFontBase font, PDFPen pen, PDFBrush brush, double x, double y)
		{
			this.evmelix_symbol02(text, font, pen, brush, x, y, 0.0d);
		}

		public void evmelix_symbol02(string text, PDFFontBase font, PDFBrush brush, double x, double y, double angle)
		{
			this.evmelix_symbol02(text, font, (PDFPen)null, brush, x, y, angle, TextAlignment.TopLeft);
		}

		public void evmelix_symbol02(string text, PDFFontBase font, PDFPen pen, PDFBrush brush, double x, double y, double angle)
		{
			this.evmelix_symbol02(text, font, pen, brush, x, y, angle, TextAlignment.TopLeft);
		}

		public void evmelix_symbol02(string text, PDFFontBase font, PDFBrush brush, double x, double y, double angle, TextAlignment stringFormat)
		{
			this.evmelix_symbol02(text, font, (PDFPen)null, brush, x, y, angle, stringFormat);
		}

		/// <summary>
		/// Writes one line of text at a point. A null font, null text or empty text writes nothing
		/// and registers nothing.
		/// </summary>
		public void evmelix_symbol02(string text, PDFFontBase font, PDFPen pen, PDFBrush brush, double x, double y, double angle, TextAlignment stringFormat)
		{
			if (font == null || text == null || text == "")
			{
				return;
			}

			// Same get-or-create step as for images, here for /Resources and then /Font.
			PdfDictionary res = this.cds.RawGraphicsContainer.Dictionary.evmelix_symbol01("/Resources", (PdfDictionary)null);
			if (res == null)
			{
				res = new PdfDictionary();
				this.cds.RawGraphicsContainer.Dictionary.cyu("/Resources", res);
			}

			PdfDictionary fonts = res.evmelix_symbol01("/Font", (PdfDictionary)null);
			if (fonts == null)
			{
				fonts = new PdfDictionary();
				res.cyu("/Font", fonts);
			}

			// State is written only when the pen or the brush has a colour.
			if ((pen != null && pen.Color != null) || (brush != null && brush.Color != null))
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, brush, this.cds);
			}

			// Called with the text before the font's dictionary object is handed to the container.
			font.evmelix_symbol06(text);
			// The container returns the dictionary object to keep, which replaces the font's own.
			font.FontDictionaryObject = this.cds.evmelix_symbol01(res, font.FontDictionaryObject);
			// With no resource name, /ResName is set to the /BaseFont value or, if there is none,
			// to "/Font_" plus an uppercase 32-digit hex GUID. ResourceName is read again on the
			// next line as the key in /Font.
			if (font.ResourceName == "")
			{
				string uniqueSuffix = Guid.NewGuid().ToString("N").ToUpper();
				font.FontDictionaryObject.Dictionary.cyr("/ResName", font.FontDictionaryObject.Dictionary.evmelix_symbol01("/BaseFont", "/Font_" + uniqueSuffix));
			}
			fonts.cyv(font.ResourceName, font.FontDictionaryObject);

			// Render mode is derived from which of pen and brush is given.
			int renderMode = TextLayout.evmelix_symbol00(pen, brush);
			byte[] encodedText = font.evmelix_symbol03(text);
			// Moves x and y by reference for the alignment and angle, so the writer below receives
			// the adjusted origin.
			TextLayout.evmelix_symbol00(text, font, stringFormat, ref x, ref y, angle);
			OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, encodedText, font.ResourceName, font.Size, renderMode, x, y, angle);
		}

		/// <summary>
		/// Box text: breaks the text into lines that fit the width, drops lines that do not fit the
		/// height, and writes them as one block. Each line is aligned on its own, with optional
		/// clipping to the box and optional underline, strikethrough and overline. A null font
		/// returns at once; null settings become a new TextSettings.
		/// </summary>
		public void evmelix_symbol02(string text, PDFFontBase font, PDFPen pen, PDFBrush brush, double x, double y, double width, double height, TextSettings GSettings)
		{
			if (font == null)
			{
				return;
			}

			if (GSettings == null)
			{
				GSettings = new TextSettings();
			}

			PdfDictionary res = this.cds.RawGraphicsContainer.Dictionary.evmelix_symbol01("/Resources", (PdfDictionary)null);
			if (res == null)
			{
				res = new PdfDictionary();
				this.cds.RawGraphicsContainer.Dictionary.cyu("/Resources", res);
			}

			PdfDictionary fonts = res.evmelix_symbol01("/Font", (PdfDictionary)null);
			if (fonts == null)
			{
				fonts = new PdfDictionary();
				res.cyu("/Font", fonts);
			}

			if ((pen != null && pen.Color != null) || (brush != null && brush.Color != null))
			{
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, pen, this.cds);
				this.ActiveCanvasState.evmelix_symbol00(this.contentStream.InternalStream, brush, this.cds);
			}

			// Unlike the single-line method, no /ResName is set here, so the font's existing
			// ResourceName is used as the /Font key.
			font.evmelix_symbol06(text);
			font.FontDictionaryObject = this.cds.evmelix_symbol01(res, font.FontDictionaryObject);
			fonts.cyv(font.ResourceName, font.FontDictionaryObject);

			int renderMode = TextLayout.evmelix_symbol00(pen, brush);
			// Lines are first broken to the width, then cut to the height. The second call also
			// sets firstLineOffset, which both shifts the start point and seeds lineTop.
			List<string> lines = TextLayout.evmelix_symbol00(text, font, width, GSettings);
			double firstLineOffset = 0.0d;
			lines = TextLayout.evmelix_symbol00(lines, height, font, GSettings, out firstLineOffset);

			// When no line is left after the height cut, nothing more is written, not even the
			// clip.
			if (lines.Count > 0)
			{
				// The clip is written with the same save operator as evmelix_symbol03(), but
				// no CanvasState is pushed. The matching restore further down is written only
				// under this same condition, so the two must stay paired.
				if (GSettings.ClipText == TextClipping.ClipGlyphs)
				{
					// The box path is written at GSettings.Orientation, so the clip area turns
					// with the text.
					OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream);
					OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, x, y, width, height, GSettings.Orientation);
					OperatorWriter.evmelix_symbol02(this.contentStream.InternalStream);
				}

				// The unmoved box origin is kept for the decoration coordinates, because x and y
				// are shifted next.
				double originX = x;
				double originY = y;
				List<double> lineBounds = new List<double>();
				// Shifts x and y by firstLineOffset along the orientation to get the start point
				// of the text block.
				TextLayout.evmelix_symbol00(ref x, ref y, 0.0d, firstLineOffset, GSettings.Orientation);

				// The loop writes relative moves. previousOffset and lineAdvance hold the previous
				// line's horizontal offset and the vertical step, and lineTop tracks each line's
				// top measured from the box origin.
				double previousOffset = 0.0d;
				double lineAdvance = 0.0d;
				double lineTop = firstLineOffset;
				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, renderMode, x, y, GSettings.Orientation);
				OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, font.ResourceName, font.Size);

				for (int i = 0; i < lines.Count; i++)
				{
					// A line ending in CR or LF closes a paragraph, and such a line is never
					// justified.
					bool endsParagraph = lines[i].EndsWith("\r") || lines[i].EndsWith("\n");
					string line = lines[i].TrimEnd(new char[] { '\r', '\n' });
					if (!GSettings.KeepWhiteSpaces)
					{
						line = line.Trim();
					}

					double offset = 0.0d;
					double lineWidth = font.MeasureString(line);
					// The flags are tested in the order Left, Center, Right, and each match
					// overwrites offset, so Right wins when several are set. With width 200 and a
					// 150-wide line, Center gives 25 and Right gives 50.
					if ((GSettings.Align & TextAlignment.Left) == TextAlignment.Left)
					{
						offset = 0.0d;
					}
					if ((GSettings.Align & TextAlignment.Center) == TextAlignment.Center)
					{
						offset = (width - lineWidth) / 2.0d;
					}
					if ((GSettings.Align & TextAlignment.Right) == TextAlignment.Right)
					{
						offset = width - lineWidth;
					}

					OperatorWriter.evmelix_symbol02(this.contentStream.InternalStream, offset - previousOffset, lineAdvance);

					byte[] encodedLine;
					// Justify stretches the line to the full width through evmelix_symbol04,
					// except on the last line of a paragraph.
					if ((GSettings.Align & TextAlignment.Justify) == TextAlignment.Justify && !endsParagraph)
					{
						encodedLine = font.evmelix_symbol04(line, width);
					}
					else
					{
						encodedLine = font.evmelix_symbol03(line);
					}
					OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, encodedLine);

					// Records x, top and measured width for each line; the decoration loop reads
					// them back in steps of three.
					lineBounds.Add(originX + offset);
					lineBounds.Add(originY + lineTop);
					lineBounds.Add(lineWidth);

					// Negative so each following line moves down. Subtracting it raises lineTop by
					// the same step: font height 12 and spacing 2 give lineTop 0, 14 and 28 when
					// firstLineOffset is 0.
					lineAdvance = -(font.Height + GSettings.LineSpacing);
					previousOffset = offset;
					lineTop -= lineAdvance;
				}

				// Written after the last line and before the restore, so the text operators stay
				// nested inside the saved section.
				OperatorWriter.evmelix_symbol011(this.contentStream.InternalStream);

				if (GSettings.ClipText == TextClipping.ClipGlyphs)
				{
					OperatorWriter.evmelix_symbol01(this.contentStream.InternalStream);
				}

				// Decorations are drawn after the restore, so they lie outside the clipped section
				// and use ordinary line drawing.
				if (font.Underline || font.Strikethrough || font.Overline)
				{
					double narrowWidth = font.MeasureString("i");
					double wideWidth = font.MeasureString("m");
					// Equal widths for "i" and "m" give a thinner line: widths 6 and 6 give 0.6,
					// while widths 3 and 9 give 1.
					double thickness = narrowWidth == wideWidth ? narrowWidth / 10.0d : narrowWidth / 3.0d;
					// The brush colour is used when the brush has one; otherwise the pen colour
					// is used.
					PDFPen decorationPen = new PDFPen((brush != null && brush.Color != null) ? brush.Color : (pen != null ? pen.Color : null), thickness);

					// One pass per recorded line. Each decoration is offset from the line's top
					// and mapped about the box origin before drawing. A decoration pen without
					// colour makes the line method write nothing.
					for (int j = 0; j < lineBounds.Count; j += 3)
					{
						if (font.Underline)
						{
							// The underline uses the line top plus thickness, the strikethrough
							// the top minus half of AbsoluteHeight, and the overline the top minus
							// the full AbsoluteHeight.
							double x1 = lineBounds[j];
							double y1 = lineBounds[j + 1] + thickness;
							double x2 = x1 + lineBounds[j + 2];
							double y2 = lineBounds[j + 1] + thickness;
							// Both ends go through the same call with the box origin and
							// Orientation, and are replaced by its out values.
							OperatorWriter.evmelix_symbol00(originX, originY, x1, y1, GSettings.Orientation, out x1, out y1);
							OperatorWriter.evmelix_symbol00(originX, originY, x2, y2, GSettings.Orientation, out x2, out y2);
							this.evmelix_symbol02(decorationPen, x1, y1, x2, y2);
						}

						if (font.Strikethrough)
						{
							double x1 = lineBounds[j];
							double y1 = lineBounds[j + 1] - font.AbsoluteHeight / 2.0d;
							double x2 = x1 + lineBounds[j + 2];
							double y2 = lineBounds[j + 1] - font.AbsoluteHeight / 2.0d;
							OperatorWriter.evmelix_symbol00(originX, originY, x1, y1, GSettings.Orientation, out x1, out y1);
							OperatorWriter.evmelix_symbol00(originX, originY, x2, y2, GSettings.Orientation, out x2, out y2);
							this.evmelix_symbol02(decorationPen, x1, y1, x2, y2);
						}

						if (font.Overline)
						{
							double x1 = lineBounds[j];
							double y1 = lineBounds[j + 1] - font.AbsoluteHeight;
							double x2 = x1 + lineBounds[j + 2];
							double y2 = lineBounds[j + 1] - font.AbsoluteHeight;
							OperatorWriter.evmelix_symbol00(originX, originY, x1, y1, GSettings.Orientation, out x1, out y1);
							OperatorWriter.evmelix_symbol00(originX, originY, x2, y2, GSettings.Orientation, out x2, out y2);
							this.evmelix_symbol02(decorationPen, x1, y1, x2, y2);
						}
					}
				}
			}
		}

		/// <summary>
		/// Box text overloads fill in angle 0, TopLeft, clipping on and line spacing 0.
		/// </summary>
		public void evmelix_symbol02(string text, PDFFontBase font, PDFPen pen, PDFBrush brush, double x, double y, double width, double height)
		{
			this.evmelix_symbol02(text, font, pen, brush, x, y, width, height, 0.0d);
		}

		public void evmelix_symbol02(string text, PDFFontBase font, PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double angle)
		{
			this.evmelix_symbol02(text, font, pen, brush, x, y, width, height, angle, TextAlignment.TopLeft);
		}

		public void evmelix_symbol02(string text, PDFFontBase font, PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double angle, TextAlignment stringFormat)
		{
			evmelix_symbol02(text, font, pen, brush, x, y, width, height, angle, stringFormat, true);
		}

		public void evmelix_symbol02(string text, PDFFontBase font, PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double angle, TextAlignment stringFormat, bool clipText)
		{
			evmelix_symbol02(text, font, pen, brush, x, y, width, height, angle, stringFormat, clipText, 0.0);
		}

		/// <summary>
		/// Builds settings from the separate arguments: clipText true selects ClipGlyphs and false
		/// selects NoClipping. The other settings keep their TextSettings defaults.
		/// </summary>
		public void evmelix_symbol02(string text, PDFFontBase font, PDFPen pen, PDFBrush brush, double x, double y, double width, double height, double angle, TextAlignment stringFormat, bool clipText, double lineSpacing)
		{
			TextSettings GSettings = new TextSettings();
			GSettings.Orientation = angle;
			GSettings.Align = stringFormat;
			GSettings.ClipText = clipText ? TextClipping.ClipGlyphs : TextClipping.NoClipping;
			GSettings.LineSpacing = lineSpacing;
			this.evmelix_symbol02(text, font, pen, brush, x, y, width, height, GSettings);
		}

        /// <summary>
        /// Save: pushes a new state built from the active one and writes the save operator, so
        /// changes made after it are undone together by cdx().
        /// </summary>
        public void evmelix_symbol03()
		{
			CanvasState canvasState = new CanvasState(ActiveCanvasState);
			this.canvasStates.Push(canvasState);
			OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream);
		}

        /// <summary>
        /// Restore: throws PDFException before writing anything when only the base state is left,
        /// so an unbalanced restore leaves both the stream and the stack unchanged.
        /// </summary>
        public void cdx()
		{
			if (this.canvasStates.Count == 1)
			{
				throw new PDFException("Invalid graphic state restore.");
			}
			OperatorWriter.evmelix_symbol01(this.contentStream.InternalStream);
			this.canvasStates.Pop();
		}

        /// <summary>
        /// Saves state first, so every call must be balanced by evmelix_symbol05 (or cdx()) to
        /// undo the matrix.
        /// </summary>
        internal void evmelix_symbol02(double s1, double s2, double s3, double s4, double s5, double s6)
		{
			// The save comes before the matrix, so the matching restore also undoes the matrix.
			this.evmelix_symbol03();
			OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, s1, s2, s3, s4, s5, s6);
		}

        internal void evmelix_symbol03(double s1, double s2, double s3, double s4, double s5, double s6)
		{
			// An identity matrix pops instead of pushing, through evmelix_symbol05 and cdx(), so
			// it needs an earlier save or cdx() throws. Any other matrix is saved and written.
			if (s1 == 1 && s2 == 0 && s3 == 0 && s4 == 1 && s5 == 0 && s6 == 0)
			{
				this.evmelix_symbol05();
				return;
			}
			this.evmelix_symbol02(s1, s2, s3, s4, s5, s6);
		}

        /// <summary>
        /// Translation written as the saved matrix (1, 0, 0, 1, tx, ty).
        /// </summary>
        internal void evmelix_symbol02(double tx, double ty)
		{
			this.evmelix_symbol02(1.0, 0.0, 0.0, 1.0, tx, ty);
		}

        /// <summary>
        /// Uniform scaling matrix (s, 0, 0, s, 0, 0), built from the first argument.
        /// </summary>
        internal void evmelix_symbol03(double scaling, double unused)
		{
			this.evmelix_symbol02(scaling, 0.0, 0.0, scaling, 0.0, 0.0);
		}

        internal void evmelix_symbol02(double angle)
		{
			// Converts degrees to radians, then builds the rotation matrix (cos, sin, -sin, cos,
			// 0, 0). An angle of 90 gives (0, 1, -1, 0, 0, 0), up to float rounding.
			double sin = (float)Math.Sin(angle * Math.PI / 180.0d);
			double cos = (float)Math.Cos(angle * Math.PI / 180.0d);
			this.evmelix_symbol02(cos, sin, -sin, cos, 0.0d, 0.0d);
		}

        internal void evmelix_symbol05()
		{
			// The restore that matches the matrix helpers above; it behaves exactly like cdx().
			this.cdx();
		}

		/// <summary>
		/// Translate
		/// </summary>
		public void cdx(double xt, double yt)
		{
			// Writes the translation matrix straight into the stream without a save. The canvas
			// stack does not change, and no restore is paired with it.
			OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, 1.0, 0.0, 0.0, 1.0, xt, yt);
		}

		/// <summary>
		/// Changes the xAxis and/or yAxis directions 
		/// </summary>
		/// <param name="xDir">PDFXAxisDirection.Rightward or PDFXAxisDirection.Leftward</param>
		/// <param name="yDir">PDFYAxisDirection.Upward or PDFYAxisDirection.Downward</param>
		public void evmelix_symbol02(GARSALIX.Components.EvmeLix.Graphics.PDFXAxisDirection xDir, GARSALIX.Components.EvmeLix.Graphics.PDFYAxisDirection yDir)
		{
			// Factor -1 flips an axis only when the requested direction differs from the active
			// state's, so asking for the current directions writes an identity matrix. For
			// example, going from Upward to Downward gives yy = -1 and the matrix (1, 0, 0, -1, 0,
			// 0).
			int xx = (xDir == ActiveCanvasState.XAxisDirection ? 1 : -1);
			int yy = (yDir == ActiveCanvasState.YAxisDirection ? 1 : -1);

			// Stored in the active state, so cdx() goes back to the directions held by the state
			// below it.
			ActiveCanvasState.XAxisDirection = xDir;
			ActiveCanvasState.YAxisDirection = yDir;
			OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, (double)xx, 0.0, 0.0, (double)yy, 0.0, 0.0);
		}

		/// <summary>
		/// Form overloads default the angle to 0 and the mirroring to NoMirroring.
		/// </summary>
		public void evmelix_symbol02(FormXObject formXObject, double x, double y, double width, double height)
		{
			this.evmelix_symbol02(formXObject, x, y, width, height, 0.0d, Mirroring.NoMirroring);
		}

		public void evmelix_symbol02(FormXObject formXObject, double x, double y, double width, double height, double angle)
		{
			this.evmelix_symbol02(formXObject, x, y, width, height, angle, Mirroring.NoMirroring);
		}

		public void evmelix_symbol02(FormXObject formXObject, double x, double y, double width, double height, Mirroring mirroring)
		{
			this.evmelix_symbol02(formXObject, x, y, width, height, 0.0d, mirroring);
		}

		/// <summary>
		/// Registers the form's raw container under its Name in /Resources /XObject. It then writes
		/// the placement with scale factors relative to the form's own size: a 100 by 50 form drawn
		/// at 200 by 25 gets 2 and 0.5. A zero width or height throws before any resource is
		/// touched.
		/// </summary>
		public void evmelix_symbol02(FormXObject formXObject, double x, double y, double width, double height, double angle, Mirroring mirroring)
		{
			if (formXObject == null)
			{
				throw new ArgumentNullException("formXObject", "formXObject cannot be null");
			}

			if (width == 0.0d)
			{
				throw new ArgumentOutOfRangeException("width", "Form XObject width cannot be zero");
			}

			if (height == 0.0d)
			{
				throw new ArgumentOutOfRangeException("height", "Form XObject height cannot be zero");
			}

			PdfDictionary res = this.cds.RawGraphicsContainer.Dictionary.evmelix_symbol01("/Resources", (PdfDictionary)null);
			if (res == null)
			{
				res = new PdfDictionary();
				this.cds.RawGraphicsContainer.Dictionary.cyu("/Resources", res);
			}

			PdfDictionary xobj = res.evmelix_symbol01("/XObject", (PdfDictionary)null);
			if (xobj == null)
			{
				xobj = new PdfDictionary();
				res.cyu("/XObject", xobj);
			}

			xobj.cyv(formXObject.Name, formXObject.RawGraphicsContainer);

			int mXs = (mirroring & Mirroring.XAxisMirroring) == Mirroring.XAxisMirroring ? -1 : 1;
			int mYs = (mirroring & Mirroring.YAxisMirroring) == Mirroring.YAxisMirroring ? -1 : 1;
			OperatorWriter.evmelix_symbol00(this.contentStream.InternalStream, formXObject.Name, x, y, width, height, angle, width / formXObject.Width, height / formXObject.Height, mXs, mYs);
		}

		/// <summary>
		/// Returns the index of the first character that is visible.
		/// </summary>
		/// <param name="height">Specifies the height of the top region.</param>
		public int evmelix_symbol02(string text, PDFFontBase font, double width, double height)
		{
			// Uses default TextSettings.
			return this.evmelix_symbol02(text, font, width, height, new TextSettings());
		}

		/// <summary>
		/// Returns the index of the first character that is visible.
		/// </summary>
		/// <param name="height">Specifies the height of the top region.</param>
		public int evmelix_symbol02(string text, PDFFontBase font, double width, double height, TextSettings GSettings)
		{
			// Line pitch: font height plus line spacing.
			double yInterval = GSettings.LineSpacing + font.Height;
			List<string> ls = TextLayout.evmelix_symbol00(text, font, width, GSettings);
			// Number of whole lines that fit, truncated: height 50 with pitch 14 gives 3.
			int n = (int)(height / yInterval);

			// When every line fits, the whole text is visible and its length is returned.
			if (n >= ls.Count)
			{
				return text.Length;
			}

			int ret = 0;
			for (int i = 0; i < n; i++)
			{
				// Finds each line's trimmed text from the running position and moves past the
				// untrimmed line, so ret ends just after the last line that fits.
				ret = text.IndexOf(ls[i].Trim(new char[] { '\r', '\n' }), ret) + ls[i].Length;
			}
			return ret;
		}

		/// <summary>
		/// Returns the height of the text that fits in a specified width
		/// </summary>
		public double evmelix_symbol02(string text, PDFFontBase font, double width)
		{
			return this.evmelix_symbol02(text, font, width, new TextSettings());
		}

		/// <summary>
		/// Returns the height of the text that fits in a specified width
		/// </summary>
		public double evmelix_symbol02(string text, PDFFontBase font, double width, TextSettings GSettings)
		{
			// Line count times font height, plus the gaps between lines: 3 lines of height 12 with
			// spacing 2 give 40.
			List<string> ls = TextLayout.evmelix_symbol00(text, font, width, GSettings);
			double size = ls.Count * font.Height + (ls.Count - 1) * GSettings.LineSpacing;
			return size;
		}

		/// <summary>
		/// Returns the lenght of the last line of a text that fits in a specified width
		/// </summary>
		public double evmelix_symbol03(string text, PDFFontBase font, double width, TextSettings GSettings)
		{
			// The layout must return at least one line, because the last element is indexed
			// directly.
			List<string> ls = TextLayout.evmelix_symbol00(text, font, width, GSettings);
			return font.MeasureString(ls[ls.Count - 1]);
		}

		/// <summary>
		/// Clears all drawing and rewrites the header from the current box. cdu must already hold
		/// four values, because the setter indexes it.
		/// </summary>
		public void evmelix_symbol06()
		{
			this.dja();
			BoundingRectangle = this.cdu;
		}

		/// <summary>
		/// Returns the content of the internal stream as string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
            // Decodes the bytes of DecodedStream as ASCII; bytes above 127 become question marks.
            return Encoding.ASCII.GetString(this.contentStream.DecodedStream);
		}
	}
}
