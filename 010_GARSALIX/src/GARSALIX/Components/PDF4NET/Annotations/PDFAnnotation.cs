using System;
using System.IO;
using System.Drawing;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Cos;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Base wrapper over an annotation dictionary; all properties read and write that dictionary
	/// directly, so edits made through any property are what gets saved.
	/// </summary>
	public class PDFAnnotation
	{
		protected PDFAnnotationType annotationType = PDFAnnotationType.Unknown;
		private PDFCosObject annotObject;
		private PDFAction mouseEnter;
		private PDFAction mouseLeave;
		private PDFAction mouseDown;
		private PDFAction mouseUp;
		private PDFAction pageOpen;
		private PDFAction pageClose;
		private PDFAction pageShow;
		private PDFAction pageHide;
		protected PDFPage page;
		private DisplayRectangle displayRectangle;
		protected PDFAnnotationAppearance appearance;
		protected bool isStandardAppearance = true;

		/// <summary>
		/// Class constructor. If this annotation will be used as a pattern for later annotation instances, then
		/// it should have default values for its properties.
		/// </summary>
		protected PDFAnnotation()
		{
			// Fresh annotations own a new object; the reading constructor instead shares the
			// object taken from the document.
			annotObject = new PDFCosObject();

			RawAnnotation["/Type"] = "/Annot";
			// Flag value 4 is the print flag, so new annotations print unless Flags is changed.
			RawAnnotation["/F"] = 4;// Print option on by default
			RawAnnotation.SetValueForKey("/M", DateTime.Now);
			// A new random identifier is written for every instance, so two new annotations never
			// share one.
			RawAnnotation["/NM"] = System.Guid.NewGuid().ToString("D");
			// Starts as an all-zero rectangle; callers are expected to set PDFRectangle or
			// DisplayRectangle before the annotation is shown.
			RawAnnotation["/Rect"] = new PDFArray(new double[4]);

			annotationType = PDFAnnotationType.Unknown;
			CreationDate = DateTime.Now;
		}

		/// <summary>
		/// Creates a PDFAnnotation instance having as reference a Cos Raw Annotation object collected from an PDF document using PDFReader.
		/// </summary>
		internal PDFAnnotation(PDFCosObject rawAnnotation)
		{
			annotObject = rawAnnotation;
			annotationType = PDFAnnotationType.Unknown;

			// Normalise the rectangle first, because the appearance and action setup that follows
			// reads the annotation's width and height.
			FixPDFRectangle();
			InitAppearanceProperty();
			InitAdditionalActions();
		}

		public PDFAnnotationType Type
		{
			get
			{
				return annotationType;
			}
		}

		internal PDFCosObject AnnotationObject
		{
			get
			{
				return annotObject;
			}
			set
			{
				annotObject = value;
			}
		}

		internal PDFDictionary RawAnnotation
		{
			get
			{
				return annotObject.Dictionary;
			}
		}

		internal PDFRectangle LogicalRectangle
		{
			get
			{
				// Size of the annotation in its own unrotated frame; for 90 or 270 degrees width
				// and height swap, so a 100 x 40 rectangle gives 40 x 100.
				PDFRectangle rect = new PDFRectangle(0.0, 0.0, PDFRectangle.Width, PDFRectangle.Height);
				PDFRotationMode rot = Rotation;
				if(rot == PDFRotationMode.Rotate90Degrees || rot == PDFRotationMode.Rotate270Degrees)
				{
					rect.Width = PDFRectangle.Height;
					rect.Height = PDFRectangle.Width;
				}
				return rect;
			}
		}
		
		public PDFAction MouseEnter
		{
			get
			{
				return mouseEnter;
			}
			set
			{
				mouseEnter = value;
				SetAdditionalAction("/E", mouseEnter);
			}
		}

		public PDFAction MouseLeave
		{
			get
			{
				return mouseLeave;
			}
			set
			{
				mouseLeave = value;
				SetAdditionalAction("/X", mouseLeave);
			}
		}

		public PDFAction MouseDown
		{
			get
			{
				return mouseDown;
			}
			set
			{
				mouseDown = value;
				SetAdditionalAction("/D", mouseDown);
			}
		}

		public PDFAction MouseUp
		{
			get
			{
				return mouseUp;
			}
			set
			{
				mouseUp = value;
				SetAdditionalAction("/U", mouseUp);
				// A plain /A action would also fire on mouse up, so it is dropped to leave the /AA
				// entry as the only mouse-up action.
				RawAnnotation.RemoveElement("/A");
			}
		}

		public PDFAction PageOpen
		{
			get
			{
				return pageOpen;
			}
			set
			{
				pageOpen = value;
				SetAdditionalAction("/PO", pageOpen);
			}
		}

		public PDFAction PageClose
		{
			get
			{
				return pageClose;
			}
			set
			{
				pageClose = value;
				SetAdditionalAction("/PC", pageClose);
			}
		}

		public PDFAction PageShow
		{
			get
			{
				return pageShow;
			}
			set
			{
				pageShow = value;
				SetAdditionalAction("/PV", pageShow);
			}
		}

		public PDFAction PageHide
		{
			get
			{
				return pageHide;
			}
			set
			{
				pageHide = value;
				SetAdditionalAction("/PI", pageHide);
			}
		}
		
		public PDFDictionary Dictionary
		{
			get
			{
				return RawAnnotation;
			}
		}

		/// <summary>
		/// Gets or sets the PDF page where this annotation appears. This property is changed by the PdfPage.Annotations.Add and PdfPage.Annotations.Remove methods.
		/// </summary>
		public PDFPage Page
		{
			get
			{
				return page;
			}
			internal set
			{
				page = value;

				if(page != null)
				{
					// Screen coordinates need a page to be converted, so a rectangle set before
					// the page existed is applied again now.
					if(displayRectangle != null)
					{
						// The page has been assigned after the annotation rectangle has been set. So, re-set this value to reposition the annotation
						DisplayRectangle = displayRectangle;
					}

					// Only an unrotated annotation with no /P entry takes the page rotation; an
					// explicit rotation or a page reference already stored is kept.
					if(Rotation == PDFRotationMode.Rotate0Degrees && page.Rotation != PDFRotationMode.Rotate0Degrees && RawAnnotation["/P"] == null)
					{
						// Annotation always inherits the rotation of the page
						Rotation = page.Rotation;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the clockwise rotation, in degrees, that shall be applied to the annotation when it is displayed or printed. 
		/// The value shall be a multiple of 90. Default value: 0
		/// </summary>
		public virtual PDFRotationMode Rotation
		{
			get
			{
				PDFRotationMode rot = PDFRotationMode.Rotate0Degrees;
				int rotV = RawAnnotation.GetValueOrDefault<int>("/Rotate", 0);
				// -90 is read as 270 degrees; any other value is cast straight to the enum, so
				// values outside 0, 90, 180 and 270 pass through unchecked.
				if(rotV == -90) // Illegal value manually written in the file by some application developers who don't know how to read
				{
					rot = PDFRotationMode.Rotate270Degrees;
				}
				else
				{
					rot = (PDFRotationMode)rotV;
				}
				
				// Check and sets the rotation for Widget annotations, in which cas it might be /MK /R property
				string subType = RawAnnotation.GetValueOrDefault<string>("/Subtype", "");
				// For widgets a /MK /R entry, when present, overrides /Rotate; a /MK with no /R
				// resets the rotation to 0.
				if(subType == "/Widget")
				{
					// Might provide the rotation as /MK /R entry
					PDFDictionary mkDictionary = RawAnnotation.GetValueOrDefault<PDFDictionary>("/MK", null);
					if(mkDictionary != null)
					{
						rotV = mkDictionary.GetValueOrDefault<int>("/R", 0);
						if(rotV == -90) // Illegal value manually written in the file by some application developers who don't know how to read
						{
							rot = PDFRotationMode.Rotate270Degrees;
						}
						else
						{
							rot = (PDFRotationMode)rotV;
						}
					}
				}
				
				return rot;
			}
			set
			{
				// Compares against the effective rotation, which for widgets may come from /MK, so
				// writing /Rotate may not change what Rotation returns afterwards.
				if(value != Rotation)
				{
                    RawAnnotation["/Rotate"] = (int)value;

					if(appearance != null)
					{
						appearance.Rotation = value;
					}

					// Rotation changes the drawn result, so the generated standard appearance is
					// rebuilt.
					CheckDefaultStandardAppearance();
				}
			}
		}

		/// <summary>
		/// Contains text that shall be displayed for the annotation or, if this type of annotation does not display text, an alternate description of the annotation's contents in human-readable form.
		/// </summary>
		public virtual string Contents
		{
			get
			{
				return RawAnnotation.GetValueOrDefault<string>("/Contents", "");
			}
			set
			{
				if(value != Contents)
				{
					RawAnnotation["/Contents"] = value;
				}
			}
		}

		/// <summary>
		/// The date and time when the annotation was created. 
		/// PDF4NET always understands this property as the CreationDate, and a CreationDate.GetDate() method is provided as well.
		/// </summary>
		public DateTime CreationDate
		{
			get
			{
				string dateStr = RawAnnotation.GetValueOrDefault<string>("/CreationDate", "");

				// A missing entry is passed to the parser as an empty string; the result for that
				// case is whatever PDFDatetoDate returns.
				return PDFDate.PDFDatetoDate(dateStr);
			}
			set
			{
				if(value != CreationDate)
				{
					RawAnnotation.SetValueForKey("/CreationDate", value);
				}
			}
		}

		/// <summary>
		/// A date/time string (see Section 3.8.3, “Dates”) showing when the annotation was last modified.
		/// Used to determine which of two overlapping annotations is on top, for annotations whose NM entries do not specify their relative stacking order.
		/// </summary>
		public DateTime ModifiedDate
		{
			get
			{
				string dateStr = RawAnnotation.GetValueOrDefault<string>("/M", "");

				return PDFDate.PDFDatetoDate(dateStr);
			}
			set
			{
				if(value != ModifiedDate)
				{
					RawAnnotation.SetValueForKey("/M", value);
				}
			}
		}

		/// <summary>
		/// An unsigned 32-bit integer containing flags specifying various characteristics of the annotation.
		/// </summary>
		public PDFAnnotationFlags Flags
		{
			get
			{
				return (PDFAnnotationFlags)RawAnnotation.GetValueOrDefault<int>("/F", 0);
			}
			set
			{
				if(value != Flags)
				{
					RawAnnotation["/F"] = (int)value;
				}
			}
		}

		/// <summary>
		/// The color that shall be used to display the annotation media:
		/// - an array of 1, 3, or 4 numbers between 0.0 and 1.0, representing a color in the DeviceGray, DeviceRGB, or DeviceCMYK color spaces, respectively.
		/// </summary>
		public PDFDeviceColor Color
		{
			get
			{
				PDFArray cArr = RawAnnotation.GetValueOrDefault<PDFArray>("/C", null);

				return PDFDeviceColor.NewDeviceColor(cArr);
			}
			set
			{
				// Null clears the /C entry, which leaves the annotation without a colour.
				if(Color != value)
				{
					if(value != null)
					{
						double[] vals = value.GetValueArray();
						RawAnnotation["/C"] = new PDFArray(vals);
					}
					else
					{
						RawAnnotation.RemoveElement("/C");
					}

					CheckDefaultStandardAppearance();
				}
			}
		}

		/// <summary>
		/// This property is not part of the PDF specification for annotations. It allows to access the annotation within a PDF document.
		/// Gets or sets the logical PDF rectangle (resource coordinates) where the annotation is visible on the page.
		/// If the annotation has the Rotation property set, then, the physical rectangle will be different from the logical rectangle.
		/// </summary>
		public virtual PDFRectangle PDFRectangle
		{
			get
			{
				PDFRectangle pdfRect = null;
				
				PDFArray annotCoordArr = RawAnnotation.GetValueOrDefault<PDFArray>("/Rect", null);
				if(annotCoordArr != null)
				{
					pdfRect = new PDFRectangle(annotCoordArr);
				}

				return pdfRect;
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("PDFRectangle", "The annotation rectangle cannot be null.");
				}
				// Corners are swapped in place on the caller's object, so the rectangle passed in
				// is changed as well.
				if(value.LLX > value.URX)
				{
					double c = value.LLX;
					value.LLX = value.URX;
					value.URX = c;
				}
				if(value.LLY > value.URY)
				{
					double c = value.LLY;
					value.LLY = value.URY;
					value.URY = c;
				}

				RawAnnotation["/Rect"] = value.RawRectangle;
				// Reads the width and height back from the stored /Rect rather than using the
				// arguments, so the appearance size always follows the stored rectangle.
				SetBBoxes(PDFRectangle.Width, PDFRectangle.Height);
			}
		}

		/// <summary>
		/// This property is not part of the PDF specification for annotations. It allows to display the annotation using screen 
		/// coordinates in control applications.
		/// Gets or sets the library representation of screen physical coordinates. 
		/// The value is calculated with reference to the PDF logical coordinates (the base for representation),
		/// the page resolution (dpi), the clear origin (page origin or visible portion origin), and the scale factor (screen resolution).
		/// </summary>
		public System.Drawing.RectangleF Rectangle
		{
			get
			{
				DisplayRectangle pdfRect = DisplayRectangle;
				if(pdfRect != null)
				{
					return pdfRect.GetBounds();
				}

				return new System.Drawing.RectangleF();
			}
			set
			{
				DisplayRectangle = new DisplayRectangle(value);
			}
		}

		public DisplayRectangle DisplayRectangle
		{
			get
			{
				// Without a page, only the value cached from the last set is returned; with a page
				// the value is always computed fresh from /Rect.
				if(page == null) 
				{
					return displayRectangle;
				}
				return DisplayRectangle.NewDisplayRectangle(PDFRectangle, Page);
			}
			set
			{
				// The value is cached so that the Page setter can apply it once a page is
				// assigned.
				displayRectangle = value;
				if(page != null)
				{
					PDFRectangle = PDFRectangle.NewDiplayrectange(value, page);
				}
			}
		}

		/// <summary>
		/// Gets or sets the appearance of the annotation.
		/// </summary>
		public virtual PDFAnnotationAppearance Appearance
		{
			get
			{
				return appearance;
			}
    		set
			{
				if(appearance != value)
				{
					appearance = value;

					if(appearance != null)
					{
						PDFDictionary appearanceDic = new PDFDictionary();
						appearanceDic["/N"] = appearance.GraphicsContainerObject;
						RawAnnotation["/AP"] = appearanceDic;
						// A user-supplied appearance stops the automatic rebuild in
						// CheckDefaultStandardAppearance.
						isStandardAppearance = false;
					}
					else
					{
						RawAnnotation.RemoveElement("/AP");
					}
				}
			}
		}

		/// <summary>
		/// Flatten the annotation by an AnnotationsOnly layer
		/// </summary>
		public virtual void Flatten()
		{
			PDFCosObject containerObject = null;
			bool newContainer = true;

			// A missing /Contents entry or a single content stream is replaced by an array that
			// holds that stream, so the layer can be appended.
			PDFArray contentsArray = (PDFArray)Page.Dictionary.GetValueOrDefault<PDFArray>("/Contents", null);
			if(contentsArray == null)
			{
				contentsArray = new PDFArray(new double[0]);
				PDFCosObject singleStream = Page.Dictionary.GetValueOrDefault<PDFCosObject>("/Contents", null);
				if(singleStream != null)
				{
					contentsArray.Add(singleStream);
				}
				Page.Dictionary["/Contents"] = contentsArray;
			}
			for(int i = 0; i < contentsArray.Length; i++)
			{
				PDFCosObject stream = contentsArray.GetCosObject(i);
				// Reuses an existing annotation layer stream so that repeated flattening appends
				// to one stream; if several match, the last one wins.
				if(stream.Dictionary.GetValueOrDefault<string>("/PDF4NET:Type", "") == "/AnnotationsLayer")
				{
					containerObject = stream;
					newContainer = false;
				}
			}

			if(containerObject == null)
			{
				// Create new annotations container
				containerObject = new PDFCosObject();
				containerObject.Dictionary["/PDF4NET:Type"] = "/AnnotationsLayer";
				containerObject.InternalStream = new MemoryStream();
			}

			// Write annotation content
			FlattenContent(containerObject.InternalStream);

			// Remove from page annotations collection
			Page.Annotations.Remove(this);

			// The new layer is appended to the page only after the annotation has been drawn and
			// removed.
			if(newContainer)
			{
				contentsArray.Add(containerObject);
			}
		}

		/// <summary>
		/// Picks the subclass from /Subtype; subtypes not listed, /3D and /Widget among them,
		/// become a plain PDFAnnotation.
		/// </summary>
		internal static PDFAnnotation NewAnnotation(PDFCosObject annotationObject)
		{
			PDFAnnotation annot = null;

			string subType = annotationObject.Dictionary.GetValueOrDefault<string>("/Subtype", "");
			if(subType == "/Text")
			{
				annot = new PDFTextAnnotation(annotationObject);
			}
			else if(subType == "/Stamp")
			{
				annot = new PDFRubberStampAnnotation(annotationObject);
			}
			else if(subType == "/FileAttachment")
			{
				annot = new PDFFileAttachmentAnnotation(annotationObject);
			}
			else if(subType == "/Circle")
			{
				annot = new PDFEllipseAnnotation(annotationObject);
			}
			else if(subType == "/Square")
			{
				annot = new PDFRectangleAnnotation(annotationObject);
			}
			else if(subType == "/Ink")
			{
				annot = new PDFInkAnnotation(annotationObject);
			}
			else if(subType == "/Line")
			{
				annot = new PDFLineAnnotation(annotationObject);
			}
			else if(subType == "/Link")
			{
				annot = new PDFLinkAnnotation(annotationObject);
			}
			else if(subType == "/Highlight")
			{
				annot = new PDFHighlightAnnotation(annotationObject);
			}
			else if(subType == "/Underline")
			{
				annot = new PDFUnderlineAnnotation(annotationObject);
			}
			else if(subType == "/StrikeOut")
			{
				annot = new PDFStrikeOutAnnotation(annotationObject);
			}
			else if(subType == "/Squiggly")
			{
				annot = new PDFSquigglyAnnotation(annotationObject);
			}
			else if(subType == "/FreeText")
			{
				annot = new PDFFreeTextAnnotation(annotationObject);
			}
			else if(subType == "/Screen")
			{
				annot = new PDFMovieAnnotation(annotationObject);
			}
			else
			{
				annot = new PDFAnnotation(annotationObject);
			}

			return annot;
		}

		/// <summary>
		/// For subclasses, to return the base objects from which the graphics source can get appearance.
		/// </summary>
		/// <returns></returns>
		internal virtual PDFCosObject GetSourceStreams()
		{
			PDFCosObject graphicsSource = null;

			PDFDictionary apDict = RawAnnotation.GetValueOrDefault<PDFDictionary>("/AP", null);
			if(apDict == null)
			{
				// With no /AP a standard appearance is generated first, so flattening can still
				// draw annotations that were read without one.
				CheckDefaultStandardAppearance();
				apDict = RawAnnotation.GetValueOrDefault<PDFDictionary>("/AP", null);
			}

			if(apDict != null)
			{
				PDFDictionary normalAppDic = null;
				graphicsSource = apDict.GetValueOrDefault<PDFCosObject>("/N", null);
				if(graphicsSource == null)
				{
					normalAppDic = apDict.GetValueOrDefault<PDFDictionary>("/N", null);
				}
				else
				{
					normalAppDic = graphicsSource.Dictionary;
				}

				string state = RawAnnotation.GetValueOrDefault<string>("/AS", ""); 
				// When /AS names a state, the source is that state's stream inside the normal
				// appearance; a missing state gives null.
				if(state != "" && normalAppDic != null)
				{
					graphicsSource = normalAppDic.GetValueOrDefault<PDFCosObject>(state, null);
				}
			}

			return graphicsSource;
		}

		/// <summary>
		/// Rotates point 2 around point 1 by deg degrees. The angle is measured from the -Y
		/// direction toward +X, so with Y pointing down it is clockwise on screen.
		/// </summary>
		internal PDFPoint GetRotatedPoint(double X1, double Y1, double X2, double Y2, int deg)
		{
			double angle = 0;
			double hypo = 0;
			// Vertical pairs are handled apart to avoid dividing by zero in the X difference.
			if(X2 - X1!=0 )
			{
				if(X2>X1 && Y2<Y1 )
				{
					angle = Math.Atan((X2-X1)/(Y1-Y2));
				}
				if (X2>X1 && Y2>=Y1 )
				{
					angle =Math.PI- Math.Atan((X2-X1)/(Y2-Y1));
				}
				if (X2<X1 && Y2>=Y1 )
				{
					angle = Math.PI +Math.Atan((X1-X2)/(Y2-Y1));
				}
				if (X2<X1 && Y2<Y1 )
				{
					angle = 2*Math.PI-Math.Atan((X1-X2)/(Y1-Y2));
				}
				
			}
			else
			{
				if(Y2>=Y1)
				{
					angle = Math.PI;
				}
				else
				{
					angle = 0;
				}
			}
			hypo = Math.Sqrt((Y2-Y1)*(Y2-Y1)+(X1-X2)*(X1-X2)); 
			X2 =X1 + hypo*Math.Sin(angle+deg*Math.PI/180);
			Y2=Y1 - hypo*Math.Cos(angle+deg*Math.PI/180);
			return new PDFPoint(X2,Y2);
		}

		internal virtual void RotateVirtices(double[] xPoints, double[] yPoints, PDFRotationMode rotation, int angle)
		{
		}

        internal void FlattenContent(MemoryStream stream)
        {
            PDFRectangle pdfRect = PDFRectangle;
            double PWidth = pdfRect.Width;
            double PHeight = pdfRect.Height;

            PDFCosObject appearanceObj = GetSourceStreams();

            if (appearanceObj != null && PWidth > 0 && PHeight > 0)
            {
                double[] matrix = null;
                double rotationDeg = 0;
                PDFArray matrixArr = appearanceObj.Dictionary.GetValueOrDefault<PDFArray>("/Matrix", null);
                if (matrixArr != null)
                {
                    matrix = matrixArr.ToArray();
                    rotationDeg = (PDFMatrix.FromArray(matrix).Rotation) * 180 / Math.PI;

                    if (rotationDeg < 0)
                    {
                        rotationDeg += 360;
                    }
                }

                // Assumes the appearance has a /BBox; without one this line throws.
                double[] bbox = appearanceObj.Dictionary.GetValueOrDefault<PDFArray>("/BBox", null).ToArray();
                // Scale from appearance space to the rectangle; a 200-wide BBox drawn into a
                // 100-wide rectangle gives Cx = 2, and the content is scaled by 1/Cx.
                double Cx = (bbox[2] - bbox[0]) / PWidth;
                double Cy = (bbox[3] - bbox[1]) / PHeight;
                // For a form rotated by about 90 or 270 degrees, the BBox width lines up with the
                // rectangle height, so the divisors swap.
                if (Math.Abs(rotationDeg - 90) < 0.1 || Math.Abs(rotationDeg - 270) < 0.1)
                {
                    Cx = (bbox[2] - bbox[0]) / PHeight;
                    Cy = (bbox[3] - bbox[1]) / PWidth;
                }

                // The state is saved and the drawing is clipped to the annotation rectangle so the
                // appearance cannot draw outside it.
                stream.WriteString(" q\n");
                stream.WriteString(string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "{0:0.######} {1:0.######} {2:0.######} {3:0.######} re W n\n",
                        pdfRect.LLX, pdfRect.LLY, PWidth, PHeight));
                stream.WriteString(string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "1 0 0 1 {0:0.######} {1:0.######} cm\n",
                        pdfRect.LLX, pdfRect.LLY));

                stream.WriteString(string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "{0:0.######} 0 0 {1:0.######} 0 0 cm\n", 1 / Cx, 1 / Cy));

                // A new name is used each time so several flattened appearances on one page never
                // replace each other in /XObject.
                string appearanceKey = "/" + System.Guid.NewGuid().ToString().ToUpper();
                stream.WriteString(appearanceKey + " Do\n");
                stream.WriteString(" Q\n");

                PDFDictionary resources = Page.Dictionary.GetValueOrDefault<PDFDictionary>("/Resources", null);
                if (resources == null)
                {
                    resources = new PDFDictionary();
                    Page.Dictionary["/Resources"] = resources;
                }
                PDFDictionary xObjects = resources.GetValueOrDefault<PDFDictionary>("/XObject", null);
                if (xObjects == null)
                {
                    xObjects = new PDFDictionary();
                    resources["/XObject"] = xObjects;
                }

                xObjects[appearanceKey] = appearanceObj;
            }
        }

        internal void FixResources()
        {
            PDFDictionary apDict = RawAnnotation.GetValueOrDefault<PDFDictionary>("/AP", null);
            if (apDict != null)
            {
                string[] stateKeys = apDict.Keys;
                for (int i = 0; i < stateKeys.Length; i++)
                {
                    PDFDictionary streamDic = apDict.GetValueOrDefault<PDFDictionary>(stateKeys[i], null);
                    if (streamDic != null)
                    {
                        FixResources(streamDic);
                    }
                }
            }
        }

		internal PDFArray FlattenTransformationMatrix()
		{
			PDFArray transforM;
			// Starts as identity, which is also the result for 0 degrees or any unlisted rotation.
			transforM = new PDFArray(new double[]{1, 0, 0, 1, 0, 0});
			PDFRotationMode rot = Rotation;
			switch(rot)
			{
				case PDFRotationMode.Rotate90Degrees:
					// Rotates the content and moves it back by the width (or height) so it stays
					// in the positive quadrant of the rectangle.
					transforM = new PDFArray(new double[]{0, 1, -1, 0, PDFRectangle.Width, 0});
					break;
				case PDFRotationMode.Rotate180Degrees:
					transforM = new PDFArray(new double[]{-1, 0, 0, -1, PDFRectangle.Width, PDFRectangle.Height});
					break;
				case PDFRotationMode.Rotate270Degrees:
					transforM = new PDFArray(new double[]{0, -1, 1, 0, 0, PDFRectangle.Height});
					break;			
			}
			return transforM;
		}

		private void FixResources(PDFDictionary stream)
		{
			string streamType = stream.GetValueOrDefault<string>("/Subtype", "");
			if(streamType == "/Form")
			{
				// We have a XObject
				PDFDictionary resources = stream.GetValueOrDefault<PDFDictionary>("/Resources", null);
				if(resources != null)
				{
					resources.FixFontResources();
				}
			}
			else
			{
				// Non-form entries are treated as state dictionaries, and each state stream gets
				// its fonts fixed in turn.
				string[] stateKeys = stream.Keys;
				for(int j = 0; j < stateKeys.Length; j++)
				{
					PDFDictionary streamDic = stream.GetValueOrDefault<PDFDictionary>(stateKeys[j], null);
					if(streamDic != null)
					{
						PDFDictionary resources = streamDic.GetValueOrDefault<PDFDictionary>("/Resources", null);
						if(resources != null)
						{
							resources.FixFontResources();
						}
					}
				}
			}
		}

		private void FixPDFRectangle()
		{
			// Sometimes the tool producing documents may flip the annotation rectangle, so the rectangle is normalized here.
			PDFArray rectArr = RawAnnotation.GetValueOrDefault<PDFArray>("/Rect", null);
			if(rectArr != null)
			{
				double[] r = rectArr.ToArray();
				if(r[0] > r[2])
				{
					rectArr[0] = new PDFNumber(r[2]);
					rectArr[2] = new PDFNumber(r[0]);
				}
				if(r[1] > r[3])
				{
					rectArr[1] = new PDFNumber(r[3]);
					rectArr[3] = new PDFNumber(r[1]);
				}
			}
		}

        internal virtual void CheckDefaultStandardAppearance()
        {
            string subType = RawAnnotation.GetValueOrDefault<string>("/Subtype", "");
            // Widgets are skipped, and so is any appearance the user supplied.
            if ((Appearance == null || isStandardAppearance) && subType != "/Widget")
            {
                PDFCosObject sourceObject = PDFAppearanceCreator.DefaultStandardAppearance(RawAnnotation, null);
                PDFAnnotationAppearance standardAppearance = sourceObject != null ? new PDFAnnotationAppearance(sourceObject) : new PDFAnnotationAppearance();

                // The setter clears isStandardAppearance, so the flag is set back straight after.
                Appearance = standardAppearance;
                isStandardAppearance = true;

                PDFDictionary apDict = RawAnnotation.GetValueOrDefault<PDFDictionary>("/AP", null);
                if (apDict != null)
                {
                    // Any down appearance left in /AP would no longer match the new normal
                    // appearance, so it is removed.
                    apDict.RemoveElement("/D");
                }
            }
        }

		internal virtual void SetBBoxes(double width, double height)
		{
			if(appearance != null)
			{
				appearance.Width = PDFRectangle.Width;
				appearance.Height = PDFRectangle.Height;
			}
		}

		internal virtual void InitAppearanceProperty()
		{
			PDFDictionary apDict = RawAnnotation.GetValueOrDefault<PDFDictionary>("/AP", null);
			if(apDict != null)
			{
				PDFCosObject normalApp = apDict.GetValueOrDefault<PDFCosObject>("/N", null);
				if(normalApp != null)
				{
					appearance = new PDFAnnotationAppearance(normalApp);
					// Reading the appearance must not mark the document as changed.
					appearance.GraphicsContainerObject.Modified = false; // reset modified flag
				}
			}
		}

		internal virtual void InitAdditionalActions()
		{
			PDFDictionary aaDictionary = RawAnnotation.GetValueOrDefault<PDFDictionary>("/AA", null);

			if(aaDictionary != null)
			{
				InitAdditionalAction(aaDictionary, "/E", ref mouseEnter);
				InitAdditionalAction(aaDictionary, "/X", ref mouseLeave);
				InitAdditionalAction(aaDictionary, "/D", ref mouseDown);
				InitAdditionalAction(aaDictionary, "/U", ref mouseUp);
				InitAdditionalAction(aaDictionary, "/PO", ref pageOpen);
				InitAdditionalAction(aaDictionary, "/PC", ref pageClose);
				InitAdditionalAction(aaDictionary, "/PV", ref pageShow);
				InitAdditionalAction(aaDictionary, "/PI", ref pageHide);
			}

			// Old method for mouse up, using /A
			PDFDictionary actionDictionary = RawAnnotation.GetValueOrDefault<PDFDictionary>("/A", null);
			if(actionDictionary != null)
			{
				// A plain /A action is loaded as the mouse-up action and replaces any /AA /U
				// action read above.
				mouseUp = PDFAction.CreateAction(actionDictionary);
			}
		}

		protected void InitAdditionalAction(PDFDictionary aaDictionary, string actionKey, ref PDFAction action)
		{
			PDFDictionary actionDic = aaDictionary.GetValueOrDefault<PDFDictionary>(actionKey, null);
			if(actionDic != null)
			{
				action = PDFAction.CreateAction(actionDic);
			}
		}

		internal void SetAdditionalAction(string additionalActionKey, PDFAction additionalAction)
		{
			if(additionalAction != null)
			{
				PDFDictionary aaDictionary = RawAnnotation.GetValueOrDefault<PDFDictionary>("/AA", null);
				if(aaDictionary == null)
				{
					aaDictionary = new PDFDictionary();
					RawAnnotation["/AA"] = aaDictionary;
				}
				
				aaDictionary[additionalActionKey] = additionalAction.Dictionary;
			}
			else
			{
				PDFDictionary aaDictionary = RawAnnotation.GetValueOrDefault<PDFDictionary>("/AA", null);
				if(aaDictionary != null)
				{
					aaDictionary.RemoveElement(additionalActionKey);
					// An empty /AA dictionary is removed so that no empty entry is written.
					if(aaDictionary.Count == 0)
					{
						RawAnnotation.RemoveElement("/AA");
					}
				}
			}
		}
	}
}
