/*
 * Builds and edits a PDF line annotation whose endpoints, colors, width and end symbols are stored
 * as entries in the FindFunction dictionary. A setter that changes one of these calls ProcessStub,
 * which rebuilds the /AP normal appearance from the current entries. ProcessStub writes a Form
 * XObject content stream that sets opacity, colors and width, then draws the end symbols through
 * DrawStartSymbol and DrawEndSymbol before the line itself, and compresses the result. StartPoint
 * and EndPoint require the annotation to be on a page, and they and LineWidth recompute /Rect as
 * the endpoints' box padded by five line widths.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>Represents a line markup annotation object. This object is used to show lines on the page.</summary>
	public class PDFLineAnnotation : PDFMarkupAnnotation
	{
		/// <summary>
		/// Creates a new instance of PDFLineAnnotation class
		/// </summary>
		public PDFLineAnnotation() : base()
		{
			// Defaults are a three-component stroke color that reads back as RGB 255,0,0, and a
			// line and /Rect both spanning (0,0) to (1,1); ProcessStub then builds the first
			// appearance from them.
			this.FindFunction[PDFNames.Subtype]						= PDFNames.Line;
			this.FindFunction[PDFNames.C]							= new PDFCosArray( new double[] { 1.0, 0.0, 0.0 } );
			this.FindFunction[PDFNames.Rect]							= new PDFCosArray( new double[] { 0.0, 0.0, 1.0, 1.0 } );
			this.FindFunction[PDFNames.L]							= new PDFCosArray( new double[] { 0.0, 0.0, 1.0, 1.0 } );
			base.annotationType					= PDFAnnotationType.Line;
			this.ProcessStub();
		}
		internal PDFLineAnnotation( PDFCosDictionary dictionary ) : base( dictionary )
		{
			// Only the type is set for a wrapped dictionary; ProcessStub is not called here, so
			// the stored entries are not rewritten.
			base.annotationType					= PDFAnnotationType.Line;
		}

		/// <summary>
		/// Gets or sets the interior color fill with.
		/// </summary>
		/// <value>The interior color fill with.</value>
		public PDFColor InteriorColor
		{
			get
			{
				PDFColor				color	= null;
				if(FindFunction[PDFNames.IC] as PDFCosArray != null)
				{
					double[]			cArray	= ( (PDFCosArray)FindFunction[PDFNames.IC] ).AllocateBuilder();
					// The component count picks the color space: 1 is gray, 3 is RGB and 4 is
					// CMYK; any other length leaves the result null.
					switch(cArray.Length)
					{
						case 1:
							color = new PDFGrayColor(cArray[0]);
							break;
						case 3:
							// RGB components stored as 0..1 are scaled to bytes with rounding,
							// e.g. 0.5 gives 255*0.5+0.5 = 128.
							color = new PDFRgbColor((byte) (255.0 * cArray[0] + 0.5), (byte) (255.0 * cArray[1] + 0.5), (byte) (255.0 * cArray[2] + 0.5));
							break;
						case 4:
							color = new PDFCmykColor(cArray[0], cArray[1], cArray[2], cArray[3]);
							break;
					}
				}
				return color;
			}
			set
			{
				// The getter builds a new object on each call, so this check only skips the update
				// when both the value and the stored color are null.
				if (!object.ReferenceEquals(this.InteriorColor, value)) 
				{
					if(value != null)
					{
						// Only gray, RGB and CMYK can be written, matching the three lengths the
						// getter decodes.
						if(value.ColorSpace.Type != PDFColorSpaceType.Gray &&
							value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
							value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
							throw new ArgumentOutOfRangeException( "InteriorColor", "InteriorColor must be Gray, RGB or CMYK." );
						double[]	cArray	= value.InsertQueue;
						this.FindFunction[PDFNames.IC]	= new PDFCosArray( cArray );
					}
					else
					{
						// Whether the entry is removed or holds null, the getter returns null
						// afterwards.
						this.FindFunction[PDFNames.IC]	= null;
					}
					this.ProcessStub();
				}
			}
		}

		/// <summary>
		/// Gets or sets the line color.
		/// </summary>
		/// <value>Color of the line.</value>
		public PDFColor LineColor
		{
			get
			{
				PDFColor				color	= null;
				if(FindFunction[PDFNames.C] as PDFCosArray != null)
				{
					double[]			cArray	= ( (PDFCosArray) FindFunction[PDFNames.C] ).AllocateBuilder();
					switch(cArray.Length)
					{
						case 1:
							color = new PDFGrayColor(cArray[0]);
							break;
						case 3:
							color = new PDFRgbColor((byte) (255.0 * cArray[0] + 0.5), (byte) (255.0 * cArray[1] + 0.5), (byte) (255.0 * cArray[2] + 0.5));
							break;
						case 4:
							color = new PDFCmykColor(cArray[0], cArray[1], cArray[2], cArray[3]);
							break;
					}
				}
				return color;
			}
			set
			{
				// Unlike InteriorColor there is no equality check, so every assignment rebuilds
				// the appearance.
				if(value != null)
				{
					if(value.ColorSpace.Type != PDFColorSpaceType.Gray &&
						value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
						value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
						throw new ArgumentOutOfRangeException( "LineColor", "LineColor must be Gray, RGB or CMYK." );
					double[]	cArray	= value.InsertQueue;
					this.FindFunction[PDFNames.C]	= new PDFCosArray( cArray );
				}
				else
				{
					this.FindFunction[PDFNames.C]	= null;
				}
				this.ProcessStub();
			}
		}

		/// <summary>
		/// Gets / sets the width of the line in points.
		/// </summary>
		/// <value>Line's width represented by a double.</value>
		public double LineWidth
		{
			get
			{
				// Without a /BS dictionary the width is 1, and the /W lookup also falls back to
				// 1.0.
				double					w		= 1;
				PDFCosDictionary		bs	= this.FindFunction[PDFNames.BS] as PDFCosDictionary;
				if(bs != null)
				{
					w = bs.ProcessStub("/W", 1.0); 
				}
				return w;
			}
			set
			{
				if(value < 0)
					throw new ArgumentOutOfRangeException("BorderWidth");
				// An unchanged width skips both the /Rect update and the appearance rebuild.
				if(value != this.LineWidth)
				{
					PDFCosDictionary	bs		= this.FindFunction[PDFNames.BS] as PDFCosDictionary;
					if(bs == null)
					{
						bs = new PDFCosDictionary();
						this.FindFunction[PDFNames.BS] = bs;
						bs[PDFNames.S] = PDFNames.S;
					}
					bs[PDFNames.W] = new PDFCosNumber( value );
					PDFCosArray			l	= this.FindFunction[PDFNames.L] as PDFCosArray;
					if(l != null)
					{
						if(l.Length == 4)
						{
							double			x1	= l.GetElementAsNumber(0);
							double			y1	= l.GetElementAsNumber(1);
							double			x2	= l.GetElementAsNumber(2);
							double			y2	= l.GetElementAsNumber(3);
							// This reads the width back after /W was written, so the padding uses
							// the new value; e.g. a line from (10,20) to (50,60) with width 2
							// gives /Rect [0, 10, 60, 70].
							double			lw	= this.LineWidth;
							this.FindFunction[PDFNames.Rect] = new PDFCosArray( new double[] { Math.Min(x1, x2) - 5 * lw, Math.Min(y1, y2) - 5*lw, Math.Max(x1, x2) + 5*lw, Math.Max(y1, y2) + 5*lw } );
						}
					}
					this.ProcessStub();
				}
			}
		}

		/// <summary>
		/// Gets or sets the start line symbol.
		/// </summary>
		/// <value>The start line symbol.</value>
		public PDFLineEndingStyle StartLineSymbol
		{
			get
			{
				PDFLineEndingStyle		symbol	= PDFLineEndingStyle.None;
				// Only the four known names are mapped; a missing /LE array or any other name
				// gives None.
				PDFCosArray			le		= this.FindFunction.PublishStore("/LE", null);
				if(le != null)
				{
					//get the string value
					string				value	= ( le[0] as PDFCosName ).Value; 
					switch(value)
					{
						case "/None":
							symbol = PDFLineEndingStyle.None;
							break;
						case "/Circle":
							symbol = PDFLineEndingStyle.Circle;
							break;
						case "/ClosedArrow":
							symbol = PDFLineEndingStyle.ClosedArrow;
							break;
						case "/OpenArrow":
							symbol = PDFLineEndingStyle.OpenArrow;
							break;
					}
				}
				return symbol;
			}
			set
			{
				if(value != this.StartLineSymbol)
				{
					PDFCosArray			le		= this.FindFunction[PDFNames.LE] as PDFCosArray;
					// A new /LE array starts as two /None names so the other end keeps no symbol.
					if(le == null)
					{
						le = new PDFCosArray();
						le.Add( new PDFCosName( "/None" ) );
						le.Add( new PDFCosName( "/None" ) );
						this.FindFunction[PDFNames.LE] = le;
					}
					// The enum name is stored with a leading slash, e.g. ClosedArrow becomes
					// /ClosedArrow, which is the form the getter matches.
					le[0] = new PDFCosName( "/" + value.ToString() );
					this.ProcessStub();
				}
			}
		}

		/// <summary>
		/// Gets or sets the end line symbol.
		/// </summary>
		/// <value>The end line symbol.</value>
		public PDFLineEndingStyle EndLineSymbol
		{
			get
			{
				PDFLineEndingStyle		symbol	= PDFLineEndingStyle.None;
				PDFCosArray			le		= this.FindFunction.PublishStore("/LE", null);
				if(le != null)
				{
					//get the string value
					string				value	= ( le[1] as PDFCosName ).Value; 
					switch(value)
					{
						case "/None":
							symbol = PDFLineEndingStyle.None;
							break;
						case "/Circle":
							symbol = PDFLineEndingStyle.Circle;
							break;
						case "/ClosedArrow":
							symbol = PDFLineEndingStyle.ClosedArrow;
							break;
						case "/OpenArrow":
							symbol = PDFLineEndingStyle.OpenArrow;
							break;
					}
				}
				return symbol;
			}
			set
			{
				if(value != this.EndLineSymbol)
				{
					PDFCosArray			le		= this.FindFunction[PDFNames.LE] as PDFCosArray;
					if(le == null)
					{
						le = new PDFCosArray();
						le.Add( new PDFCosName( "/None" ) );
						le.Add( new PDFCosName( "/None" ) );
						this.FindFunction[PDFNames.LE] = le;
					}
					// Index 1 of /LE holds the end symbol; index 0 is left as it was.
					le[1] = new PDFCosName( "/" + value.ToString() );
					this.ProcessStub();
				}
			}
		}

		/// <summary>
		/// Gets or sets the rectangle that represents the location of the annotation on the page in default user space units.
		/// </summary>
		public override PDFDisplayRectangle DisplayRectangle
		{
			get
			{
				return base.DisplayRectangle;
			}
			set
			{
				// /Rect is always derived from the endpoints and the line width, so setting it
				// directly is refused.
				throw new InvalidOperationException("DisplayRectangle property cannot be set for line annotations, use the StartPoint / EndPoint properties instead.");
			}
		}

		/// <summary>
		/// Gets / sets the starting point of the line (in page's coordinates).
		/// </summary>
		public PDFPoint StartPoint
		{
			get
			{
				PDFPoint				pt		= null;
				PDFCosArray			l		= this.FindFunction[PDFNames.L] as PDFCosArray;
				if(l != null)
				{
					if(l.Length == 4)
					{
						pt = new PDFPoint();
						pt.X = l.GetElementAsNumber(0);
						pt.Y = l.GetElementAsNumber(1);
						// With a page attached the stored coordinates go through
						// NodeHelper.GenerateContext; without one the raw /L values are returned.
						if(this.Page != null)
							pt = NodeHelper.GenerateContext( pt, this.Page );
					}
				}
				return pt;
			}
			set
			{
				// The page is needed for the NodeHelper.CloneServer call below, so both checks run
				// before anything is written.
				if(this.Page == null)
					throw new ArgumentException( "The annotation must be added to a page before setting the StartPoint property." );
				if(value == null)
					throw new ArgumentNullException("StartPoint");
				PDFCosArray			l		= this.FindFunction[PDFNames.L] as PDFCosArray;
				// A missing or malformed /L is replaced by the default (0,0)-(1,1) line, so the
				// end point keeps (1,1) until it is set.
				if(l == null || l.Length != 4)
				{
					l = new PDFCosArray();
					l.Add( new PDFCosNumber(0) );
					l.Add( new PDFCosNumber(0) );
					l.Add( new PDFCosNumber(1) );
					l.Add( new PDFCosNumber(1) );
					this.FindFunction[PDFNames.L] = l;
				}
				// Only the local parameter is reassigned; the converted coordinates are what gets
				// stored in /L.
				value = NodeHelper.CloneServer(value, this.Page);
				l[0] = new PDFCosNumber(value.X);
				l[1] = new PDFCosNumber(value.Y);
				//update rect
				double					x2		= l.GetElementAsNumber(2);
				double					y2		= l.GetElementAsNumber(3);
				double					lw		= this.LineWidth;
				// The box uses the new start and the stored end, padded by 5 line widths on every
				// side.
				this.FindFunction[PDFNames.Rect] = new PDFCosArray( new double[] { Math.Min(value.X, x2) - 5 * lw, Math.Min(value.Y, y2) - 5*lw, Math.Max(value.X, x2) + 5*lw, Math.Max(value.Y, y2) + 5*lw } );
				this.ProcessStub();
			}
		}

		/// <summary>
		/// Gets / sets the ending point of the line (in page's coordinates).
		/// </summary>
		public PDFPoint EndPoint
		{
			get
			{
				PDFPoint				pt		= null;
				PDFCosArray			l		= this.FindFunction[PDFNames.L] as PDFCosArray;
				if(l != null)
				{
					if(l.Length == 4)
					{
						pt = new PDFPoint();
						pt.X = l.GetElementAsNumber(2);
						pt.Y = l.GetElementAsNumber(3);
						if(this.Page != null)
							pt = NodeHelper.GenerateContext( pt, this.Page );
					}
				}
				return pt;
			}
			set
			{
				if(this.Page == null)
					throw new ArgumentException( "The annotation must be added to a page before setting the EndPoint property." );
				if(value == null)
					throw new ArgumentNullException("EndPoint");
				PDFCosArray			l		= this.FindFunction[PDFNames.L] as PDFCosArray;
				if(l == null || l.Length != 4)
				{
					l = new PDFCosArray();
					l.Add( new PDFCosNumber(0) );
					l.Add( new PDFCosNumber(0) );
					l.Add( new PDFCosNumber(1) );
					l.Add( new PDFCosNumber(1) );
					this.FindFunction[PDFNames.L] = l;
				}
				// Same flow as StartPoint, but writing elements 2 and 3 and sizing /Rect with the
				// stored start point.
				value = NodeHelper.CloneServer(value, this.Page);
				l[2] = new PDFCosNumber(value.X);
				l[3] = new PDFCosNumber(value.Y);
				//update rect
				double					x1		= l.GetElementAsNumber(0);
				double					y1		= l.GetElementAsNumber(1);
				double					lw		= this.LineWidth;
				this.FindFunction[PDFNames.Rect] = new PDFCosArray( new double[] { Math.Min(value.X, x1) - 5 * lw, Math.Min(value.Y, y1) - 5*lw, Math.Max(value.X, x1) + 5*lw, Math.Max(value.Y, y1) + 5*lw } );
				this.ProcessStub();
			}
		}

		/// <summary>
		/// Rebuilds the whole appearance on every call: resources, optional opacity state, bounding
		/// box and matrix, color and width operators, end symbols and the line, then compression
		/// and storage under /AP /N and in the appearance field.
		/// </summary>
		internal override void ProcessStub()
		{
			PDFCosStream		stream	= new PDFCosStream();
			stream[PDFNames.Type]		= PDFNames.XObject;
			stream[PDFNames.Subtype]		= PDFNames.Form;
			stream[PDFNames.FormType]		= new PDFCosNumber(1);
			/*
			Resources.
			---------------------------------------------keep it simple, only proc-sets
			*/
			PDFCosArray			procset	= new PDFCosArray();
			procset.Add( PDFNames.PDF );
			PDFCosDictionary		resources	= new PDFCosDictionary();
			resources[PDFNames.ProcSet]	= procset;
			//opacity?
			string					opacityString = "";
			// Opacity outside [0, 1) adds no graphics state; otherwise one state named /Opacity
			// sets both stroke (CA) and fill (ca) alpha.
			if(this.Opacity < 1.0 && this.Opacity >= 0.0)
			{
				PDFCosDictionaryContainer	initialState	= new PDFCosDictionaryContainer();
				initialState[PDFNames.Type]		= PDFNames.ExtGState;
				initialState[PDFNames.CA]			= new PDFCosNumber(this.Opacity);
				initialState[PDFNames.ca]			= new PDFCosNumber(this.Opacity);
				PDFCosDictionary		extDictionary	= new PDFCosDictionary();
				extDictionary["/Opacity"]	= initialState;
				resources[PDFNames.ExtGState]	= extDictionary;
				// The gs operator is written first, so it applies to everything drawn after it.
				opacityString = "/Opacity gs\r\n";
			}
			//add resources to the stream
			stream[PDFNames.Resources]	= resources;
			//create stream
			stream.InternalStream	= new PDFBlockStream();
			AspectType.CloneServer( stream.InternalStream, opacityString );
			//bounding box
			PDFStandardRectangle		rc		= this.ClearConnection;
			//apply Matrix and rotation this.Rotation.
			double					width	= rc.Width;
			double					heigth	= rc.Height;
			int						rot		= this.Rotation;
			// For quarter-turn rotations the box width and height swap; e.g. a 100x50 rectangle
			// gives width 50 and height 100, scaleX 2 and scaleY 0.5.
			if (rot == 90 || rot == -90 || rot == 270 || rot == -270)
			{
				//inverse width and heigth if landscape.
				width		= rc.Height;
				heigth		= rc.Width;
				double			scaleX	= rc.Width/width;
				double			scaleY	= rc.Height/heigth;
				AspectType.ResolvePartition( stream.InternalStream, new double[]{scaleY, 0, 0, scaleX} ); 
				AspectType.CloneServer( stream.InternalStream, "0 0 cm\n" );
			}
			// The bounding box starts at the origin, which is why the line coordinates are shifted
			// by LLX/LLY below.
			double[]				rect		= new double[]{0, 0, width, heigth};
			stream[PDFNames.BBox]		= new PDFCosArray( rect );
			//matrix
			double[]				matrix	= SelectionLoader.AddAddin( rect, rot );
			stream[PDFNames.Matrix]		= new PDFCosArray( matrix );
			//appearance
			double				lineWidth	= this.LineWidth;
			// The index selects the painting operator: 0 paints nothing, 1 fills (f), 2 strokes
			// (S), 3 fills and strokes (B); a stroke color with positive width adds 2 and an
			// interior color adds 1.
			string[]				finishoperator = new string[] { "", "f", "S", "B" };
			int					index	= 0;
			if(this.LineColor != null && lineWidth > 0)
			{
				int				cIndex	= this.LineColor.IncreaseDirectory( doubleBuffer, 0 );
				// The stroke and fill calls differ only in the final flag, true for the line color
				// and false for the interior color; cIndex is the count returned for doubleBuffer.
				AspectType.GenerateContext( stream.InternalStream, doubleBuffer, 0, cIndex, true);
				index = 2;
			}
			if(this.InteriorColor != null)
			{
				int				cIndex	= this.InteriorColor.IncreaseDirectory( doubleBuffer, 0 );
				AspectType.GenerateContext( stream.InternalStream, doubleBuffer, 0, cIndex, false);
				index++;
			}
			// A zero width writes no w operator and, above, disables stroking.
			if(lineWidth > 0)
			{
				AspectType.ResolvePartition( stream.InternalStream, new double[]{lineWidth} ); 
				AspectType.CloneServer( stream.InternalStream, "w\n" );
			}
			PDFCosArray			l		= this.FindFunction[PDFNames.L] as PDFCosArray;
			if(l != null)
			{
				if(l.Length == 4)
				{
					// Endpoints are made relative to the lower-left corner so they fall inside the
					// box that begins at (0,0).
					PDFPoint				start	= new PDFPoint( l.GetElementAsNumber(0)-rc.LLX, l.GetElementAsNumber(1)-rc.LLY );
					PDFPoint				end		= new PDFPoint( l.GetElementAsNumber(2)-rc.LLX, l.GetElementAsNumber(3)-rc.LLY );
					// Symbols are drawn first because each returns the point where the line should
					// actually begin or end.
					PDFPoint				hotStart	= this.DrawStartSymbol(stream.InternalStream, start, end);
					PDFPoint				hotEnd	= this.DrawEndSymbol(stream.InternalStream, start, end);
					AspectType.ResolvePartition( stream.InternalStream, new double[] { hotStart.X, hotStart.Y } );
					AspectType.CloneServer( stream.InternalStream, "m\n" );
					AspectType.ResolvePartition( stream.InternalStream, new double[] { hotEnd.X, hotEnd.Y } );
					// The symbol subpaths are not painted on their own, so this single operator
					// paints them together with the line.
					AspectType.CloneServer( stream.InternalStream, "l " + finishoperator[index] + "\n");
				}
			}
			//compress the stream
			stream.InternalStream = Filter.ConnectQueue( stream.InternalStream );
			stream[PDFNames.Filter]	= PDFNames.FlateDecode;
			//build appearence dictionary
			PDFCosDictionary		ap		= new PDFCosDictionary();
			ap[PDFNames.N]			= stream;
			this.FindFunction[PDFNames.AP]	= ap;
			this.appearance			= new PDFAnnotationAppearance( stream );
		}

		/// <summary>
		/// Returns the point the line should start from: the start itself for None and OpenArrow,
		/// or a point moved toward the end for Circle and ClosedArrow.
		/// </summary>
		private PDFPoint DrawStartSymbol( Stream stream, PDFPoint start, PDFPoint end )
		{
			PDFLineEndingStyle	style	= this.StartLineSymbol;
			PDFPoint			result	= null;
			switch(style)
			{
				case PDFLineEndingStyle.None:
					result = start;
					break;
				case PDFLineEndingStyle.Circle:
					result = this.DrawCircle(stream, start, end);
					break;
				case PDFLineEndingStyle.ClosedArrow:
					result = this.DrawArrow(stream, start, end, false);
					break;
				case PDFLineEndingStyle.OpenArrow:
					result = this.DrawArrow(stream, start, end, true);
					break;
			}
			return result;
		}

		private PDFPoint DrawEndSymbol( Stream stream, PDFPoint start, PDFPoint end )
		{
			PDFLineEndingStyle	style	= this.EndLineSymbol;
			PDFPoint			result	= null;
			switch(style)
			{
				case PDFLineEndingStyle.None:
					result = end;
					break;
				case PDFLineEndingStyle.Circle:
					// Start and end are swapped so the symbol sits at the end point and faces back
					// along the line.
					result = this.DrawCircle(stream, end, start);
					break;
				case PDFLineEndingStyle.ClosedArrow:
					result = this.DrawArrow(stream, end, start, false);
					break;
				case PDFLineEndingStyle.OpenArrow:
					result = this.DrawArrow(stream, end, start, true);
					break;
			}
			return result;
		}

		private PDFPoint DrawArrow( Stream stream, PDFPoint start, PDFPoint end, bool open )
		{
			double				lineWidth	= this.LineWidth;
			// The arrow size is a third of the line length capped at 5 widths; e.g. start (0,0),
			// end (30,0), width 1 gives d = 5.
			double				d		= Math.Min( Math.Sqrt( (start.X-end.X)*(start.X-end.X)+(start.Y-end.Y)*(start.Y-end.Y) )/3, lineWidth*5);
			// The y difference is reversed here and subtracted again in dy1, so dx1,dy1 moves d
			// toward the other end; in the example a = 0 and the base center is (5,0).
			double				a		= Math.Atan2( start.Y-end.Y, end.X-start.X );
			double				dx1		= start.X + d*Math.Cos(a);
			double				dy1		= start.Y - d*Math.Sin(a);
			// The two wing points sit d/2 on either side of the base center, giving (5,-2.5) and
			// (5,2.5) in the example.
			double				x1		= dx1 - d/2.0*Math.Sin(a);
			double				y1		= dy1 - d/2.0*Math.Cos(a);
			double				x2		= dx1 + d/2.0*Math.Sin(a);
			double				y2		= dy1 + d/2.0*Math.Cos(a);

			AspectType.ResolvePartition( stream, new double[] { x1, y1 } ); 
			AspectType.CloneServer( stream, "m " );
			AspectType.ResolvePartition( stream, new double[] { start.X, start.Y } );
			AspectType.CloneServer( stream, "l " );
			AspectType.ResolvePartition( stream, new double[] { x2, y2 } );
			AspectType.CloneServer( stream, "l " );
			if(!open)
				AspectType.CloneServer( stream, "h " );
			// A closed arrow shortens the line to its base center (5,0); an open arrow lets the
			// line run to the tip.
			if(!open)
				return new PDFPoint(dx1, dy1);
			else
				return start;
		}

		private PDFPoint DrawCircle( Stream stream, PDFPoint start, PDFPoint end )
		{
			double				lineWidth	= this.LineWidth;
			// The circle is centered on the endpoint with radius d, a third of the length capped
			// at 3 widths; e.g. length 30 and width 1 give d = 3.
			double				d		= Math.Min( Math.Sqrt( (start.X-end.X)*(start.X-end.X)+(start.Y-end.Y)*(start.Y-end.Y) )/3, lineWidth*3);
			double				a		= Math.Atan2( start.Y-end.Y, end.X-start.X );
			double				dx1		= start.X + d*Math.Cos(a);
			double				dy1		= start.Y - d*Math.Sin(a);
			// Four Bézier quarter arcs using this control-point factor approximate the circle,
			// starting and ending at (start.X+d, start.Y).
			const double			Kappa	= 0.552299976348877;
			AspectType.ResolvePartition( stream, new double[] { start.X+d, start.Y } );
			AspectType.CloneServer( stream, "m\n" );
			AspectType.ResolvePartition( stream, new double[] { start.X+d, start.Y+d*Kappa, start.X+d*Kappa, start.Y+d, start.X, start.Y+d } );
			AspectType.CloneServer( stream, "c\n" );
			AspectType.ResolvePartition( stream, new double[] { start.X-d*Kappa, start.Y+d, start.X-d, start.Y+d*Kappa, start.X-d, start.Y } );
			AspectType.CloneServer( stream, "c\n" );
			AspectType.ResolvePartition( stream, new double[] { start.X-d, start.Y-d*Kappa, start.X-d*Kappa, start.Y-d, start.X, start.Y-d } );
			AspectType.CloneServer( stream, "c\n" );
			AspectType.ResolvePartition( stream, new double[] { start.X+d*Kappa, start.Y-d, start.X+d, start.Y-d*Kappa, start.X+d, start.Y } );
			AspectType.CloneServer( stream, "c\n" );
			// The line begins on the circle's edge toward the other end, e.g. (3,0) for start
			// (0,0) and end (30,0).
			return new PDFPoint(dx1, dy1);
		}
	}
}
