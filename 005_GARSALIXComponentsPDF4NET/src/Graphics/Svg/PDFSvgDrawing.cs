/*
 * Converts an SVG document into PDF drawing operations on a form XObject. The constructor loads
 * the XML and checks that the root is an svg element. RenderSvg then walks the tree once, guarded
 * by the drawn flag. It first fits the root viewBox into the root width and height, then visits
 * every child recursively. Each element goes through three steps: a start step that saves graphics
 * state and applies its transform and clip, a core step that draws the shape, text or image and
 * may change the viewport size used for percentages, and an end step that restores the state. Path
 * data, polyline points and clip paths are parsed by hand into PDFPath objects. All text elements
 * share the four default fonts, which are resized for each run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics.Svg
{
	/// <summary>
	/// Represents an SVG drawing.
	/// </summary>
	public class PDFSvgDrawing : PDFFormXObject
	{
		/// <summary>
		/// Parsed SVG tree. Its Root is the svg element checked in LoadSvg and the starting point
		/// of every render.
		/// </summary>
		private XmlDocument xmlDocument = null;
		/// <summary>
		/// Supplies the attribute name keys for every lookup. It is created together with the
		/// document in LoadSvg.
		/// </summary>
		private XmlNameCache xmlNameCache = null;
		/// <summary>
		/// Set as soon as the first render starts, so later RenderSvg calls add nothing more to the
		/// same content.
		/// </summary>
		private bool drawn = false;
		/// <summary>
		/// Holds the nodes whose start step pushed a graphics state. The end step pops exactly
		/// those nodes, which keeps save and restore pairs balanced.
		/// </summary>
		private Dictionary<XmlNode, bool> stateNodeDictionary = null;
		/// <summary>
		/// Folder of the source file with a backslash appended, passed along to image lookup. It is
		/// null when the drawing was built from a stream.
		/// </summary>
		private string drawingDirectory = null;

		/// <summary>
		/// Creates a new <see cref="PDFSvgDrawing"/> instance from image file specified.
		/// </summary>
		/// <param name="fileName">The name of the file containing the SVG image.</param>
		public PDFSvgDrawing( string fileName )
			: base( 1, 1 )
		{
			// The file stream is only needed while LoadSvg parses it, and the using block closes
			// it right afterwards. The 1 by 1 size given to the base is replaced once DrawSvgStart
			// writes a BBox.
			using ( var stream = new FileStream( fileName, FileMode.Open, FileAccess.Read, FileShare.Read ) )
			{
				this.drawingDirectory = Path.GetDirectoryName( fileName ) + "\\";
				this.LoadSvg( stream );
			}
		}

		/// <summary>
		/// Creates a new <see cref="PDFSvgDrawing"/> instance from stream containing SVG image.
		/// </summary>
		/// <param name="stream">The stream to read SVG data.</param>
		public PDFSvgDrawing( Stream stream )
			: base( 1, 1 )
		{
			// This constructor never disposes the stream, so the caller keeps ownership of it.
			this.LoadSvg( stream );
			// No folder is known for stream input, so image references are resolved with a null
			// directory.
			this.drawingDirectory = null;
		}

		/// <summary>
		/// Lets the owner check whether RenderSvg has already run for this drawing.
		/// </summary>
		internal bool SvgDrawn
		{
			get { return this.drawn; }
		}

		private PDFFont defaultRegularFont;
		private PDFFont defaultBoldFont;
		private PDFFont defaultItalicFont;
		private PDFFont defaultBoldItalicFont;

		/// <summary>
		/// Prepares everything a render needs: new default fonts at size 10, the parsed tree, a
		/// fresh name cache and an empty state dictionary. The fonts are created before parsing, so
		/// they exist even if Load throws.
		/// </summary>
		private void LoadSvg( Stream stream )
		{
			this.defaultRegularFont = new PDFStandardFont( PDFStandardFontFace.Helvetica, 10 );
			this.defaultBoldFont = new PDFStandardFont( PDFStandardFontFace.HelveticaBold, 10 );
			this.defaultItalicFont = new PDFStandardFont( PDFStandardFontFace.HelveticaItalic, 10 );
			this.defaultBoldItalicFont = new PDFStandardFont( PDFStandardFontFace.HelveticaBoldItalic, 10 );

			this.drawn = false;
			this.xmlDocument = new XmlDocument();
			this.xmlDocument.Load( stream );
			this.xmlNameCache = new XmlNameCache();
			this.stateNodeDictionary = new Dictionary<XmlNode, bool>();

			// Only the local name is compared, so an svg root carrying a namespace prefix is
			// accepted. A document with no root, or with any other root element, fails here with
			// ArgumentException.
			if ( this.xmlDocument.Root == null || ( this.xmlDocument.Root.Name.LocalName != "svg" ) )
			{
				throw new ArgumentException( "<svg> root node is missing." );
			}
		}

		/// <summary>
		/// Gets or sets the default font used to draw regular text.
		/// </summary>
		public PDFFont DefaultRegularFont
		{
			get
			{
				return this.defaultRegularFont;
			}
			set
			{
				// The assigned font object is used directly. DrawSvgTextContent changes its Size,
				// Underline and Strikethrough while drawing each run, then sets Size back and both
				// flags to false.
				this.defaultRegularFont = value;
			}
		}

		/// <summary>
		/// Gets or sets the default font used to draw bold text.
		/// </summary>
		public PDFFont DefaultBoldFont
		{
			get
			{
				return this.defaultBoldFont;
			}
			set
			{
				this.defaultBoldFont = value;
			}
		}

		/// <summary>
		/// Gets or sets the default font used to draw italic text.
		/// </summary>
		public PDFFont DefaultItalicFont
		{
			get
			{
				return this.defaultItalicFont;
			}
			set
			{
				this.defaultItalicFont = value;
			}
		}
		/// <summary>
		/// Gets or sets the default font used to draw bold italic text.
		/// </summary>
		public PDFFont DefaultBoldItalicFont
		{
			get
			{
				return this.defaultBoldItalicFont;
			}
			set
			{
				this.defaultBoldItalicFont = value;
			}
		}

		/// <summary>
		/// Renders the SVG document.
		/// </summary>
		public void RenderSvgDrawing()
		{
			// Passing -1 means a drawing without a positive width and height gets no content.
			// DrawSvgStart only draws when the size is positive or this argument is above zero.
			this.RenderSvg( -1 );
		}

		/// <summary>
		/// The drawn flag is set before drawing begins. A second call therefore returns at once,
		/// even when the first one threw partway through.
		/// </summary>
		internal void RenderSvg( int parentSyncObject )
		{
			if ( !this.drawn )
			{
				this.drawn = true;
				this.DrawSvgStart( this.xmlDocument.Root, parentSyncObject );
			}
		}

		/// <summary>
		/// Sizes the form from the root element and draws its children. Worked case: viewBox "10 20
		/// 100 50" gives svgX 10 and svgY 20, with far edges 110 and 70. With width 200 and height
		/// 200, the BBox becomes 0 0 200 200 and the scale is Min(200 / 100, 200 / 50) = 2. The 100
		/// by 50 viewBox therefore fills 200 by 100 at the top left.
		/// </summary>
		private void DrawSvgStart( XmlNode node, int parentSyncObject )
		{
			double svgX = 0;
			double svgY = 0;
			double svgWidth = 0;
			double svgHeight = 0;
			bool widthPercent = false;
			bool heightPercent = false;
			// The out flag is treated as "the value was a percentage". A missing or non-positive
			// width falls back to the viewBox extent below.
			double svgW = Network.ChangeMemory( node, this.xmlNameCache.GetName( "width" ), 0, out widthPercent );
			double svgH = Network.ChangeMemory( node, this.xmlNameCache.GetName( "height" ), 0, out heightPercent );
			string viewBox = "";
			bool r = node.Attributes.TryGetValue( this.xmlNameCache.GetName( "viewBox" ), out viewBox );

			// The code treats a null viewBox as absent. In that case the origin and far edges stay
			// 0, and no scaling child form is made.
			if ( viewBox != null )
			{
				var vals = viewBox.Split( new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries );
				// A viewBox with fewer than four numbers is ignored. An entry that fails to parse
				// leaves its variable at 0, because double.TryParse writes 0 on failure.
				if ( vals.Length >= 4 )
				{
					bool x = double.TryParse( vals[ 0 ], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out svgX );
					bool y = double.TryParse( vals[ 1 ], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out svgY );
					bool w = double.TryParse( vals[ 2 ], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out svgWidth );
					bool h = double.TryParse( vals[ 3 ], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out svgHeight );
					// The code below works with the far edges of the viewBox, so the extent is
					// shifted by the origin here.
					svgWidth += svgX;
					svgHeight += svgY;
				}
			}

			// With no width, the viewBox width is used, for example 110 - 10 = 100. A percentage
			// width takes that share of the viewBox width, so 50% of 100 gives 50.
			if ( svgW <= 0 )
			{
				svgW = svgWidth - svgX;
			}
			else if ( widthPercent )
			{
				svgW = svgW * ( svgWidth - svgX ) / 100;
			}

			if ( svgH <= 0 )
			{
				svgH = svgHeight - svgY;
			}
			else if ( heightPercent )
			{
				svgH = svgH * ( svgHeight - svgY ) / 100;
			}

			// A drawing with zero size is still drawn when the caller passes a positive
			// parentSyncObject. In that case no BBox or new stream is written, and the form keeps
			// its earlier size.
			if ( ( svgW > 0 && svgH > 0 ) || ( parentSyncObject > 0 ) )
			{
				if ( svgW > 0 && svgH > 0 )
				{
					// The BBox spans the final width and height. The content stream is replaced by
					// a new PDFBlockStream before SelectionLoader.ChangeMemory is called with that
					// same size.
					var bbox = new PDFCosArray( new double[] { 0, 0, svgW, svgH } );
					this.contentStreamContainer[ PDFNames.BBox ] = bbox;
					this.Canvas.ClearEditor.InternalStream = new PDFBlockStream();
					SelectionLoader.ChangeMemory( this.Canvas.ClearEditor.InternalStream, 0, 0, svgW, svgH, 0 );
				}

				// Without a usable viewBox, children draw straight onto this form's canvas at unit
				// scale.
				var svgCanvas = this.Canvas;
				PDFSize currentViewportSize = new PDFSize( svgW, svgH );

				// With a usable viewBox, the content goes into a child form sized to the viewBox,
				// drawn at the origin under one uniform scale. This keeps the aspect ratio and
				// leaves any spare space at the right or bottom. The child canvas is shifted by
				// the viewBox origin so that SVG coordinates line up.
				if ( svgWidth - svgX > 0 && svgHeight - svgY > 0 )
				{
					var scale = Math.Min( svgW / ( svgWidth - svgX ), svgH / ( svgHeight - svgY ) );
					this.Canvas.ScaleTransform( scale, scale );
					var childDrawing = new PDFFormXObject( svgWidth - svgX, svgHeight - svgY );
					this.Canvas.DrawFormXObject( childDrawing, 0, 0, childDrawing.Width, childDrawing.Height );
					svgCanvas = childDrawing.Canvas;
					svgCanvas.TranslateTransform( -svgX, -svgY );
					// When a child form is used, the root's children take percentages against the
					// viewBox size. Otherwise they use the outer width and height.
					currentViewportSize = new PDFSize( childDrawing.Width, childDrawing.Height );
				}

				// Children are drawn in document order, so later ones paint over earlier ones.
				for ( int i = 0; i < node.ChildNodes.Count; ++i )
				{
					this.DrawSvgNode( svgCanvas, node.ChildNodes[ i ], currentViewportSize );
				}
			}
		}

		/// <summary>
		/// Draws one element and its subtree in order: start (state, transform, clip), core (the
		/// element itself), the children, then end. The size returned by the core step is the one
		/// children use for percentages, and only a nested svg changes it.
		/// </summary>
		private void DrawSvgNode( PDFCanvas canvas, XmlNode node, PDFSize currentViewportSize )
		{
			// Character data between elements is not drawn here. Text elements read their own
			// children in DrawSvgNode_text_Core.
			if ( node.Type == XmlNodeType.Text )
			{
				return;
			}

			// The children of defs and clipPath are skipped where they appear. ApplyClip reads
			// clipPath content when an element refers to it through clip-path.
			if ( ( node.Name.Value == "defs" ) || ( node.Name.Value == "clipPath" ) )
			{
				return;
			}

			XmlNode useNode = null;
			if ( node.Name.Value == "use" )
			{
				// A use element is replaced by the node it references, drawn under the use
				// element's own transform and x, y offset. If nothing is found, the node is null
				// and is skipped.
				useNode = node;
				node = Network.GenerateContext( node, this.xmlNameCache.GetName( "xlink:href" ) );
			}

			if ( node != null )
			{
				if ( useNode != null )
				{
					// The use element's transform and x, y offset wrap the whole referenced
					// subtree. This extra state is restored after the end step, so the referenced
					// node's own state nests inside it.
					canvas.SaveGraphicsState();
					var useTransform = Network.IncreaseDirectory( useNode, this.xmlNameCache.GetName( "transform" ) );
					if ( useTransform != null )
					{
						canvas.MultiplyTransform( useTransform.M11, useTransform.M12, useTransform.M21, useTransform.M22, useTransform.TX, useTransform.TY );
					}
					// The translation is applied after the transform, so x and y are taken in the
					// use element's transformed space.
					canvas.TranslateTransform( Network.ChangeMemory( useNode, this.xmlNameCache.GetName( "x" ), 0 ), Network.ChangeMemory( useNode, this.xmlNameCache.GetName( "y" ), 0 ) );
				}
				this.DrawSvgNodeStart( canvas, node );
				// The returned size replaces the local copy, so a nested svg's width and height
				// apply to its own descendants only.
				currentViewportSize = this.DrawSvgNodeCore( canvas, node, currentViewportSize );
				for ( int i = 0; i < node.ChildNodes.Count; ++i )
				{
					this.DrawSvgNode( canvas, node.ChildNodes[ i ], currentViewportSize );
				}
				this.DrawSvgNodeEnd( canvas, node );
				if ( useNode != null )
				{
					canvas.RestoreGraphicsState();
				}
			}
		}

		/// <summary>
		/// g and svg always save state. The other drawable elements save only when they carry a
		/// transform or a clip-path. An unknown element name does nothing here, but DrawSvgNode
		/// still visits its children.
		/// </summary>
		private void DrawSvgNodeStart( PDFCanvas canvas, XmlNode node )
		{
			var name = node.Name.LocalName;

			switch ( name )
			{
				case "path":
					this.DrawSvgNode_path_Start( canvas, node );
					break;
				case "image":
					this.DrawSvgNode_image_Start( canvas, node );
					break;
				case "text":
					this.DrawSvgNode_text_Start( canvas, node );
					break;
				case "ellipse":
					this.DrawSvgNode_ellipse_Start( canvas, node );
					break;
				case "line":
					this.DrawSvgNode_line_Start( canvas, node );
					break;
				case "rect":
					this.DrawSvgNode_rect_Start( canvas, node );
					break;
				case "polygon":
				case "polyline":
					this.DrawSvgNode_polyline_Start( canvas, node );
					break;
				case "g":
					this.DrawSvgNode_g_Start( canvas, node );
					break;
				case "svg":
					this.DrawSvgNode_svg_Start( canvas, node );
					break;
				case "circle":
					this.DrawSvgNode_circle_Start( canvas, node );
					break;
			}
		}

		/// <summary>
		/// Returns the incoming viewport size unchanged except for svg, whose own width and height
		/// become the size for its children. polygon and polyline share one method, and only
		/// polygon closes the path.
		/// </summary>
		private PDFSize DrawSvgNodeCore( PDFCanvas canvas, XmlNode node, PDFSize currentViewportSize )
		{
			var name = node.Name.LocalName;

			switch ( name )
			{
				case "path":
					this.DrawSvgNode_path_Core( canvas, node );
					break;
				case "image":
					this.DrawSvgNode_image_Core( canvas, node );
					break;
				case "text":
					this.DrawSvgNode_text_Core( canvas, node, currentViewportSize );
					break;
				case "ellipse":
					this.DrawSvgNode_ellipse_Core( canvas, node );
					break;
				case "line":
					this.DrawSvgNode_line_Core( canvas, node );
					break;
				case "rect":
					this.DrawSvgNode_rect_Core( canvas, node, currentViewportSize );
					break;
				case "polygon":
				case "polyline":
					this.DrawSvgNode_polyline_Core( canvas, node, name == "polygon" );
					break;
				case "g":
					break;
				case "svg":
					currentViewportSize = this.DrawSvgNode_svg_Core( canvas, node );
					break;
				case "circle":
					this.DrawSvgNode_circle_Core( canvas, node );
					break;
			}

			return currentViewportSize;
		}

		/// <summary>
		/// Mirrors DrawSvgNodeStart, so each save made there gets exactly one matching restore.
		/// </summary>
		private void DrawSvgNodeEnd( PDFCanvas canvas, XmlNode node )
		{
			var name = node.Name.LocalName;

			switch ( name )
			{
				case "path":
					this.DrawSvgNode_path_End( canvas, node );
					break;
				case "image":
					this.DrawSvgNode_image_End( canvas, node );
					break;
				case "text":
					this.DrawSvgNode_text_End( canvas, node );
					break;
				case "ellipse":
					this.DrawSvgNode_ellipse_End( canvas, node );
					break;
				case "line":
					this.DrawSvgNode_line_End( canvas, node );
					break;
				case "rect":
					this.DrawSvgNode_rect_End( canvas, node );
					break;
				case "polygon":
				case "polyline":
					this.DrawSvgNode_polyline_End( canvas, node );
					break;
				case "g":
					this.DrawSvgNode_g_End( canvas, node );
					break;
				case "svg":
					this.DrawSvgNode_svg_End( canvas, node );
					break;
				case "circle":
					this.DrawSvgNode_circle_End( canvas, node );
					break;
			}
		}

		/// <summary>
		/// A group always saves state. It applies its transform before the clip, so clip
		/// coordinates are read in the transformed space. DrawSvgNode_g_End always restores.
		/// </summary>
		private void DrawSvgNode_g_Start( PDFCanvas canvas, XmlNode node )
		{
			canvas.SaveGraphicsState();
			var transform = Network.IncreaseDirectory( node, this.xmlNameCache.GetName( "transform" ) );
			if ( transform != null )
			{
				canvas.MultiplyTransform( transform.M11, transform.M12, transform.M21, transform.M22, transform.TX, transform.TY );
			}
			var clipNode = Network.AddAddin( node, this.xmlNameCache.GetName( "clip-path" ) );
			if ( clipNode != null )
			{
				this.ApplyClip( canvas, node, clipNode );
			}
		}

		private void DrawSvgNode_path_Start( PDFCanvas canvas, XmlNode node )
		{
			this.SaveNodeState( canvas, node );
		}

		private void DrawSvgNode_image_Start( PDFCanvas canvas, XmlNode node )
		{
			this.SaveNodeState( canvas, node );
		}

		private void DrawSvgNode_text_Start( PDFCanvas canvas, XmlNode node )
		{
			this.SaveNodeState( canvas, node );
		}

		private void DrawSvgNode_ellipse_Start( PDFCanvas canvas, XmlNode node )
		{
			this.SaveNodeState( canvas, node );
		}

		private void DrawSvgNode_line_Start( PDFCanvas canvas, XmlNode node )
		{
			this.SaveNodeState( canvas, node );
		}

		private void DrawSvgNode_rect_Start( PDFCanvas canvas, XmlNode node )
		{
			this.SaveNodeState( canvas, node );
		}

		private void DrawSvgNode_polyline_Start( PDFCanvas canvas, XmlNode node )
		{
			this.SaveNodeState( canvas, node );
		}

		/// <summary>
		/// A nested svg always saves state. DrawSvgNode_svg_Core adds a viewport clip and a viewBox
		/// transform that must not leak into siblings.
		/// </summary>
		private void DrawSvgNode_svg_Start( PDFCanvas canvas, XmlNode node )
		{
			canvas.SaveGraphicsState();
			var clipNode = Network.AddAddin( node, this.xmlNameCache.GetName( "clip-path" ) );
			if ( clipNode != null )
			{
				this.ApplyClip( canvas, node, clipNode );
			}
		}

		private void DrawSvgNode_circle_Start( PDFCanvas canvas, XmlNode node )
		{
			this.SaveNodeState( canvas, node );
		}

		private void DrawSvgNode_g_End( PDFCanvas canvas, XmlNode node )
		{
			canvas.RestoreGraphicsState();
		}

		private void DrawSvgNode_path_End( PDFCanvas canvas, XmlNode node )
		{
			this.RestoreNodeState( canvas, node );
		}

		private void DrawSvgNode_image_End( PDFCanvas canvas, XmlNode node )
		{
			this.RestoreNodeState( canvas, node );
		}

		private void DrawSvgNode_text_End( PDFCanvas canvas, XmlNode node )
		{
			this.RestoreNodeState( canvas, node );
		}

		private void DrawSvgNode_ellipse_End( PDFCanvas canvas, XmlNode node )
		{
			this.RestoreNodeState( canvas, node );
		}

		private void DrawSvgNode_line_End( PDFCanvas canvas, XmlNode node )
		{
			this.RestoreNodeState( canvas, node );
		}

		private void DrawSvgNode_rect_End( PDFCanvas canvas, XmlNode node )
		{
			this.RestoreNodeState( canvas, node );
		}

		private void DrawSvgNode_polyline_End( PDFCanvas canvas, XmlNode node )
		{
			this.RestoreNodeState( canvas, node );
		}

		private void DrawSvgNode_svg_End( PDFCanvas canvas, XmlNode node )
		{
			canvas.RestoreGraphicsState();
		}

		private void DrawSvgNode_circle_End( PDFCanvas canvas, XmlNode node )
		{
			this.RestoreNodeState( canvas, node );
		}

		/// <summary>
		/// Pushes a state only when there is something to undo, and the dictionary entry tells
		/// RestoreNodeState to pop it. The transform is applied before the clip, so a clip path is
		/// read in the element's own coordinates.
		/// </summary>
		private void SaveNodeState( PDFCanvas canvas, XmlNode node )
		{
			var transform = Network.IncreaseDirectory( node, this.xmlNameCache.GetName( "transform" ) );
			var clipNode = Network.AddAddin( node, this.xmlNameCache.GetName( "clip-path" ) );

			if ( transform != null || clipNode != null )
			{
				canvas.SaveGraphicsState();
				this.stateNodeDictionary[ node ] = true;
			}

			if ( transform != null )
			{
				canvas.MultiplyTransform( transform.M11, transform.M12, transform.M21, transform.M22, transform.TX, transform.TY );
			}

			if ( clipNode != null )
			{
				this.ApplyClip( canvas, node, clipNode );
			}
		}

		/// <summary>
		/// A node that saved nothing is not in the dictionary, so no restore happens for it.
		/// Removing the entry lets the same node save and restore again, for example when several
		/// use elements reference it.
		/// </summary>
		private void RestoreNodeState( PDFCanvas canvas, XmlNode node )
		{
			if ( this.stateNodeDictionary.ContainsKey( node ) )
			{
				canvas.RestoreGraphicsState();
				this.stateNodeDictionary.Remove( node );
			}
		}

		/// <summary>
		/// Clips to the viewport rectangle first, in the parent's units, then maps the viewBox into
		/// it. Returns the viewport width and height, which the children use for percentages.
		/// </summary>
		private PDFSize DrawSvgNode_svg_Core( PDFCanvas canvas, XmlNode node )
		{
			var viewportWidth = Network.ChangeMemory( node, this.xmlNameCache.GetName( "width" ), 0 );
			var viewportHeight = Network.ChangeMemory( node, this.xmlNameCache.GetName( "height" ), 0 );

			PDFPath clipPath = new PDFPath();
			clipPath.AddRectangle( 0, 0, viewportWidth, viewportHeight );
			canvas.SetClip( clipPath );

			string viewBox = "";
			bool r = node.Attributes.TryGetValue( this.xmlNameCache.GetName( "viewBox" ), out viewBox );

			if ( viewBox != null )
			{
				var vals = viewBox.Split( new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries );
				// With fewer than four viewBox numbers, only the clip is applied and no transform.
				if ( vals.Length < 4 )
				{
					return new PDFSize( viewportWidth, viewportHeight );
				}
				double viewBoxX = 0;
				bool x = double.TryParse( vals[ 0 ], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out viewBoxX );
				double viewBoxY = 0;
				bool y = double.TryParse( vals[ 1 ], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out viewBoxY );
				double viewBoxWidth = 0;
				bool w = double.TryParse( vals[ 2 ], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out viewBoxWidth );
				double viewBoxHeight = 0;
				bool h = double.TryParse( vals[ 3 ], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out viewBoxHeight );
				// The code below works with the far edges of the viewBox, so the extent is
				// shifted by the origin here.
				viewBoxWidth += viewBoxX;
				viewBoxHeight += viewBoxY;

				// A zero or negative viewBox extent skips all scaling and the origin shift.
				if ( ( viewBoxWidth - viewBoxX ) > 0 && ( viewBoxHeight - viewBoxY ) > 0 )
				{
					var viewBoxAspectRatio = ( viewBoxWidth - viewBoxX ) / ( viewBoxHeight - viewBoxY );

					bool doScaling = true;
					string preservedAspectRatio = "";
					bool p = node.Attributes.TryGetValue( this.xmlNameCache.GetName( "preserveAspectRatio" ), out preservedAspectRatio );

					if ( preservedAspectRatio != null )
					{
						// Three tokens are read as defer, align, meetOrSlice. Two tokens are read
						// as defer align when the first is defer, otherwise as align meetOrSlice.
						// One token is just align. Missing parts default to none and meet.
						var pars = preservedAspectRatio.Split( new[] { ' ' } );
						string align = "none";
						string meetOrSlice = "meet";

						if ( pars.Length >= 3 )
						{
							align = pars[ 1 ].Trim();
							meetOrSlice = pars[ 2 ].Trim();
						}
						else if ( pars.Length == 2 )
						{
							if ( pars[ 0 ].Trim() == "defer" )
							{
								align = pars[ 1 ].Trim();
							}
							else
							{
								align = pars[ 0 ].Trim();
								meetOrSlice = pars[ 1 ].Trim();
							}

						}
						else if ( pars.Length == 1 )
						{
							align = pars[ 0 ].Trim();
						}

						// Any align other than none or empty scales both axes equally. meet uses
						// the smaller axis scale so the whole viewBox fits, and slice uses the
						// larger one so the viewport is filled. The translation then places the
						// leftover or overflowing space as align requests.
						if ( ( align != "none" ) && ( align != "" ) )
						{
							doScaling = false;

							var currentAspectRatio = viewportWidth / viewportHeight;
							var scale = viewportWidth / ( viewBoxWidth - viewBoxX );
							var scale2 = viewportHeight / ( viewBoxHeight - viewBoxY );


							// When the viewBox is wider than the viewport, meet leaves a vertical
							// gap, so only the Y part of align moves content. Slice overflows
							// horizontally, so only the X part matters. The else branch handles
							// the mirror case.
							if ( viewBoxAspectRatio > currentAspectRatio )
							{
								if ( meetOrSlice == "meet" )
								{
									var scl = Math.Min( scale, scale2 );

									if ( ( align == "xMinYMin" ) || ( align == "xMidYMin" ) || ( align == "xMaxYMin" ) )
									{
									}
									else if ( ( align == "xMinYMid" ) || ( align == "xMidYMid" ) || ( align == "xMaxYMid" ) )
									{
										canvas.TranslateTransform( 0, ( viewportHeight - scl * ( viewBoxHeight - viewBoxY ) ) / 2 );
									}
									else if ( ( align == "xMinYMax" ) || ( align == "xMidYMax" ) || ( align == "xMaxYMax" ) )
									{
										canvas.TranslateTransform( 0, ( viewportHeight - scl * ( viewBoxHeight - viewBoxY ) ) );
									}
									canvas.ScaleTransform( scl, scl );
								}
								else
								{
									var scl = Math.Max( scale, scale2 );

									if ( ( align == "xMinYMin" ) || ( align == "xMinYMid" ) || ( align == "xMinYMax" ) )
									{
									}
									else if ( ( align == "xMidYMin" ) || ( align == "xMidYMid" ) || ( align == "xMidYMax" ) )
									{
										canvas.TranslateTransform( ( viewportWidth - scl * ( viewBoxWidth - viewBoxX ) ) / 2, 0 );
									}
									else if ( ( align == "xMaxYMin" ) || ( align == "xMaxYMid" ) || ( align == "xMaxYMax" ) )
									{
										canvas.TranslateTransform( ( viewportWidth - scl * ( viewBoxWidth - viewBoxX ) ), 0 );
									}

									canvas.ScaleTransform( scl, scl );
								}
							}
							else
							{
								// Worked case: viewport 200 by 100 and viewBox 0 0 100 100. The
								// axis scales are 2 and 1, and meet takes 1. xMidYMid then shifts
								// by (200 - 1 * 100) / 2 = 50, which centres the 100 by 100
								// content.
								if ( meetOrSlice == "meet" )
								{
									var scl = Math.Min( scale, scale2 );

									if ( ( align == "xMinYMin" ) || ( align == "xMinYMid" ) || ( align == "xMinYMax" ) )
									{
									}
									else if ( ( align == "xMidYMin" ) || ( align == "xMidYMid" ) || ( align == "xMidYMax" ) )
									{
										canvas.TranslateTransform( ( viewportWidth - scl * ( viewBoxWidth - viewBoxX ) ) / 2, 0 );
									}
									else if ( ( align == "xMaxYMin" ) || ( align == "xMaxYMid" ) || ( align == "xMaxYMax" ) )
									{
										canvas.TranslateTransform( ( viewportWidth - scl * ( viewBoxWidth - viewBoxX ) ), 0 );
									}
									canvas.ScaleTransform( scl, scl );
								}
								else
								{
									var scl = Math.Max( scale, scale2 );

									if ( ( align == "xMinYMin" ) || ( align == "xMidYMin" ) || ( align == "xMaxYMin" ) )
									{
									}
									else if ( ( align == "xMinYMid" ) || ( align == "xMidYMid" ) || ( align == "xMaxYMid" ) )
									{
										canvas.TranslateTransform( 0, ( viewportHeight - scl * ( viewBoxHeight - viewBoxY ) ) / 2 );
									}
									else if ( ( align == "xMinYMax" ) || ( align == "xMidYMax" ) || ( align == "xMaxYMax" ) )
									{

										canvas.TranslateTransform( 0, ( viewportHeight - scl * ( viewBoxHeight - viewBoxY ) ) );
									}
									canvas.ScaleTransform( scl, scl );
								}
							}
						}
					}

					// none, an empty align, or a missing attribute stretches each axis separately.
					// For example, a 200 by 100 viewport over a 100 by 100 viewBox scales by 2 and
					// 1.
					if ( doScaling )
					{
						canvas.ScaleTransform( viewportWidth / ( viewBoxWidth - viewBoxX ), viewportHeight / ( viewBoxHeight - viewBoxY ) );
					}
					// Shifting by minus the viewBox origin after scaling puts the viewBox's
					// top-left corner at the viewport origin.
					canvas.TranslateTransform( -viewBoxX, -viewBoxY );

				}
			}

			return new PDFSize( viewportWidth, viewportHeight );
		}

		/// <summary>
		/// x and y percentages are taken from the current viewport. Each child is drawn from the
		/// running position, which then advances by the width and dy that child reports, so text
		/// runs follow one another. Worked case: a first run at x 10 measuring 30 moves the next
		/// run to x 40, unless that child sets its own x.
		/// </summary>
		private void DrawSvgNode_text_Core( PDFCanvas canvas, XmlNode node, PDFSize currentViewportSize )
		{
			bool xPercent = false;
			var x = Network.ChangeMemory( node, this.xmlNameCache.GetName( "x" ), 0, out xPercent );
			if ( xPercent )
			{
				x = x * currentViewportSize.Width / 100;
			}

			bool yPercent = false;
			var y = Network.ChangeMemory( node, this.xmlNameCache.GetName( "y" ), 0, out yPercent );
			if ( yPercent )
			{
				y = y * currentViewportSize.Height / 100;
			}

			PDFSize textSize = new PDFSize( 0, 0 );
			for ( int i = 0; i < node.ChildNodes.Count; ++i )
			{
				textSize = this.DrawSvgTextContent( canvas, node.ChildNodes[ i ], x, y );
				x = x + textSize.Width;
				y = y + textSize.Height;
			}
		}

		/// <summary>
		/// Draws one run of text. The run's own x and y replace the passed position, and dx and dy
		/// are added to it. Nothing is drawn unless font-size resolves above 0; in that case the
		/// returned size is 0 by 0 and the running position does not move.
		/// </summary>
		private PDFSize DrawSvgTextContent( PDFCanvas canvas, XmlNode node, double x, double y )
		{
			var transform = Network.IncreaseDirectory( node, this.xmlNameCache.GetName( "transform" ) );
			if ( transform != null )
			{
				canvas.SaveGraphicsState();
				canvas.MultiplyTransform( transform.M11, transform.M12, transform.M21, transform.M22, transform.TX, transform.TY );
			}

			PDFSize textSize = new PDFSize( 0, 0 );

			x = Network.ChangeMemory( node, this.xmlNameCache.GetName( "x" ), x );
			y = Network.ChangeMemory( node, this.xmlNameCache.GetName( "y" ), y );
			var dx = Network.ChangeMemory( node, this.xmlNameCache.GetName( "dx" ), 0 );
			var dy = Network.ChangeMemory( node, this.xmlNameCache.GetName( "dy" ), 0 );

			x = x + dx;
			y = y + dy;

			var fontSizeStr = Network.InsertQueue( node, this.xmlNameCache.GetName( "font-size" ) );
			double fontSize = 0;

			// The font-size string goes through Network.ResolveContext only when it is non-empty,
			// with 0 as the default.
			if ( fontSizeStr.Length > 0 )
			{
				fontSize = Network.ResolveContext( fontSizeStr, fontSize );
			}

			if ( fontSize > 0 )
			{
				var textAnchor = PDFStringHorizontalAlign.Left;

				var textAnchorS = Network.InsertQueue( node, this.xmlNameCache.GetName( "text-anchor" ) );

				// An unlisted text-anchor value keeps left alignment. The vertical default is
				// bottom, and alignment-baseline is consulted only when dominant-baseline is
				// empty.
				switch ( textAnchorS )
				{
					case "start": textAnchor = PDFStringHorizontalAlign.Left; break;
					case "middle": textAnchor = PDFStringHorizontalAlign.Center; break;
					case "end": textAnchor = PDFStringHorizontalAlign.Right; break;
				}

				var anchor = PDFStringVerticalAlign.Bottom;

				var anch = Network.InsertQueue( node, this.xmlNameCache.GetName( "dominant-baseline" ) );

				if ( anch == "" )
				{
					anch = Network.InsertQueue( node, this.xmlNameCache.GetName( "alignment-baseline" ) );
				}

				switch ( anch )
				{
					case "baseline": anchor = PDFStringVerticalAlign.Bottom; break;
					case "middle": anchor = PDFStringVerticalAlign.Middle; break;
					case "central": anchor = PDFStringVerticalAlign.Middle; break;
					case "hanging": anchor = PDFStringVerticalAlign.Top; break;
				}

				var font = this.defaultRegularFont;

				var fontStyleStr = Network.InsertQueue( node, this.xmlNameCache.GetName( "font-style" ) );

				bool italic = ( fontStyleStr == "italic" || fontStyleStr == "oblique" );

				var fontWeightStr = Network.InsertQueue( node, this.xmlNameCache.GetName( "font-weight" ) );

				// Bold means only the keywords bold and bolder or the weights 600, 700, 800 and
				// 900. Any other value keeps normal weight.
				bool bold = ( fontWeightStr == "bold" || fontWeightStr == "bolder" || fontWeightStr == "600" ||
					fontWeightStr == "700" || fontWeightStr == "800" || fontWeightStr == "900" );

				if ( bold && italic )
				{
					font = this.defaultBoldItalicFont;
				}
				else if ( bold )
				{
					font = this.defaultBoldFont;
				}
				else if ( italic )
				{
					font = this.defaultItalicFont;
				}

				// The chosen default font object is shared by every text element, so its size is
				// changed here and set back after drawing. Underline and Strikethrough are always
				// reset to false afterwards.
				var oldSize = font.Size;
				font.Size = fontSize;

				var textDecoration = Network.InsertQueue( node, this.xmlNameCache.GetName( "text-decoration" ) );

				switch ( textDecoration )
				{
					case "underline": font.Underline = true; break;
					case "line-through": font.Strikethrough = true; break;
				}

				PDFPen textPen = null;
				PDFBrush textBrush = null;
				// Pen and brush come from stroke and fill, given the run's box: x, y, the measured
				// content width and the font size as height.
				Network.BuildTextFile( node, this.xmlNameCache.GetName( "stroke" ), this.xmlNameCache.GetName( "fill" ), new PDFDisplayRectangle( x, y, font.DisposeReference( node.Content ), fontSize ), out textPen, out textBrush );

				PDFStringLayoutOptions layoutOptions = new PDFStringLayoutOptions();
				layoutOptions.X = x;
				layoutOptions.Y = y;
				layoutOptions.HorizontalAlign = textAnchor;
				layoutOptions.VerticalAlign = anchor;

				PDFStringAppearanceOptions appearanceOptions = new PDFStringAppearanceOptions();
				appearanceOptions.Font = font;
				appearanceOptions.Brush = textBrush;
				appearanceOptions.Pen = textPen;

				// A trailing space is drawn and measured, so consecutive runs are one space width
				// apart. The returned width is dx plus that measure and the height is dy; the
				// caller adds both to its running x and y.
				canvas.DrawString( node.Content + " ", appearanceOptions, layoutOptions );

				var w = font.DisposeReference( node.Content + " " );

				textSize.Width = dx + w;
				textSize.Height = dy;

				font.Size = oldSize;
				font.Underline = false;
				font.Strikethrough = false;
			}

			// This pairs with the save at the top of the method, so one run's transform does not
			// affect the next run.
			if ( node.Attributes.ContainsKey( this.xmlNameCache.GetName( "transform" ) ) )
			{
				canvas.RestoreGraphicsState();
			}

			return textSize;
		}

		/// <summary>
		/// Width and height default to 1. The image box is clipped, and the origin is moved to x, y
		/// inside a state saved only for this method. Without preserveAspectRatio the image is
		/// stretched to fill the box.
		/// </summary>
		private void DrawSvgNode_image_Core( PDFCanvas canvas, XmlNode node )
		{
			var width = Network.ChangeMemory( node, this.xmlNameCache.GetName( "width" ), 1 );
			var height = Network.ChangeMemory( node, this.xmlNameCache.GetName( "height" ), 1 );

			var defaultWidth = width;
			var defaultHeight = height;

			canvas.SaveGraphicsState();
			canvas.TranslateTransform( Network.ChangeMemory( node, this.xmlNameCache.GetName( "x" ), 0 ), Network.ChangeMemory( node, this.xmlNameCache.GetName( "y" ), 0 ) );

			PDFPath clipPath = new PDFPath();
			clipPath.AddRectangle( 0, 0, width, height );
			canvas.SetClip( clipPath );

			// The drawing's folder is passed along with the reference. When nothing comes back,
			// only the empty clipped box remains.
			var image = Network.ResolvePartition( node, this.xmlNameCache.GetName( "xlink:href" ), this.drawingDirectory );
			if ( image != null )
			{
				var imgWidth = image.Width;
				var imgHeight = image.Height;

				string preservedAspectRatio = null;
				bool p = node.Attributes.TryGetValue( this.xmlNameCache.GetName( "preserveAspectRatio" ), out preservedAspectRatio );

				if ( preservedAspectRatio != null )
				{
					// Tokens are read the same way as for a nested svg: defer align meetOrSlice,
					// align meetOrSlice, or align alone.
					var pars = preservedAspectRatio.Split( new[] { ' ' } );
					string align = "none";
					string meetOrSlice = "meet";

					if ( pars.Length >= 3 )
					{
						align = pars[ 1 ].Trim();
						meetOrSlice = pars[ 2 ].Trim();
					}
					else if ( pars.Length == 2 )
					{
						if ( pars[ 0 ].Trim() == "defer" )
						{
							align = pars[ 1 ].Trim();
						}
						else
						{
							align = pars[ 0 ].Trim();
							meetOrSlice = pars[ 1 ].Trim();
						}

					}
					else if ( pars.Length == 1 )
					{
						align = pars[ 0 ].Trim();
					}

					if ( align != "none" )
					{
						if ( align != "" )
						{
							var imageAspectRatio = imgWidth / imgHeight;
							var currentAspectRatio = width / height;

							// Worked case for meet: box 200 by 100 and a 50 by 50 image with ratio
							// 1. The box ratio 2 is larger, so height stays 100 and width becomes
							// 100. xMid then shifts by (200 - 100) / 2 = 50.
							if ( meetOrSlice == "meet" )
							{
								if ( currentAspectRatio > imageAspectRatio )
								{
									height = defaultHeight;
									width = height * imageAspectRatio;

									if ( ( align == "xMinYMin" ) || ( align == "xMinYMid" ) || ( align == "xMinYMax" ) )
									{
									}
									else if ( ( align == "xMidYMin" ) || ( align == "xMidYMid" ) || ( align == "xMidYMax" ) )
									{
										canvas.TranslateTransform( ( defaultWidth - width ) / 2, 0 );
									}
									else if ( ( align == "xMaxYMin" ) || ( align == "xMaxYMid" ) || ( align == "xMaxYMax" ) )
									{
										canvas.TranslateTransform( ( defaultWidth - width ), 0 );
									}
								}
								else
								{
									width = defaultWidth;
									height = width / imageAspectRatio;

									if ( ( align == "xMinYMin" ) || ( align == "xMidYMin" ) || ( align == "xMaxYMin" ) )
									{
									}
									else if ( ( align == "xMinYMid" ) || ( align == "xMidYMid" ) || ( align == "xMaxYMid" ) )
									{
										canvas.TranslateTransform( 0, ( defaultHeight - height ) / 2 );
									}
									else if ( ( align == "xMinYMax" ) || ( align == "xMidYMax" ) || ( align == "xMaxYMax" ) )
									{
										canvas.TranslateTransform( 0, ( defaultHeight - height ) );
									}
								}
							}
							else
							{
								// For slice, a box narrower than the image keeps the height and
								// lets the width overflow. Otherwise the width is kept and the
								// height overflows. The clip set above cuts off the overflow.
								if ( currentAspectRatio < imageAspectRatio )
								{
									height = defaultHeight;
									width = height * imageAspectRatio;

									if ( ( align == "xMinYMin" ) || ( align == "xMinYMid" ) || ( align == "xMinYMax" ) )
									{
									}
									else if ( ( align == "xMidYMin" ) || ( align == "xMidYMid" ) || ( align == "xMidYMax" ) )
									{
										canvas.TranslateTransform( ( defaultWidth - width ) / 2, 0 );
									}
									else if ( ( align == "xMaxYMin" ) || ( align == "xMaxYMid" ) || ( align == "xMaxYMax" ) )
									{
										canvas.TranslateTransform( ( defaultWidth - width ), 0 );
									}
								}
								else
								{
									width = defaultWidth;
									height = width / imageAspectRatio;

									if ( ( align == "xMinYMin" ) || ( align == "xMidYMin" ) || ( align == "xMaxYMin" ) )
									{
									}
									else if ( ( align == "xMinYMid" ) || ( align == "xMidYMid" ) || ( align == "xMaxYMid" ) )
									{
										canvas.TranslateTransform( 0, ( defaultHeight - height ) / 2 );
									}
									else if ( ( align == "xMinYMax" ) || ( align == "xMidYMax" ) || ( align == "xMaxYMax" ) )
									{
										canvas.TranslateTransform( 0, ( defaultHeight - height ) );
									}
								}
							}
						}
					}
				}

				// Drawn at the possibly shifted origin with the adjusted size. Without alignment
				// it takes the whole box.
				canvas.DrawImage( image, 0, 0, width, height );
			}

			canvas.RestoreGraphicsState();
		}

		/// <summary>
		/// Pen and brush are built from the bounding box of the centre and radii. Drawing requires
		/// rx above 0.
		/// </summary>
		private void DrawSvgNode_ellipse_Core( PDFCanvas canvas, XmlNode node )
		{
			var centerX = Network.ChangeMemory( node, this.xmlNameCache.GetName( "cx" ), 0 );
			var centerY = Network.ChangeMemory( node, this.xmlNameCache.GetName( "cy" ), 0 );
			var radiusX = Network.ChangeMemory( node, this.xmlNameCache.GetName( "rx" ), 0 );
			var radiusY = Network.ChangeMemory( node, this.xmlNameCache.GetName( "ry" ), 0 );

			PDFPen shapePen = null;
			PDFBrush shapeBrush = null;
			Network.BuildTextFile( node, this.xmlNameCache.GetName( "stroke" ), this.xmlNameCache.GetName( "fill" ), new PDFDisplayRectangle( centerX - radiusX, centerY - radiusY, 2 * radiusX, 2 * radiusY ), out shapePen, out shapeBrush );

			if ( radiusX > 0 )
			{
				canvas.DrawEllipse( shapePen, shapeBrush, centerX - radiusX, centerY - radiusY, 2 * radiusX, 2 * radiusY );
			}
		}

		/// <summary>
		/// Works like the ellipse with a single radius, so an r that is 0 or missing draws nothing.
		/// </summary>
		private void DrawSvgNode_circle_Core( PDFCanvas canvas, XmlNode node )
		{
			var centerX = Network.ChangeMemory( node, this.xmlNameCache.GetName( "cx" ), 0 );
			var centerY = Network.ChangeMemory( node, this.xmlNameCache.GetName( "cy" ), 0 );
			var radius = Network.ChangeMemory( node, this.xmlNameCache.GetName( "r" ), 0 );

			PDFPen shapePen = null;
			PDFBrush shapeBrush = null;
			Network.BuildTextFile( node, this.xmlNameCache.GetName( "stroke" ), this.xmlNameCache.GetName( "fill" ), new PDFDisplayRectangle( centerX - radius, centerY - radius, 2 * radius, 2 * radius ), out shapePen, out shapeBrush );

			if ( radius > 0 )
			{
				canvas.DrawEllipse( shapePen, shapeBrush, centerX - radius, centerY - radius, 2 * radius, 2 * radius );
			}
		}

		/// <summary>
		/// Only the pen is passed to DrawLine. The box for pen and brush creation spans the two
		/// ends and has zero width or height for a vertical or horizontal line.
		/// </summary>
		private void DrawSvgNode_line_Core( PDFCanvas canvas, XmlNode node )
		{
			var x1 = Network.ChangeMemory( node, this.xmlNameCache.GetName( "x1" ), 0 );
			var y1 = Network.ChangeMemory( node, this.xmlNameCache.GetName( "y1" ), 0 );
			var x2 = Network.ChangeMemory( node, this.xmlNameCache.GetName( "x2" ), 0 );
			var y2 = Network.ChangeMemory( node, this.xmlNameCache.GetName( "y2" ), 0 );

			var minX = Math.Min( x1, x2 );
			var maxX = Math.Max( x1, x2 );
			var minY = Math.Min( y1, y2 );
			var maxY = Math.Max( y1, y2 );

			PDFPen linePen = null;
			PDFBrush lineBrush = null;
			Network.BuildTextFile( node, this.xmlNameCache.GetName( "stroke" ), this.xmlNameCache.GetName( "fill" ), new PDFDisplayRectangle( minX, minY, maxX - minX, maxY - minY ), out linePen, out lineBrush );
			canvas.DrawLine( linePen, x1, y1, x2, y2 );
		}

		/// <summary>
		/// Any of x, y, width and height may be a percentage of the current viewport. A
		/// non-positive width or height draws nothing.
		/// </summary>
		private void DrawSvgNode_rect_Core( PDFCanvas canvas, XmlNode node, PDFSize currentViewportSize )
		{
			bool xPercent = false;
			var x = Network.ChangeMemory( node, this.xmlNameCache.GetName( "x" ), 0, out xPercent );
			if ( xPercent )
			{
				x = x * currentViewportSize.Width / 100;
			}
			bool yPercent = false;
			var y = Network.ChangeMemory( node, this.xmlNameCache.GetName( "y" ), 0, out yPercent );
			if ( yPercent )
			{
				y = y * currentViewportSize.Height / 100;
			}
			bool widthPercent = false;
			var width = Network.ChangeMemory( node, this.xmlNameCache.GetName( "width" ), 0, out widthPercent );
			if ( widthPercent )
			{
				width = width * currentViewportSize.Width / 100;
			}
			bool heightPercent = false;
			var height = Network.ChangeMemory( node, this.xmlNameCache.GetName( "height" ), 0, out heightPercent );
			if ( heightPercent )
			{
				height = height * currentViewportSize.Height / 100;
			}
			var rx = Network.ChangeMemory( node, this.xmlNameCache.GetName( "rx" ), 0 );
			var ry = Network.ChangeMemory( node, this.xmlNameCache.GetName( "ry" ), 0 );

			PDFPen rectPen = null;
			PDFBrush rectBrush = null;
			Network.BuildTextFile( node, this.xmlNameCache.GetName( "stroke" ), this.xmlNameCache.GetName( "fill" ), new PDFDisplayRectangle( x, y, width, height ), out rectPen, out rectBrush );

			if ( width > 0 && height > 0 )
			{
				// Worked radii: width 40, height 20, rx 15 and no ry. ry copies 15, rx stays under
				// 20, and ry is cut to 10. DrawRoundRectangle receives the doubled values 30 and
				// 20.
				if ( rx > 0 || ry > 0 )
				{
					if ( rx <= 0 )
					{
						rx = ry;
					}
					if ( ry <= 0 )
					{
						ry = rx;
					}
					if ( rx > width / 2 )
					{
						rx = width / 2;
					}
					if ( ry > height / 2 )
					{
						ry = height / 2;
					}

					canvas.DrawRoundRectangle( rectPen, rectBrush, x, y, width, height, rx * 2, ry * 2 );
				}
				else
				{
					canvas.DrawRectangle( rectPen, rectBrush, x, y, width, height );
				}
			}
		}

		/// <summary>
		/// A missing or empty d draws nothing. The path is built first so that its BuildTextFile
		/// value can be handed to pen and brush creation.
		/// </summary>
		private void DrawSvgNode_path_Core( PDFCanvas canvas, XmlNode node )
		{
			var pathData = "";

			if ( node.Attributes.ContainsKey( this.xmlNameCache.GetName( "d" ) ) )
			{
				pathData = node.Attributes[ this.xmlNameCache.GetName( "d" ) ];
			}

			if ( pathData.Length == 0 )
			{
				return;
			}

			PDFPath path = new PDFPath();
			this.BuildPathFromSvgCommands( path, pathData );

			PDFPen shapePen = null;
			PDFBrush shapeBrush = null;
			Network.BuildTextFile( node, this.xmlNameCache.GetName( "stroke" ), this.xmlNameCache.GetName( "fill" ), path.BuildTextFile, out shapePen, out shapeBrush );

			// Both opacities default to 1. When the out flag is set, the value is divided by 100,
			// so 50% gives 0.5.
			var strokeOpacityStr = Network.InsertQueue( node, this.xmlNameCache.GetName( "stroke-opacity" ) );
			double strokeOpacity = 1;

			if ( strokeOpacityStr.Length > 0 )
			{
				bool isPercentage = false;
				strokeOpacity = Network.ResolveContext( strokeOpacityStr, strokeOpacity, out isPercentage );

				if ( isPercentage )
				{
					strokeOpacity = strokeOpacity / 100;
				}
			}

			var fillOpacityStr = Network.InsertQueue( node, this.xmlNameCache.GetName( "fill-opacity" ) );
			double fillOpacity = 1;

			if ( fillOpacityStr.Length > 0 )
			{
				bool isPercentage = false;
				fillOpacity = Network.ResolveContext( fillOpacityStr, fillOpacity, out isPercentage );

				if ( isPercentage )
				{
					fillOpacity = fillOpacity / 100;
				}
			}

			PDFExtendedGraphicState extGS = null;
			// An extended graphic state is created only when an opacity is below 1. The save and
			// restore around DrawPath scope it to this path alone.
			if ( ( strokeOpacity < 1 ) || ( fillOpacity < 1 ) )
			{
				extGS = new PDFExtendedGraphicState();
				extGS.StrokeAlpha = strokeOpacity;
				extGS.FillAlpha = fillOpacity;
			}

			if ( extGS != null )
			{
				canvas.SaveGraphicsState();
				canvas.SetExtendedGraphicState( extGS );
			}

			canvas.DrawPath( shapePen, shapeBrush, path );

			if ( extGS != null )
			{
				canvas.RestoreGraphicsState();
			}
		}

		/// <summary>
		/// Tokenises SVG path data by hand. Numbers collect in doubleVals until the next command
		/// letter, Z or the end of the string, and only then does the previous command run with all
		/// of them. Each command therefore sees its full argument list. Worked case: "M10 20L30-5"
		/// runs M with 10, 20 when L appears, and L with 30, -5 at the end.
		/// </summary>
		private void BuildPathFromSvgCommands( PDFPath path, string command )
		{
			char currentCommand = '\0';
			// Starts with room for 65536 values, and AppendPathValue doubles the array if one
			// command needs more.
			double[] doubleVals = new double[ 65536 ];
			int valsIndex = 0;
			bool digitOccured = false;
			bool exponentOccured = false;
			double exponent = 0;
			// digits accumulates every digit as one integer, and expDigits gains a factor of 10
			// for each digit after the dot. A value is therefore sign * digits / expDigits, so
			// "-1.25" gives -1 * 125 / 100.
			double digits = 0;
			int sign = 1;
			double expDigits = 1;
			bool decimalDotOccured = false;

			for ( int i = 0; i < command.Length; ++i )
			{
				if ( ( command[ i ] == 'M' ) || ( command[ i ] == 'm' ) ||
				( command[ i ] == 'L' ) || ( command[ i ] == 'l' ) ||
				( command[ i ] == 'H' ) || ( command[ i ] == 'h' ) ||
				( command[ i ] == 'V' ) || ( command[ i ] == 'v' ) ||
				( command[ i ] == 'C' ) || ( command[ i ] == 'c' ) ||
				( command[ i ] == 'S' ) || ( command[ i ] == 's' ) ||
				( command[ i ] == 'Q' ) || ( command[ i ] == 'q' ) ||
				( command[ i ] == 'T' ) || ( command[ i ] == 't' ) ||
				( command[ i ] == 'A' ) || ( command[ i ] == 'a' ) )
				{
					// Flushes the pending number. If an e came earlier, exponent holds the number
					// before it and the current digits are the power, so "2e3" becomes 2 * 10^3 =
					// 2000.
					if ( digitOccured )
					{
						digits = sign * ( digits / expDigits );
						if ( exponentOccured )
						{
							digits = exponent * Math.Pow( 10, digits );
						}
						AppendPathValue( ref doubleVals, ref valsIndex, digits );

						digits = 0;
						sign = 1;
						expDigits = 1;
						decimalDotOccured = false;
					}

					digitOccured = false;
					exponentOccured = false;
					// The previous command runs before the new letter becomes current. On the
					// first letter currentCommand is '\0', and HandleSvgCommand has no case for
					// it.
					HandleSvgCommand( path, currentCommand, doubleVals, valsIndex );
					currentCommand = command[ i ];
					valsIndex = 0;
				}

				// Z flushes and runs the pending command, then closes the subpath and clears
				// currentCommand.
				if ( ( command[ i ] == 'Z' ) || ( command[ i ] == 'z' ) )
				{
					if ( digitOccured )
					{
						digits = sign * ( digits / expDigits );
						if ( exponentOccured )
						{
							digits = exponent * Math.Pow( 10, digits );
						}
						AppendPathValue( ref doubleVals, ref valsIndex, digits );

						digits = 0;
						sign = 1;
						expDigits = 1;
						decimalDotOccured = false;
					}

					digitOccured = false;
					exponentOccured = false;
					HandleSvgCommand( path, currentCommand, doubleVals, valsIndex );
					valsIndex = 0;
					currentCommand = '\0';
					path.CloseSubpath();
				}

				// Separators end a number but not the current command.
				if ( ( command[ i ] == ' ' ) || ( command[ i ] == ',' ) || ( command[ i ] == '\t' ) ||
				( command[ i ] == '\n' ) || ( command[ i ] == '\r' ) )
				{
					if ( digitOccured )
					{
						digits = sign * ( digits / expDigits );
						if ( exponentOccured )
						{
							digits = exponent * Math.Pow( 10, digits );
						}
						AppendPathValue( ref doubleVals, ref valsIndex, digits );

						digits = 0;
						sign = 1;
						expDigits = 1;
						decimalDotOccured = false;
					}

					digitOccured = false;
					exponentOccured = false;
				}

				if ( ( command[ i ] >= '0' ) && ( command[ i ] <= '9' ) )
				{
					digitOccured = true;
					digits = ( digits * 10 ) + ( command[ i ] - '0' );
					if ( decimalDotOccured )
					{
						expDigits *= 10;
					}
				}

				// A minus after digits ends that number and starts a negative one, so "10-5" gives
				// 10 and -5. After e, digitOccured is already cleared, so the minus only makes the
				// power negative: "2e-3" gives 2 * 10^-3.
				if ( command[ i ] == '-' )
				{
					if ( digitOccured && !exponentOccured )
					{
						AppendPathValue( ref doubleVals, ref valsIndex, sign * ( digits / expDigits ) );

						digits = 0;
						sign = 1;
						expDigits = 1;
						decimalDotOccured = false;
					}

					digitOccured = false;
					sign = -1;
				}

				// The number read so far moves into exponent, and reading restarts for the power.
				if ( command[ i ] == 'e' )
				{
					if ( digitOccured )
					{
						exponent = sign * ( digits / expDigits );
						digits = 0;
						sign = 1;
						expDigits = 1;
						decimalDotOccured = false;
					}

					digitOccured = false;
					exponentOccured = true;
				}

				// A second dot within one number starts a new number. "0.5.5" yields 0.5 and 0.5,
				// because decimalDotOccured stays set for the new number.
				if ( command[ i ] == '.' )
				{
					if ( digitOccured && !exponentOccured && decimalDotOccured )
					{
						AppendPathValue( ref doubleVals, ref valsIndex, sign * ( digits / expDigits ) );

						digits = 0;
						sign = 1;
						expDigits = 1;
					}

					decimalDotOccured = true;
					digitOccured = false;
				}
			}

			// Flushes the last number. The last command runs only if it has values, so a trailing
			// letter with no numbers adds nothing.
			if ( digitOccured )
			{
				digits = sign * ( digits / expDigits );
				if ( exponentOccured )
				{
					digits = exponent * Math.Pow( 10, digits );
				}
				AppendPathValue( ref doubleVals, ref valsIndex, digits );

				digits = 0;
				sign = 1;
				expDigits = 1;
				decimalDotOccured = false;
			}

			if ( valsIndex > 0 )
			{
				HandleSvgCommand( path, currentCommand, doubleVals, valsIndex );
			}
		}

		/// <summary>
		/// Doubles the array when it is full. Both arguments are passed by ref, so the caller's
		/// array and count follow the resize.
		/// </summary>
		private static void AppendPathValue( ref double[] vals, ref int count, double value )
		{
			if ( count >= vals.Length )
			{
				Array.Resize( ref vals, vals.Length * 2 );
			}
			vals[ count ] = value;
			count++;
		}

		/// <summary>
		/// Consumes the values in groups of the command's size, and the loop bounds drop a trailing
		/// partial group. For example, C with 8 values draws one curve and ignores the last 2.
		/// Uppercase cases call StartSubpath, AddLineTo and AddBezierTo; lowercase cases call the
		/// other PDFPath methods with the same value layout.
		/// </summary>
		private void HandleSvgCommand( PDFPath path, char command, double[] vals, int valsLength )
		{
			switch ( command )
			{
				case 'M':
					{
						// The first pair starts a subpath and any further pairs become lines, as
						// SVG defines for moveto with extra coordinates.
						if ( valsLength > 1 )
						{
							path.StartSubpath( vals[ 0 ], vals[ 1 ] );
						}

						for ( int i = 2; i < valsLength - 1; i += 2 )
						{
							path.AddLineTo( vals[ i ], vals[ i + 1 ] );
						}
					}
					break;

				case 'm':
					{
						if ( valsLength > 1 )
						{
							path.HideActivator( vals[ 0 ], vals[ 1 ] );
						}

						for ( int i = 2; i < valsLength - 1; i += 2 )
						{
							path.ResolveContext( vals[ i ], vals[ i + 1 ] );
						}
					}
					break;

				case 'L':
					{
						for ( int i = 0; i < valsLength - 1; i += 2 )
						{
							path.AddLineTo( vals[ i ], vals[ i + 1 ] );
						}
					}
					break;

				case 'l':
					{
						for ( int i = 0; i < valsLength - 1; i += 2 )
						{
							path.ResolveContext( vals[ i ], vals[ i + 1 ] );
						}
					}
					break;

				case 'H':
					{
						// Each value keeps the current Y read from path.ConnectQueue. V below
						// keeps X the same way.
						for ( int i = 0; i < valsLength; ++i )
						{
							path.AddLineTo( vals[ i ], path.ConnectQueue.Y );
						}
					}
					break;

				case 'h':
					{
						for ( int i = 0; i < valsLength; ++i )
						{
							path.ResolveContext( vals[ i ], 0 );
						}
					}
					break;

				case 'V':
					{
						for ( int i = 0; i < valsLength; ++i )
						{
							path.AddLineTo( path.ConnectQueue.X, vals[ i ] );
						}
					}
					break;

				case 'v':
					{
						for ( int i = 0; i < valsLength; ++i )
						{
							path.ResolveContext( 0, vals[ i ] );
						}
					}
					break;

				case 'C':
					{
						for ( int i = 0; i < valsLength - 5; i += 6 )
						{
							path.AddBezierTo( vals[ i ], vals[ i + 1 ], vals[ i + 2 ], vals[ i + 3 ], vals[ i + 4 ], vals[ i + 5 ] );
						}
					}
					break;

				case 'c':
					{
						for ( int i = 0; i < valsLength - 5; i += 6 )
						{
							path.ChangeMemory( vals[ i ], vals[ i + 1 ], vals[ i + 2 ], vals[ i + 3 ], vals[ i + 4 ], vals[ i + 5 ] );
						}
					}
					break;

				case 'S':
					{
						for ( int i = 0; i < valsLength - 3; i += 4 )
						{
							path.UnregisterDisk( vals[ i ], vals[ i + 1 ], vals[ i + 2 ], vals[ i + 3 ] );
						}
					}
					break;

				case 's':
					{
						for ( int i = 0; i < valsLength - 3; i += 4 )
						{
							path.CleanProject( vals[ i ], vals[ i + 1 ], vals[ i + 2 ], vals[ i + 3 ] );
						}
					}
					break;

				case 'Q':
					{
						for ( int i = 0; i < valsLength - 3; i += 4 )
						{
							path.FindTreeNode( vals[ i ], vals[ i + 1 ], vals[ i + 2 ], vals[ i + 3 ] );
						}
					}
					break;

				case 'q':
					{
						for ( int i = 0; i < valsLength - 3; i += 4 )
						{
							path.IncreaseDirectory( vals[ i ], vals[ i + 1 ], vals[ i + 2 ], vals[ i + 3 ] );
						}
					}
					break;

				case 'T':
					{
						for ( int i = 0; i < valsLength - 1; i += 2 )
						{
							path.InsertQueue( vals[ i ], vals[ i + 1 ] );
						}
					}
					break;

				case 't':
					{
						for ( int i = 0; i < valsLength - 1; i += 2 )
						{
							path.SaveEditor( vals[ i ], vals[ i + 1 ] );
						}
					}
					break;

				case 'A':
				case 'a':
					{
						double[] bezierArc = null;
						double[] transformed = null;
						PDFPoint endPoint = null;
						// Each arc takes seven values, and a remainder of fewer than seven is
						// ignored. The large-arc and sweep flags count as set when non-zero.
						int count = valsLength / 7;

						for ( int i = 0; i < count; ++i )
						{
							double rx = vals[ i * 7 ];
							double ry = vals[ i * 7 + 1 ];
							double xrot = vals[ i * 7 + 2 ];
							bool largeArc = ( vals[ i * 7 + 3 ] == 0 ) ? false : true;
							bool sweep = ( vals[ i * 7 + 4 ] == 0 ) ? false : true;
							double x = vals[ i * 7 + 5 ];
							double y = vals[ i * 7 + 6 ];

							// A zero radius turns the arc into a line to (x, y).
							if ( ( rx == 0 ) || ( ry == 0 ) )
							{
								path.AddLineTo( x, y );
							}
							else
							{
								endPoint = new PDFPoint( x, y );

								// For a, the end point is made absolute by adding the current
								// point before Network.SaveEditor is called.
								if ( command == 'a' )
								{
									endPoint.X = path.ConnectQueue.X + endPoint.X;
									endPoint.Y = path.ConnectQueue.Y + endPoint.Y;
								}

								bezierArc = Network.SaveEditor( path.ConnectQueue, endPoint, rx, ry, xrot, largeArc, sweep );
								x = bezierArc[ 2 ] - bezierArc[ 0 ];
								y = bezierArc[ 3 ] - bezierArc[ 1 ];
								var w = bezierArc[ 0 ] * 2;
								var h = bezierArc[ 1 ] * 2;
								var lX = -bezierArc[ 4 ];
								var lY = -bezierArc[ 5 ];

								// The groups returned by SelectionLoader.ResolveContext are moved
								// by minus (bezierArc[2], bezierArc[3]), rotated by xrot, then
								// moved back by the same amount.
								transformed = SelectionLoader.ResolveContext( x, y, w, h, lX, lY );

								var tm = new PDFMatrix();
								tm.Translate( -bezierArc[ 2 ], -bezierArc[ 3 ] );
								tm.TransformPoints( transformed );
								var tm2 = new PDFMatrix();
								tm2.Rotate( xrot );
								tm2.TransformPoints( transformed );
								var tm3 = new PDFMatrix();
								tm3.Translate( bezierArc[ 2 ], bezierArc[ 3 ] );
								tm3.TransformPoints( transformed );

								// Each group of 8 numbers is a line to its first point, followed
								// by a cubic Bezier through the next three points.
								for ( int j = 0; j < transformed.Length; j += 8 )
								{
									path.AddLineTo( transformed[ j ], transformed[ j + 1 ] );
									path.AddBezierTo( transformed[ j + 2 ], transformed[ j + 3 ], transformed[ j + 4 ], transformed[ j + 5 ], transformed[ j + 6 ], transformed[ j + 7 ] );
								}
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// The first pair starts the subpath and later pairs add lines; a polygon passes close as
		/// true. A token that fails to parse counts as 0, because double.TryParse writes 0 on
		/// failure. An empty points list leaves the path empty.
		/// </summary>
		private void DrawSvgNode_polyline_Core( PDFCanvas canvas, XmlNode node, bool close )
		{
			PDFPath path = new PDFPath();

			string points = "";
			if ( node.Attributes.ContainsKey( this.xmlNameCache.GetName( "points" ) ) )
			{
				points = node.Attributes[ this.xmlNameCache.GetName( "points" ) ];
			}

			// Coordinates are separated by commas or whitespace and taken in x,y pairs. A trailing
			// unpaired coordinate gets y = 0.
			var pts = points.Split( new[] { ' ', ',', '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries );

			var start = true;

			for ( int i = 0; i < pts.Length; i += 2 )
			{
				double xCoord = 0;
				var x = double.TryParse( pts[ i ], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out xCoord );
				double yCoord = 0;
				if ( i + 1 < pts.Length )
				{
					var y = double.TryParse( pts[ i + 1 ], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out yCoord );
				}

				if ( start )
				{
					path.StartSubpath( xCoord, yCoord );
					start = false;
				}
				else
				{
					path.AddLineTo( xCoord, yCoord );
				}
			}

			if ( close )
			{
				path.CloseSubpath();
			}

			PDFPen shapePen = null;
			PDFBrush shapeBrush = null;
			// fill is applied to polylines as well as polygons, following whatever brush is built
			// here.
			Network.BuildTextFile( node, this.xmlNameCache.GetName( "stroke" ), this.xmlNameCache.GetName( "fill" ), path.BuildTextFile, out shapePen, out shapeBrush );
			canvas.DrawPath( shapePen, shapeBrush, path );
		}

		/// <summary>
		/// Collects every path and rect child of the clipPath element into one PDFPath and sets it
		/// as the clip, ignoring other children. A rect child without positive width and height
		/// adds nothing.
		/// </summary>
		private void ApplyClip( PDFCanvas canvas, XmlNode node, XmlNode clipNode )
		{
			XmlNode aNode = null;
			PDFPath clipPath = new PDFPath();
			for ( int i = 0; i < clipNode.ChildNodes.Count; ++i )
			{
				aNode = clipNode.ChildNodes[ i ];

				if ( aNode.Name.Value == "path" )
				{
					string tmp = null;
					bool r = aNode.Attributes.TryGetValue( this.xmlNameCache.GetName( "d" ), out tmp );
					if ( tmp != null )
					{
						this.BuildPathFromSvgCommands( clipPath, tmp );
					}
				}

				if ( aNode.Name.Value == "rect" )
				{
					var x = Network.ChangeMemory( aNode, this.xmlNameCache.GetName( "x" ), 0 );
					var y = Network.ChangeMemory( aNode, this.xmlNameCache.GetName( "y" ), 0 );
					var width = Network.ChangeMemory( aNode, this.xmlNameCache.GetName( "width" ), 0 );
					var height = Network.ChangeMemory( aNode, this.xmlNameCache.GetName( "height" ), 0 );
					var rx = Network.ChangeMemory( aNode, this.xmlNameCache.GetName( "rx" ), 0 );
					var ry = Network.ChangeMemory( aNode, this.xmlNameCache.GetName( "ry" ), 0 );

					if ( width > 0 && height > 0 )
					{
						if ( rx > 0 || ry > 0 )
						{
							// Radii follow the same rules as DrawSvgNode_rect_Core: a missing one
							// copies the other, and each is capped at half the side.
							if ( rx <= 0 )
							{
								rx = ry;
							}
							if ( ry <= 0 )
							{
								ry = rx;
							}
							if ( rx > width / 2 )
							{
								rx = width / 2;
							}
							if ( ry > height / 2 )
							{
								ry = height / 2;
							}

							clipPath.AddRoundRectangle( x, y, width, height, rx * 2, ry * 2 );
						}
						else
						{
							clipPath.AddRectangle( x, y, width, height );
						}
					}
				}
			}

			// A clip-rule on the clipPath element wins; otherwise Network.InsertQueue on the
			// clipped element supplies one. Only "evenodd" selects even-odd filling, and any other
			// value gives nonzero.
			string clipRule = null;
			clipNode.Attributes.TryGetValue( this.xmlNameCache.GetName( "clip-rule" ), out clipRule );
			if ( clipRule == null )
			{
				clipRule = Network.InsertQueue( node, this.xmlNameCache.GetName( "clip-rule" ) );
			}
			canvas.SetClip( clipPath, ( clipRule == "evenodd" ) ? PDFFillMode.EvenOdd : PDFFillMode.Nonzero );
		}
	}
}
