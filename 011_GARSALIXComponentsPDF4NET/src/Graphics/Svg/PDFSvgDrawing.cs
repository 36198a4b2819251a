/*
 * Loads an SVG document from a file or stream into an XML tree and checks the root element's local
 * name. Later, on the first call to RenderSvgDrawing or HideNode, it draws that tree once into
 * this form XObject's canvas. RenderRoot sizes the form from the root's width, height and
 * four-number attribute, then walks the tree with RenderElement. For each element a Begin step
 * sets up graphics state (transform, clip, opacity), a Draw step emits the shape, the children are
 * rendered, and an End step restores the state. BeginShape and EndShape pair through the
 * savedStates dictionary, and DrawTextSpan uses the four default fonts, which callers may replace
 * before rendering.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics.Svg{
      /// PDFSvgDrawing class, draws SVG content as a form XObject.
       public class PDFSvgDrawing : GARSALIX.Components.PDF4NET.PDFFormXObject {

                /// <summary>
                /// Parsed SVG tree. LoadSvg fills it and checks its root; RenderRoot starts the
                /// walk from that root.
                /// </summary>
                private XmlDocument document;
                /// <summary>
                /// Every attribute name in this class is obtained through this cache's GetName
                /// before it is looked up on a node.
                /// </summary>
                private XmlNameCache nameCache;
                /// <summary>
                /// Set to true before rendering starts, so only the first call to HideNode draws.
                /// It stays true even if rendering throws or draws nothing.
                /// </summary>
                private bool rendered;
                /// <summary>
                /// Holds the nodes for which BeginShape pushed a graphics state. EndShape restores
                /// only for nodes found here and then removes them, so pushes and pops stay
                /// balanced per node.
                /// </summary>
                private Dictionary<XmlNode, bool> savedStates;
                /// <summary>
                /// Passed with each image reference to ActivatorResolver.SaveConfig in DrawImage.
                /// The file constructor builds it from the file's directory; the stream constructor
                /// leaves it null.
                /// </summary>
                private string baseDirectory;
                /// <summary>
                /// Font used by text spans that are neither bold nor italic. The other three fields
                /// cover the bold, italic and bold-italic cases in DrawTextSpan.
                /// </summary>
                private PDFFont regularFont;
                private PDFFont boldFont;
                private PDFFont italicFont;
                private PDFFont boldItalicFont;

                /// Creates new instance of PDFSvgDrawing from an SVG file.
               /// <param name="fileName">Svg file name</param>
              public PDFSvgDrawing(string fileName) : base(1,1) {
                          
                            // The file is opened read-only and shared for reading, and the using
                            // block disposes it once LoadSvg returns or throws. The base class
                            // starts the form at 1 by 1, and RenderRoot writes the real bounding
                            // box later.
                            using(FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                             {
                                                   
					// The file's directory is joined with a fixed suffix string. This value is
					// what image references are resolved against.
					this.baseDirectory= Path.GetDirectoryName(fileName)+Win.TreeNodeStack.SortEmulator(   70438 )  ;
                               // If the root check fails, LoadSvg throws ArgumentException, and
                               // the stream is still closed by the using block.
                               LoadSvg(stream);
                             }
            }
            
               
				/// Creates New instance of PDFSvgDrawing. 
             /// <param name="stream">A stream from which will read the Svg data.</param>
                   /// <exception cref="ArgumentException">The stream does not contain an SVG document.</exception>
                public PDFSvgDrawing(Stream  stream) : base(1,1){
                            // The stream is read to the end by document.Load and is not disposed
                            // here, so the caller still owns it.
                            this.LoadSvg(stream);
                        
			// There is no file location for stream input, so DrawImage passes a null base
			// directory to the image loader.
			this.baseDirectory = null;
                                  }
                 		/// <internal> Whether SVG image processed </internal>
                internal bool UpdateSelection
                {
                    get
                    {
                         // Reports whether HideNode has already started rendering. It stays true
                         // even when nothing was drawn.
                         return  this.rendered;
                    }
                }
                

                //Process SVG XML DATA
                private void LoadSvg(Stream  stream)
                    {
                        // Each load resets all four default fonts to 10-point Helvetica variants.
                        // This replaces any fonts set through the properties before this point.
                        // DrawTextSpan overwrites the size per span anyway.
                        this.regularFont= new PDFStandardFont(PDFStandardFontFace.Helvetica , 10);
                        this.boldFont = new PDFStandardFont(PDFStandardFontFace.HelveticaBold, 10);
                        this.italicFont = new PDFStandardFont(PDFStandardFontFace.HelveticaItalic, 10);
                        this.boldItalicFont = new PDFStandardFont(PDFStandardFontFace.HelveticaBoldItalic, 10);
                        // A freshly loaded document has not been drawn yet, so HideNode will
                        // render it on its next call.
                        this.rendered = false;
                        this.document = new XmlDocument();        
                        // Load consumes the stream. Any parse error propagates to the
                        // constructor's caller before any other check runs.
                        this.document.Load(stream);
                        this.nameCache=new XmlNameCache();       
                        // Starts with no recorded states; entries are added by BeginShape and
                        // removed by EndShape during the walk.
                        this.savedStates= new Dictionary<XmlNode,bool>();       
                        // An empty document or a root whose local name differs from the expected
                        // element is rejected. Checking here means the rendering methods can
                        // assume the document has a root.
                        if(this.document.Root== null|| this.document.Root.Name.LocalName  != Win.TreeNodeStack.SortEmulator( 81019 )   )
                                {
                                    // The exception message is a fixed string, and the partly
                                    // loaded fields stay in place on the object that failed to
                                    // construct.
                                    throw new ArgumentException( Win.TreeNodeStack.SortEmulator( 81026 )  );
                                }   
                    }
         
                    /// normal text font
					/// <value>An instance of <see cref="PDFFont"/> that represents the font of the normal style</value>
				    public PDFFont  DefaultRegularFont
                    {        
                        // Read by DrawTextSpan when a span is neither bold nor italic. The same
                        // object is reused across spans.
                        get{
                                return this.regularFont;
                            }
                        // The new font is used for spans drawn after this point. DrawTextSpan
                        // temporarily changes its Size and, after each span, sets Underline and
                        // Strikethrough to false.
                        set{
                                this.regularFont = value;
                            }
                    }
                    /// bold text font
					/// <value>A instance of <see cref="PDFFont"/> that represents the font of the  bold style </value>
                    public PDFFont  DefaultBoldFont
                    { 
                        // Chosen by DrawTextSpan when the weight matches one of its bold values
                        // and the style is not italic.
                        get{
                                return this.boldFont;
                            }
                        // The assigned font's Underline and Strikethrough are set to false after
                        // each span that uses it, and its Size is restored to the value it had
                        // before.
                        set{
                                this.boldFont = value;
                            }
                    }
                    /// italic text font
					/// <value>A instance of <see cref="PDFFont"/> that represents the font of the italic style </value>
                    public PDFFont  DefaultItalicFont
                    {
                        // Chosen by DrawTextSpan when the style matches one of its italic values
                        // and the weight is not bold.
                        get{
                                  return this.italicFont;
                            }
                        // Like the other font setters, this object is changed in place during
                        // drawing, so sharing it with other drawings exposes those temporary size
                        // changes.
                        set{
                                 this.italicFont  = value;
                            }
                    }
                    /// bold italic text font
					/// <value>A instance of <see cref="PDFFont"/> that represents the font of the  bold italic style </value>
				    public PDFFont  DefaultBoldItalicFont
                    {
                        // Chosen by DrawTextSpan only when both the bold and the italic test pass.
                        get{
                                 return this.boldItalicFont;
                            }
                        // Replacing it affects only spans drawn later, because fonts are looked up
                        // per span, not cached at load.
                        set{
                                this.boldItalicFont = value;
                            }
                    }
				/// Renders an SVG image
                public void RenderSvgDrawing()
                    {
				  // The page number -1 is not positive, so in RenderRoot content is drawn only
				  // when a positive width and height can be worked out.
				  this.HideNode(-1);
                    }
                    
                    /// <internal>
                     /// Renders an SVG image
                    /// </internal>
                    /// <param name="pageNumber">Page number</param>
                        internal void  HideNode(int pageNumber  )
                        { 
		 // The flag is set before RenderRoot runs, so a second call returns at once and a failed
		 // render is not retried.
		 if(!this.rendered )
                {			
				 	this.rendered=true;   
				 		             
           	        // pageNumber is used only in RenderRoot's decision whether to draw when the
           	        // computed size is zero.
           	        RenderRoot(  this.document.Root  , pageNumber);
			}			 
                         }

		/// SVG image rendering processor
          /// <param name="root">XML Element</param>
          ///  <param name="pageNumber">Page number</param>
                        private void RenderRoot(XmlNode  root, int pageNumber)
                        {                               
                              // x, y, dx and dy take the first four numbers of the attribute. The
                              // third and fourth are the width and height, so the extent is dx by
                              // dy, and x and y are its origin.
                              double x=0;            
                              double y=0;
                              double dx =0;
                              double dy=0;
                              // These flags are set by ActivatorResolver.DeleteToolbar and tell
                              // whether each size must be taken as a percentage of the extent read
                              // below.
                              bool widthIsPercent=false;
                              bool heightIsPercent=false;
                               // Width and height default to 0 when the attributes give nothing.
                               // The fallback and percentage steps further down depend on those
                               // zeros.
                               double w= ActivatorResolver.DeleteToolbar( root, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(   73337 ) )  , 0, out widthIsPercent);
						      double h= ActivatorResolver.DeleteToolbar( root, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(   73348 ) )  , 0, out heightIsPercent);
                               string unitsPerEm="";
                               // The text of a four-number attribute is read into unitsPerEm. The
                               // null check below handles the case where it is missing.
                               root.Attributes.TryGetValue(this.nameCache.GetName(Win.TreeNodeStack.SortEmulator( 81081 )), out unitsPerEm )  ;
                               if(unitsPerEm!=null)
                                   { 
                                        // Splits on spaces and commas with empty entries dropped,
                                        // so "0 0 100 50" and "0,0,100,50" both give four parts.
                                        // Fewer than four leaves x, y, dx and dy at zero.
                                        string[] arr = unitsPerEm.Split( new char [] {' ' , ','}, StringSplitOptions.RemoveEmptyEntries  );
                                        if(arr.Length>=4)
                                        {  
                                            // Parsing uses the invariant culture, so "." is the
                                            // decimal separator on any machine. A part that fails
                                            // to parse leaves its value at 0.
                                            double.TryParse( arr[0] , NumberStyles.Float,CultureInfo.InvariantCulture,out x );
                                            double.TryParse( arr[1] , NumberStyles.Float,CultureInfo.InvariantCulture,out y );
                                            double.TryParse( arr[2] , NumberStyles.Float,CultureInfo.InvariantCulture,out dx );
                                            double.TryParse( arr[3] , NumberStyles.Float, CultureInfo.InvariantCulture,out dy );
                                        }
                                    }
                               // Resolves the final width. No width (w=0) with an extent of 200
                               // gives w=200. A width of 50 flagged as percent with dx=200 gives
                               // 50*200/100=100. A percentage with no extent gives 0.
                               if(w<=0)
                               {
                                    w= dx;
                               }
                               else if(widthIsPercent)
                               {
                                    w= w*dx /100;
                               }
                                 // Same rules for the height against dy. A missing height takes
                                 // the extent's height, and a percent height is scaled by it.
                                 if(h<=0)
                               {
                                    h= dy;
                               }
                               else if(heightIsPercent)
                               {
                                    h= h*dy /100;
                               }
                               // Draws when both sizes are positive, or when a positive page
                               // number is given even if the size is zero. In that second case no
                               // bounding box is written here.
                               if(w>0 && h>0||pageNumber>0)
                               {
                                       if(w>0 && h>0)
                                       {
                                                // The form's bounding box becomes 0,0,w,h, so later
                                                // drawing is measured in units of the resolved width
                                                // and height.
                                                PDFCosArray boundingBox= new PDFCosArray(new double[] { 0 , 0, w  , h  });
                                                this.contentStreamContainer[ PDFNames.BBox] = boundingBox;
                            
                                                // A fresh block stream is placed on the canvas and
                                                // handed to PageHelper.DetachQueue with the box
                                                // 0,0,w,h. This happens before any element is drawn.
                                                this.Canvas.ToggleFunction.InternalStream = new PDFBlockStream();
                                                PageHelper.DetachQueue( this.Canvas.ToggleFunction.InternalStream  , 0 , 0 , w , h , 0 );
                                       }
                                      // Children draw on this form's own canvas unless a positive
                                      // extent creates an inner form below, in which case they
                                      // draw on that form's canvas.
                                      PDFCanvas canvas = this.Canvas;
                                      PDFSize originalSize= new PDFSize(w,  h);
                                      
                                      if(dx>0 && dy>0)
                                      { 
                                        // The smaller of the two ratios keeps the aspect ratio and
                                        // fits both sides. With w=300, h=100 and a 200 by 200
                                        // extent, the scale is min(1.5, 0.5)=0.5, so the content
                                        // occupies 100 by 100 at the top-left.
                                        double contentScale = Math.Min(w/dx ,  h/dy);
                                        this.Canvas.ScaleTransform(contentScale, contentScale);
                                        // The inner form is sized to the extent and placed at 0,0
                                        // under the scale. Children are then rendered into its
                                        // canvas after it has been placed.
                                        PDFFormXObject content = new PDFFormXObject(dx ,  dy); 
                                        this.Canvas.DrawFormXObject(content, 0 , 0, content.Width, content.Height);  
                                        canvas = content.Canvas;
                                        // Moves the extent's origin to the inner form's 0,0. With
                                        // x=10 and y=20, a child drawn at (10,20) lands at the
                                        // inner form's corner.
                                        canvas.TranslateTransform(-x, -y);
                                        // Percent coordinates in children resolve against this
                                        // size: the extent when one exists, otherwise w by h.
                                        originalSize= new PDFSize(content.Width , content.Height );
                                      }
                                     // Children are rendered in document order. Later siblings
                                     // paint over earlier ones, and each sibling gets the same
                                     // container size.
                                     for(int i=0;i< root.ChildNodes.Count;i++)
                                      {                 
                                
                                          RenderElement( canvas,  root.ChildNodes[i]   ,  originalSize);
                                      }
                               }
                        }
                
                    /// SVG image rendering processor
                    /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
					/// <param name="containerSize">A PDFSize object that contains size of svg canvas</param>
                        private void RenderElement(PDFCanvas canvas,     XmlNode node, PDFSize containerSize)
                        {     
			  // Text nodes are skipped here; DrawTextSpan reads the text through node.Content
			  // instead.
			  if(node.Type == XmlNodeType.Text)
			  {
			          return;
			  }
				// Elements with either of these two names are skipped together with their whole
				// subtree, so definitions placed under them are never drawn in place.
				if( node.Name.Value == Win.TreeNodeStack.SortEmulator( 81096 ) || node.Name.Value ==Win.TreeNodeStack.SortEmulator( 81105 ) )
				{
			          return;
				}
				XmlNode useNode = null;
				if( node.Name.Value  ==Win.TreeNodeStack.SortEmulator( 81122 ))
				{
				     // This element is replaced by the node it refers to, which is then rendered
				     // in its place under the element's own transform and offset. An unresolved
				     // reference gives null, and null is skipped below.
				     useNode = node;
				     node =  ActivatorResolver.ShowPane(node  ,this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81129 ) ))   ;
				}
				
                            // Catches an unresolved reference from the branch above. Nothing is
                            // pushed yet at this point, so returning early leaves the graphics
                            // state balanced.
                            if(node==null)
			    {
			                   return ;		    
			    }
                            // The state saved here is restored after EndElement. That confines
                            // both the reference's transform and its x,y offset to the drawing of
                            // the referenced node.
                            if(useNode!=null)
                            {
                                canvas.SaveGraphicsState();
                                // The transform is multiplied first and the x,y translation is
                                // applied after it, so the offset is measured in the transformed
                                // coordinate system.
                                PDFMatrix useMatrix= ActivatorResolver.FormatActivity(useNode , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81231 )));
                                if(useMatrix!=null)
                                {
                                    canvas.MultiplyTransform(useMatrix.M11,useMatrix.M12,useMatrix.M21,useMatrix.M22,useMatrix.TX,useMatrix.TY);
                                }
                                // The offset attributes default to 0, so a reference without them
                                // draws the target at its own coordinates.
                                canvas.TranslateTransform(ActivatorResolver.DeleteToolbar( useNode, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81490)), 0), ActivatorResolver.DeleteToolbar( useNode, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81493)), 0));
                            }
                            // Begin, Draw, the children and End run in this order for every
                            // rendered node. Begin and End must match per node because several
                            // Begin steps push graphics state that End pops.
                            BeginElement(canvas, node);
                            // Only a nested svg element changes the container size (DrawSvg
                            // returns its own width and height). Other elements pass it through,
                            // so percentages resolve against the nearest enclosing svg.
                            containerSize = DrawElement(canvas, node , containerSize);                             
                           int i=0; 
                            // Recursion depth follows the depth of the tree, so a very deeply
                            // nested document uses a correspondingly deep call stack.
                            for(i=0;i< node.ChildNodes.Count;i++)
                            {
                                RenderElement( canvas ,node.ChildNodes[i], containerSize);
                            }
                                // End runs after the children, so the state set up in Begin also
                                // applies to every descendant.
                                EndElement(canvas, node);                            
                            if(useNode!=null)
                            {
                                canvas.RestoreGraphicsState();
                            }
                            
                        
                    }
                    /// SVG image rendering: Process element begin
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void BeginElement(PDFCanvas canvas, XmlNode node)
                        {
                            // Dispatch goes by local name. An element with no matching name gets
                            // no setup, no drawing and no teardown, but RenderElement still
                            // renders its children. Two names share the polyline handler here and
                            // are told apart in DrawElement.
                            string name = node.Name.LocalName;
                            if(name == Win.TreeNodeStack.SortEmulator( 81019 ))
                            {
                                        BeginSvg( canvas , node );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81150 ))
                            {
                                         BeginGroup( canvas  , node);
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81153 ))
                            {
                                    BeginRect( canvas  , node  );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81171 ))
                            {
                                        BeginCircle(canvas ,  node  );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81184 ))
                            {
                                        BeginEllipse(  canvas,  node  );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81162 ))
                            {
                                        BeginLine(canvas,  node );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81214 ) || name == Win.TreeNodeStack.SortEmulator( 81199 ))
                            {
                                        BeginPolyline( canvas, node  );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 72740 ))
                            {
                                        BeginPath( canvas  ,  node);                                                
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 72790 ))
                            {
                                        BeginImage(canvas ,  node );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 70356 ))
                            {
                                        BeginText(canvas, node );
                            }
                               
                        }
                    /// SVG image  rendering: Process element
                          /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                      /// <param name="containerSize">A PDFSize object that contains size of svg canvas</param>
                      /// <returns>Returns PDFSize instance containing actual size of the element being processed</returns>
                    private PDFSize DrawElement( PDFCanvas canvas , XmlNode node , PDFSize containerSize)
                        {
                            // Only the svg branch replaces containerSize. Rect and text receive it
                            // for percentage coordinates, group draws nothing of its own, and
                            // every other branch returns the size unchanged.
                            string name = node.Name.LocalName;
                            if(name == Win.TreeNodeStack.SortEmulator( 81019 ))
                            {
                                        containerSize= DrawSvg( canvas , node);
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81153 ))
                            {
                                         DrawRect( canvas  , node , containerSize);
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81171 ))
                            {
                                    DrawCircle( canvas  , node  );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81184 ))
                            {
                                        DrawEllipse(canvas ,  node  );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81162 ))
                            {
                                        DrawLine(  canvas,  node  );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81214 ))
                            {
                                        // The two names that share a begin and end handler differ
                                        // only here: this one passes close=false, and the next
                                        // passes true, which closes the subpath.
                                        DrawPolyline(canvas ,  node  ,false);
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81199 ))
                            {
                                        DrawPolyline(canvas ,  node  ,true);
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 72740 ))
                            {
                                        DrawPath( canvas  ,  node);                                                
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 72790 ))
                            {
                                        DrawImage(canvas ,  node );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 70356 ))
                            {
                                        DrawText(  canvas, node      , containerSize);
                            }
						return containerSize;
                            
                        
                    }
                    
					
                    /// SVG image end rendering processor
                     ///  <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private  void EndElement(PDFCanvas canvas, XmlNode node  )
                        {
                            // Mirrors BeginElement name by name. Svg and group always restore what
                            // they saved, while shape-like elements restore through EndShape only
                            // if BeginShape recorded a save.
                            string name = node.Name.LocalName;
                            if(name == Win.TreeNodeStack.SortEmulator( 81019 ))
                            {
                                    EndSvg(canvas,  node     );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81150 ))
                            {
                                        EndGroup( canvas  , node );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81153 ))
                            {
                                    EndRect(canvas  , node  );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81171 ))
                            {
                                        EndCircle(canvas ,  node );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81184 ))
                            {
                                        EndEllipse( canvas  , node  );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81162 ))
                            {
                                        EndLine( canvas  , node   );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 81214 ) || name == Win.TreeNodeStack.SortEmulator( 81199 ))
                            {
                                        EndPolyline(canvas ,  node  );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 72740 ))
                            {
                                        EndPath( canvas , node  );    
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 72790 ))
                            {
                                        EndImage(canvas ,  node   );
                            }
                            else if(name == Win.TreeNodeStack.SortEmulator( 70356 ))
                            {
                                        EndText(   canvas,     node    );
                            }
                        }
                     /// SVG image rendering: Process group begin
                    ///  <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void BeginGroup(PDFCanvas  canvas, XmlNode node  )
                        {
                                 // A group always saves here and EndGroup always restores, so
                                 // groups stay balanced whether or not they have a transform or
                                 // clip.
                                 canvas.SaveGraphicsState();
                                    // XML Element Transform 
                                  PDFMatrix transformMatrix= ActivatorResolver.FormatActivity(node , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81231 )));
				if(transformMatrix!=null)
                                 {
                                      // The transform is applied before the clip, so the clip
                                      // path's coordinates are read in the group's transformed
                                      // space.
                                      canvas.MultiplyTransform(transformMatrix.M11,transformMatrix.M12,transformMatrix.M21,transformMatrix.M22,transformMatrix.TX,transformMatrix.TY);
                                  }
                                   // ActivatorResolver.FindProject returns the node that holds the
                                   // clip geometry, or null, in which case no clip is set.
                                   XmlNode clipPathNode = ActivatorResolver.FindProject(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81250)));
                                    if( clipPathNode!= null)
                                    {
                                        this.ApplyClipPath( canvas  ,node,  clipPathNode);             
                                    }
                                    
                        }
                    ///  SVG image rendering: Process group end
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private  void EndGroup(PDFCanvas canvas, XmlNode node)
                        {
                                  // Pops the state BeginGroup pushed, which undoes the group's
                                  // transform and clip for the siblings that follow.
                                  canvas.RestoreGraphicsState();
                        }
                     /// SVG image rendering: Process svg element begin
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void BeginSvg(PDFCanvas  canvas, XmlNode node   )
                        {
				 // The save stays in force through DrawSvg's clip and viewport transforms and all
				 // children, until EndSvg restores it. No transform attribute is read for a nested
				 // svg.
				 canvas.SaveGraphicsState();                          
                            XmlNode clipPathNode = ActivatorResolver.FindProject(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81250)));
                                    if( clipPathNode!= null)
                                    {
                                        ApplyClipPath(  canvas,node,  clipPathNode);             
                                    }
                        }
                    /// SVG image rendering: Process svg element
                    /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
					/// <returns>Returns PDFSize instance containing actual size of the element being processed</returns>
                        private PDFSize DrawSvg(PDFCanvas   canvas, XmlNode node)
                        {
                           // Nested svg width and height default to 0 and get no percentage
                           // handling, unlike the root in RenderRoot.
                           double w= ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(   73337 ) )  , 0);
						   double h= ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(   73348 ) )  , 0);
                           PDFPath p = new PDFPath();
                           // The clip rectangle is set in the outer coordinates before any
                           // scaling, so it always covers w by h there. A missing width or height
                           // gives it a zero side.
                           p.AddRectangle(0,0,w,h);
                           canvas.SetClip(p);
                           string unitsPerEm="";
                          // The same four-number attribute as at the root is read here. A missing
                          // attribute leaves only the clip in place, with no scaling.
                          node.Attributes.TryGetValue(this.nameCache.GetName(Win.TreeNodeStack.SortEmulator( 81081 )), out unitsPerEm )  ;
                           if(unitsPerEm!=null)
                                   { 
                                        string[] arr = unitsPerEm.Split(new char[] {' ' , ','}, StringSplitOptions.RemoveEmptyEntries);
                                        // With fewer than four numbers the element keeps its clip
                                        // but no viewport mapping, and children use w by h as
                                        // their container.
                                        if(arr.Length<4)
                                        {
                                            return new PDFSize(w,h);
                                        }
                                        double vx=0;
                                        double.TryParse( arr[0] , NumberStyles.Float,CultureInfo.InvariantCulture,out vx );
                                        double vy=0;
                                       double.TryParse( arr[1] , NumberStyles.Float,CultureInfo.InvariantCulture,out vy );
                                        double vw=0;
                                       double.TryParse( arr[2] , NumberStyles.Float,CultureInfo.InvariantCulture,out vw );
                                        double vh=0;
                                         double.TryParse( arr[3] , NumberStyles.Float, CultureInfo.InvariantCulture,out vh );
                                            // As in RenderRoot, the third and fourth numbers are
                                            // the extent, so a zero or negative extent skips
                                            // all scaling.
                                            if(vw >0 && vh>0)
                                            {
                                                    double vww= vw;
                                                    double vhh = vh;
                                                    // Stays true, meaning independent x and y scaling,
                                                    // unless an aspect-ratio value sets a real alignment
                                                    // below.
                                                    bool stretch=true;
                                                      string aspectRatio="";
                                                       node.Attributes.TryGetValue(this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81269)), out aspectRatio )  ;
                           

                                                         if(aspectRatio!=null)
                                                         { 
                                                              // Split on single space characters only, so commas
                                                              // are not separators in this attribute.
                                                              string[] arr2 = aspectRatio.Split(new char [] {' '});

                                                              // Defaults used when the attribute gives fewer
                                                              // tokens. The default mode string is the one tested
                                                              // below to choose the Math.Min (fit) branches.
                                                              string align=Win.TreeNodeStack.SortEmulator( 81308 );
                                                              string meetOrSlice=Win.TreeNodeStack.SortEmulator( 81317 );

                                                               // Three or more tokens: the first is ignored, the
                                                               // second is the alignment and the third the mode.
                                                               // With two, a first token equal to a fixed marker is
                                                               // skipped; otherwise the tokens are alignment then
                                                               // mode.
                                                               if(arr2.Length>=3)
                                                               {
                                                                        align = arr2[1].Trim();
                                                                        meetOrSlice= arr2[2].Trim();   
                                                               }
                                                               else if(arr2.Length == 2)
                                                               {
                                                                        if(arr2[0].Trim()==Win.TreeNodeStack.SortEmulator( 81326 ))
                                                                        {
                                                                             align = arr2[1].Trim();
                                                                        }
                                                                        else
                                                                        {
                                                                             align = arr2[0].Trim();
                                                                             meetOrSlice= arr2[1].Trim();   
                                                                        }
                                                                     
                                                               }
                                                               else if(arr2.Length ==1)
                                                               {
                                                                     align = arr2[0].Trim();
                                                               }
                                                               // An alignment equal to the default string, or an
                                                               // empty one, keeps stretch true. Any other value
                                                               // switches to uniform scaling with an offset.
                                                               if(align!=Win.TreeNodeStack.SortEmulator( 81308 ))
                                                               {
                                                                     if(align!="")
                                                                       {
                                                                             stretch =false;
                                                                            // nar is the viewport's width-to-height ratio and
                                                                            // new2 the viewBox's; sx and sy are the per-axis
                                                                            // scales that would fill each side.
                                                                            double nar = w/h;
                                                                            double new2=vww/vhh;
                                                                            double sx= w/vww;
                                                                            double sy= h/vhh;

                                                                            // Taken when the viewBox is relatively wider than
                                                                            // the viewport. With w=100, h=200 and a 100 by 100
                                                                            // viewBox, new2=1 is greater than nar=0.5.
                                                                            if(new2>nar) //fix width
                                                                            {  
                                                                                if(meetOrSlice==Win.TreeNodeStack.SortEmulator( 81317 ))
                                                                                {
                                                                                        // Fit mode: with sx=1 and sy=2, s2=1, so the content
                                                                                        // is 100 high inside 200. The middle group of
                                                                                        // alignments shifts y by (200-100)/2=50 and the end
                                                                                        // group by 100.
                                                                                        double s2= Math.Min(sx,sy);
                                                                                         if(align==Win.TreeNodeStack.SortEmulator( 81388 )  || align==Win.TreeNodeStack.SortEmulator( 81405 ) || align==Win.TreeNodeStack.SortEmulator( 81422 ))
                                                                                         {
                                                                                            canvas.TranslateTransform(0,(h- s2*vhh)/2);  
                                                                                         }
                                                                                         else if(align==Win.TreeNodeStack.SortEmulator( 81439 ) || align==Win.TreeNodeStack.SortEmulator( 81456 ) ||align==Win.TreeNodeStack.SortEmulator( 81473 ))
                                                                                         {
                                                                                              canvas.TranslateTransform(0,h- s2*vhh);  
                                                                                         }
                                                                                      // The translation above runs before this scale, so
                                                                                      // offsets are in outer units and not affected by s2.
                                                                                      canvas.ScaleTransform(s2,s2);

                                                                                }
                                                                                else
                                                                                {
                                                                                    // Cover mode: with the same numbers, s2=2, so the
                                                                                    // content is 200 wide in a 100 box. Centring shifts
                                                                                    // x by (100-200)/2=-50, and the clip set earlier
                                                                                    // hides the overflow.
                                                                                    double s2= Math.Max(sx,sy);
                                                                                    if(align==Win.TreeNodeStack.SortEmulator( 81354 ) || align==Win.TreeNodeStack.SortEmulator( 81405 ) ||align==Win.TreeNodeStack.SortEmulator( 81456 ) )
                                                                                    {
                                                                                        canvas.TranslateTransform((w- s2*vww)/2,0);  
                                                                                    }
                                                                                    else if(align==Win.TreeNodeStack.SortEmulator( 81371 ) || align==Win.TreeNodeStack.SortEmulator( 81422 )  ||align==Win.TreeNodeStack.SortEmulator( 81473 ) )
                                                                                    {
                                                                                        canvas.TranslateTransform(w- s2*vww,0);  
                                                                                    }
                                                                                      canvas.ScaleTransform(s2,s2);

                                                                                }

                                                                                
                                                                            }
                                                                            else
                                                                            {
                                                                                // Taken when the viewBox is relatively taller or
                                                                                // equal. With w=200, h=100 and a 100 by 100 viewBox,
                                                                                // fit mode gives s2=1 and centring shifts x by 50.
                                                                                if(meetOrSlice==Win.TreeNodeStack.SortEmulator( 81317 ))
                                                                                {
                                                                                        double s2= Math.Min(sx,sy);
                                                                                        if(align==Win.TreeNodeStack.SortEmulator( 81354 ) || align==Win.TreeNodeStack.SortEmulator( 81405 ) ||align==Win.TreeNodeStack.SortEmulator( 81456 ) )
                                                                                        {
                                                                                            canvas.TranslateTransform((w- s2*vww)/2,0);  
                                                                                        }
                                                                                        else if(align==Win.TreeNodeStack.SortEmulator( 81371 ) || align==Win.TreeNodeStack.SortEmulator( 81422 )  ||align==Win.TreeNodeStack.SortEmulator( 81473 ) )
                                                                                        {
                                                                                            canvas.TranslateTransform(w- s2*vww,0);  
                                                                                        }
                                                                                      canvas.ScaleTransform(s2,s2);

                                                                                }
                                                                                else
                                                                                {
                                                                                    // Cover mode here: with the same numbers, s2=2, so
                                                                                    // the content is 200 high in a 100 box and centring
                                                                                    // shifts y by (100-200)/2=-50.
                                                                                    double s2= Math.Max(sx,sy);
                                                                                    if(align==Win.TreeNodeStack.SortEmulator( 81388 )  || align==Win.TreeNodeStack.SortEmulator( 81405 ) || align==Win.TreeNodeStack.SortEmulator( 81422 ))
                                                                                    {
                                                                                            canvas.TranslateTransform(0,(h- s2*vhh)/2);  
                                                                                    }
                                                                                    else if(align==Win.TreeNodeStack.SortEmulator( 81439 ) || align==Win.TreeNodeStack.SortEmulator( 81456 ) ||align==Win.TreeNodeStack.SortEmulator( 81473 ))
                                                                                    {
                                                                                            canvas.TranslateTransform(0,h- s2*vhh);  
                                                                                    }
                                                                                      canvas.ScaleTransform(s2,s2);

                                                                                }                                                            

                                                                            }

                                                                        }
                                                                        
                                                               }


                                                         }
                                                    if(stretch)
                                                    {
                                                     // Stretch scales each axis on its own. w=200, h=100
                                                     // with a 100 by 25 viewBox gives factors 2 and 4.
                                                     canvas.ScaleTransform( w / vww , h/ vhh);
                                                    }                            
                                                    // Applied after the scale, so the viewBox origin
                                                    // lands on the viewport's corner. For example, vx=10
                                                    // maps to 0 once the shift and scale are combined.
                                                    canvas.TranslateTransform(-vx, -vy);
                                            }                                           
                                   }
                        
                                   // Returns the element's w by h, not the viewBox size, and
                                   // DrawElement passes this to children as their container size.
                                   return new PDFSize(w,h);
                        }
                    ///  SVG image rendering: Process svg element end
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void EndSvg(PDFCanvas  canvas, XmlNode node  )
                        {
                              // Pops the state BeginSvg pushed, which drops this svg's clip and
                              // viewport transforms for the siblings that follow.
                              canvas.RestoreGraphicsState();
                        }
                
                    ///  SVG image rendering: Process rect begin
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void BeginRect(PDFCanvas canvas, XmlNode node )
                        {
                              // All shape-like elements share BeginShape and EndShape, so
                              // transform, clip and opacity behave the same for each of them.
                              BeginShape(   canvas,    node    );

                        }
                    ///  SVG image rendering: Process rect
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                    /// <param name="containerSize">A PDFSize object that contains size of svg canvas</param>
                        private void DrawRect(PDFCanvas  canvas, XmlNode node  , PDFSize containerSize)
                        {
                        
                        // Each coordinate may be a percentage: x and width resolve against the
                        // container width, and y and height against its height. With a 400 by 300
                        // container, x=25% gives 100 and height=50% gives 150.
                        bool xIsPercent=false;
               				 double x = ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81490)) ,  0 , out xIsPercent);
               				 if(xIsPercent)
              					  {
                                                 x = x* containerSize.Width/ 100;
                                         }
                  			 bool yIsPercent=false;
               				 double y = ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81493)) ,  0 , out yIsPercent);
               				 if( yIsPercent)
               					 {
                                                 y = y* containerSize.Height/ 100;
                                        }
             				   					
				            bool wIsPercent=false; 
               				 double w = ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(   73337 ) ) ,  0 , out wIsPercent);
               				 if(wIsPercent)
                					{
                                                 w= w*containerSize.Width/ 100;
                                         }				
                			   bool hIsPercent=false; 
               				 double h = ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(   73348 ) ) ,  0 , out hIsPercent);
               				 if(hIsPercent)
                					{
                                                 h = h* containerSize.Height/ 100;
                                        }				

                                // Corner radii get no percentage handling and default to 0, which
                                // means square corners.
                                double rx =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81496)) , 0 );
                                double ry =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81501)) ,  0 );                                   
                                PDFPen pen=null;
                                PDFBrush b=null;
                                // ActivatorResolver.InsertDisk builds the pen and brush from two
                                // paint attributes of the node and also receives the rectangle's
                                // bounds. Either output may come back null.
                                ActivatorResolver.InsertDisk( node , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81506 ))  ,this.nameCache.GetName( Win.TreeNodeStack.SortEmulator(81519)), new PDFDisplayRectangle(x ,  y , w , h),out pen ,out b);  
                                // A zero or negative width or height draws nothing, although the
                                // pen and brush have already been computed.
                                if(w>0 && h >0)
                                {
                                    // A missing radius copies the other, and each is clamped to
                                    // half its side. For w=40, h=20, rx=15 and no ry: ry becomes
                                    // 15, then ry is clamped to 10, and the doubled values 30 and
                                    // 20 are passed.
                                    if(rx> 0 || ry>0)
                                    {
                                        if(rx<=0)
                                            rx=ry;
                                        if(ry<=0)
                                            ry=rx;
                                        if(rx > w/2)
                                            rx= w/2;
                                        if(ry > h/2)
                                            ry= h/2;
                                        canvas.DrawRoundRectangle(pen, b, x , y , w , h , rx*2 , ry*2);
                                    }
                                    else
                                    {
                                        canvas.DrawRectangle(pen , b ,  x , y , w , h );  
                                    }
                                }             
                        }
                
                        ///  SVG image rendering: Process rect end
                          /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        private void EndRect(PDFCanvas canvas, XmlNode node  )
                        {
                               this.EndShape( canvas ,  node   );
                        }
                        ///  SVG image rendering: Process circle begin
                          /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        private void BeginCircle(PDFCanvas canvas, XmlNode node  )
                        {
                              BeginShape(   canvas,    node    );
                        }
                    ///  SVG image rendering: Process circle
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void DrawCircle(PDFCanvas  canvas, XmlNode node  )
                        {
                            // Circle coordinates have no percentage handling and default to 0.
                            double cx =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81528)) , 0 );
                            double cy =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81533)) ,  0 );
                            double r =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81538)) ,  0 );                                   
                            PDFPen pen=null;
                            PDFBrush b=null;
                            // The bounds passed to InsertDisk are the circle's enclosing square:
                            // it starts at cx-r, cy-r and has side 2r.
                            ActivatorResolver.InsertDisk( node , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81506 ))  ,this.nameCache.GetName( Win.TreeNodeStack.SortEmulator(81519)), new PDFDisplayRectangle(cx - r,cy - r ,2*r ,2*r ),out pen ,out b);  
                            // A radius of zero or less draws nothing.
                            if(r>0)
                            {canvas.DrawEllipse( pen , b , cx - r , cy - r , 2*r , 2*r );}
                        }
                        ///  SVG image rendering: Process circle end
                         /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                         private void EndCircle( PDFCanvas  canvas, XmlNode node  )
                        {
                              this.EndShape( canvas ,  node   );
                        }
                        
                        ///  SVG image rendering: Process ellipse begin
                         /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        private void BeginEllipse(PDFCanvas canvas, XmlNode node )
                        {
                              BeginShape(   canvas,    node    );

                        }
                    ///  SVG image rendering: Process ellipse
                         /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        private void DrawEllipse(PDFCanvas  canvas, XmlNode node)
                        {
                             // Ellipse attributes have no percentage handling and default to 0.
                             // The radius attributes are the same two names the rect uses for its
                             // corners.
                             double cx =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81528)) , 0 );
                            double cy =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81533)) ,  0 );
                            double rx =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81496)) ,  0 );
                                double ry =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81501)) ,  0 );                                   
                            PDFPen pen=null;
                            PDFBrush b=null;
                            ActivatorResolver.InsertDisk( node , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81506 ))  ,this.nameCache.GetName( Win.TreeNodeStack.SortEmulator(81519)), new PDFDisplayRectangle(cx - rx,cy - ry ,2*rx ,2*ry ),out pen ,out b);  
                            // Only rx is tested. An ellipse with a positive rx and zero ry is
                            // still passed to DrawEllipse with zero height.
                            if(rx>0)
                            {canvas.DrawEllipse( pen , b , cx - rx , cy - ry , 2*rx , 2*ry );}
                        }
                    ///  SVG image rendering: Process ellipse end
                         /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        private void EndEllipse(PDFCanvas canvas, XmlNode node  )
                        {
                               this.EndShape( canvas ,  node   );
                        }
                        /// SVG image rendering: Process line begin
                         /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
					    /// <param name="node">XML Element</param>
                        private void BeginLine(PDFCanvas canvas, XmlNode node)
                        {
                             BeginShape(   canvas,    node    );

                        }
                    ///  SVG image rendering: Process line
                         /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        private void DrawLine(PDFCanvas  canvas, XmlNode node)
                        {
                            // Line endpoints default to 0 and have no percentage handling.
                            double x1 =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81541)) , 0 );
                            double y1 =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81546)) ,  0 );
                            double x2 =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81551)) ,  0 );                                   
                            double y2 =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81556)) ,  0 );     
                            // The bounds are the endpoints' min/max box. A horizontal line from
                            // (0,5) to (10,5) gives width 10 and height 0.
                            double ex = Math.Min(x1,x2);
                            double dx= Math.Max(x1, x2);  
                            double by= Math.Min(y1,y2);
                            double dy= Math.Max(y1, y2);
                            PDFPen pen=null;
                            PDFBrush b=null;
                            ActivatorResolver.InsertDisk( node , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81506 ))  ,this.nameCache.GetName( Win.TreeNodeStack.SortEmulator(81519)), new PDFDisplayRectangle(ex, by,dx-ex,dy-by ),out pen ,out b);  
                            // Only the pen is used, so a fill brush produced for a line is never
                            // drawn.
                            canvas.DrawLine(pen ,  x1,y1,x2,y2);
                            
                        }
                        
                        ///  SVG image rendering: Process line end
                         /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        private void EndLine(PDFCanvas canvas, XmlNode node   )
                        {
                               EndShape( canvas ,  node   );
                        }
                        ///  SVG image rendering: Process polyline or polygon begin
                         /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        private void BeginPolyline(PDFCanvas canvas, XmlNode node    )
                         {
                              BeginShape(   canvas,    node    );

                        }
                        ///  SVG image rendering: Process polyline or polygon
                        /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        /// <param name="close">boolean variable indicating whether polygon or polyline</param>
                        private  void DrawPolyline( PDFCanvas  canvas ,XmlNode node , bool close)
                        {
                              // A missing points attribute leaves an empty string, which gives an
                              // empty path that is still handed to DrawPath.
                              PDFPath path = new PDFPath();
                                    string points="";
                                    if(node.Attributes.ContainsKey(this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(76019))))
                                    {
                                        points = node.Attributes[ this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(76019)) ];
                                    }
                                    // Points are split on whitespace and commas alike and read as
                                    // x,y pairs, so "1,2 3,4" and "1 2 3 4" give the same points.
                                    string[] pointArray= points.Split(new char[]{' ' ,',' ,'\t' ,'\r' ,'\n'},StringSplitOptions.RemoveEmptyEntries);
                                    bool newsubPath=true;
                                    // Reads pairs only while both members exist, so an odd
                                    // trailing number is dropped: "0,0 10,0 10" gives two points.
                                    for(int index=0; index+1< pointArray.Length ; index+=2)
                                    {
                                            double px=0;
                                            // A token that fails to parse becomes 0 instead of
                                            // stopping the shape.
                                            double.TryParse( pointArray[index] , NumberStyles.Float,CultureInfo.InvariantCulture,out px );
                                            double py=0;
                                            double.TryParse(pointArray[index+1],NumberStyles.Float, CultureInfo.InvariantCulture,out py);
                                             
                                            // The first pair starts the subpath and each later
                                            // pair adds a straight segment to it.
                                            if(newsubPath)//start
                                            {
                                                  path.StartSubpath(px,py);
                                                  newsubPath=false;
                                            }
                                            else
                                            {
                                                 path.AddLineTo(px,py);
                                            }
                                        
                                    }
                                    // Closing adds the segment from the last point back to the
                                    // first, which only the closed variant gets.
                                    if(close)
                                    {
                                         path.CloseSubpath();
                                    }
                           
                            PDFPen pen=null;
                            PDFBrush b=null;
                            // The bounds passed to InsertDisk come from the finished path's
                            // CleanProcess value.
                            ActivatorResolver.InsertDisk( node , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81506 ))  ,this.nameCache.GetName( Win.TreeNodeStack.SortEmulator(81519)), path.CleanProcess,out pen ,out b);  
                           
                            canvas.DrawPath(pen ,b,path);
                        }
                
                    ///  SVG image rendering: Process polyline or polygon end
                        /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        private void EndPolyline(PDFCanvas canvas, XmlNode node  )
                        {
                               this.EndShape( canvas ,  node   );
                        }
                    ///  SVG image rendering: Process path begin
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void BeginPath(PDFCanvas canvas, XmlNode node)
                          {
                              BeginShape(   canvas,    node    );

                        }                      
                    ///  SVG image rendering: Process path
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void DrawPath(PDFCanvas  canvas, XmlNode node)
                        {
                            // Both opacities are read as text; an empty result keeps the default
                            // of 1.0.
                            string strokeO = ActivatorResolver.SplitWindow( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81561)));
                                double so=1.0;
                                if(strokeO.Length>0)
                                {
                                 bool strokeIsPercent=false;
                                     // A percentage is divided by 100, so "50%" gives 0.5 and a
                                     // plain 0.5 stays 0.5.
                                     so = ActivatorResolver.DetachQueue( strokeO,so, out strokeIsPercent);
                                                if(strokeIsPercent)
                                                    so/=100;
                                }
                                string fillO =ActivatorResolver.SplitWindow( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81590)));
                                double fo=1.0;
                                if(fillO.Length>0)
                               {
                                         bool fillIsPercent=false;
                                     fo = ActivatorResolver.DetachQueue( fillO,fo, out fillIsPercent);
                                                if(fillIsPercent)
                                                    fo/=100;
                                }
                                PDFExtendedGraphicState gs=null;
                                // An extended state is built only when either opacity is below 1,
                                // and then both alphas are set. BeginShape reads the same two
                                // attributes, so this state nests inside the one it may have
                                // pushed.
                                if(fo<1 ||so<1) 
                                {
                                     gs = new PDFExtendedGraphicState();
                                    gs.StrokeAlpha=so;
                                    gs.FillAlpha=fo;
                                }  

                            string data="";
                             if(node.Attributes.ContainsKey(this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81615))))
                                    {
                                        data = node.Attributes[ this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81615)) ];
                                    }
                                    // A path with no data draws nothing. The state BeginShape may
                                    // have saved is still popped by EndShape.
                                    if(data.Length==0)
                                    {
                                              return;
                                    }
                           PDFPath path = new PDFPath();                         
                            // Parses the path data into segments. Malformed text produces whatever
                            // numbers the tokenizer collected, not an exception.
                            this.AddPathData(path, data);

                          

                            PDFPen pen=null;
                            PDFBrush b=null;
                            // The bounds passed to InsertDisk are taken from the parsed path, as
                            // in DrawPolyline.
                            ActivatorResolver.InsertDisk( node , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81506 ))  ,this.nameCache.GetName( Win.TreeNodeStack.SortEmulator(81519)), path.CleanProcess,out pen ,out b);  
                            // The opacity state is wrapped in its own save and restore, so it
                            // affects only this path and not its siblings or children.
                            if(gs!=null)
                             {
                                canvas.SaveGraphicsState();  
                                canvas.SetExtendedGraphicState(gs);                        
                             }
                            canvas.DrawPath( pen ,  b , path );
                             if(gs!=null)
                             {
                                canvas.RestoreGraphicsState();         
                             }
                
                        }
                         /// SVG image rendering: Convert String to Path
                        /// <param name="path">The instance of <see cref="PDFPath"/> used to draw SVG content</param>
                        /// <param name="data">String containing path data</param>
                        private void AddPathData(PDFPath path , string data)
                        {
                            // Starts with no command, so numbers before the first command letter
                            // are sent to AddPathSegment with '\0', which matches no case and adds
                            // nothing.
                            char cmd='\0';
                                // Initial buffer of 65536 values for the current command.
                                // EnsureCapacity doubles it when full, and count is the number of
                                // values gathered since the last command.
                                double[]numbers= new double[ 1024*64];
                             int count=0 ;
                             // Number state: hasDigits marks digits read for the current number.
                             // baseValue gathers digits as an integer, fractionalPart holds the
                             // sign (1 or -1), unitsPerEm is the power of ten for decimal digits,
                             // and baseV keeps the mantissa once an exponent begins.
                             bool hasDigits=false;
                             bool hasExponent=false;
                             double baseValue=0;
                             double baseV=0;
                             int fractionalPart=1;
                             double unitsPerEm=1;
                             bool hasDecimalPoint=false;
                                for (int i = 0; i < data.Length; i++)
                                {
                                    // Each character stores at most one value, so checking
                                    // capacity before every character is enough to make the write
                                    // at numbers[count] fit.
                                    numbers = EnsureCapacity(numbers, count);
                                    // A command letter ends the pending number and sends the
                                    // previous command with its values. The new command then
                                    // starts empty, so a command is emitted only when the next
                                    // letter, a Z or the end of the data arrives.
                                    if(data[i]=='M' || data[i]=='m' || data[i]=='L' || data[i]=='l' || data[i]=='H' || data[i]=='h' ||
                                    data[i]=='V' || data[i]=='v' || data[i]=='C' || data[i]=='c' || data[i]=='S' || data[i]=='s' ||
                                     data[i]=='Q' || data[i]=='q' || data[i]=='T' || data[i]=='t' || data[i]=='A' || data[i]=='a')
                                    {
                                        // draw data
                                   
                                        if(hasDigits)
                                        {
                                            
                                             // value = sign * digits / 10^k. For "-12.5": sign -1,
                                             // digits 125 and unitsPerEm 10 give -12.5.
                                             baseValue= fractionalPart * baseValue/unitsPerEm;
                                            
                                            // Once an exponent has begun, baseValue holds the
                                            // exponent and baseV the mantissa. For "1.5e3",
                                            // baseV=1.5 and the exponent is 3, giving 1500.
                                            if(hasExponent)
                                                baseValue= baseV* Math.Pow(10,baseValue);
                                            numbers[count]=baseValue;
                                            count++;
                                            baseValue=0;
                                            fractionalPart=1;
                                            unitsPerEm=1;
                                            hasDecimalPoint=false;
                                        }
                                         hasDigits=false;
                                         hasExponent=false;
                                        AddPathSegment(path  ,  cmd , numbers , count) ;                                             
                                        cmd=data[i];
                                        count=0;
                                        
                                        
                                    }
                                    // Z ends the pending number, emits the current command and
                                    // closes the subpath. Resetting cmd to '\0' means values
                                    // before the next command letter are ignored.
                                    if(data[i]=='Z' || data[i] =='z')
                                    {
                                         // draw last segment
                                          if(hasDigits)
                                        {
                                            
                                             baseValue= fractionalPart * baseValue/unitsPerEm;
                                            
                                            if(hasExponent)
                                                baseValue= baseV* Math.Pow(10,baseValue);
                                            numbers[count]=baseValue;
                                            count++;
                                            baseValue=0;
                                            fractionalPart=1;
                                            unitsPerEm=1;
                                            hasDecimalPoint=false;
                                        }
                                        hasDigits=false;
                                        hasExponent=false;
                                        AddPathSegment(path  ,  cmd , numbers , count) ;  
                                        
                                        count=0;
                                        cmd='\0';
                                         path.CloseSubpath();
                                    }
                                    // Whitespace and commas end the current number without
                                    // emitting a command, so values keep collecting for the same
                                    // command.
                                    if(data[i]==' ' || data[i]==',' || data[i]=='\t' ||data[i]=='\n'  ||data[i]=='\r')
                                    {
                                        //separation
                                        if(hasDigits)
                                        {
                                            
                                             baseValue= fractionalPart * baseValue/unitsPerEm;

                                            if(hasExponent)
                                                baseValue= baseV* Math.Pow(10,baseValue);
                                            numbers[count]=baseValue;
                                            count++;

                                            baseValue=0;
                                              fractionalPart=1;
                                            unitsPerEm=1;
                                            hasDecimalPoint=false;
                                        }
                                        hasDigits=false;
                                        hasExponent=false;
                                        
                                    }
                                    // Each digit is appended to the integer, and each digit after
                                    // a decimal point multiplies the divisor by 10. "3.14" gives
                                    // 314/100.
                                    if((data[i]>='0' && data[i] <= '9'))
                                    {
                                        hasDigits=true;
                                        
                                        baseValue= baseValue*10+ (data[i]-'0');                                    
                                        if(hasDecimalPoint)
                                            unitsPerEm*=10;                                
                                    }
                                    // A minus ends a number already in progress (when no exponent
                                    // is active) and makes the next one negative, so "10-5" gives
                                    // 10 and -5.
                                    if(data[i]=='-')
                                    {
                                        // Inside an exponent hasDigits is false right after 'e',
                                        // so "1e-3" keeps going: the exponent becomes -3 and the
                                        // value is 0.001.
                                        if(hasDigits && !hasExponent)
                                        {

                                                numbers[count]=fractionalPart * baseValue/unitsPerEm;
                                            count++;
                                            baseValue=0;
                                             fractionalPart=1;
                                            unitsPerEm=1;
                                            hasDecimalPoint=false;
                                        }
                                        hasDigits=false;
                                        fractionalPart=-1;
                                                                            
                                    }
                                      // Only lowercase 'e' starts an exponent. The mantissa moves
                                      // to baseV and the state resets so the exponent digits
                                      // collect in baseValue.
                                      if(data[i]=='e')
                                    {
                                        if(hasDigits )
                                        {
                                            
                                            
                                            baseV= fractionalPart *baseValue/unitsPerEm;
                                            baseValue=0;
                                             fractionalPart=1;
                                            unitsPerEm=1;
                                            hasDecimalPoint=false;
                                        }
                                        hasDigits=false;
                                        hasExponent=true;
                                                                            
                                    }
                                    // A second point in the same number ends it and starts a new
                                    // one, so ".5.5" gives 0.5 and 0.5. The first point only marks
                                    // that the digits after it are decimal.
                                    if(data[i]=='.')
                                    {
                                          if(hasDigits && !hasExponent && hasDecimalPoint)
                                        {
                                                numbers[count]=fractionalPart * baseValue/unitsPerEm;
                                            count++;
                                            baseValue=0;
                                            fractionalPart=1;
                                            unitsPerEm=1;
                                        }
                                        hasDecimalPoint=true;
                                        hasDigits=false;                                            
                                    }
                                    
                               }
                                // After the loop the last pending number is stored. Capacity is
                                // checked again because the check inside the loop ran before the
                                // last increment.
                                if(hasDigits)
                                        {
                                            numbers = EnsureCapacity(numbers, count);
                                            
                                             baseValue= fractionalPart * baseValue/unitsPerEm;
                                            
                                            if(hasExponent)
                                                baseValue= baseV* Math.Pow(10,baseValue);
                                            numbers[count]=baseValue;
                                            count++;
                                            baseValue=0;
                                            fractionalPart=1;
                                            unitsPerEm=1;
                                            hasDecimalPoint=false;
                                        }
                                // The final command is emitted only if it collected values, so a
                                // trailing command letter with no numbers adds nothing.
                                if(count>0)
                                {
                                 AddPathSegment(path  ,  cmd , numbers , count) ;  
                                }         
                
                        }
                        /// Returns an array that can hold a value at the given index, growing it when needed
                        private static double[] EnsureCapacity(double[] numbers, int count)
                        {
                            // Grows by doubling. count rises by at most one between calls, so one
                            // doubling is always enough. A length of 65536 with count 65536
                            // becomes 131072.
                            if(count < numbers.Length)
                            {
                                return numbers;
                            }
                            double[] larger = new double[numbers.Length * 2];
                            Array.Copy(numbers, larger, numbers.Length);
                            return larger;
                        }
                    /// SVG image rendering: Drawing SVG path
                     /// <param name="path">The instance of <see cref="PDFPath"/> used to draw SVG content</param>
                    /// <param name="command">Command character used to draw path segment</param>
                    /// <param name="numbers">Parameters used to draw path</param>
                    /// <param name="count">Number count</param>
                        private void AddPathSegment(PDFPath path, char command, double[] numbers, int count)
                        {
                              // The loop index is a double and is cast to int for every array
                              // access.
                              double x=0;
                                
                                 switch(command)
                                 {
                                     case 'M':		// moveto (absolute)
                                         // Steps by count, so this runs once whenever at least two
                                         // values exist and starts the subpath at the first pair.
                                         for (x = 0; x < count-1; x+=count) {
                                             path.StartSubpath(numbers[(int) x], numbers[(int) (x+1)]);
                                             
                                             
                                         }
                                          // The remaining pairs after a moveto become straight
                                          // segments. "M 0 0 10 0 10 10" starts at (0,0) and draws
                                          // to (10,0) and (10,10).
                                          for (x = 2; x < count-1; x+=2)
                                         {
                                            path.AddLineTo( numbers[(int) x] ,numbers[(int) (x+1)] );
                                         }
                                       break;
                                     case 'm':		// moveto (relative)
                                          for (x = 0; x < count-1; x+=count) {
                                             // The relative form sends the first pair to
                                             // TestPartition and each later pair to HideReference,
                                             // the same method the l, h and v cases use.
                                             path.TestPartition(numbers[(int) x], numbers[(int) (x+1)]);
                                             
                                             
                                         }
                                        for (x = 2; x < count-1; x+=2)
                                         {
                                             path.HideReference(numbers[(int) (x ) ], numbers[(int) (x+1)]);
                                         }
                                       break;
                                     case 'L':		// lineto (absolute)
                                        // Each complete pair adds one segment, and an odd trailing
                                        // value is ignored.
                                        for (x = 0; x < count-1; x+=2)
                                         {
                                             path.AddLineTo(numbers[(int) x], numbers[(int) (x+1)]);
                                         }
                                         break;
                                     case 'l':		// lineto (relative)
                                         for (x = 0; x < count-1; x+=2)
                                         {
                                             path.HideReference(numbers[(int) x] , numbers[(int) (x+1)] );
                                         }
                                         break;
                                     case 'H':		// horizontal lineto (absolute)
                                             for (x = 0; x < count; x++) {
                                             // Keeps the Y of path.UncheckAspect, the same point
                                             // the arc case uses as its starting point.
                                             path.AddLineTo(numbers[(int) x], path.UncheckAspect.Y);
                                         }
                                         break;
                                     case 'h':		// horizontal lineto (relative)
                                             for (x = 0; x < count; x++) {
                                             // The relative horizontal case passes each value with
                                             // a zero vertical part to HideReference.
                                             path.HideReference(numbers[(int) x], 0);
                                         }
                                         break;
                                     case 'V':		// vertical lineto (absolute)
                                         for (x = 0; x < count; x++)
                                         {
                                             // Keeps the X of path.UncheckAspect and takes each
                                             // value as the new Y.
                                             path.AddLineTo(path.UncheckAspect.X, numbers[(int) (x)]);
                                         }
                                         break;
                                     case 'v':		// vertical lineto (relative)
                                          for (x = 0; x < count; x++)
                                         {
                                             path.HideReference(0, numbers[(int) (x)]);
                                         }
                                         break;
                                     case 'C':		// curveto (absolute)
                                         // Six values per curve, and leftovers are dropped: eight
                                         // values give one curve.
                                         for (x = 0; x < count-5; x+=6)
                                         {
                                             path.AddBezierTo(numbers[(int) x], numbers[(int) (x+1)], numbers[(int) (x+2)], numbers[(int) (x+3)], numbers[(int) (x + 4)], numbers[(int) (x + 5)]);
                                         }
                                         break;
                                     case 'c':		// curveto (relative)
                                          for (x = 0; x < count-5; x+=6)
                                          {
                                                path.DetachQueue(numbers[(int) x], numbers[(int) (x+1)], numbers[(int) (x+2)], numbers[(int) (x+3)], numbers[(int) (x + 4)], numbers[(int) (x + 5)]);
                                          }
                                          break;
                                     case 'S':		// curveto (absolute)
                                          // Four values per call to DeleteToolbar; any values
                                          // beyond a multiple of four are ignored.
                                          for (x = 0; x < count-3; x+=4)
                                         {
                                             path.DeleteToolbar( numbers[(int) x] , numbers[(int) (x+1)] ,numbers[(int) (x+2)] ,numbers[(int) (x+3)]);
                                         }
                                         break;
                                     case 's':		// curveto (relative)
                                         for (x = 0; x < count-3; x+=4)
                                         {
                                             path.OrderNetwork( numbers[(int) x] , numbers[(int) (x+1)] ,numbers[(int) (x+2)] ,numbers[(int) (x+3)]);
                                         }
                                         break;
                                     case 'Q':		// quadratic bezier curveto (absolute)
                                                // Four values per call to SearchAssembly, grouped
                                                // the same way as the S case.
                                                for (x = 0; x < count-3; x+=4)
                                         {
                                             path.SearchAssembly(numbers[(int) x] , numbers[(int) (x+1)] ,numbers[(int) (x+2)] ,numbers[(int) (x+3)]);
                                         }
                                         break;
                                     case 'q':		// quadratic bezier curveto (relative)
                                                        for (x = 0; x < count-3; x+=4)
                                         {
                                             path.BuildForm(numbers[(int) x] , numbers[(int) (x+1)] ,numbers[(int) (x+2)] ,numbers[(int) (x+3)]);
                                         }
                                         
                                         break;
                                     case 'T':		// smooth quadratic bezier curveto (absolute)
                                        // Pairs per call to FormatActivity; an odd trailing value
                                        // is ignored.
                                        for (x = 0; x < count-1; x+=2)
                                         {
                                             path.FormatActivity(numbers[(int) x], numbers[(int) (x+1)]);
                                         }
                                         break;
                                     case 't':		// smooth quadratic bezier curveto (relative)
                                        for (x = 0; x < count-1; x+=2)
                                         {
                                             path.SplitWindow(numbers[(int) x], numbers[(int) (x+1)]);
                                         }
                                         break;
                                     case 'A':		// elliptical arc (absolute)
                                     case 'a':		// elliptical arc (relative)
                                         // http://www.w3.org/TR/SVG11/implnote.html#ArcSyntax
                                         double[] b=null;
                                         double[] result=null;
                                         PDFPoint cp=null; //center point
                                         // Seven values per arc, and integer division drops any
                                         // incomplete trailing arc.
                                         for(int arcCount=count / 7, i=0 ; i< arcCount ; i++)
                                         {
                                             double rx = numbers[7*i + 0];
                                             double ry = numbers[7*i + 1];
                                             double angle = numbers[7*i + 2];
                                             // Any nonzero flag value counts as true, so 1 and 2
                                             // mean the same.
                                             bool largeArcFlag = numbers[7 * i + 3] != 0;
                                             bool sweepFlag = numbers[7 * i + 4] != 0;
                                             double x1 = numbers[7 * i + 5];
                                             double y1 = numbers[7 * i + 6];

                                             if ((rx == 0) || (ry == 0)){
                                                 // If rx = 0 or ry = 0 then this arc is treated as a straight line
                                                 // segment (a "lineto") joining the endpoints.
                                                 path.AddLineTo(x1, y1);
                                             }
                                             else {
                                                 // The endpoint is taken as given for 'A'. For 'a' it
                                                 // is offset by the point from path.UncheckAspect to
                                                 // make it absolute.
                                                 cp = new PDFPoint( x1 , y1); 
                                                 if(command=='a')
                                                 {
                                                     cp.X = path.UncheckAspect.X+ cp.X;
                                                     cp.Y = path.UncheckAspect.Y+ cp.Y;                                                 
                                                 }
                                                 // ActivatorResolver.PrintAssistant returns b. The
                                                 // box passed to PageHelper.HideReference is centred
                                                 // on (b[2], b[3]) with half-sizes b[0] and b[1], and
                                                 // -b[4], -b[5] are passed as its last two arguments.
                                                 b = ActivatorResolver.PrintAssistant(path.UncheckAspect, cp, rx, ry, angle, largeArcFlag, sweepFlag);
                                                 x1 = b[2]-b[0];
                                                 y1 = b[3]-b[1];
                                                 double width = 2*b[0];
                                                 double height = 2*b[1];
                                                 double dx= -b[4];
                                                 double dy = -b[5];
                                                 result = PageHelper.HideReference(x1,y1,width,height,dx,dy);
                                                
                                                 // Translate by -b[2], -b[3], rotate by the arc
                                                 // angle, then translate back. Together these rotate
                                                 // the points about (b[2], b[3]).
                                                 PDFMatrix m = new PDFMatrix();
                                                 m.Translate(-b[2],-b[3]);
                                                  m.TransformPoints(result);

                                                   m = new PDFMatrix();
                                                 m.Rotate(angle);
                                                  m.TransformPoints(result);

                                                   m = new PDFMatrix();
                                                 m.Translate(b[2],b[3]);
                                                  m.TransformPoints(result);
                                                  // Reads the points in blocks of eight values: a line
                                                  // to the first point, then a cubic curve through the
                                                  // next three. A partial block would index past the
                                                  // end.
                                                  for(int j=0; j < result.Length ; j+=8)
                                                  {
                                                      path.AddLineTo(result[j],result[j+1]);
                                                      path.AddBezierTo(result[j+2], result[j+3], result[j+4], result[j+5], result[j+6], result[j+7]);
                                                  }
                                             }
                                             
                                         }
                                         break;
                                 }
                               
                        }
                    ///  SVG image rendering: Process path end
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void EndPath(PDFCanvas canvas, XmlNode node  )
                        {
                              // Pops the state BeginShape recorded for this path, if there is one.
                              EndShape( canvas  ,  node     );
                        }
                    ///  SVG image rendering: Process image begin
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void BeginImage  (PDFCanvas  canvas, XmlNode node  )
                        {
                              BeginShape(   canvas,    node    );
                        }

                    ///  SVG image rendering: Process image
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void DrawImage(PDFCanvas  canvas, XmlNode node  )
                        {
                            
                               // Image width and height default to 1, not 0, so a missing size
                               // still gives a one-unit box.
                               double w= ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(   73337 ) )  , 1);
						      double h= ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(   73348 ) )  , 1);
                                 double imageWidth=w;
                                 double imageHeight=h;
                                 // The save covers the position shift, the clip and any alignment
                                 // shifts, so all of them end at the restore below.
                                 canvas.SaveGraphicsState();
                                 canvas.TranslateTransform(ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81490)), 0), ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81493)), 0));
                                  PDFPath p = new PDFPath();
                                    // Clips to the w by h box, so a cover-mode image that
                                    // overflows is cut at the box edges.
                                    p.AddRectangle(0,0,w,h);
                                    canvas.SetClip(p);
                                 // The image is loaded from the same reference attribute used for
                                 // references elsewhere, resolved with baseDirectory. A null
                                 // result draws nothing, but the state is still restored.
                                 PDFImage image= ActivatorResolver.SaveConfig( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81129)),this.baseDirectory);
                                if(image!=null              )
                                { 
                                        double ow = image.Width;
                                        double oh = image.Height;
                                        string aspectRatio=null;
                                        node.Attributes.TryGetValue(this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81269)), out aspectRatio )  ;
                                        if(aspectRatio!=null)
                                        { 
                                        // The aspect-ratio attribute is parsed exactly as in
                                        // DrawSvg: split on spaces, with the same token rules and
                                        // defaults.
                                        string[] arr = aspectRatio.Split(new char[] {' '});
                                                string align=Win.TreeNodeStack.SortEmulator( 81308 );
                                                string meetOrSlice=Win.TreeNodeStack.SortEmulator( 81317 );

                                        if(arr.Length>=3)
                                                {
                                                align = arr[1].Trim();
                                                meetOrSlice= arr[2].Trim();   
                                                }
                                                else if(arr.Length == 2)
                                                {
                                                        if(arr[0].Trim()==Win.TreeNodeStack.SortEmulator( 81326 ))
                                                        {
                                                        align = arr[1].Trim();
                                                        }
                                                        else
                                                        {
                                                        align = arr[0].Trim();
                                                        meetOrSlice= arr[1].Trim();   
                                                        }

                                                }
                                                else if(arr.Length ==1)
                                                {
                                                        align = arr[0].Trim();
                                                }
                                                if(align!=Win.TreeNodeStack.SortEmulator( 81308 ))
                                                {
                                                        if(align!="")
                                                        {

                                                                // on is the image's width-to-height ratio and nn the
                                                                // box's. Comparing them decides which side is
                                                                // fitted.
                                                                double on=ow/oh;
                                                                double nn=w/h;

                                                                if(meetOrSlice==Win.TreeNodeStack.SortEmulator( 81317 )){
                                                                        // Fit mode with a relatively wider box. A 200 by 100
                                                                        // box and a 50 by 50 image give a 100 by 100 image,
                                                                        // and centring shifts x by 50.
                                                                        if(nn>on) //new width fix
                                                                        {
                                                                        imageHeight=h;
                                                                        imageWidth=imageHeight *on;

                                                                        if( align==Win.TreeNodeStack.SortEmulator( 81354 ) || align==Win.TreeNodeStack.SortEmulator( 81405 ) ||  align==Win.TreeNodeStack.SortEmulator( 81456 ) )
                                                                        {
                                                                        canvas.TranslateTransform((w-imageWidth)/2,0);
                                                                        }
                                                                        else if( align==Win.TreeNodeStack.SortEmulator( 81371 ) || align==Win.TreeNodeStack.SortEmulator( 81422 ) ||align==Win.TreeNodeStack.SortEmulator( 81473 ) )
                                                                        {
                                                                                canvas.TranslateTransform((w-imageWidth),0);
                                                                        }
                                                                        }
                                                                        else{
                                                                        // Fit mode with a relatively taller box: the width
                                                                        // is fitted and the height follows the image ratio.
                                                                        // Any vertical shift comes from the middle or end
                                                                        // alignment groups.
                                                                        imageWidth=w;
                                                                        imageHeight=imageWidth/on;
                                                                        if( align==Win.TreeNodeStack.SortEmulator( 81388 ) || align==Win.TreeNodeStack.SortEmulator( 81405 ) ||  align==Win.TreeNodeStack.SortEmulator( 81422 ) )
                                                                        {
                                                                        canvas.TranslateTransform(0,(h-imageHeight)/2);
                                                                        }
                                                                        else if( align==Win.TreeNodeStack.SortEmulator( 81439 ) ||align==Win.TreeNodeStack.SortEmulator( 81456 ) ||   align==Win.TreeNodeStack.SortEmulator( 81473 ) )
                                                                        {
                                                                                canvas.TranslateTransform(0,(h-imageHeight));
                                                                        }

                                                                        }
                                                                }
                                                                else
                                                                {
                                                                        // Cover mode reverses the test. The same 200 by 100
                                                                        // box and square image take this path only when nn
                                                                        // is less than on; otherwise the width is fitted
                                                                        // below.
                                                                        if(nn<on) //new width fix
                                                                {
                                                                imageHeight=h;
                                                                imageWidth=imageHeight *on;

                                                                if( align==Win.TreeNodeStack.SortEmulator( 81354 ) || align==Win.TreeNodeStack.SortEmulator( 81405 ) ||  align==Win.TreeNodeStack.SortEmulator( 81456 ) )
                                                                {
                                                                canvas.TranslateTransform((w-imageWidth)/2,0);
                                                                }
                                                                else if( align==Win.TreeNodeStack.SortEmulator( 81371 ) || align==Win.TreeNodeStack.SortEmulator( 81422 ) ||align==Win.TreeNodeStack.SortEmulator( 81473 ) )
                                                                {
                                                                        canvas.TranslateTransform((w-imageWidth),0);
                                                                }

                                                                }
                                                                else{
                                                                // Here the width fills the box. A 200 by 100 box
                                                                // with a square image gives 200 by 200, and centring
                                                                // shifts y by (100-200)/2=-50.
                                                                imageWidth=w;
                                                                imageHeight=imageWidth/on;
                                                                if( align==Win.TreeNodeStack.SortEmulator( 81388 ) || align==Win.TreeNodeStack.SortEmulator( 81405 ) ||  align==Win.TreeNodeStack.SortEmulator( 81422 ) )
                                                                {
                                                                canvas.TranslateTransform(0,(h-imageHeight)/2);
                                                                }
                                                                else if( align==Win.TreeNodeStack.SortEmulator( 81439 ) ||align==Win.TreeNodeStack.SortEmulator( 81456 ) ||   align==Win.TreeNodeStack.SortEmulator( 81473 ) )
                                                                {
                                                                        canvas.TranslateTransform(0,(h-imageHeight));
                                                                }

                                                                }
                                                                }

                                                        }

                                                }


                       
                                       }
                                   // Without the attribute, or with the stretch alignment,
                                   // imageWidth and imageHeight are still w and h, so the image is
                                   // stretched to fill the box.
                                   canvas.DrawImage(image ,  0 ,0 ,imageWidth, imageHeight);
                                }
                                 // Undoes the x,y shift, the clip and any alignment shifts, even
                                 // when no image was loaded.
                                 canvas.RestoreGraphicsState();     
                        }
                        ///  SVG image rendering: Process image end
                         /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                        /// <param name="node">XML Element</param>
                        private void EndImage(PDFCanvas canvas, XmlNode node )
                        {
                              EndShape( canvas  ,  node     );
                        }
                    ///  SVG image rendering: Process text begin
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void BeginText(PDFCanvas canvas, XmlNode node   )
                        {
                              // Text uses BeginShape too, so its transform, clip and opacity wrap
                              // every span drawn for it.
                              BeginShape(   canvas,    node    );

                        }
                    ///  SVG image rendering: Process text
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                      /// <param name="containerSize">A PDFSize object that contains size of svg canvas</param>
                        private void DrawText(PDFCanvas canvas, XmlNode node , PDFSize containerSize)
                        {
                            // Position handling matches DrawRect: percentages resolve against the
                            // container's width and height.
                            bool xIsPercent=false;
               				 double x = ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81490)) ,  0 , out xIsPercent);
               				 if(xIsPercent)
              					  {
                                                 x = x* containerSize.Width/ 100;
                                         }
                  			 bool yIsPercent=false;
               				 double y = ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81493)) ,  0 , out yIsPercent);
               				 if( yIsPercent)
               					 {
                                                 y = y* containerSize.Height/ 100;
                                        }
                            // The text element's own content is not drawn here; each child is
                            // drawn as a span, starting at the running position.
                            PDFSize spanSize= new PDFSize(0,0   );
                            for(int i=0; i< node.ChildNodes.Count ; i++)
                            {
                                // Each span returns its advance. x grows by dx plus the drawn
                                // width, and y grows by dy only, so a span with dx 0 and width 30
                                // moves the next span 30 to the right.
                                spanSize = DrawTextSpan(canvas, node.ChildNodes[i], x , y);
                                x+= spanSize.Width;
                                y+=spanSize.Height;
                            }
                            

                        }
                    ///  SVG image rendering: Process text end
                      /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                        private void EndText(PDFCanvas canvas, XmlNode node)
                        {
                          this.EndShape( canvas ,  node   );
                        }

					/// <summary>
                    /// SVG image rendering: Process text element
                    /// </summary>
                    /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                    /// <param name="node">XML Element</param>
                    /// <param name="x">Horizontal position of the text</param>
                    /// <param name="y">Vertical position of the text</param>
                    /// <returns>Returns PDFSize instance containing the offset of the text being processed</returns>
                        private PDFSize DrawTextSpan(PDFCanvas canvas ,  XmlNode node , double x , double y)
                        {
                                 // The span's own transform is applied inside a saved state, so it
                                 // does not carry over to the following spans.
                                 PDFMatrix transformMatrix= ActivatorResolver.FormatActivity(node , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81231 ))  );
                                if(transformMatrix!=null)
                                 {
                                     canvas.SaveGraphicsState();  
                                      canvas.MultiplyTransform(transformMatrix.M11,transformMatrix.M12,transformMatrix.M21,transformMatrix.M22,transformMatrix.TX,transformMatrix.TY);
                                 }
                              PDFSize result= new PDFSize(0,0   );
                              
                              // The span's x and y attributes replace the running position passed
                              // in. Without them the span continues where the previous one ended.
                              x= ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81490))  , x);
                              y= ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81493))  , y);
                             
                            // dx and dy shift the span and are also part of the advance returned
                            // to DrawText.
                            double dx= ActivatorResolver.DeleteToolbar( node , this.nameCache.GetName(Win.TreeNodeStack.SortEmulator( 81618 ))    , 0);
                            double dy= ActivatorResolver.DeleteToolbar( node , this.nameCache.GetName(Win.TreeNodeStack.SortEmulator( 81623 ))    , 0);

                            x +=dx; y+=dy;
                            // A font size of zero or less, which includes a missing one, skips all
                            // drawing for the span and returns a zero advance.
                            string fontSize = ActivatorResolver.SplitWindow(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81628)) );
                            double fontSizes=0;
                            if(fontSize .Length>0)
                            {
                                 fontSizes= ActivatorResolver.DetachQueue(fontSize  , fontSizes);
                            }
                                   
                            if(fontSizes >0) //skip
                            {
                                   
                                 PDFStringHorizontalAlign align= PDFStringHorizontalAlign.Left;
                                // Horizontal alignment defaults to Left, and an unmatched value
                                // also stays Left.
                                string alignS = ActivatorResolver.SplitWindow(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator( 81647 )));
                               if(alignS==Win.TreeNodeStack.SortEmulator( 81670 ))
                               {
                                    align = PDFStringHorizontalAlign.Left;
                               } 
                               else if(alignS==Win.TreeNodeStack.SortEmulator( 81681 ))
                               {
                                    align = PDFStringHorizontalAlign.Center;
                               }
                               else if(alignS==Win.TreeNodeStack.SortEmulator( 81694 ))
                               {
                                    align = PDFStringHorizontalAlign.Right;
                               }

                               // Vertical alignment defaults to Bottom. The first attribute is
                               // read, and the second is consulted only when the first is empty.
                               PDFStringVerticalAlign valign= PDFStringVerticalAlign.Bottom;
                               string valignS = ActivatorResolver.SplitWindow(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator( 81701 )));
                               if(valignS=="")
                               {
                                    valignS = ActivatorResolver.SplitWindow(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator( 81736 )));
                               }
                               if(valignS==Win.TreeNodeStack.SortEmulator( 81773 ))
                               {
                                    valign = PDFStringVerticalAlign.Bottom;
                               }
                               else if(valignS==Win.TreeNodeStack.SortEmulator( 81681 ) || valignS==Win.TreeNodeStack.SortEmulator( 81790 ))
                               {
                                    valign = PDFStringVerticalAlign.Middle;
                               }
                               else if(valignS==Win.TreeNodeStack.SortEmulator( 81805 ))
                               {
                                    valign = PDFStringVerticalAlign.Top;
                               }

                               // Uses the regular font unless the style and weight checks below
                               // pick another.
                               PDFFont font=regularFont;// default

                               string fontStyle= ActivatorResolver.SplitWindow(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81820)));

                                


                               // Italic comes from two style values and bold from six weight
                               // values. Both together select the bold-italic font.
                               bool italic = fontStyle== Win.TreeNodeStack.SortEmulator( 81841 ) || fontStyle==Win.TreeNodeStack.SortEmulator( 81854 );

                               string fontWeight= ActivatorResolver.SplitWindow(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81869)));
                               bool bold = fontWeight==Win.TreeNodeStack.SortEmulator( 81892 ) || 
                                                       fontWeight==Win.TreeNodeStack.SortEmulator( 81901 ) || 
                                               fontWeight==Win.TreeNodeStack.SortEmulator( 81914 )  ||
                                                       fontWeight==Win.TreeNodeStack.SortEmulator( 81921 )   || 
                                               fontWeight==Win.TreeNodeStack.SortEmulator( 81928 )   ||
                                                       fontWeight==Win.TreeNodeStack.SortEmulator( 81935 );
                               if(bold&&italic)
                               {
                                    font=this.boldItalicFont;
                               }
                               else if(bold )
                               {
                                    font=this.boldFont;
                               }
                               else if(italic)
                               {
                                    font=this.italicFont;
                               }
                               // The chosen font object is shared with later spans, so its size is
                               // changed here and restored at the end of the span.
                               double oldSize= font.Size;
                               font.Size = fontSizes;

                               string textDecoration= ActivatorResolver.SplitWindow(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81942)));
                               
                                // Only one decoration applies per span; the two values are tested
                                // as alternatives.
                                if(textDecoration==Win.TreeNodeStack.SortEmulator( 81973 ))
                                {
                                   
                                    font.Underline =true;
                                }
                               else if(textDecoration==Win.TreeNodeStack.SortEmulator( 81992 ))
                               {
                                 
                                     font.Strikethrough =true;
                                }
                                PDFPen pen=null;
                                PDFBrush b=null;
                                // The bounds passed to InsertDisk start at the text position, with
                                // the measured content width at the new size and a height equal to
                                // the font size.
                                ActivatorResolver.InsertDisk( node , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81506 ))  ,this.nameCache.GetName( Win.TreeNodeStack.SortEmulator(81519)), new PDFDisplayRectangle(x,y,font.ShowTextFile(node.Content),fontSizes),out pen ,out b);  
                                PDFStringLayoutOptions options= new PDFStringLayoutOptions();
                               options.X = x;
                               options.Y = y;
                               options.HorizontalAlign = align;
                               options.VerticalAlign = valign;
                               PDFStringAppearanceOptions options2 = new PDFStringAppearanceOptions();
                               options2.Font= font;
                               options2.Brush= b;
                               options2.Pen=pen;
                               // The same fixed suffix is added both when drawing and when
                               // measuring, so the returned advance matches the drawn string.
                               canvas.DrawString(node.Content+Win.TreeNodeStack.SortEmulator( 17285 )   , options2, options);
                                double w=font.ShowTextFile(node.Content+Win.TreeNodeStack.SortEmulator( 17285 ));
                               result.Width= dx+w;
                               result.Height= dy;
                                // Restoring the size and clearing both decorations keeps one
                                // span's settings from reaching the next span, but any decoration
                                // the caller set on the font is also cleared.
                                font.Size=oldSize;
                                font.Underline =false;
                                font.Strikethrough =false;
                            } 
                              if(node.Attributes.ContainsKey(this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81231))))
                               {
                                     canvas.RestoreGraphicsState();     
                               }
                          return result;
                        }

					   /// SVG image begin rendering processor for a shape
                            ///  <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                            /// <param name="node">XML Element</param>
                        private void BeginShape(PDFCanvas canvas ,  XmlNode node )
                        {
 			            // BeginShape reads the transform, the clip reference and both opacities.
 			            // ToggleFunction returns 1.0 when an opacity has no effect.
 			            PDFMatrix transformMatrix= ActivatorResolver.FormatActivity(node , this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 81231 ))  );
                        XmlNode clipPathNode = ActivatorResolver.FindProject(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81250)));
                        double so = ActivatorResolver.ToggleFunction(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81561)));
                        double fo = ActivatorResolver.ToggleFunction(node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81590)));                              
 				        // A state is saved only when something will change it, and the node is
 				        // recorded so that EndShape restores exactly then.
 				        if(transformMatrix!=null || clipPathNode!=null || so!=1.0 || fo !=1.0)
                        {
                                            canvas.SaveGraphicsState();
                                this.savedStates[node]=true;
                        }
                        
                              
                        if(so!=1.0 || fo!=1.0)
                         {
                              PDFExtendedGraphicState  gs = new PDFExtendedGraphicState();
                                // Only the opacities that differ from 1.0 are set on the extended
                                // state.
                                if(so!=1.0)
                                gs.StrokeAlpha=so;
                                if(fo!=1.0)
                                gs.FillAlpha=fo;
                            canvas.SetExtendedGraphicState(gs);
                         }
                         
                         
                        // The order is opacity, then transform, then clip, so the clip path is
                        // read in the shape's transformed coordinates.
                        if(transformMatrix!=null)
                         {
                              canvas.MultiplyTransform(transformMatrix.M11,transformMatrix.M12,transformMatrix.M21,transformMatrix.M22,transformMatrix.TX,transformMatrix.TY);
                          }

                            if( clipPathNode!= null)
                            {
                                // A clip is always applied inside the state saved above, because a
                                // clip reference alone is enough to trigger that save.
                                this.ApplyClipPath( canvas  ,node,  clipPathNode);             
                            }
                        }

					   /// SVG image end rendering processor
                            ///  <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                            /// <param name="node">XML Element</param>
                          private void EndShape(PDFCanvas  canvas, XmlNode node )
                          {
                                // Restores only for nodes that BeginShape recorded, and removing
                                // the entry keeps the dictionary from growing during the walk.
                                if(this.savedStates.ContainsKey( node ))
                                {
                                   canvas.RestoreGraphicsState();
                                   this.savedStates.Remove(node); 
                                }
                          }
                            

                        /// SVG image rendering: Apply clip path
                        /// <param name="canvas">The instance of <see cref="PDFCanvas"/> used to draw SVG content</param>
                         /// <param name="element">XML Element</param>
                          /// <param name="clipPathNode">XML Element that holds the clip path</param>
                        private void ApplyClipPath( PDFCanvas  canvas, XmlNode element  ,  XmlNode clipPathNode     )
                        {
                              // All usable children are merged into one clip path. Children are
                              // matched by their full name, and only the path and rect names are
                              // used.
                              XmlNode node = null;
                            PDFPath clipPath= new PDFPath();
                            
                                    for(int i=0;i<clipPathNode.ChildNodes.Count; i++)
                                    {
                                       node =  clipPathNode.ChildNodes[i];
                                        if(node.Name.Value==Win.TreeNodeStack.SortEmulator( 72740 ))
                                        {
                                            string data=null;
                                            node.Attributes.TryGetValue(this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81615)), out data);
                                             if(data!=null)
                                             { 
                                              // Path children reuse AddPathData, so their data is
                                              // parsed exactly as for drawn paths.
                                              AddPathData(clipPath, data);
                                             }
                                        }
                                        else if(node.Name.Value==Win.TreeNodeStack.SortEmulator( 81153 ))
                                        {
                                                 double x =ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81490)), 0);
                                                double y = ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81493)), 0);
                                                double w= ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(   73337 ) ) , 0);
                                                double h= ActivatorResolver.DeleteToolbar( node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(   73348 ) ) , 0);
                                                double rx =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81496)) , 0 );
                                                 double ry =  ActivatorResolver.DeleteToolbar(  node, this.nameCache.GetName(Win.TreeNodeStack.SortEmulator(81501)) ,  0 );
                                                  // Rect children follow DrawRect's radius rules but
                                                  // get no percentages, transforms or styles.
                                                  if(w>0 && h >0)
                                                    {
                                                        if(rx> 0 || ry>0)
                                                        {
                                                            if(rx<=0)
                                                                rx=ry;
                                                            if(ry<=0)
                                                                ry=rx;
                                                            if(rx > w/2)
                                                                rx= w/2;
                                                            if(ry > h/2)
                                                                ry= h/2;
                                                           clipPath.AddRoundRectangle(x,y,w,h,rx*2,ry*2); 
                                                        }
                                                        else
                                                        {
                                                           clipPath.AddRectangle(  x , y , w , h );  
                                                        }
                                                    }
                                        }
                                    }       
                                    // The clip rule comes from the clip node's attribute first,
                                    // with the element's value as the fallback.
                                    string windingRule=null;
                                    clipPathNode.Attributes.TryGetValue( this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 82017 )), out windingRule);
                                    if(windingRule==null)
                                    windingRule = ActivatorResolver.SplitWindow( element, this.nameCache.GetName( Win.TreeNodeStack.SortEmulator( 82017 ) ) );
                                    
                                    // Only the one matching value selects even-odd. Anything else,
                                    // including a missing rule, uses nonzero winding.
                                    canvas.SetClip(clipPath , windingRule==Win.TreeNodeStack.SortEmulator( 82036 )? PDFFillMode.EvenOdd : PDFFillMode.Winding);
                        }
                
                    }
}
