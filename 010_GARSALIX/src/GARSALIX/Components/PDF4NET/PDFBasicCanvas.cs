using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Drawing;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.Barcodes;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Graphics.Shapes.Transparency;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// This class represents the basic drawing canvas.
	/// The most of the drawing methods are declared in this class. 
	/// The PDFPage and PDFFormXObject classes derive this class 
	/// to draw on the appropriate canvas.
	/// </summary>
	public class PDFBasicCanvas : PDFObject
	{
		#region Declarations
		protected bool isFieldWidget;

		protected string rawMatrix;

		protected byte[] rawContent;

		private PdfResourcesData resourcesData;

		private FormXObjectData formXObjectData;
		
		protected int transformCount = 0;
		/// <summary>
		/// An index of -1 means no object has been assigned yet.
		/// </summary>
		protected int evaluationObjectIndex = -1;
		protected int pageNumberObjectIndex = -1;
		protected string strokeColorspace = "";
		protected string fillColorspace = "";
		protected float transparencyLevel = 1;
		protected bool isClipMode = false;
		protected bool isStrokeOverprint = false;
		protected bool isFillOverprint = false;
		protected ArrayList images;
		protected Hashtable usedFonts;
		protected ArrayList patterns;
		protected ArrayList graphicStates;
		protected ArrayList colorSpaces;
		protected ArrayList graphics;
		protected PDFPen strokePen;
		protected PDFBrush fillBrush;
		protected PDFPage ownerPage;
		protected int xAxisDirection = 1;
		protected int yAxisDirection = -1;
		protected float absoluteXOrigin = 0;
		protected float absoluteYOrigin = 0;
		protected PDFLogicalUnitBase lub;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor for PDFBasicCanvas class.
		/// </summary>
		internal PDFBasicCanvas()
		{
			//to draw on page
			graphics = new ArrayList(32);
			// Every constructor starts with an empty graphics list and empty resource lists. The
			// default axis directions run x to the right and y downward.
			strokePen = new PDFPen(new PDFColor(255, 255, 255), 99);
			fillBrush = new PDFBrush(new PDFColor(255, 255, 255));
			usedFonts = new Hashtable();
			isClipMode = false;
			lub = new PDFPointLogicalUnit();
            this.absoluteXOrigin = 0;
            this.absoluteYOrigin = 0;
            this.xAxisDirection = 1;
            this.yAxisDirection = -1;
            patterns = new ArrayList();
            graphicStates = new ArrayList();
            colorSpaces = new ArrayList();
            images = new ArrayList();
            this.rawContent = null;
            this.rawMatrix = "";
            this.isFieldWidget = false;
            this.isStrokeOverprint = false;
            this.isFillOverprint = false;
		}

		/// <summary>
		/// Constructor for the PDFBasicCanvas class. Only PDFFormXObject must call this construcer.
		/// </summary>
		/// <param name="formXObjectData">form xobject data collected from the source PdfFormXObject.</param>
		internal PDFBasicCanvas(FormXObjectData formXObjectData): this()
		{
			// This constructor is meant for form xobjects. Page canvases leave formXObjectData
			// null, which CanvasWidth and CanvasHeight check for.
			this.formXObjectData = formXObjectData;
		}
		#endregion

		
		#region Properties
		
		/// <summary>
		/// Gets or sets the flag, which indicates that the PDF Basic Canvas is used by a widget
		/// annotation of an acro-form field.
		/// </summary>
		internal bool IsFieldWidget
		{
			get
			{
                return this.isFieldWidget;
			}
			set
			{
                this.isFieldWidget = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the raw matrix definition which represents the drawing operators to set original matrix of the page in raw format.
		///  Example: 1 0 0 -1 50 100 cm
		/// </summary>
		internal string RawMatrix
		{
			get
			{
                return this.rawMatrix;
			}
			set
			{
                this.rawMatrix = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the raw content which represents the drawing operators that will be insert in raw format.
		/// </summary>
		internal byte[] RawContent
		{
			get
			{
                return this.rawContent;
			}
			set
			{
                this.rawContent = value;
			}
		}

		internal PdfResourcesData ResourcesData
		{
			get
			{
				return this.resourcesData;
			}
			set
			{
                this.resourcesData = value;
			}
		}
       
       
		
		/// <summary>
		/// Current evaluation count.
		/// </summary>
		internal int EvaluationObjectIndex
		{
			get
			{
                return this.evaluationObjectIndex;
			}
			set
			{
                this.evaluationObjectIndex = value;
			}
		}

		/// <summary>
		/// Current page number object.
		/// </summary>
		internal int PageNumberObjectIndex
		{
			get
			{
                return this.pageNumberObjectIndex;
			}
			set
			{
                this.pageNumberObjectIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets the StrokeColorspace.
		/// </summary>
		internal string StrokeColorspace
		{
			get
			{
                return this.strokeColorspace;
			}
			set
			{
                this.strokeColorspace = value;
			}
		}

		/// <summary>
		/// Gets or sets the FillColorspace.
		/// </summary>
		internal string FillColorspace
		{
			get
			{
                return this.fillColorspace;
			}
			set
			{
                this.fillColorspace = value;
			}
		}

		/// <summary>
		/// Gets or sets the TransparencyLevel.
		/// </summary>
		internal float TransparencyLevel
		{
			get
			{
                return this.transparencyLevel;
			}
			set
			{
                this.transparencyLevel = value;
			}
		}
      
		/// <summary>
		/// Gets the PdfFormXObjectData.
		/// </summary>
        internal FormXObjectData PdfFormXObjectData
		{
			get
			{
				return formXObjectData;
			}
		}

		/// <summary>
		/// Gets a flag indicating whether the clipping region set.
		/// </summary>
		internal bool IsClipMode
		{
			get
			{
				return isClipMode;
			}
		}

		/// <summary>
		/// Gets the flag indicated that no a graphics object drawn yet in the canvas.
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
					// True until the first graphic is added. State entries such as transforms
					// count as graphics too.
					return graphics.Count == 0;
			}
		}

		/// <summary>
		/// Gets all images used in the page or the embedded form xobject.
		/// </summary>
		internal ArrayList Images
		{
			get
			{
				return images;
			}
		}
		
		/// <summary>
		/// Gets the fonsts used in the page or the embedded form xobject.
		/// </summary>
		internal Hashtable UsedFonts
		{
			get
			{
				return usedFonts;
			}
		}

		/// <summary>
		/// Gets the patterns used in the page or the embedded form xobject.
		/// </summary>
		internal ArrayList Patterns
		{
			get
			{
				return patterns;
			}
		}

		/// <summary>
		/// Gets the graphic states used in the page or the embedded form xobject.
		/// </summary>
		internal ArrayList ExtGStates
		{
			get
			{
				return graphicStates;
			}
		}

		/// <summary>
		/// Gets the color spaces used in the page or the embedded form xobject.
		/// </summary>
		internal ArrayList ColorSpaces
		{
			get
			{
				return colorSpaces;
			}
		}

		/// <summary>
		/// Gets the number of images used in the page or the embedded form xobject.
		/// </summary>
		internal int ImageCount
		{
			// Counts only graphics of exactly type PDFImage; subclasses are not counted.
			get
			{
				int cnt = 0;
				for (int i = 0; i < graphics.Count; i++)
				{
					PDFGraphic tempGraphic = (PDFGraphic)graphics[i];
					if (tempGraphic.GetType() == typeof(PDFImage))
					{
						cnt++;
					}
				}
				return cnt;
			}
		}

        /// <summary>
		/// Gets the number of form xobjects used in the page or the embedded form xobject.
		/// </summary>
		internal int FormXObjectCount
		{
			get
			{
				int cnt = 0;
				for (int i = 0; i < graphics.Count; i++)
				{
					PDFGraphic tempGraphic = (PDFGraphic)graphics[i];
                    // Uses "is", so subclasses of PDFFormXObject are counted too.
                    if (tempGraphic is PDFFormXObject)
					{
						cnt++;
					}
				}
				return cnt;
			}
		}

		/// <summary>
		/// Gets all drawing elements in the page or the embedded form xobject.
		/// </summary>
		internal ArrayList Graphics
		{
			get
			{
				return graphics;
			}
		}
		
		/// <summary>
		/// Gets or sets the default pen to draw the graphics.
		/// </summary>
		internal PDFPen Pen
		{
			get
			{
				return strokePen;
			}
			set
			{
				strokePen = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the default brush to draw the graphics.
		/// </summary>
		internal PDFBrush Brush
		{
			get
			{
				return fillBrush;
			}
			set
			{
				fillBrush = value;
			}
		}
		
		/// <summary>
		/// Page object that contains the canvas.
		/// </summary>
		internal PDFPage Page
		{
			get
			{
				return ownerPage;
			}
			set
			{
				ownerPage = value;
			}
		}

		/// <summary>
		/// Gets the width of the canvas.
		/// </summary>
		internal float CanvasWidth
		{
			// A page canvas uses the page size and a form canvas uses its box. On a page canvas,
			// ownerPage must be set.
			get
			{
				//on the page objects
				//canvas width
                if (formXObjectData == null)
                    return ownerPage.Width;
				return formXObjectData.Bbox.Width;
			}
		}

		/// <summary>
		/// Gets the height of the canvas.
		/// </summary>
		internal float CanvasHeight
		{
			get
			{
				//on the page objects
				//canvas height
                if (formXObjectData == null)
                    return ownerPage.Height;
                return formXObjectData.Bbox.Height;
			}
		}
		
		/// <summary>
		/// Gets or sets the X axis coordinate system direction.
		/// </summary>
		internal int XAxisDirection
		{
			get
			{
				return xAxisDirection;
			}
			set
			{
				xAxisDirection = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the Y axis coordinate system direction.
		/// </summary>
		internal int YAxisDirection
		{
			get
			{
				return yAxisDirection;
			}
			set
			{
				yAxisDirection = value;
			}
		}

		/// <summary>
		/// Gets or sets the X axis origin.
		/// </summary>
		internal float XOriginOffset
		{
			get
			{
				return absoluteXOrigin;
			}
			set
			{
				absoluteXOrigin = value;
			}
		}

		/// <summary>
		/// Gets or sets the Y axis origin.
		/// </summary>
		internal float YOriginOffset
		{
			get
			{
				return absoluteYOrigin;
			}
			set
			{
				absoluteYOrigin = value;
			}
		}

		/// <summary>
		/// Gets or sets the logical unit.
		/// </summary>
		internal PDFLogicalUnitBase LogicalUnit
		{
			get
			{
				return lub;
			}
			set
			{
				lub = value;
			}
		}
		#endregion

		#region Caching Methods

		/// <summary>
		/// Returns the image data of the first image on this canvas that matches the given source
		/// and frame, or null when none matches.
		/// </summary>
		internal PdfPageFormData FindFormDataForComplexImage(string localIdentifier, string fileName, Stream stream, System.Drawing.Image img, int activeFrame)
		{
			PdfPageFormData retVal = null;

            for (int i = 0; i < graphics.Count; i++)
            {
                PDFImage tempImage = graphics[i] as PDFImage;
                if (tempImage != null)
                {                    
                    if (tempImage.PdfPageFormData != null)
                    {
                        retVal = tempImage.PdfPageFormData;
                        if (retVal.EqualsForComplexImages(localIdentifier, fileName, stream, img, activeFrame))
                        {
                            return retVal;
                        }
                    }
                }
            }
		  
			return null;
		}


		/// <summary>
		/// Caches the pattern.
		/// </summary>
		/// <param name="graphic"></param>
        protected void CachePattern(PDFGraphic graphic)
		{

            //cache pattern
            if (graphic is PDFEllipse || graphic is PDFHTMLText ||
                graphic is PDFHTMLTextBox || graphic is PDFPie ||
                graphic is PDFPolygon || graphic is PDFPolyPolygon ||
                graphic is PDFPath || graphic is PDFRectangle ||
                graphic is PDFRoundRectangle || graphic is PDFText || graphic is PDFTextBox)
            {
                if (graphic.Brush is PDFGradientBrush)
                {
                    PDFGradientBrush brushPattern = (PDFGradientBrush)graphic.Brush;
                    PDFGradientBrush cloneBrushPattern = new PDFGradientBrush(brushPattern);
                    cloneBrushPattern.OwnerGraphic = graphic;
                    // The clone does not carry the matrix over by itself, so it is copied here
                    // explicitly.
                    cloneBrushPattern.BrushXObject.SetBrushMatrix(brushPattern.BrushXObject.BrushMatrix);
                    graphic.Brush = cloneBrushPattern;
                    patterns.Add(cloneBrushPattern);

                }
                else if (patterns.IndexOf(graphic.Brush) == -1)
                {
                    if (graphic.Brush is PDFCustomBrush)
                    {
                        patterns.Add(graphic.Brush);
                    }
                }
            }
		}
        

		/// <summary>
		/// Keeps one entry per distinct graphic state. When an equal state already exists, the
		/// graphic is pointed at that instance so both write the same resource key.
		/// </summary>
		internal void CacheExtGState(PDFExtGStateGraphic graphic)
		{
			bool f_Exist = false;

			for (int i = 0; i < graphicStates.Count; i++)
			{
                PdfExtGStateData tempExtGState = (PdfExtGStateData)graphicStates[i];
                if (tempExtGState.IsSame(graphic.ExtGraph))
				{
                    graphic.ExtGraph = tempExtGState;
					f_Exist = true;
					break;
				}
			}

			if(f_Exist == false)
			{
                graphicStates.Add(graphic.ExtGraph);
			}
		}

		/// <summary>
		/// Lists every non-device color space used by the pen or brush once. When a space is
		/// already listed, the color is switched to the listed instance so that only one resource
		/// entry and key exist for it. Device color spaces need no resource entry and are skipped.
		/// </summary>
		internal void CacheColorSpace(PDFGraphic graphic)
		{
			if (graphic.Pen != null)
			{
				if (graphic.Pen.Color is PDFExtendedColor)
				{
					PDFExtendedColor extendedColor = (PDFExtendedColor)(graphic.Pen.Color);
                    if (! (extendedColor.ColorSpace is PDFDeviceColorSpace))
					{
						int colorSpaceIndex = colorSpaces.IndexOf(extendedColor.ColorSpace);
						if (colorSpaceIndex == -1)
						{
							//is not exist
							colorSpaces.Add(extendedColor.ColorSpace);
						}
						else
						{
							//is exist
							extendedColor.ColorSpace = (PDFColorSpace)colorSpaces[colorSpaceIndex];
						}
					}
				}
			}

			if (graphic.Brush != null)
			{
				if (graphic.Brush.Color is PDFExtendedColor)
				{
					PDFExtendedColor extendedColor = (PDFExtendedColor)(graphic.Brush.Color);
                    if (!(extendedColor.ColorSpace is PDFDeviceColorSpace))
					{
						int colorSpaceIndex = colorSpaces.IndexOf(extendedColor.ColorSpace);
						if (colorSpaceIndex == -1)
						{
							//is not exist
							colorSpaces.Add(extendedColor.ColorSpace);
							// The return ends the method; it comes after the pen, so nothing is
							// skipped.
							return;
						}
						else
						{
							//is exist
							extendedColor.ColorSpace = (PDFColorSpace)colorSpaces[colorSpaceIndex];
						}
					}
				}
			}
		}

		/// <summary>
		/// Caches the font.
		/// </summary>
		/// <param name="cachedFont"></param>
        protected internal virtual void CacheFont(PDFFont cachedFont)
		{
            if (formXObjectData != null && formXObjectData.PdfResources != null)
				formXObjectData.PdfResources.AddFont(cachedFont);
            
            //check font that from built-in type and exist in the xobject than don't re-cache it
            // Not add to Resource dictionary in pdf file
			if(usedFonts[cachedFont.FontData.Registered] == null)  
			{
				if (!(cachedFont is TrueTypeFont) && !(cachedFont is PostScriptFont))
				{
					if (!(cachedFont is CJKFont))
					{
						// Built-in fonts that are not CJK fonts get an encoding table. They then
						// share the font data of any built-in font already cached under the same
						// name, so one font resource serves both.
						cachedFont.CreateEncodingTable();
                        
                        foreach (DictionaryEntry entry in usedFonts)
                        {
                            PdfFontData tempFontData = entry.Value as PdfFontData;                            
                            if (tempFontData.Type == "BuiltIn" && tempFontData.Name == cachedFont.FontData.Name)
                                cachedFont.FontData = tempFontData;
                        }

					}
					
					//cache font
					usedFonts[cachedFont.FontData.Registered] = cachedFont.FontData;

				}
				else
				{
					//True type font and PostScript True Type OpenType with X substitute
					//Check Font Data that exist or not
					bool flag = false;
					PdfFontData pdfFontData = cachedFont.FontData;
					PdfFontData tempFontData = null;
					
					//Check font data
                    foreach (DictionaryEntry entry in usedFonts)
					{
						tempFontData = entry.Value as PdfFontData;
						if (tempFontData != null)
						{
							if (tempFontData.Name == pdfFontData.Name)
							{
								if (tempFontData.Type == pdfFontData.Type)
								{
									flag = true;
									break;
								}
							}
						}
					} // for
				
					// Is not exist - Add new font data item in used fonts
					if (! flag)
					{
						usedFonts[cachedFont.FontData.Registered] = cachedFont.FontData;
						return;
					}
					
					// Exist
					// Font is True Type OpenType Font => Copy new char width data if necessary
                    if (cachedFont is TrueTypeFont)
                    {
                        if (pdfFontData != tempFontData)
                        {
                            Hashtable firstDic = pdfFontData.CodeCollection;
                            if (firstDic != null)
                            {
                                Hashtable secondDic = tempFontData.CodeCollection;
                                foreach (DictionaryEntry entry in firstDic)
                                {
                                    secondDic[(int)entry.Key] = (int)entry.Value;
                                }
                            }
                        }                 
                    }

					// Set temp FontData
					cachedFont.FontData = tempFontData;
				}
			}
		}
		#endregion

		#region Save methods
		/// <summary>
		/// Writes this canvas's content stream. Raw content comes first in its own q/Q pair so its
		/// state changes do not leak into the drawn graphics. Every graphic then follows inside a
		/// second q/Q pair, unless the canvas belongs to a field widget. After a raw block the
		/// offset grows by 1.
		/// </summary>
		internal override void Save(Stream pdfStream, ref int offset)
		{
            if (rawContent != null)
            {

                writeStringToStream(pdfStream, "q\n");
                if (rawMatrix.Length > 0)
                {
                    // The raw matrix must parse to at least six numbers, otherwise the indexing
                    // below throws. Each is written with at most four decimals, for example 1 0 0
                    // -1 50 100 cm.
                    float[] tempNumbers = PDFContentParser.ParseNumbers(System.Text.Encoding.ASCII.GetBytes(rawMatrix));
                    writeStringToStream(pdfStream, string.Format("{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} cm\n" , tempNumbers[0] , tempNumbers[1] , tempNumbers[2] , tempNumbers[3] , tempNumbers[4] , tempNumbers[5]));
                }
                pdfStream.Write(rawContent, 0, rawContent.Length);
                writeStringToStream(pdfStream, "\nQ\n");
            }

            StringBuilder contentBuilder = new StringBuilder(32);
            if (!isFieldWidget)
            {
                contentBuilder.Append("q\n");
                
                // formXObjectData must be set here for any canvas that is not a field widget.
                float height = formXObjectData.Bbox.Height;
                if (formXObjectData.RawMatrix != "")
                {
                    float[] rawMatrixValues = PDFContentParser.ParseNumbers(System.Text.Encoding.ASCII.GetBytes(formXObjectData.RawMatrix));
                    // With a raw matrix, its sixth number (the f component) replaces the box
                    // height. For "1 0 0 -1 50 100" that gives 100.
                    height = rawMatrixValues[5];
                }
                
                // Moves the origin up by the height, so the top-left origin and the downward y
                // axis used by the drawing methods land on the canvas. For height 792 the line is
                // "1 0 0 1 0 792 cm".
                contentBuilder.AppendFormat("1 0 0 1 0 {0:0.####} cm\n", height);
                
                //change color space
                if (formXObjectData.Bbox.ColorSpace == ColorSpace.RGB)
                {
                    contentBuilder.Append("/DeviceRGB CS\n/DeviceRGB cs\n");
                }
                if (formXObjectData.Bbox.ColorSpace == ColorSpace.CMYK)
                {
                    contentBuilder.Append("/DeviceCMYK CS\n/DeviceCMYK cs\n");
                }
                if (formXObjectData.Bbox.ColorSpace == ColorSpace.Grayscale)
                {
                    contentBuilder.Append("/DeviceGray CS\n/DeviceGray cs\n");
                }
            }
            writeStringToStream(pdfStream, contentBuilder.ToString());
            this.fillBrush = new PDFBrush(new PDFColor(231, 116, 62));

            // Graphics are written in list order, which is also the order of the state changes
            // (transforms, clips, graphic states) they depend on.
            for (int i = 0; i < graphics.Count; i++)
            {
                PDFGraphic tempGraphic = (PDFGraphic)graphics[i];
                tempGraphic.Save(pdfStream, ref offset);
            }

            if (!isFieldWidget)
            {
                writeStringToStream(pdfStream, "\nQ");
            }
            offset = offset + 1;
        }
		#endregion

		#region ToString
		/// <summary>
		/// Returns the xobject items in a resources dictionary.
		/// </summary>
		/// <returns></returns>
		internal StringBuilder GetXObjectsToString()
		{
			int i;
			StringBuilder retVal = new StringBuilder("");

			// A comma-bounded list of object numbers already written, such as ",12,15,". Searching
			// for ",12," keeps 12 from matching 112, and images that share one object are written
			// once.
			string imageObjIndexesStr = ",";

			for (i = 0; i < graphics.Count; i++)
			{
				PDFGraphic tempGraphic = (PDFGraphic)graphics[i];
                if (tempGraphic.GetType() == typeof(PDFImage))
				{
                    PDFImage tempImage = (PDFImage)tempGraphic;
                    if (imageObjIndexesStr.IndexOf("," + tempImage.PdfProcedureSet.ObjectIndex + ",") == -1)
					{
                        retVal.AppendFormat("/Image_{0} {1} 0 R\n",
                             tempImage.PdfProcedureSet.Key,
                             tempImage.PdfProcedureSet.ObjectIndex);
						imageObjIndexesStr += tempImage.PdfProcedureSet.ObjectIndex.ToString() + ",";
					}
				}
			}

			// Entries carried over in resourcesData are written with their keys as stored. No "/"
			// is added, so the stored key must already contain it.
			if (resourcesData != null && resourcesData.Images != null && resourcesData.Images.Count != 0)
			{
				for (i = 0; i < resourcesData.Images.Count; i++)
				{
                    PdfProcedureSetData tempData = (PdfProcedureSetData)resourcesData.Images[i];
                    retVal.AppendFormat("{0} {1} 0 R\n",  tempData.Key , tempData.ObjectIndex);
				}
			}

			return retVal;
		}
        
		/// <summary>
		/// Writes one line per form xobject, but only when its object index is larger than every
		/// index written so far. Form xobjects are expected in ascending object order: indexes 5,
		/// 5, 8 give lines for 5 and 8, while 8, 5 gives only 8.
		/// </summary>
		internal StringBuilder GetProceduresToString()
		{
			int i;
			StringBuilder retVal = new StringBuilder("");

			int currentRequiredProcIndex = -1;

			for (i = 0; i < graphics.Count; i++)
			{
				PDFGraphic tempGraphic = (PDFGraphic)graphics[i];
                if (tempGraphic is PDFFormXObject)
				{
                    PDFFormXObject fxd = (PDFFormXObject)tempGraphic;
                    if (fxd.PdfProcedureSet.ObjectIndex > currentRequiredProcIndex)
					{
                        retVal.AppendFormat("/{0} {1} 0 R\n", fxd.PdfProcedureSet.Key , fxd.PdfProcedureSet.ObjectIndex);
                        currentRequiredProcIndex = (int)fxd.PdfProcedureSet.ObjectIndex;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// One line per cached font data, plus any fonts carried in resourcesData.
		/// </summary>
		internal StringBuilder GetFontsToString()
		{
			int i;
			StringBuilder retVal = new StringBuilder("");

            foreach (DictionaryEntry entry in usedFonts)
            {
                PdfFontData tempFontData = entry.Value as PdfFontData;
                retVal.AppendFormat("/{0} {1} 0 R\n", tempFontData.Key , tempFontData.ObjectIndex);
            }

			if (resourcesData != null && resourcesData.UsedFonts != null && resourcesData.UsedFonts.Count != 0)
			{
				for (i = 0; i < resourcesData.UsedFonts.Count; i++)
				{
                    PdfProcedureSetData tempData = (PdfProcedureSetData)resourcesData.UsedFonts[i];
                    retVal.AppendFormat("{0} {1} 0 R\n", tempData.Key , tempData.ObjectIndex);
				}
			}

			return retVal;
		}

		internal StringBuilder GetPatternsToString()
		{
			int i;
			StringBuilder retVal = new StringBuilder("");

			for (i = 0; i < patterns.Count; i++)
			{
				PDFCustomBrush temppattern = (PDFCustomBrush)patterns[i];
                retVal.AppendFormat("/{0} {1} 0 R\n", temppattern.PdfProcedureSet.Key , temppattern.PdfProcedureSet.ObjectIndex);
			}

			if (resourcesData != null && resourcesData.Patterns != null && resourcesData.Patterns.Count != 0)
			{
				for (i = 0; i < resourcesData.Patterns.Count; i++)
				{
                    PdfProcedureSetData tempData = (PdfProcedureSetData)resourcesData.Patterns[i];
                    retVal.AppendFormat("{0} {1} 0 R\n", tempData.Key , tempData.ObjectIndex);
				}
			}

			return retVal;
		}

		/// <summary>
		/// One line per distinct graphic state. CacheExtGState keeps this list free of duplicates.
		/// </summary>
		internal StringBuilder GetExtGStateToString()
		{
			int i;
			StringBuilder retVal = new StringBuilder("");

			for (i = 0; i < graphicStates.Count; i++)
			{
                PdfExtGStateData tempData = (PdfExtGStateData)graphicStates[i];
                retVal.AppendFormat("/{0} {1} 0 R\n", tempData.Key, tempData.ObjectIndex);
			}
			
			if (resourcesData != null && resourcesData.ExtGStates != null && resourcesData.ExtGStates.Count != 0)
			{
				for (i = 0; i < resourcesData.ExtGStates.Count; i++)
				{
                    PdfProcedureSetData tempData = (PdfProcedureSetData)resourcesData.ExtGStates[i];
                    retVal.AppendFormat("{0} {1} 0 R\n", tempData.Key, tempData.ObjectIndex);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Imported separation spaces are referenced through the object index of their alternate
		/// color space, not their own.
		/// </summary>
		internal StringBuilder GetColorSpacesToString()
		{
			int i;
			StringBuilder retVal = new StringBuilder("");

			for (i = 0; i < colorSpaces.Count; i++)
			{
                PDFColorSpace tempCs = (PDFColorSpace)colorSpaces[i];
                if (tempCs is PDFImportedSeparationColorSpace)
                {
                    PDFImportedSeparationColorSpace impTempCs = (PDFImportedSeparationColorSpace)tempCs;
                    retVal.AppendFormat("/{0} {1} 0 R\n", tempCs.Key, impTempCs.AlternateColorSpace.ObjectIndex);
                }
                else
                {
                    retVal.AppendFormat("/{0} {1} 0 R\n", tempCs.Key, tempCs.ObjectIndex);
                }
			}
			
			if (resourcesData != null && resourcesData.ColorSpaces != null && resourcesData.ColorSpaces.Count != 0)
			{
				for (i = 0; i < resourcesData.ColorSpaces.Count; i++)
				{
                    PdfProcedureSetData tempData = (PdfProcedureSetData)resourcesData.ColorSpaces[i];
                    retVal.AppendFormat("{0} {1} 0 R\n", tempData.Key, tempData.ObjectIndex);
				}
			}

			return retVal;
		}
		#endregion

		#region Save object
		/// <summary>
		/// Writes the content as a standalone object. Unlike Save, the color space comes from the
		/// document and the height is always the box height, written with four fixed decimals. The
		/// graphics receive a local offset that starts at 0, so the caller's offset is not
		/// advanced.
		/// </summary>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
            if (rawContent != null)
            {
                WriteObjectToStream(pdfStream, "q\n");
                if (rawMatrix.Length > 0)
                {
                    float[] tempNumbers = PDFContentParser.ParseNumbers(System.Text.Encoding.ASCII.GetBytes(rawMatrix));
                    writeStringToStream(pdfStream, string.Format("{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} cm\n", tempNumbers[0], tempNumbers[1], tempNumbers[2], tempNumbers[3], tempNumbers[4], tempNumbers[5]));
                }
                pdfStream.Write(rawContent, 0, rawContent.Length);
                WriteObjectToStream(pdfStream, "\nQ\n");
            }

            StringBuilder contentBuilder = new StringBuilder(32);
            if (!isFieldWidget)
            {
                contentBuilder.Append("q\n");
                contentBuilder.AppendFormat("1 0 0 1 0 {0:0.0000} cm\n", formXObjectData.Bbox.Height);

                //change color space
                if (doc.ColorSpace == ColorSpace.RGB)
                {
                    contentBuilder.Append("/DeviceRGB CS\n/DeviceRGB cs\n");
                }
                if (doc.ColorSpace == ColorSpace.CMYK)
                {
                    contentBuilder.Append("/DeviceCMYK CS\n/DeviceCMYK cs\n");
                }
                if (doc.ColorSpace == ColorSpace.Grayscale)
                {
                    contentBuilder.Append("/DeviceGray CS\n/DeviceGray cs\n");
                }
            }
            WriteObjectToStream(pdfStream, contentBuilder);
            this.fillBrush = new PDFBrush(new PDFColor(231, 116, 62));

            // The graphics each start from offset 0 here, and the result is not passed back.
            int graphicOffset = 0;
            for (int i = 0; i < graphics.Count; i++)
            {
                PDFGraphic tempGraphic = (PDFGraphic)graphics[i];
                tempGraphic.Save(pdfStream, ref graphicOffset);
            }

            if (!isFieldWidget)
            {
                WriteObjectToStream(pdfStream, "\nQ");
            }
		}
		#endregion

		#region Dispose
		
		/// <summary>
		/// Breaks the links between fonts and the document, then drops the lists. Afterwards the
		/// canvas cannot be drawn on or saved, because graphics and usedFonts are null.
		/// </summary>
		internal virtual void Dispose()
		{
            this.lub = null;
            this.strokePen = null;
            this.fillBrush = null;
            foreach (DictionaryEntry entry in usedFonts)
            {
                PdfFontData fontData = entry.Value as PdfFontData;
                
                if (fontData.FontDescriptor != null)
                {
                    fontData.FontDescriptor.Document = null;
                }
                fontData.Document = null;
            }
            usedFonts.Clear();
            this.usedFonts = null;
            graphics.Clear();
            this.graphics = null;
            graphicStates.Clear();
            this.graphicStates = null;
            patterns.Clear();
            this.patterns = null;	
            colorSpaces.Clear();
            this.ownerPage = null;
			formXObjectData = null;
		}
		#endregion

        #region Internal members

        /// <summary>
        /// Wraps a graphic in overprint state when its pen or brush asks for it. The first call
        /// enables overprint before the graphic and the second disables it after, so the setting
        /// covers only this graphic. Three list entries are added in that case instead of one.
        /// </summary>
        internal virtual void SetGraphic(PDFGraphic graphic)
        {
            bool isOverprint = graphic.Pen != null && graphic.Pen.UseOverprint;
            bool isFill = graphic.Brush != null && graphic.Brush.UseOverprint;
            if( isOverprint || isFill)
            {
                if (isOverprint && isFill)
                    this.SetOverprint(true);
                else if (isOverprint)
                    SetFillLineOverprint(false, isOverprint);
                else
                    SetFillLineOverprint(isFill, false);
            }
            // Appends at the end of the list. Only AddOffsetToOrigin inserts elsewhere.
            this.SetGraphic(graphics.Count, graphic);
            if (isOverprint || isFill)
                this.SetOverprint(false);
        }

		/// <summary>
		/// Adds a graphic at a given position in the drawing list and registers everything it uses
		/// (patterns, color spaces, images, fonts, graphic states) in this canvas's shared lists.
		/// The owner is set before caching because the graphic's own save code may look back to
		/// this canvas. The graphic is inserted before caching, so lookups that scan the graphics
		/// list can find the graphic itself.
		/// </summary>
		internal void SetGraphic(int graphicIndex, PDFGraphic graphic)
		{
			//set owner
			graphic.OwnerCanvas = this;
			
			//insert graphic
			graphics.Insert(graphicIndex, graphic);

			//cache pattern
			CachePattern(graphic);

			//cache colorspaces
			CacheColorSpace(graphic);

            //cache images
            if (graphic.GetType() == typeof(PDFImage))
            {
                PdfPageFormData existImageData = null;

                PDFImage tempImage = (PDFImage)graphic;
                // Each mask gets its own image data entry at full quality. It is recorded before
                // the base image so that the mask entry is in the images list.
                if (tempImage.Mask != null && tempImage.Mask is PDFImageMask)
                {
                    PDFImageMask tempImageMask = (PDFImageMask)tempImage.Mask;
                    if (existImageData == null)
                    {
                        existImageData = new PdfPageFormData(this.Page.Document, tempImageMask.FileName, tempImageMask.Stream, tempImageMask.Image, null, null, null, null);
                        existImageData.ActiveFrame = 0;
                        existImageData.ImageQuality = 100;

                        existImageData.InvertedCMYK = true;
                        images.Add(existImageData);
                    }
                    existImageData.AlphaChannelMask = (tempImage.Mask is PDFAlphaChannelMask);
                    tempImageMask.PdfPageFormData = existImageData;
                }

                // Reuses the image data of an earlier image on this canvas with the same file,
                // stream, image object and frame. The first match in drawing order wins.
                existImageData = FindFormDataForComplexImage("", tempImage.FileName, tempImage.ImageStream, (System.Drawing.Image)tempImage.ImageObj, tempImage.ActiveFrame);

                // Data is shared only when the mask is the same object reference. Two draws of one
                // file with different masks each get their own entry in the images list.
                if (existImageData == null || existImageData.ImageMask != tempImage.Mask)
                {
                    existImageData = new PdfPageFormData(null, tempImage.FileName,
                        tempImage.ImageStream, tempImage.ImageObj,
                        tempImage.Left, tempImage.Top, tempImage.Width,
                        tempImage.Height);
                    existImageData.ImageMask = tempImage.Mask;
                    existImageData.ImageQuality = tempImage.ImageQuality;
                    existImageData.InvertedCMYK = tempImage.InvertedCMYK;
                    existImageData.ActiveFrame = tempImage.ActiveFrame;
                    existImageData.AlphaChannelMask = tempImage.UseEmbeddedAlphaChannel;
                    existImageData.Interpolate = tempImage.Interpolate;
                    images.Add(existImageData);
                }
                // This runs for shared data too, so the compression of the last image drawn wins
                // for every image that shares the entry.
                existImageData.Compression = tempImage.Compression;
                tempImage.PdfPageFormData = existImageData;
            }
            //cache fonts
            //for font
            if (graphic.GetType() == typeof(PDFText))
            {
                CacheFont(((PDFText)graphic).Font);
            }
            if (graphic.GetType() == typeof(PDFTextBox))
            {
                CacheFont(((PDFTextBox)graphic).Font);
            }
            if (graphic.GetType() == typeof(PDFVectorTextDraw))
            {
                CacheFont(((PDFVectorTextDraw)graphic).Font);
            }
            if (graphic.GetType() == typeof(PDFVectorTextBoxDraw))
            {
                CacheFont(((PDFVectorTextBoxDraw)graphic).Font);
            }
            if (graphic.GetType() == typeof(PDFHTMLText))
            {
                PDFFont[] tempFontsUsed = ((PDFHTMLText)graphic).GetFontsUsed();
                for (int i = 0; i < tempFontsUsed.Length; i++)
                {
                    CacheFont(tempFontsUsed[i]);
                }
            }

            if (graphic.GetType() == typeof(PDFHTMLTextBox))
            {
                PDFFont[] tempFontsUsed = ((PDFHTMLTextBox)graphic).GetFontsUsed();
                for (int i = 0; i < tempFontsUsed.Length; i++)
                {
                    CacheFont(tempFontsUsed[i]);
                }
            }

            //for graphics state
            if (graphic.GetType() == typeof(PDFExtGStateGraphic))
            {
                CacheExtGState((PDFExtGStateGraphic)graphic);                
            }

            //for clip region
            if (graphic.GetType() == typeof(PDFClippingRegion))
            {
                PDFClippingRegion tempClippingRegion = (PDFClippingRegion)graphic;
                if (tempClippingRegion.ClipGraphic != null)
                {
                    tempClippingRegion.ClipGraphic.OwnerCanvas = this;
                }
            }
		}
		#endregion
		#region Graphics

        #region Graphics lines

		#region Line methods
		/// <summary>
		/// Draws a line.
		/// </summary>
		/// <param name="pen">Pen used to draw.</param>
		/// <param name="x1">The x coordinate of the first point.</param>
		/// <param name="y1">The y coordinate of the first point.</param>
		/// <param name="x2">The x coordinate of the second point.</param>
		/// <param name="y2">The y coordinate of the second point.</param>
		public void DrawLine(PDFPen pen, float x1, float y1, float x2, float y2)
		{
			PDFLine graphics = new PDFLine(pen, x1, y1, x2, y2);
			SetGraphic(graphics);
		}
		
		/// <summary>
		/// Draws a line.
		/// </summary>
		/// <param name="pen">Pen used to draw.</param>
		/// <param name="pt1">First point of the line.</param>
		/// <param name="pt2">Second point of the line.</param>
		public void DrawLine(PDFPen pen, PointF pt1, PointF pt2)
		{
			PDFLine graphics = new PDFLine(pen, pt1, pt2);
			SetGraphic(graphics);
		}
		
		/// <summary>
		/// Draws a line.
		/// </summary>
		/// <param name="pen">Pen used to draw.</param>
		/// <param name="pt1">First point of the line.</param>
		/// <param name="pt2">Second point of the line.</param>
		public void DrawLine(PDFPen pen, PDFPoint pt1, PDFPoint pt2)
		{
			PDFLine graphics = new PDFLine(pen, pt1, pt2);
			SetGraphic(graphics);
		}
		
		/// <summary>
		/// Connects the points in array by straight lines and draws them.
		/// </summary>
		/// <param name="pen">Pen used to draw.</param>
		/// <param name="points">Points array to draw.</param>
		public void DrawLines(PDFPen pen, PointF[] points)
		{
			PDFLines graphics = new PDFLines(pen, points);
			SetGraphic(graphics);
		}
		
		/// <summary>
		/// Connects the points in array by straight lines and draws them.
		/// </summary>
		/// <param name="pen">Pen used to draw.</param>
		/// <param name="points">Points to draw.</param>
		public void DrawLines(PDFPen pen, PDFPoint[] points)
		{
			PDFLines graphics = new PDFLines(pen, points);
			SetGraphic(graphics);
		}
		#endregion

		#region RECTANGLE
		#region PDFRECTANGLE
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush that fills the rectangle.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="orientation">Rotation angle of the rectangle. The rectangle rotated in clockwise direction.</param>
		public void DrawRectangle2(PDFPen pen, PDFBrush brush, float left, float top, float width, float height, float orientation)
		{
			PDFRectangle rect = new PDFRectangle(pen, brush, top, left, width, height, orientation);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="top">X coordinate of the left upper corner.</param>
		/// <param name="left">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		public void DrawRectangle(PDFPen pen, float top, float left, float width, float height)
		{
			PDFRectangle rect = new PDFRectangle(pen, null, top, left, width, height, 0);
			SetGraphic(rect);
		}
		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		public void DrawRectangle2(PDFPen pen, float left, float top, float width, float height)
		{
			PDFRectangle rect = new PDFRectangle(pen, null, top, left, width, height, 0);
			SetGraphic(rect);
		}
		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="orientation">Rotation angle of the rectangle. The rectangle rotated in clockwise direction.</param>
		public void DrawRectangle(PDFPen pen, float top, float left, float width, float height, float orientation)
		{
			PDFRectangle rect = new PDFRectangle(pen, null, top, left, width, height, orientation);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="orientation">Rotation angle of the rectangle. The rectangle rotated in clockwise direction.</param>
		public void DrawRectangle2(PDFPen pen, float left, float top, float width, float height, float orientation)
		{
			PDFRectangle rect = new PDFRectangle(pen, null, top, left, width, height, orientation);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="rect">A RectangleF is used to specify the location and size of the rectangle.</param>
		public void DrawRectangle(PDFPen pen, RectangleF rect)
		{
			PDFRectangle tempRect = new PDFRectangle(pen, null, rect, 0);
			SetGraphic(tempRect);
		}
		
		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="rect">A RectangleF is used to specify the location and size of the rectangle.</param>
		/// <param name="orientation">Rotation angle of the rectangle. The rectangle rotated in clockwise direction.</param>
		public void DrawRectangle(PDFPen pen, RectangleF rect, float orientation)
		{
			PDFRectangle tempRect = new PDFRectangle(pen, null, rect, orientation);
			SetGraphic(tempRect);
		}
		
		#endregion

		#region pdfbrush
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="top">X coordinate of the left upper corner.</param>
		/// <param name="left">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		public void DrawRectangle(PDFBrush brush, float top, float left, float width, float height)
		{
			PDFRectangle rect = new PDFRectangle(null, brush, top, left, width, height, 0);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		public void DrawRectangle2(PDFBrush brush, float left, float top, float width, float height)
		{
			PDFRectangle rect = new PDFRectangle(null, brush, top, left, width, height, 0);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="top">X coordinate of the left upper corner.</param>
		/// <param name="left">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="orientation">Rotation angle of the rectangle. The rectangle rotated in clockwise direction.</param>
		public void DrawRectangle(PDFBrush brush, float top, float left, float width, float height, float orientation)
		{
			PDFRectangle rect = new PDFRectangle(null, brush, top, left, width, height, orientation);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="orientation">Rotation angle of the rectangle. The rectangle rotated in clockwise direction.</param>
		public void DrawRectangle2(PDFBrush brush, float left, float top, float width, float height, float orientation)
		{
			PDFRectangle rect = new PDFRectangle(null, brush, top, left, width, height, orientation);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="rect">A RectangleF is used to specify the location and size of the rectangle.</param>
		public void DrawRectangle(PDFBrush brush, RectangleF rect)
		{
			PDFRectangle tempRect = new PDFRectangle(null, brush, rect, 0);
			SetGraphic(tempRect);
		}
		
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="rect">A RectangleF is used to specify the location and size of the rectangle.</param>
		/// <param name="orientation">Rotation angle of the rectangle. The rectangle rotated in clockwise direction.</param>
		public void DrawRectangle(PDFBrush brush, RectangleF rect, float orientation)
		{
			PDFRectangle tempRect = new PDFRectangle(null, brush, rect, orientation);
			SetGraphic(tempRect);
		}
		#endregion

		#region pen pdfbrush
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="top">X coordinate of the left upper corner.</param>
		/// <param name="left">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		public void DrawRectangle(PDFPen pen, PDFBrush brush, float top, float left, float width, float height)
		{
			PDFRectangle rect = new PDFRectangle(pen, brush, top, left, width, height, 0);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		public void DrawRectangle2(PDFPen pen, PDFBrush brush, float left, float top, float width, float height)
		{
			PDFRectangle rect = new PDFRectangle(pen, brush, top, left, width, height, 0);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="top">X coordinate of the left upper corner.</param>
		/// <param name="left">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="orientation">Rotation angle of the rectangle. The rectangle rotated in clockwise direction.</param>
		public void DrawRectangle(PDFPen pen, PDFBrush brush, float top, float left, float width, float height, float orientation)
		{
			PDFRectangle rect = new PDFRectangle(pen, brush, top, left, width, height, orientation);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="rect">A RectangleF is used to specify the location and size of the rectangle.</param>
		public void DrawRectangle(PDFPen pen, PDFBrush brush, RectangleF rect)
		{
			PDFRectangle tempRect = new PDFRectangle(pen, brush, rect, 0);
			SetGraphic(tempRect);
		}
		
		/// <summary>
		/// Draws and fills a rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="rect">A RectangleF is used to specify the location and size of the rectangle.</param>
		/// <param name="orientation">Rotation angle of the rectangle. The rectangle rotated in clockwise direction.</param>
		public void DrawRectangle(PDFPen pen, PDFBrush brush, RectangleF rect, float orientation)
		{
			PDFRectangle tempRect = new PDFRectangle(pen, brush, rect, orientation);
			SetGraphic(tempRect);
		}
		#endregion
		#endregion

		#region PDFRoundRectangle
		/// <summary>
		/// Draws and fills round rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="ellipseWidth">
		/// The width of the ellipse used to draw the rounded corners.
		/// </param>
		/// <param name="ellipseHeight">
		/// The height of the ellipse used to draw the rounded corners.
		/// </param>
		public void DrawRoundRectangle(PDFPen pen, PDFBrush brush, float left, float top, 
			float width, float height, float ellipseWidth, float ellipseHeight)
		{
			PDFRoundRectangle rect = new PDFRoundRectangle(pen, brush, top, left, width, height, ellipseWidth, ellipseHeight, 0);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws and fills round rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="ellipseWidth">
		/// The width of the ellipse used to draw the rounded corners.
		/// </param>
		/// <param name="ellipseHeight">
		/// The height of the ellipse used to draw the rounded corners.
		/// </param>
		/// <param name="orientation">
		/// Rotation angle of the rectangle. The rectangle rotated in clockwise direction.
		/// </param>
		public void DrawRoundRectangle(PDFPen pen, PDFBrush brush, float left, float top,
			float width, float height, float ellipseWidth, float ellipseHeight, float orientation)
		{
			PDFRoundRectangle rect = new PDFRoundRectangle(pen, brush, top, left, width, height, ellipseWidth, ellipseHeight, orientation);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws round rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="ellipseWidth">
		/// The width of the ellipse used to draw the rounded corners.
		/// </param>
		/// <param name="ellipseHeight">
		/// The height of the ellipse used to draw the rounded corners.
		/// </param>
		public void DrawRoundRectangle(PDFPen pen, float left, float top, 
			float width, float height, float ellipseWidth, float ellipseHeight)
		{
			PDFRoundRectangle rect = new PDFRoundRectangle(pen, null, top, left, width, height, ellipseWidth, ellipseHeight, 0);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws round rectangle.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="ellipseWidth">
		/// The width of the ellipse used to draw the rounded corners.
		/// </param>
		/// <param name="ellipseHeight">
		/// The height of the ellipse used to draw the rounded corners.
		/// </param>
		/// <param name="orientation">
		/// Rotation angle of the rectangle. The rectangle rotated in clockwise direction.
		/// </param>
		public void DrawRoundRectangle(PDFPen pen, float left, float top, 
						float width, float height, float ellipseWidth, float ellipseHeight, float orientation)
		{
			PDFRoundRectangle rect = new PDFRoundRectangle(pen, null, top, left, width, height, ellipseWidth, ellipseHeight, orientation);
			SetGraphic(rect);
		}

		/// <summary>
		/// Draws and fills round rectangle.
		/// </summary>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="ellipseWidth">
		/// The width of the ellipse used to draw the rounded corners.
		/// </param>
		/// <param name="ellipseHeight">
		/// The height of the ellipse used to draw the rounded corners.
		/// </param>
		public void DrawRoundRectangle(PDFBrush brush, float left, float top, 
			float width, float height, float ellipseWidth, float ellipseHeight)
		{
			PDFRoundRectangle rect = new PDFRoundRectangle(null, brush, top, left, width, height, ellipseWidth, ellipseHeight, 0);
			SetGraphic(rect);
		}
		
		/// <summary>
		/// Draws and fills round rectangle.
		/// </summary>
		/// <param name="brush">Brush used to fill rectangle.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the rectangle.</param>
		/// <param name="height">New height of the rectangle.</param>
		/// <param name="ellipseWidth">
		/// The width of the ellipse used to draw the rounded corners.
		/// </param>
		/// <param name="ellipseHeight">
		/// The height of the ellipse used to draw the rounded corners.
		/// </param>
		/// <param name="orientation">
		/// Rotation angle of the rectangle. The rectangle rotated in clockwise direction.
		/// </param>
		public void DrawRoundRectangle(PDFBrush brush, float left, float top,
			float width, float height, float ellipseWidth, float ellipseHeight, float orientation)
		{
			PDFRoundRectangle rect = new PDFRoundRectangle(null, brush, top, left,
				width, height, ellipseWidth, ellipseHeight, orientation);
			SetGraphic(rect);
		}

		#endregion

		#region PDFPolyPolygon
		/// <summary>
		/// Draws and fills PolyPolygon.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill.</param>
		/// <param name="points">Two dimentional points array.</param>
		public void DrawPolyPolygon(PDFPen pen, PDFBrush brush, PDFPoint[][] points)
		{
			PDFPolyPolygon tempGraphics = new PDFPolyPolygon(pen, brush, points);
			SetGraphic(tempGraphics);
		}
		
		/// <summary>
		/// Draws PolyPolygon.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="points">Two dimentional points array.</param>
		public void DrawPolyPolygon(PDFPen pen, PointF[][] points)
		{
			PDFPolyPolygon tempGraphics = new PDFPolyPolygon(pen, null, points);
			SetGraphic(tempGraphics);
		}
		
		/// <summary>
		/// Fills PolyPolygon.
		/// </summary>
		/// <param name="brush">Brush used to fill.</param>
		/// <param name="points">Two dimentional points array.</param>
		public void DrawPolyPolygon(PDFBrush brush, PointF[][] points)
		{
			PDFPolyPolygon tempGraphics = new PDFPolyPolygon(null, brush, points);
			SetGraphic(tempGraphics);
		}
		
		/// <summary>
		/// Draws and fills PolyPolygon.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill.</param>
		/// <param name="points">Two dimentional points array.</param>
		public void DrawPolyPolygon(PDFPen pen, PDFBrush brush, PointF[][] points)
		{
			PDFPolyPolygon tempGraphics = new PDFPolyPolygon(pen, brush, points);
			SetGraphic(tempGraphics);
		}

		/// <summary>
		/// Draws PolyPolygon.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="points">Two dimentional points array.</param>
		public void DrawPolyPolygon(PDFPen pen, PDFPoint[][] points)
		{
			PDFPolyPolygon tempGraphics = new PDFPolyPolygon(pen, null, points);
			SetGraphic(tempGraphics);
		}
		
		/// <summary>
		/// Fills PolyPolygon.
		/// </summary>
		/// <param name="brush">Brush used to fill.</param>
		/// <param name="points">Two dimentional points array.</param>
		public void DrawPolyPolygon(PDFBrush brush, PDFPoint[][] points)
		{
			PDFPolyPolygon tempGraphics = new PDFPolyPolygon(null, brush, points);
			SetGraphic(tempGraphics);
		}
		#endregion
		
		#region PDFPolygon
		#region pen brush PointF
		/// <summary>
		/// Fills Polygon.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill.</param>
		/// <param name="points">Points of the polygon to draw.</param>
		public void DrawPolygon(PDFPen pen, PDFBrush brush, PDFPoint[] points)
		{
			PDFPolygon tempgraphics = new PDFPolygon(pen, brush, points);
			SetGraphic(tempgraphics);
		}
		
		/// <summary>
		/// Draws Polygon.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="points">Points of the polygon to draw.</param>
		public void DrawPolygon(PDFPen pen, PointF[] points)
		{
			PDFPolygon tempgraphics = new PDFPolygon(pen, null, points);
			SetGraphic(tempgraphics);
		}
		
		/// <summary>
		/// Fills Polygon.
		/// </summary>
		/// <param name="brush">Brush used to fill.</param>
		/// <param name="points">Points of the polygon to draw.</param>
		public void DrawPolygon(PDFBrush brush, PointF[] points)
		{
			PDFPolygon tempgraphics = new PDFPolygon(null, brush, points);
			SetGraphic(tempgraphics);
		}
		
		/// <summary>
		/// Fills Polygon.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill.</param>
		/// <param name="points">Points of the polygon to draw.</param>
		public void DrawPolygon(PDFPen pen, PDFBrush brush, PointF[] points)
		{
			PDFPolygon tempgraphics = new PDFPolygon(pen, brush, points);
			SetGraphic(tempgraphics);
		}
		#endregion

		#region pen brush PDFPoint
		/// <summary>
		/// Draws Polygon.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="points">Points of the polygon to draw.</param>
		public void DrawPolygon(PDFPen pen, PDFPoint[] points)
		{
			PDFPolygon tempgraphics = new PDFPolygon(pen, null, points);
			SetGraphic(tempgraphics);
		}
		
		/// <summary>
		/// Fills Polygon.
		/// </summary>
		/// <param name="brush">Brush used to fill.</param>
		/// <param name="points">Points of the polygon to draw.</param>
		public void DrawPolygon(PDFBrush brush, PDFPoint[] points)
		{
			PDFPolygon tempgraphics = new PDFPolygon(null, brush, points);
			SetGraphic(tempgraphics);
		}
		#endregion

		#endregion

		#region PDFPath
		#region pen
		/// <summary>
		/// Draws path.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="path">Path to draw.</param>
		public void DrawPath(PDFPen pen, PDFPath path)
		{
			// The path passed in is changed: its pen is set and its brush is cleared. The same
			// object is also added to the canvas, so later changes to it show up in the output.
			path.Pen = pen;
			path.Brush = null;
			SetGraphic(path);
		}
		#endregion

		#region brush
		/// <summary>
		/// Fills path.
		/// </summary>
		/// <param name="brush">Brush used to fill.</param>
		/// <param name="path">Path to draw.</param>
		public void DrawPath(PDFBrush brush, PDFPath path)
		{
			// Clears the pen on the caller's path so that it is only filled.
			path.Pen = null;
			path.Brush = brush;
			SetGraphic(path);
		}
		#endregion
		
		#region pen brush
		/// <summary>
		/// Draws and fills path.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="brush">Brush used to fill.</param>
		/// <param name="path">Path to draw.</param>
		public void DrawPath(PDFPen pen, PDFBrush brush, PDFPath path)
		{
			path.Pen = pen;
			path.Brush = brush;
			SetGraphic(path);
		}
		#endregion
		#endregion

        #region PDFEllipse
        #region Pen and Brush
        public void DrawEllipse2(PDFPen pen, PDFBrush brush, float left, float top, float width, float height)
        {
            PDFEllipse ellipse = new PDFEllipse(pen, brush, top, left, width, height);
            SetGraphic(ellipse);
        }
        #endregion

        #region Pen
        public void DrawEllipse(PDFPen pen, float top, float left, float width, float height)
        {
            PDFEllipse ellipse = new PDFEllipse(pen, null, top, left, width, height);
            SetGraphic(ellipse);
        }


        public void DrawEllipse2(PDFPen pen, float left, float top, float width, float height)
        {
            PDFEllipse ellipse = new PDFEllipse(pen, null, top, left, width, height);
            SetGraphic(ellipse);
        }


        public void DrawEllipse(PDFPen pen, RectangleF rect)
        {
            PDFEllipse ellipse = new PDFEllipse(pen, null, rect);
            SetGraphic(ellipse);
        }

        #endregion

        #region Brush
        public void DrawEllipse(PDFBrush brush, float top, float left, float width, float height)
        {
            PDFEllipse ellipse = new PDFEllipse(null, brush, top, left, width, height);
            SetGraphic(ellipse);
        }


        public void DrawEllipse2(PDFBrush brush, float left, float top, float width, float height)
        {
            PDFEllipse ellipse = new PDFEllipse(null, brush, top, left, width, height);
            SetGraphic(ellipse);
        }


        public void DrawEllipse(PDFBrush brush, RectangleF rect)
        {
            PDFEllipse ellipse = new PDFEllipse(null, brush, rect);
            SetGraphic(ellipse);
        }
        #endregion

        #region Pen and Brush
        public void DrawEllipse(PDFPen pen, PDFBrush brush, float top, float left, float width, float height)
        {
            PDFEllipse ellipse = new PDFEllipse(pen, brush, top, left, width, height);
            SetGraphic(ellipse);
        }

        public void DrawEllipse(PDFPen pen, PDFBrush brush, RectangleF rect)
        {
            PDFEllipse ellipse = new PDFEllipse(pen, brush, rect);
            SetGraphic(ellipse);
        }

        #endregion
        #endregion

        #region PDFArc
		#region Pen and left, top, width, startAngle and sweepAngle
        public void DrawArc2(PDFPen pen, float left, float top, float width, float startAngle, float sweepAngle)
        {
            // The width is passed twice, so the arc lies on a circle.
            PDFArc arc = new PDFArc(pen, top, left, width, width, startAngle, sweepAngle);
            SetGraphic(arc);
        }
		#endregion

		#region Pen and left, top, width, height, startAngle and sweepAngle
        public void DrawArc2(PDFPen pen, float left, float top, float width, float height, float startAngle, float sweepAngle)
        {
            PDFArc arc = new PDFArc(pen, top, left, width, height, startAngle, sweepAngle);
            SetGraphic(arc);
        }
		#endregion

		#region Pen and top, left, width, startAngle and sweepAngle 
        public void DrawArc(PDFPen pen, float top, float left, float width, float startAngle, float sweepAngle)
        {
            PDFArc arc = new PDFArc(pen, top, left, width, width, startAngle, sweepAngle);
            SetGraphic(arc);
        }
		#endregion

		#region Pen and Rect
        public void DrawArc(PDFPen pen, RectangleF rect, float startAngle, float sweepAngle)
        {
            PDFArc arc = new PDFArc(pen, rect, startAngle, sweepAngle);
            SetGraphic(arc);
        }
		#endregion
        #endregion

        #region PDFPie
		#region Pen Brush left, top, width, startAngle, sweepAngle
        public void DrawPie2(PDFPen pen, PDFBrush brush, float left, float top, float width, float startAngle, float sweepAngle)
        {
            // The width is used for both dimensions, so the pie is circular.
            PDFPie pie = new PDFPie(pen, brush, top, left, width, width, startAngle, sweepAngle);
            SetGraphic(pie);
        }
        
        public void DrawPie2(PDFPen pen, PDFBrush brush, float left, float top, float width, float height, float startAngle, float sweepAngle)
        {
            PDFPie pie = new PDFPie(pen, brush, top, left, width, height, startAngle, sweepAngle);
            SetGraphic(pie);
        }
		#endregion

		#region Pen top, left, width, startAngle, sweepAngle
        public void DrawPie(PDFPen pen, float top, float left, float width, float startAngle, float sweepAngle)
        {
            PDFPie pie = new PDFPie(pen, null, top, left, width, width, startAngle, sweepAngle);
            SetGraphic(pie);
        }
        
        public void DrawPie2(PDFPen pen, float left, float top, float width, float startAngle, float sweepAngle)
        {
            PDFPie pie = new PDFPie(pen, null, top, left, width, width, startAngle, sweepAngle);
            SetGraphic(pie);
        }
        
        public void DrawPie(PDFPen pen, RectangleF rect, float startAngle, float sweepAngle)
        {
            PDFPie pie = new PDFPie(pen, null, rect, startAngle, sweepAngle);
            SetGraphic(pie);
        }
		#endregion

		#region Brush
        public void DrawPie(PDFBrush brush, float top, float left, float width, float startAngle, float sweepAngle)
        {
            PDFPie pie = new PDFPie(null, brush, top, left, width, width, startAngle, sweepAngle);
            SetGraphic(pie);
        }
        
        public void DrawPie2(PDFBrush brush, float left, float top, float width, float startAngle, float sweepAngle)
        {
            PDFPie pie = new PDFPie(null, brush, top, left, width, width, startAngle, sweepAngle);
            SetGraphic(pie);
        }
        
        public void DrawPie(PDFBrush brush, RectangleF rect, float startAngle, float sweepAngle)
        {
            PDFPie pie = new PDFPie(null, brush, rect, startAngle, sweepAngle);
            SetGraphic(pie);
        }
		#endregion

		#region Pen and Brush
        public void DrawPie(PDFPen pen, PDFBrush brush, float top, float left, float width, float startAngle, float sweepAngle)
        {
            PDFPie pie = new PDFPie(pen, brush, top, left, width, width, startAngle, sweepAngle);
            SetGraphic(pie);
        }
		
        public void DrawPie(PDFPen pen, PDFBrush brush, RectangleF rect, float startAngle, float sweepAngle)
        {
            PDFPie pie = new PDFPie(pen, brush, rect, startAngle, sweepAngle);
            SetGraphic(pie);
        }
		#endregion
        #endregion

		#region PDFChord
        public void DrawChord(PDFPen pen, PDFBrush brush, float left, float top, float width, float startAngle, float sweepAngle)
        {
            PDFChord chord = new PDFChord(pen, brush, left, top, width, width, startAngle, sweepAngle);
            SetGraphic(chord);
        }

        public void DrawChord(PDFPen pen, float left, float top, float width, float startAngle, float sweepAngle)
        {
            PDFChord chord = new PDFChord(pen, null, left, top, width, width, startAngle, sweepAngle);
            SetGraphic(chord);
        }

        public void DrawChord(PDFPen pen, RectangleF rect, float startAngle, float sweepAngle)
        {
            PDFChord chord = new PDFChord(pen, null, rect, startAngle, sweepAngle);
            SetGraphic(chord);
        }

        public void DrawChord(PDFBrush brush, float left, float top, float width, float startAngle, float sweepAngle)
        {
            PDFChord chord = new PDFChord(null, brush, left, top, width, width, startAngle, sweepAngle);
            SetGraphic(chord);
        }

        public void DrawChord(PDFBrush brush, RectangleF rect, float startAngle, float sweepAngle)
        {
            PDFChord chord = new PDFChord(null, brush, rect, startAngle, sweepAngle);
            SetGraphic(chord);
        }

        public void DrawChord(PDFPen pen, PDFBrush brush, RectangleF rect, float startAngle, float sweepAngle)
        {
            PDFChord chord = new PDFChord(pen, brush, rect, startAngle, sweepAngle);
            SetGraphic(chord);
        }
		#endregion

		#region PDFBezier
		#region floats
		/// <summary>
		/// Draws a Bezier spline defined by four points.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="x1">The x coordinate of the first point.</param>
		/// <param name="y1">The y coordinate of the first point.</param>
		/// <param name="x2">The x coordinate of the second point.</param>
		/// <param name="y2">The y coordinate of the second point.</param>
		/// <param name="x3">The x coordinate of the third point.</param>
		/// <param name="y3">The y coordinate of the third point.</param>
		/// <param name="x4">The x coordinate of the fourth point.</param>
		/// <param name="y4">The y coordinate of the fourth point.</param>
		public void DrawBezier(PDFPen pen, float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
		{
			PDFBezier bezier = new PDFBezier(pen, x1, y1, x2, y2, x3, y3, x4, y4);
			SetGraphic(bezier);
		}
		#endregion
		#region PointF
		/// <summary>
		/// Draws a Bezier spline defined by four points.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="pt1">First point.</param>
		/// <param name="pt2">Second point.</param>
		/// <param name="pt3">Third point.</param>
		/// <param name="pt4">Fourth point.</param>
		public void DrawBezier(PDFPen pen, PointF pt1, PointF pt2, PointF pt3, PointF pt4)
		{
			PDFBezier bezier = new PDFBezier(pen, pt1, pt2, pt3, pt4);
			SetGraphic(bezier);
		}
		#endregion
		#region PDFPoint
		/// <summary>
		/// Draws a Bezier spline defined by four points.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="pt1">The first point.</param>
		/// <param name="pt2">The second point.</param>
		/// <param name="pt3">The third point.</param>
		/// <param name="pt4">The fourth point.</param>
		public void DrawBezier(PDFPen pen, PDFPoint pt1, PDFPoint pt2, PDFPoint pt3, PDFPoint pt4)
		{
			PDFBezier bezier = new PDFBezier(pen, pt1, pt2, pt3, pt4);
			SetGraphic(bezier);
		}
		#endregion
		#endregion

		#region PolyBezier
		#region PointF
		/// <summary>
		/// Draws a series of Bezier splines from an array of points.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="points">An array of point.</param>
		public void DrawPolyBezier(PDFPen pen, PointF[] points)
		{
			PDFPolyBezier poly = new PDFPolyBezier(pen, points);
			SetGraphic(poly);
		}
		#endregion

		#region PDFPoint
		/// <summary>
		/// Draws a series of Bezier splines from an array of points.
		/// </summary>
		/// <param name="pen">Pen that draws the lines.</param>
		/// <param name="points">An array of point.</param>
		public void DrawPolyBezier(PDFPen pen, PDFPoint[] points)
		{
			PDFPolyBezier poly = new PDFPolyBezier(pen, points);
			SetGraphic(poly);
		}
		#endregion
		#endregion
		#endregion

        #region PDFImage
        #region File
        public float DrawImage(string fileName, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio)
        {
            PDFImage img = new PDFImage(fileName, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            // The compression is chosen from the file extension, ignoring case: ".jpg" uses DCT
            // and everything else, including ".jpeg", uses Flate.
            img.Compression = fileName.ToLower().EndsWith(".jpg") ? ImageCompression.DCT : ImageCompression.Flate;
            SetGraphic(img);

            // Returns -1 unless an aspect ratio is kept. KeepHeight returns the computed width and
            // KeepWidth returns the computed height, both read after SetGraphic.
            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }       

        public void DrawImage(string fileName, float left, float top, float width, float height)
        {
            PDFImage img = new PDFImage(fileName, left, top, width, height, 0);
            img.Compression = fileName.ToLower().EndsWith(".jpg") ? ImageCompression.DCT : ImageCompression.Flate;
            SetGraphic(img);
        }


        public void DrawImage(string fileName, float left, float top, float width, float height, float orientation)
        {
            PDFImage img = new PDFImage(fileName, left, top, width, height, orientation);
            img.Compression = fileName.ToLower().EndsWith(".jpg") ? ImageCompression.DCT : ImageCompression.Flate;
            SetGraphic(img);
        }


        public float DrawImage(string fileName, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio, long imageQuality)
        {
            PDFImage img = new PDFImage(fileName, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            img.ImageQuality = imageQuality;
            img.Compression = fileName.ToLower().EndsWith(".jpg") ? ImageCompression.DCT : ImageCompression.Flate;
            SetGraphic(img);

            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }

        public float DrawImage(string fileName, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio, long imageQuality, int activeFrame)
        {
            PDFImage img = new PDFImage(fileName, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            img.ImageQuality = imageQuality;
            img.ActiveFrame = activeFrame;
            img.Compression = fileName.ToLower().EndsWith(".jpg") ? ImageCompression.DCT : ImageCompression.Flate;
            SetGraphic(img);

            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }

        public float DrawImage(string fileName, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio, long imageQuality, int activeFrame, ImageCompression compression)
        {
            PDFImage img = new PDFImage(fileName, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            img.ImageQuality = imageQuality;
            img.ActiveFrame = activeFrame;
            img.Compression = compression;
            SetGraphic(img);

            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }
        #endregion

        #region Stream
        public void DrawImage(Stream imageStream, float left, float top, float width, float height)
        {
            PDFImage img = new PDFImage(imageStream, left, top, width, height, 0);
            SetGraphic(img);
        }

        public void DrawImage(Stream imageStream, float left, float top, float width, float height, float orientation)
        {
            PDFImage img = new PDFImage(imageStream, left, top, width, height, orientation);
            SetGraphic(img);
        }

        public float DrawImage(Stream imageStream, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio)
        {
            PDFImage img = new PDFImage(imageStream, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            SetGraphic(img);

            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }

        public float DrawImage(Stream imageStream, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio, long imageQuality)
        {
            PDFImage img = new PDFImage(imageStream, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            img.ImageQuality = imageQuality;
            SetGraphic(img);

            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }

        public float DrawImage(Stream imageStream, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio, long imageQuality, int activeFrame)
        {
            PDFImage img = new PDFImage(imageStream, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            img.ImageQuality = imageQuality;
            img.ActiveFrame = activeFrame;
            SetGraphic(img);

            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }

        public float DrawImage(Stream imageStream, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio, long imageQuality, int activeFrame, ImageCompression compression)
        {
            PDFImage img = new PDFImage(imageStream, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            img.ImageQuality = imageQuality;
            img.ActiveFrame = activeFrame;
            img.Compression = compression;
            SetGraphic(img);
            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }

        #endregion

        #region PDFImage
        
        public void DrawImage(System.Drawing.Image image, float left, float top, float width, float height)
        {
            PDFImage img = new PDFImage(image, left, top, width, height, 0);
            SetGraphic(img);
        }
        public void DrawImage(System.Drawing.Image image, float left, float top, float width, float height, float orientation)
        {
            PDFImage img = new PDFImage(image, left, top, width, height, orientation);
            SetGraphic(img);
        }

        public float DrawImage(System.Drawing.Image image, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio)
        {
            PDFImage img = new PDFImage(image, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            SetGraphic(img);

            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }
        public float DrawImage(System.Drawing.Image image, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio, long imageQuality)
        {
            PDFImage img = new PDFImage(image, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            img.ImageQuality = imageQuality;
            SetGraphic(img);
            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }
        public float DrawImage(System.Drawing.Image image, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio, long imageQuality, int activeFrame)
        {
            PDFImage img = new PDFImage(image, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            img.ImageQuality = imageQuality;
            img.ActiveFrame = activeFrame;
            SetGraphic(img);

            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }
        public float DrawImage(System.Drawing.Image image, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio, long imageQuality, int activeFrame, ImageCompression compression)
        {
            PDFImage img = new PDFImage(image, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            img.ImageQuality = imageQuality;
            img.ActiveFrame = activeFrame;
            img.Compression = compression;
            SetGraphic(img);

            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }
        #endregion

        public float DrawImage(PDFImage image, float left, float top, float width, float height)
        {
            // Draws a copy, so the caller's image is neither added to the list nor repositioned.
            // Several copies can share one image data entry through the cache.
            PDFImage tempImage = new PDFImage("", left, top, width, height, image.Orientation);
            tempImage.FileName = image.FileName;
            tempImage.ImageStream = image.ImageStream;

            tempImage.ImageObj = image.ImageObj;
            tempImage.InvertedCMYK = image.InvertedCMYK;
            tempImage.ActiveFrame = image.ActiveFrame;

            tempImage.Interpolate = image.Interpolate;
            tempImage.ImageQuality = image.ImageQuality;

            tempImage.KeepAspectRatio = image.KeepAspectRatio;
            tempImage.ActiveFrame = image.ActiveFrame;
            tempImage.Mask = image.Mask;
            tempImage.Compression = image.Compression;
            tempImage.UseEmbeddedAlphaChannel = image.UseEmbeddedAlphaChannel;
            tempImage.Interpolate = image.Interpolate;
            tempImage.ColorSpace = image.ColorSpace;
            SetGraphic(tempImage);
            float calculatedWidth = -1;

            if (tempImage.KeepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = tempImage.RealWidth;

            if (tempImage.KeepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = tempImage.RealHeight;

            return calculatedWidth;
        }

        public float DrawImage(byte[] ccittImage, int pixelWidth, int pixelHeight, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio)
        {
            PDFImage img = new PDFImage(ccittImage, pixelWidth, pixelHeight, left, top, width, height, orientation, false);
            img.KeepAspectRatio = keepAspectRatio;
            SetGraphic(img);

            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }
        
        internal float DrawImage(byte[] imageData, bool usedAsMask, int pixelWidth, int pixelHeight, float left, float top, float width, float height, float orientation, KeepAspectRatio keepAspectRatio)
        {

            PDFImage img = new PDFImage(imageData, 1, pixelWidth, pixelHeight, 24, left, top, width, height, orientation);
            img.KeepAspectRatio = keepAspectRatio;
            SetGraphic(img);
          
            float calculatedWidth = -1;

            if (keepAspectRatio == KeepAspectRatio.KeepHeight)
                calculatedWidth = img.RealWidth;

            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                calculatedWidth = img.RealHeight;

            return calculatedWidth;
        }
        #endregion

        #region Vector text
        internal void DrawVectorText(string text, PDFFont font, PDFBrush brush, TextAlign align, float x, float y, float width, float height, float orientation, float fontSize, float lineSpacing, int startIndex, int length, string fontKey, bool clipText)
        {
            // A null font draws nothing and raises no error.
            if (font == null)
            {
                return;
            }
            PDFVectorTextDraw vectorText = new PDFVectorTextDraw(text, font, brush, align, x, y, width, height, orientation, fontSize, lineSpacing, startIndex, length, fontKey, clipText);
            SetGraphic(vectorText);
        }

        internal void DrawVectorTextBox(string text, PDFFont font, PDFBrush brush, TextAlign align, float left, float top, float width, float height, float orientation, float lineSpacing, int startIndex, int length, string fontKey, bool clipText, bool wordWrap)
        {
            if (font == null)
            {
                return;
            }
            PDFVectorTextBoxDraw vectorTextBox = new PDFVectorTextBoxDraw(text, font, brush, left, top, width, height, orientation, lineSpacing, align, startIndex, length, fontKey, clipText, wordWrap);
            SetGraphic(vectorTextBox);
        }

        internal void DrawText(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float orientation, TextAlign align, bool useKerning)
        {
            if (font == null)
            {
                return;
            }
            PDFText txt = new PDFText(text, font, pen, brush, x, y, orientation, align, useKerning);
            SetGraphic(txt);
        }
        #endregion

        #region String PDFFont, PDFPen, PDFBrush, TextAlign and coordinates
        public void DrawText(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float orientation, TextAlign align)
        {
            if (font == null)
            {
                return;
            }	
            PDFText txt = new PDFText(text, font, pen, brush, x, y, orientation, align);
            SetGraphic(txt);
        }
		
        public void DrawText(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y)
        {
            if (font == null)
            {
                return;
            }
            PDFText txt = new PDFText(text, font, pen, brush, x, y, 0, TextAlign.TopLeft);
            SetGraphic(txt);
        }
		
        public void DrawText(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float orientation)
        {
            if (font == null)
            {
                return;
            } 
            PDFText txt = new PDFText(text, font, pen, brush, x, y, orientation, TextAlign.TopLeft);
            SetGraphic(txt);
        }
        #endregion

        #region HTML text
        public void DrawHTMLText(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y)
        {
            if (font == null)
            {
                return;
            }
            PDFHTMLText txt = new PDFHTMLText(text, font, pen, brush, x, y, 0, TextAlign.TopLeft);
            SetGraphic(txt);
        }		

        public void DrawHTMLText(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float orientation)
        {
            if (font == null)
            {
                return;
            }
            PDFHTMLText txt = new PDFHTMLText(text, font, pen, brush, x, y, orientation, TextAlign.TopLeft);
            SetGraphic(txt);
        }
		
        public void DrawHTMLText(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float orientation, TextAlign align)
        {
            if (font == null)
            {
                return;
            }
            PDFHTMLText txt = new PDFHTMLText(text, font, pen, brush, x, y, orientation, align);
            SetGraphic(txt);
        }
		
        public void DrawHTMLText(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float orientation, TextAlign align, Hashtable fontsCollection)
        {
            if (font == null)
            {
                return;
            }
            PDFHTMLText txt = new PDFHTMLText(text, font, pen, brush, x, y, orientation, align);
            txt.FontsCollection = fontsCollection;
            SetGraphic(txt);
        }
        #endregion

        #region Text box methods
        #region PDFTextFormatOptions
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width, float height, PDFTextFormatOptions textFormatOptions)
        {
            if (font == null)
            {
                return;
            }
            PDFTextBox textboxObj = new PDFTextBox(text, font, pen, brush, left, top, width, height, textFormatOptions);
            SetGraphic(textboxObj);
        }
        #endregion

        #region left, top, width and height
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width, float height)
        {
            if (font == null)
            {
                return;
            }
            PDFTextBox textboxObj = new PDFTextBox(text, font, pen, brush, left, top, width, height, 0, TextAlign.TopLeft, true, 0);
            SetGraphic(textboxObj);
        }
        #endregion

        #region left, top, width, height and orientation
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width, float height, float orientation)
        {
            if (font == null)
            {
                return;
            }
            PDFTextBox textboxObj = new PDFTextBox(text, font, pen, brush, left, top, width, height, orientation, TextAlign.TopLeft, true, 0);
            SetGraphic(textboxObj);
        }
        #endregion

        #region left, top, width, height, orientation and align
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width, float height, float orientation, TextAlign align)
        {
            if (font == null)
            {
                return;
            }
            PDFTextBox textboxObj = new PDFTextBox(text, font, pen, brush, left, top, width, height, orientation, align, true, 0);
            SetGraphic(textboxObj);
        }
        #endregion

        #region left, top, width, height, orientation, align and clipText
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width, float height, float orientation, TextAlign align, bool clipText)
        {
            if (font == null)
            {
                return;
            }
            PDFTextBox textboxObj = new PDFTextBox(text, font, pen, brush, left, top, width, height, orientation, align, clipText, 0);
            SetGraphic(textboxObj);
        }
        #endregion

        #region left, top, width, height, orientation, align, clipText and lineSpacing
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width, float height, float orientation, TextAlign align, bool clipText, float lineSpacing)
        {
            if (font == null)
            {
                return;
            }
            PDFTextBox textboxObj = new PDFTextBox(text, font, pen, brush, left, top, width, height, orientation, align, clipText, lineSpacing);
            SetGraphic(textboxObj);
        }
        #endregion
        #endregion

        #region HTML text box methods
        #region left, top, width and height
        public void DrawHTMLTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width, float height)
        {
            if (font == null)
            {
                return;
            }
            PDFHTMLTextBox textboxObj = new PDFHTMLTextBox(text, font, pen, brush, left, top, width, height, new PDFTextFormatOptions(), 0);
            SetGraphic(textboxObj);

        }
		#endregion
		
		#region left, top, width, height and PDFTextFormatOptions
        public void DrawHTMLTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width, float height, PDFTextFormatOptions textFormatOptions)
        {
            if (font == null)
            {
                return;
            }
            PDFHTMLTextBox textboxObj = new PDFHTMLTextBox(text, font, pen, brush, left, top, width, height, textFormatOptions, 0);
            SetGraphic(textboxObj);
        }        
		#endregion
		
		#region left, top, width, height, PDFTextFormatOptions and startDisplayFrom
        public void DrawHTMLTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width, float height, PDFTextFormatOptions textFormatOptions, int startDisplayFrom)
        {
            if (font == null)
            {
                return;
            }
            PDFHTMLTextBox textboxObj = new PDFHTMLTextBox(text, font, pen, brush, left, top, width, height, textFormatOptions, startDisplayFrom);
            SetGraphic(textboxObj);

        }
		#endregion
		
		#region left, top, width, height, PDFTextFormatOptions, startDisplayFrom and fontsCollection
        public void DrawHTMLTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float left, float top, float width, float height, PDFTextFormatOptions textFormatOptions, int startDisplayFrom, Hashtable fontsCollection)
        {
            if (font == null)
            {
                return;
            }
            PDFHTMLTextBox textboxObj = new PDFHTMLTextBox(text, font, pen, brush, left, top, width, height, textFormatOptions, startDisplayFrom);
            textboxObj.FontsCollection = fontsCollection;
            SetGraphic(textboxObj);
        }
		#endregion
		#endregion

		#region PDFClippingRegion

        public void SetClipRegion(PDFGraphic clipGraphic)
        {
            SetClipRegion(clipGraphic, true);
        }

        /// <summary>
        /// Only one clipping region may be active at a time; ResetClipRegion must come before the
        /// next one. Only closed shapes are accepted. The clip mode flag is set only after the
        /// region has been added.
        /// </summary>
        internal void SetClipRegion(PDFGraphic clipGraphic, bool useNonZeroWindingRule)
        {
            if (isClipMode == true)
            {
                throw new System.InvalidOperationException("A clipping region is already active.");
            }

            if (clipGraphic is PDFRectangle ||
                clipGraphic is PDFRoundRectangle ||
                clipGraphic is PDFPolygon ||
                clipGraphic is PDFPie ||
                clipGraphic is PDFPath ||
                clipGraphic is PDFEllipse)
            {
                PDFClippingRegion clippingRegion = new PDFClippingRegion(clipGraphic);
                // True selects the nonzero winding rule; false selects even-odd.
                clippingRegion.ClipPathPaintOperator = useNonZeroWindingRule;
                SetGraphic(clippingRegion);
                isClipMode = true;
            }
            else
            {
                throw new System.ArgumentException("The graphic object can not be set as a clipping region", "clipGraphic");
            }
        }
        /// <summary>
        /// A region with no graphic restores the saved state. The index gives how many levels are
        /// restored.
        /// </summary>
        internal void ResetClipRegion(int index)
        {
            PDFClippingRegion clippingRegion = new PDFClippingRegion(null);
            clippingRegion.RestoreLevel = index;
            SetGraphic(clippingRegion);

        }

		/// <summary>
		/// Resets the current clipping region.
		/// </summary>
		public void ResetClipRegion()
		{
			if (isClipMode == true)
			{
				// The region set by SetClipRegion is restored with a single level.
				ResetClipRegion(1);
				isClipMode = false;
			}
		}
		#endregion

		#region Transparency and Blend mode

        /// <summary>
        /// The first flag sets fill overprint and the second sets stroke overprint.
        /// </summary>
        internal void SetFillLineOverprint(bool newFillLineOverprint, bool newStrokeOverprint)
        {
            PdfExtGStateData extGState = new PdfExtGStateData();
            extGState.FillOverprint = newFillLineOverprint;
            extGState.StrokeOverprint = newStrokeOverprint;

            PDFExtGStateGraphic graphic = new PDFExtGStateGraphic();
            graphic.ExtGraph = extGState;
            SetGraphic(graphic);
        }

		/// <summary>
		/// Sets the overprint flag for both stroking and non-stroking operations.
		/// </summary>
		/// <param name="overprint">A flag to determine the state of the overprint.</param>
        public void SetOverprint(bool overprint)
        {
            SetFillLineOverprint(overprint, overprint);
        }

		/// <summary>
		/// Sets the transparency of the drawing elements.
		/// </summary>
		/// <param name="transparency">The transparency percentage between 0 and 100.</param>
		public void SetTransparency(float transparency)
		{
			// Input is a percentage, clamped to 0 through 100, and converted to opacity. For
			// example, 25 gives 0.75, 100 gives 0 (invisible) and -5 is treated as 0, giving 1.
			if(transparency > 100)
			{
				transparency = 100;
			}
			if(transparency < 0)
			{
				transparency = 0;
			}
            PdfExtGStateData extGState = new PdfExtGStateData();
            extGState.FillOpacity = (100 - transparency) / 100;
            extGState.StrokeOpacity = (100 - transparency) / 100;

            PDFExtGStateGraphic graphic = new PDFExtGStateGraphic();
            graphic.ExtGraph = extGState;
            SetGraphic(graphic);
		}

		/// <summary>
		/// Sets a color display formula.
		/// </summary>
        /// <param name="blendMode">A BlendMode to use when drawing colors.</param>
        public void SetBlendMode(BlendMode blendMode)
        {
            PdfExtGStateData extGState = new PdfExtGStateData();
            extGState.BlendMode = blendMode;

            PDFExtGStateGraphic graphic = new PDFExtGStateGraphic();
            graphic.ExtGraph = extGState;
            SetGraphic(graphic);
        }
		#endregion

        #region Understroke
        internal void StartUnderstroke()
        {
            PDFTextUnderstroke textUnderstroke = new PDFTextUnderstroke(true);
            SetGraphic(textUnderstroke);
        }

        internal void EndUnderstroke()
        {
            PDFTextUnderstroke textUnderstroke = new PDFTextUnderstroke(false);
            SetGraphic(textUnderstroke);
            // Ending an understroke also clears clip mode, so a new clipping region can be set
            // afterwards.
            this.isClipMode = false;
        }
        #endregion

        #region Transformation graphics

        /// <summary>
        /// Performs a transform on the next graphics.
        /// </summary>
        /// <param name="m11">The m11 component of the transformation matrix.</param>
        /// <param name="m12">The m12 component of the transformation matrix.</param>
        /// <param name="m21">The m21 component of the transformation matrix.</param>
        /// <param name="m22">The m22 component of the transformation matrix.</param>
        /// <param name="dx">The dx component of the transformation matrix.</param>
        /// <param name="dy">The dy component of the transformation matrix.</param>
        /// <param name="changeTransformation">True if the <code>Graphics</code> uses the new transformation.</param>
        internal void SetTransform(float m11, float m12, float m21, float m22, float dx, float dy, bool changeTransformation)
        {
            // Counts transforms since the last restore, so that RestoreGraphicState can restore
            // all of them at once.
            transformCount++;
            PDFTransformGraphic tempGraphic = new PDFTransformGraphic(m11, m12, m21, m22, dx, dy, changeTransformation);
            SetGraphic(tempGraphic);
        }

        internal void SetTransform(float m11, float m12, float m21, float m22, float dx, float dy)
        {
            transformCount++;
            PDFTransformGraphic tempGraphic = new PDFTransformGraphic(m11, m12, m21, m22, dx, dy, false);
            SetGraphic(tempGraphic);
        }

        /// <summary>
        /// Applies a transform, or restores the previous transforms when the identity matrix is given.
        /// </summary>
        internal void ChangeTransform(float m11, float m12, float m21, float m22, float dx, float dy)
        {
            // The identity matrix is not applied; instead it restores the state saved before the
            // earlier transforms.
            if (m11 == 1 && m12 == 0 && m21 == 0 && m22 == 1 && dx == 0 && dy == 0)
            {
                RestoreGraphicState();
                return;
            }
            this.SetTransform(m11, m12, m21, m22, dx, dy, true);
        }

        internal void ScaleTransform(float sx, float sy)
        {
            this.SetTransform(sx, 0, 0, sy, 0, 0, true);
        }
        /// <summary>
        /// Applies translation to the transformation.
        /// </summary>
        /// <param name="dx">The displacement in the x direction.</param>
        /// <param name="dy">The displacement in the y direction.</param>
        internal void TranslateTransform(float dx, float dy)
        {
            this.SetTransform(1, 0, 0, 1, dx, dy, true);
        }

        /// <summary>
        /// Applies rotation to the transformation.
        /// </summary>
        /// <param name="angle">The angle in degrees.</param>
        internal void RotateTransform(float angle)
        {
            // For 90 degrees this gives a = 0 and c = 1, so the matrix is 0 1 -1 0 0 0.
            float c = (float)System.Math.Sin(angle * System.Math.PI / 180);
            float a = (float)System.Math.Cos(angle * System.Math.PI / 180);
            this.SetTransform(a, c, -c, a, 0, 0, true);
        }

        /// <summary>
        /// Restores the previous transform.
        /// </summary>
        internal void RestoreGraphicState()
        {
            // Restores as many levels as transforms have been set, then starts counting again.
            // With no transforms set, the level is 0.
            this.ResetClipRegion(transformCount);
            transformCount = 0;
        }
        #endregion
		#region Logical Unit
		/// <summary>
		/// Sets the logical unit.
		/// </summary>
		/// <param name="logicalUnit">The logical unit.</param>
		public void SetLogicalUnit(PDFLogicalUnitBase logicalUnit)
		{
			// Recorded in drawing order, so it affects only graphics added after it.
			PDFLogicalUnitData luData = new PDFLogicalUnitData(logicalUnit);
			SetGraphic(luData);	
		}
		#endregion Logical Unit

		#region Origin

		/// <summary>
		/// Sets the origin.
		/// </summary>
		/// <param name="newXAxisOrigin">The new x axis origin.</param>
		/// <param name="newYAxisOrigin">The new y axis origin.</param>
		/// <remarks>
		/// Sets how the coordinates must be calculated from the specified.
		/// Default set is at the top left corner of the image and values are in the PDFPoint.
		/// </remarks>
		/// <example>
		/// If you set the origin at the middle and the default settings for the axis directions
		/// then the top left corner of the drawing canvas 
		/// will have coordinates (-<code>newXAxisOrigin</code>, -<code>newYAxisOrigin</code>), 
		/// and the bottom right corner will be 
		/// (<code>CanvasWidth</code> - <code>newXAxisOrigin</code>, 
		/// <code>CanvasHeight</code> - <code>newYAxisOrigin</code>).
		/// Where <code>CanvasWidth</code> and <code>CanvasHeight</code> are the current logical dimensions of the drawing canvas.
		/// </example>
		public void SetOrigin(float newXAxisOrigin, float newYAxisOrigin)
		{
			// The origin is recorded as a graphic, so it affects only what is drawn after it.
			PDFOriginData originData = new PDFOriginData();
			originData.XAxisOrigin = newXAxisOrigin;
            originData.YAxisOrigin = newYAxisOrigin;
			SetGraphic(originData);
		}

		/// <param name="newXAxisOffset">The new X axis offset.</param>
		/// <param name="newYAxisOffset">The new Y axis offset.</param>
		/// <remarks>
		/// Offsets the origin on x and y axis in the current axis direction settings.
		/// </remarks>
		internal void AddOffsetToOrigin(float newXAxisOffset, float newYAxisOffset)
		{
			PDFOriginData originData = new PDFOriginData();
			originData.XAxisOrigin = newXAxisOffset;
            originData.YAxisOrigin = newYAxisOffset;
			// Inserted at index 0, not appended, so the offset applies before every graphic
			// already on the canvas as well as later ones.
			SetGraphic(0, originData);
		}

		/// <summary>
		/// Resets the origin to the top left corner of the drawing canvas.
		/// </summary>
		internal void ResetOrigin()
		{
			// Returns the origin to the top-left corner for graphics drawn after this point.
			PDFOriginResetData resetData = new PDFOriginResetData();
			SetGraphic(resetData);
		}

	#endregion Origin

		#region Axis Direction
		/// <summary>
		/// Sets the axis directions.
		/// </summary>
		/// <param name="xAxisDirection">The x axis direction.</param>
		/// <param name="yAxisDirection">The y axis direction.</param>
		public void SetAxesDirection(XAxisDirection xAxisDirection, YAxisDirection yAxisDirection)
		{
			// Recorded in drawing order, so it affects only later graphics.
			PDFAxisDirectionData axisDirection = new PDFAxisDirectionData(xAxisDirection, yAxisDirection);
			SetGraphic(axisDirection);
		}
		#endregion Axis Direction

		#region Barcode
		public void DrawBarcode(PDFBarcode barcode)
		{
			// The owner must be set before Render is called, because rendering draws onto the
			// owner canvas.
			barcode.OwnerCanvas = this;
			barcode.Render();
		}
		
        public void DrawBarcode(PDFBarcode barcode, float left, float top)
        {
            barcode.Left = left;
            barcode.Top = top;
            barcode.OwnerCanvas = this;
            barcode.Render();
        }
		#endregion

		#region Form XObjects
		/// <summary>
		/// Draws a form XObject to the canvas.
		/// </summary>
		/// <param name="formXObject">The form XObject to be drawn.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the metafile. If this is 0, the real width set.</param>
		/// <param name="height">New height of the metafile. If this is 0, the real height set.</param>
        public void DrawFormXObject(PDFFormXObject formXObject, float left, float top, float width, float height)
        {
            // Metafiles are rejected here and must be drawn with DrawMetafile.
            if (formXObject is PDFMetafile)
            {
                throw new Exception("Use DrawMetafile method to draw a metafile on the page.");
            }

            // Adds a copy, so one form xobject can be placed several times with different
            // positions and sizes. The source size is kept, and the requested size is stored
            // separately.
            PDFFormXObject tempGraphics = new PDFFormXObject(formXObject);
            tempGraphics.Left = left;
            tempGraphics.Top = top;
            tempGraphics.Width = formXObject.Width;
            tempGraphics.Height = formXObject.Height;
            tempGraphics.PdfXObjectWidth = width;
            tempGraphics.PdfXObjectHeight = height;
            SetGraphic(tempGraphics);
        }
		
		/// <summary>
		/// Draws a form XObject to the canvas.
		/// </summary>
		/// <param name="formXObject">The form XObject to be drawn.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the metafile. If this is 0, the real width set.</param>
		/// <param name="height">New height of the metafile. If this is 0, the real height set.</param>
		/// <param name="orientation">Rotation angle of the metafile. The tempGraphics rotated in clockwise direction.</param>
        public void DrawFormXObject(PDFFormXObject formXObject, float left, float top, float width, float height, float orientation)
        {
            if (formXObject is PDFMetafile)
            {
                throw new Exception("Use DrawMetafile method to draw a metafile on the page.");
            }

            PDFFormXObject tempGraphics = new PDFFormXObject(formXObject);
            tempGraphics.Left = left;
            tempGraphics.Top = top;
            tempGraphics.Width = formXObject.Width;
            tempGraphics.Height = formXObject.Height;
            tempGraphics.PdfXObjectWidth = width;
            tempGraphics.PdfXObjectHeight = height;
            tempGraphics.Orientation = orientation;
            SetGraphic(tempGraphics);
        }

		/// <summary>
		/// Draws a form XObject to the canvas.
		/// </summary>
		/// <param name="formXObject">The form XObject to be drawn.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the metafile. If this is 0, the real width set.</param>
		/// <param name="height">New height of the metafile. If this is 0, the real height set.</param>
		/// <param name="contentMirroring">Mirroring option of the matafile. None or Horizontal can be set. Canvas must be saved if Horizontal flag set.</param>
        public void DrawFormXObject(PDFFormXObject formXObject, float left, float top, float width, float height, ContentMirroring contentMirroring)
        {
            if (formXObject is PDFMetafile)
            {
                throw new Exception("Use DrawMetafile method to draw a metafile on the page.");
            }

            PDFFormXObject tempGraphics = new PDFFormXObject(formXObject);
            tempGraphics.Left = left;
            tempGraphics.Top = top;
            tempGraphics.Width = formXObject.Width;
            tempGraphics.Height = formXObject.Height;
            tempGraphics.PdfXObjectWidth = width;
            tempGraphics.PdfXObjectHeight = height;
            tempGraphics.Orientation = 0;
            tempGraphics.ContentMirroring = contentMirroring;
            SetGraphic(tempGraphics);
        }

		/// <summary>
		/// Draws a form XObject to the canvas.
		/// </summary>
		/// <param name="formXObject">The form XObject to be drawn.</param>
		/// <param name="left">X coordinate of the left upper corner.</param>
		/// <param name="top">Y coordinate of the left upper corner.</param>
		/// <param name="width">New width of the metafile. If this is 0, the real width set.</param>
		/// <param name="height">New height of the metafile. If this is 0, the real height set.</param>
		/// <param name="orientation">Rotation angle of the metafile. The PDFMetafile rotated in clockwise direction.</param>
		/// <param name="contentMirroring">Mirroring option of the matafile. None or Horizontal can be set. Canvas must be saved if Horizontal flag set.</param>
        public void DrawFormXObject(PDFFormXObject formXObject, float left, float top, float width, float height, float orientation, ContentMirroring contentMirroring)
        {
            if (formXObject is PDFMetafile)
            {
                throw new Exception("Use DrawMetafile method to draw a metafile on the page.");
            }

            PDFFormXObject tempGraphics = new PDFFormXObject(formXObject);
            tempGraphics.Left = left;
            tempGraphics.Top = top;
            tempGraphics.Width = formXObject.Width;
            tempGraphics.Height = formXObject.Height;
            tempGraphics.PdfXObjectWidth = width;
            tempGraphics.PdfXObjectHeight = height;
            tempGraphics.Orientation = orientation;
            tempGraphics.ContentMirroring = contentMirroring;
            SetGraphic(tempGraphics);
        }
		#endregion
		#endregion
    }
}
