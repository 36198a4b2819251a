/*
 * Builds the PDF operator strings and form XObjects used to draw annotation appearances: line
 * segments pulled in to make room for end markers, square, diamond, circle and arrow markers
 * placed at a corner or edge of a width-by-height box, an ellipse path from cubic curves, a
 * text-note icon form and a highlight form. Every number is written with the invariant culture, so
 * decimals always use a period whatever the thread culture is. The path builders return bare path
 * operators with no paint operator, so the caller must add stroke or fill. BuildCircleMarker
 * delegates to BuildEllipse. The marker builders and BuildLine scale by the class field bhm times
 * the border width.
 */
using System;
using System.Text;

namespace GARSALIX.Components.PDFRender4NET
{
	internal partial class pdfrender4net_symbol022
	{
		/// <summary>
		/// Returns one "m … l" segment whose two endpoints are moved toward each other along both
		/// axes by half the marker offset for Square or Circle ends and by the full offset for
		/// Diamond ends. Any other style, or a direction other than the four listed, leaves that
		/// endpoint as given.
		/// </summary>
		private static string BuildLine(string direction, double[] line, 
			double borderWidth, string startStyle, string endStyle)
		{
			string result = "";
			// The same product sets marker size in the marker builders, so the shortened line ends
			// where the marker begins.
			double offset = bhm * borderWidth;
			double startX = line[0];
			double startY = line[1];
			double endX = line[2];
			double endY = line[3];
			// The four-letter direction names the start corner and then the end corner. It decides
			// the sign of each shift: start X moves right when the line starts on the left, and
			// start Y moves up when it starts at the bottom. The end moves the opposite way.
			switch(direction)
			{
				// Example with offset 6: a line from (0,0) to (100,50) with a Square start and a
				// Diamond end becomes "3 3 m 94 44 l".
				case "BLTR":
					switch(startStyle)
					{
						case "/Square":
							startX = startX + offset/2;
							startY = startY + offset/2;
							break;
						case "/Circle":
							startX = startX + offset/2;
							startY = startY + offset/2;
							break;
						case "/Diamond":
							startX = startX + offset;
							startY = startY + offset;
							break;
					}
					switch(endStyle)
					{
						case "/Square":
							endX = endX - offset/2;
							endY = endY - offset/2;
							break;
						case "/Circle":
							endX = endX - offset/2;
							endY = endY - offset/2;
							break;
						case "/Diamond":
							endX = endX - offset;
							endY = endY - offset;
							break;
					}
					break;
				case "TLBR":
					switch(startStyle)
					{
						case "/Square":
							startX = startX + offset/2;
							startY = startY - offset/2;
							break;
						case "/Circle":
							startX = startX + offset/2;
							startY = startY - offset/2;
							break;
						case "/Diamond":
							startX = startX + offset;
							startY = startY - offset;
							break;
					}
					switch(endStyle)
					{
						case "/Square":
							endX = endX - offset/2;
							endY = endY + offset/2;
							break;
						case "/Circle":
							endX = endX - offset/2;
							endY = endY + offset/2;
							break;
						case "/Diamond":
							endX = endX - offset;
							endY = endY + offset;
							break;
					}
					break;
				case "BRTL":
					switch(startStyle)
					{
						case "/Square":
							startX = startX - offset/2;
							startY = startY + offset/2;
							break;
						case "/Circle":
							startX = startX - offset/2;
							startY = startY + offset/2;
							break;
						case "/Diamond":
							startX = startX - offset;
							startY = startY + offset;
							break;
					}
					switch(endStyle)
					{
						case "/Square":
							endX = endX + offset/2;
							endY = endY - offset/2;
							break;
						case "/Circle":
							endX = endX + offset/2;
							endY = endY - offset/2;
							break;
						case "/Diamond":
							endX = endX + offset;
							endY = endY - offset;
							break;
					}
					break;
				case "TRBL":
					switch(startStyle)
					{
						case "/Square":
							startX = startX - offset/2;
							startY = startY - offset/2;
							break;
						case "/Circle":
							startX = startX - offset/2;
							startY = startY - offset/2;
							break;
						case "/Diamond":
							startX = startX - offset;
							startY = startY - offset;
							break;
					}
					switch(endStyle)
					{
						case "/Square":
							endX = endX + offset/2;
							endY = endY + offset/2;
							break;
						case "/Circle":
							endX = endX + offset/2;
							endY = endY + offset/2;
							break;
						case "/Diamond":
							endX = endX + offset;
							endY = endY + offset;
							break;
					}
					break;
			}
			// The "0.#####" format writes at most five decimals and drops trailing zeros, so 3.0
			// prints as "3".
			result=String.Format(
				System.Globalization.CultureInfo.InvariantCulture,
				"{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n",
				startX,
				startY,
				endX,
				endY);
			return result;
		}
		/// <summary>
		/// Emits an "x y w h re" rectangle of side bhm times border width, placed inside the chosen
		/// corner and inset by half the border width from both edges. Example: size 6, border width
		/// 2, box 100 by 50, corner TR gives "93 43 6 6 re ". Any unknown corner yields an empty
		/// string.
		/// </summary>
		private static string BuildSquareMarker(double width, double height, double
			borderWidth, string corner)
		{
			double size = borderWidth*bhm;
			string result="";
			switch (corner)
			{
				case "TL":
					result=String.Format(System.Globalization.CultureInfo.InvariantCulture,
						"{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re ",
						borderWidth/2,
						height-size-borderWidth/2,
						size,
						size);
					break;
				case "TR":
					result=String.Format(System.Globalization.CultureInfo.InvariantCulture,
						"{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re ",
						width-size-borderWidth/2,
						height-size-borderWidth/2,
						size,
						size);
					break;
				case "BR":
					result=String.Format(System.Globalization.CultureInfo.InvariantCulture,
						"{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re ",
						width-size-borderWidth/2,
						borderWidth/2,
						size,
						size);
					break;
				case "BL":
					result=String.Format(System.Globalization.CultureInfo.InvariantCulture,
						"{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re ",
						borderWidth/2,
						borderWidth/2,
						size,
						size);
					break;
				default:
					break;
			}
			return result;
		}
		/// <summary>
		/// Emits a five-point "m … l" path tracing a diamond whose half-diagonal is the marker
		/// size: top vertex, right, bottom, left, and back to the top. The last point repeats the
		/// first instead of using a close operator. An unknown corner returns an empty string.
		/// </summary>
		private static string BuildDiamondMarker(double width, double height, 
			double borderWidth, string corner)
		{
			double size = borderWidth*bhm;
			string result = "";
			switch (corner)
			{
				// The top vertex sits half a border width below the top edge. The bottom vertex
				// lies two sizes lower, so the diamond occupies a 2·size tall band.
				case "TL":
					result = String.Format(System.Globalization.CultureInfo.InvariantCulture,
						"{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6:0.#####} {7:0.#####} l {8:0.#####} {9:0.#####} l ",
						size+borderWidth/2,
						height-borderWidth/2,
						size*2,
						height-borderWidth/2-size,
						size+borderWidth/2,
						height-borderWidth/2-2*size,
						borderWidth/2,
						height-borderWidth/2-size,
						size+borderWidth/2,
						height-borderWidth/2);
					break;
				case "TR":
					result = String.Format(System.Globalization.CultureInfo.InvariantCulture,
						"{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6:0.#####} {7:0.#####} l {8:0.#####} {9:0.#####} l ",
						width-size-borderWidth/2, 
						height-borderWidth/2,
						width-borderWidth/2,
						height-borderWidth/2-size,
						width-size-borderWidth/2,
						height-borderWidth/2-2*size,
						width-2*size-borderWidth/2,
						height-borderWidth/2-size,
						width-size-borderWidth/2,
						height-borderWidth/2);
					break;
				case "BR":
					result = String.Format(System.Globalization.CultureInfo.InvariantCulture,
						"{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6:0.#####} {7:0.#####} l {8:0.#####} {9:0.#####} l ",
						width-size-borderWidth/2,
						2*size+borderWidth/2,
						width-borderWidth/2,
						size+borderWidth/2,
						width-size-borderWidth/2,
						borderWidth/2,
						width-2*size-borderWidth/2,
						size+borderWidth/2,
						width-size-borderWidth/2,
						2*size+borderWidth/2);
					break;
				// Example with size 6 and border width 2: the path runs through (7,13), (12,7),
				// (7,1), (1,7) and back to (7,13).
				case "BL":
					result = String.Format(System.Globalization.CultureInfo.InvariantCulture,
						"{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6:0.#####} {7:0.#####} l {8:0.#####} {9:0.#####} l ",
						size+borderWidth/2,
						2*size+borderWidth/2,
						size*2,
						size+borderWidth/2,
						size+borderWidth/2,
						borderWidth/2,
						borderWidth/2,
						size+borderWidth/2,
						size+borderWidth/2,
						2*size+borderWidth/2);
					break;
			}
			return result;
		}
		/// <summary>
		/// Places a circle of diameter bhm times border width in a corner. BuildEllipse takes a
		/// left edge and a top edge, so bottom corners pass size plus half the border width as the
		/// top.
		/// </summary>
		private static string BuildCircleMarker(double width, double height,
			double borderWidth, string corner)
		{
			double size = borderWidth*bhm;
			string result = "";
			switch (corner)
			{
				case "TL":
					result = BuildEllipse(borderWidth/2,height-borderWidth/2,size,size);
					break;
				case "TR":
					result = BuildEllipse(width-size-borderWidth/2,height-borderWidth/2,
						size,size);
					break;
				case "BR":
					result = BuildEllipse(width-size-borderWidth/2,
						size+borderWidth/2,size,size);
					break;
				case "BL":
					result = BuildEllipse(borderWidth/2,size+borderWidth/2,size,size);
					break;
			}
			return result;
		}
		/// <summary>
		/// Approximates the ellipse inside the given box with four cubic "c" segments. The path
		/// starts at the rightmost point and runs counter-clockwise through the top, left and
		/// bottom points back to the start. It adds no close or paint operator.
		/// </summary>
		private static string BuildEllipse(double left,
			double top, double width, double height)
		{
			StringBuilder path = new StringBuilder(64);
			// Each control point sits at this fraction of the radius along the tangent at the
			// neighbouring axis point. The same factor is used on all four quarters, which keeps
			// the curve symmetric.
			double kappa = 0.552299976348877;
			double centerX = left + width / 2.0;
			// The centre lies below the top argument because PDF y grows upward. For example, a
			// top of 13 and a height of 6 give a centre y of 10.
			double centerY = top - height / 2.0;
			double radiusX = width / 2.0;
			double radiusY = height / 2.0;
			path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,"{0:0.####} {1:0.####} m\n",
				centerX + radiusX, centerY);
			path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,"{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", 
				centerX + radiusX, centerY + radiusY * kappa, centerX + radiusX * kappa, centerY + radiusY, centerX, centerY + radiusY);
			path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
				"{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", 
				centerX - radiusX * kappa, centerY + radiusY, centerX - radiusX, centerY + radiusY * kappa, centerX - radiusX, centerY);
			path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
				"{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", 
				centerX - radiusX, centerY - radiusY * kappa, centerX - radiusX * kappa, centerY - radiusY, centerX, centerY - radiusY);
			path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
				"{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", 
				centerX + radiusX * kappa, centerY - radiusY, centerX + radiusX, centerY - radiusY * kappa, centerX + radiusX, centerY);
			return path.ToString();
		}
		/// <summary>
		/// Builds a two-armed arrowhead "m … l … l" whose tip (the middle point) sits at the given
		/// corner or edge midpoint, with each arm length 1.5·bhm·borderWidth. When closed is true,
		/// a trailing "h" closes the path into a triangle. An unknown corner leaves every point at
		/// zero and yields "0 0 m 0 0 l 0 0 l".
		/// </summary>
		private static string BuildArrowMarker(double width, double
			height, double borderWidth, string corner, bool closed)
		{
			// Angle in degrees used to turn each arm away from the box diagonal, or, for the edge
			// cases, away from the edge's normal.
			double spread = 25;
			double length = borderWidth*bhm*1.5;
			string result = "";
			string closePath;
			if (closed == true)
				closePath = "h ";
			else
				closePath = "";
			// angleX is the diagonal's angle from vertical and angleY its angle from horizontal,
			// both in degrees. For a square box each is 45. A zero height makes the width/height
			// division infinite, so angleX becomes 90.
			double angleX = Math.Atan(width/height)*(180/Math.PI);
			double angleY = Math.Atan(height/width)*(180/Math.PI);
			double x1, y1, x2, y2, x3, y3;
			y3=0;
			x3=0;
			y2=0;
			x2=0;
			y1=0;
			x1=0;
			// After subtracting the spread in the square example, both arms lie 20 degrees from
			// their axis, which puts them 50 degrees apart and symmetric about the diagonal.
			// Clamping at zero keeps an arm from swinging past its axis in very flat or very tall
			// boxes.
			angleX=Math.Max(angleX-spread,0);
			angleY=Math.Max(angleY-spread,0);
			switch (corner)
			{
				case "TL":
					x1 = length*Math.Sin(angleX*Math.PI/180);
					y1 = height-length*Math.Cos(angleX*Math.PI/180);
					x2 = 0;
					y2 = height;
					x3 = length*Math.Cos(angleY*Math.PI/180);
					y3 = height-length*Math.Sin(angleY*Math.PI/180);
					break;
				case "TR":
					x1 = width-length*Math.Sin(angleX*Math.PI/180);
					y1 = height-length*Math.Cos(angleX*Math.PI/180);
					x2 = width;
					y2 = height;
					x3 = width-length*Math.Cos(angleY*Math.PI/180);
					y3 = height-length*Math.Sin(angleY*Math.PI/180);
					break;
				case "BR":
					x1 = width-length*Math.Sin(angleX*Math.PI/180);
					y1 = length*Math.Cos(angleX*Math.PI/180);
					x2 = width;
					y2 = 0;
					x3 = width-length*Math.Cos(angleY*Math.PI/180);
					y3 = length*Math.Sin(angleY*Math.PI/180);
					break;
				case "BL":
					x1 = length*Math.Sin(angleX*Math.PI/180);
					y1 = length*Math.Cos(angleX*Math.PI/180);
					x2 = 0;
					y2 = 0;
					x3 = length*Math.Cos(angleY*Math.PI/180);
					y3 = length*Math.Sin(angleY*Math.PI/180);
					break;
				// The edge codes are two characters with a space in the unused position, so "T "
				// differs from "TL". These cases ignore the box shape and open each arm exactly by
				// the spread on either side of the edge's normal.
				case "T ":
					x1 = width/2-length*Math.Sin(spread*Math.PI/180);
					y1 = height-length*Math.Cos(spread*Math.PI/180);
					x2 = width/2;
					y2 = height;
					x3 = width/2+length*Math.Sin(spread*Math.PI/180);
					y3 = height-length*Math.Cos(spread*Math.PI/180);
					break;
				case " L":
					x1 = length*Math.Cos(spread*Math.PI/180);
					y1 = height/2+length*Math.Sin(spread*Math.PI/180);
					x2 = 0;
					y2 = height/2;
					x3 = length*Math.Cos(spread*Math.PI/180);
					y3 = height/2-length*Math.Sin(spread*Math.PI/180);
					break;
				case "B ":
					x1 = width/2-length*Math.Sin(spread*Math.PI/180);
					y1 = length*Math.Cos(spread*Math.PI/180);
					x2 = width/2;
					y2 = 0;
					x3 = width/2+length*Math.Sin(spread*Math.PI/180);
					y3 = length*Math.Cos(spread*Math.PI/180);
					break;
				case " R":
					x1 = width-length*Math.Cos(spread*Math.PI/180);
					y1 = height/2+length*Math.Sin(spread*Math.PI/180);
					x2 = width;
					y2 = height/2;
					x3 = width-length*Math.Cos(spread*Math.PI/180);
					y3 = height/2-length*Math.Sin(spread*Math.PI/180);
					break;
			}
			// The closePath text is appended as is, so the result ends with "h " only when closed
			// was requested.
			result=String.Format(System.Globalization.CultureInfo.InvariantCulture,
				"{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6}",
				x1,y1,x2,y2,x3,y3,closePath);

			return result;
		}
		/// <summary>
		/// Builds a form XObject for a text-note icon. Its BBox comes from a size chosen by icon
		/// name and dimensions, its Matrix from that box and the rotation, and its content is a
		/// colour command, an optional opacity command and the icon's stored drawing stream.
		/// </summary>
		private static pdfrender4net_symbol02.pdfrender4net_symbol021 CreateTextIcon(string iconName,
			double [] color, double opacity, double width,  double height, int rotation)
		{
			PDFSize size = pdfrender4net_symbol00("/Text", 
				iconName, width, height);
			pdfrender4net_symbol02.pdfrender4net_symbol021 form = new pdfrender4net_symbol02.pdfrender4net_symbol021();
			form.pdfrender4net_symbol06().cav("/Type", "/XObject");
			form.pdfrender4net_symbol06().cav("/Subtype", "/Form");
			form.pdfrender4net_symbol06().cat("/FormType", 1);	
			// The resources get a ProcSet array holding the single name /PDF.
			global::pdfrender4net_symbol031.pdfrender4net_symbol021 procSet = new global::pdfrender4net_symbol031.pdfrender4net_symbol021();		
			procSet.pdfrender4net_symbol01(new global::pdfrender4net_symbol041.ah("/PDF"));
			global::pdfrender4net_symbol041.ag resources = new global::pdfrender4net_symbol041.ag();
			resources.pdfrender4net_symbol01("/ProcSet", procSet);		
			string opacityCommand = "";
			// Only an opacity in [0, 1) adds an ExtGState named /Opacity, with the same value for
			// stroking (/CA) and non-stroking (/ca) alpha. Opacity 1 or more, or a negative value,
			// adds neither the state nor the "gs" command.
			if (opacity < 1 && opacity >= 0)
			{
				pdfrender4net_symbol02.pdfrender4net_symbol021 graphicsState = new pdfrender4net_symbol02.pdfrender4net_symbol021();
				graphicsState.pdfrender4net_symbol06().cav("/Type", "/ExtGState");
				graphicsState.pdfrender4net_symbol06().cas("/CA", opacity);
				graphicsState.pdfrender4net_symbol06().cas("/ca", opacity);
				global::pdfrender4net_symbol041.ag graphicsStates = new global::pdfrender4net_symbol041.ag();
				graphicsStates.pdfrender4net_symbol01("/Opacity", graphicsState);
				resources.pdfrender4net_symbol01("/ExtGState", graphicsStates);
				opacityCommand = "/Opacity gs\r\n";
			}
			form.pdfrender4net_symbol06().cay("/Resources", resources);	
			// The box is anchored at the origin and uses the size computed for the icon, not the
			// raw width and height.
			double[] bbox = new double[4] {0, 0, size.Width, size.Height};
			form.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", bbox);
			double[] matrix = pdfrender4net_symbol00(bbox, rotation);
			form.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", matrix);
			string colorCommand = pdfrender4net_symbol00(color);
			// The colour command comes first so that both the opacity state and the icon drawing
			// use it.
			string content = colorCommand + opacityCommand;
			// Each known icon name appends one of the class's stored stream fields. An
			// unrecognised name leaves only the colour and opacity commands, so the form draws
			// nothing visible.
			switch (iconName)
			{
				case "/Comment":
					content = content + bhn;
					break;
				case "/Check":
					content = content + bhp;
					break;
				case "/Circle":
					content = content + bhq;
					break;
				case "/Cross":
					content = content + bhr;
					break;
				case "/Help":
					content = content + bhs;
					break;
				case "/Insert":
					content = content + bht;
					break;
				case "/Key":
					content = content + bhu;
					break;
				case "/NewParagraph":
					content = content + bhw;
					break;
				case "/Note":
					content = content + bhx;
					break;
				case "/Paragraph":
					content = content + bhy;
					break;
				case "/RightArrow":
					content = content + bhz;
					break;
				case "/RightPointer":
					content = content + bia;
					break;
				case "/Star":
					content = content + bib;
					break;
				case "/UpArrow":
					content = content + bic;
					break;
				case "/UpLeftArrow":
					content = content + bid;
					break;
			}
			// The stream is encoded as ASCII, so the content must contain only ASCII characters.
			form.pdfrender4net_symbol06(Encoding.ASCII.GetBytes(content));
			return form;
		}
		/// <summary>
		/// Builds the highlight appearance: an inner form holding one filled rectangle per
		/// quadrilateral of the annotation's /QuadPoints, drawn by an outer form under a Multiply
		/// blend state. Coordinates are made relative to values read from the annotation's /Rect
		/// and rearranged for the page rotation.
		/// </summary>
		private static pdfrender4net_symbol02.pdfrender4net_symbol021 CreateHighlightAppearance(
			global::pdfrender4net_symbol041.ag annotation, string name,
			double[] color, double width, double height, int rotation)
		{
			// For quarter turns the box dimensions are exchanged. This matches the 90 and 270
			// branches below, which also exchange each rectangle's width and height.
			switch(rotation)
			{
				case 90:
				case 270:
				case -90:
					double swap = width;
					width=height;
					height=swap;
					break;
			}			
			// Both /Rect and /QuadPoints are read as array objects, and the annotation is expected
			// to carry them.
			global::pdfrender4net_symbol041.pdfrender4net_symbol08 rect = (annotation.pdfrender4net_symbol01("/Rect") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).caf();
			Random random = new Random();
			pdfrender4net_symbol02.pdfrender4net_symbol021 highlight = new pdfrender4net_symbol02.pdfrender4net_symbol021();
			highlight.pdfrender4net_symbol06(random.Next(Int32.MinValue,Int32.MaxValue));
			double [] bbox = new double[4] {0, 0, width, height};
			highlight.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", bbox);
			global::pdfrender4net_symbol041.ag resources = new global::pdfrender4net_symbol041.ag();
			resources.pdfrender4net_symbol06("/ProcSet", "[/PDF]");
			highlight.pdfrender4net_symbol06().cay("/Resources", resources);			
			highlight.pdfrender4net_symbol06().cav("/Subtype", "/Form");
			highlight.pdfrender4net_symbol06().cav("/Type", "/XObject");
			highlight.pdfrender4net_symbol06().cat("/FormType", 1);
			// With no colour, the inner form gets no content stream and the highlight draws
			// nothing.
			if (color != null)
			{
				double[] quadPoints =(annotation.pdfrender4net_symbol01("/QuadPoints") as global::pdfrender4net_symbol031.pdfrender4net_symbol021).pdfrender4net_symbol06();
				StringBuilder content = new StringBuilder();
				// The same three components fill both the non-stroking (rg) and stroking (RG)
				// colour, so the colour array needs at least three entries.
				content.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
					"{0:0.####} {1:0.####} {2:0.####} rg "+
					"{0:0.####} {1:0.####} {2:0.####} RG\r\n",color[0], color[1], color[2]);
				// QuadPoints come in groups of eight numbers, four x,y pairs per quadrilateral.
				for (int i = 0; i<quadPoints.Length; i+=8)
				{
					// A trailing group shorter than eight numbers is ignored.
					if (i + 8 > quadPoints.Length)
					{
						break;
					}					
					double minX = 999999;
					double minY = 999999;
					double maxX = -999999;
					double maxY = -999999;
					// Takes the axis-aligned bounds of the quad. For example, (10,20, 60,20,
					// 10,30, 60,30) gives min (10,20) and max (60,30), so the rectangle is 50 wide
					// and 10 tall.
					for (int j = i; j < i +8; j+=2)
					{
						if (quadPoints[j]<minX)
						{
							minX = quadPoints[j];
						}
						if(quadPoints[j]>maxX)
						{
							maxX = quadPoints[j];
						}
						if(quadPoints[j+1]<minY)
						{
							minY = quadPoints[j+1];
						}
						if(quadPoints[j+1]>maxY)
						{
							maxY = quadPoints[j+1];
						}						
					}
					// Only rotations 0, 90, 180 and 270 add a rectangle. Any other value skips the
					// quad.
					switch(rotation)
					{
						// Unrotated rectangles are shifted by two /Rect values so that they fall
						// inside the form's origin-based box.
						case 0:							
							content.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
								"{0:0.####} {1:0.####} {2:0.####} {3:0.####} re f ", minX-rect.pdfrender4net_symbol00(),
								minY-rect.pdfrender4net_symbol01(), maxX-minX, maxY-minY);
							break;
						// In the quarter-turn cases x is built from the y bounds and y from the x
						// bounds, and width and height trade places, which rotates each rectangle
						// into the swapped box.
						case 90:
							content.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
								"{0:0.####} {1:0.####} {2:0.####} {3:0.####} re f ", minY-rect.pdfrender4net_symbol01(),
								rect.pdfrender4net_symbol02()-maxX, maxY-minY, maxX-minX);
							break;
						case 180:
							content.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
								"{0:0.####} {1:0.####} {2:0.####} {3:0.####} re f ", rect.pdfrender4net_symbol02()-maxX,
								rect.pdfrender4net_symbol03()-maxY, maxX-minX, maxY-minY);
							break;
						case 270:
							content.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
								"{0:0.####} {1:0.####} {2:0.####} {3:0.####} re f ", rect.pdfrender4net_symbol03()-maxY,
								minX-rect.pdfrender4net_symbol00(), maxY-minY, maxX-minX);
							break;
					}
				}				
				highlight.pdfrender4net_symbol06(Encoding.ASCII.GetBytes(content.ToString()));
			}
			pdfrender4net_symbol02.pdfrender4net_symbol021 wrapper = new pdfrender4net_symbol02.pdfrender4net_symbol021();
			wrapper.pdfrender4net_symbol06(random.Next(Int32.MinValue,Int32.MaxValue));
			wrapper.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", new double[4] {0, 0, width, height});
			wrapper.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", new double[6] {1, 0, 0, 1, 0, 0});			
			resources = new global::pdfrender4net_symbol041.ag();
			resources.pdfrender4net_symbol06("/ProcSet", "[/PDF]");
			global::pdfrender4net_symbol041.ag xObjects = new global::pdfrender4net_symbol041.ag();
			xObjects.caz("/HighlightXO", highlight);
			resources.cay("/XObject", xObjects);			
			wrapper.pdfrender4net_symbol06().cay("/Resources", resources);	
			wrapper.pdfrender4net_symbol06().cav("/Subtype", "/Form");
			wrapper.pdfrender4net_symbol06().cav("/Type", "/XObject");
			wrapper.pdfrender4net_symbol06().cat("/FormType", 1);	
			wrapper.pdfrender4net_symbol06(Encoding.ASCII.GetBytes(
				"/HighlightXO Do"));					
			pdfrender4net_symbol02.pdfrender4net_symbol021 appearance = new pdfrender4net_symbol02.pdfrender4net_symbol021();			
			appearance.pdfrender4net_symbol06(random.Next(Int32.MinValue,Int32.MaxValue));
			bbox = new double[4] {0, 0, width, height};
			appearance.pdfrender4net_symbol06().pdfrender4net_symbol01("/BBox", bbox);
			// The outer form's Matrix is derived from the box and the rotation, so the rotation
			// applies once, at this level.
			double[] matrix = pdfrender4net_symbol00(bbox, rotation);
			appearance.pdfrender4net_symbol06().pdfrender4net_symbol01("/Matrix", matrix);
			resources = new global::pdfrender4net_symbol041.ag();
			resources.pdfrender4net_symbol06("/ProcSet", "[/PDF]");
			xObjects = new global::pdfrender4net_symbol041.ag();
			xObjects.caz("/Highlight2XO", highlight);
			resources.cay("/XObject", xObjects);
			// Blend mode Multiply darkens the backdrop by the highlight colour instead of painting
			// over it. /AIS false makes alpha values act as opacity rather than shape.
			global::pdfrender4net_symbol041.ag graphicsState = new global::pdfrender4net_symbol041.ag();
			graphicsState.cav("/Type", "/ExtGState");
			graphicsState.cav("/BM", "/Multiply");
			graphicsState.cax("/AIS", false);
			global::pdfrender4net_symbol041.ag graphicsStates = new global::pdfrender4net_symbol041.ag();			
			graphicsStates.cay("/HighlightGS", graphicsState);			
			resources.cay("/ExtGState", graphicsStates);				
			appearance.pdfrender4net_symbol06().cay("/Resources", resources);	
			appearance.pdfrender4net_symbol06().cav("/Subtype", "/Form");
			appearance.pdfrender4net_symbol06().cav("/Type", "/XObject");
			appearance.pdfrender4net_symbol06().cat("/FormType", 1);	
			// The outer content only selects the blend state and then paints the inner form, so
			// the rectangles are drawn with Multiply.
			appearance.pdfrender4net_symbol06(Encoding.ASCII.GetBytes(
				"/HighlightGS gs /Highlight2XO Do"));			

			// The inner highlight form is reachable only through this appearance's /XObject
			// resources under the name /Highlight2XO.
			return appearance;
		}
	}
}
