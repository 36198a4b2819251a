using System;
using System.ComponentModel;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

using GARSALIX.Components.PDF4NET.Spatial;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.LogicalStructure;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Serves as an encapsulation package for graphics defined in PDF content stream. The (PDFFormXObject) class
	/// let you wrap a PDF content stream into an object that can be drawn on a canvas and reused.
	///	</summary>
	public class PDFFormXObject : PDFContentStreamContainer
	{
		#region Private Fields

		private PDFCanvas canvas;
		private PDFMeasure measure;
		private PDFPointData pointData;
		private PDFGroupXObject transparencyGroup;
		private PDFStructureElement structureElement;

		#endregion //Private Fields

		#region Constructors

		/// <summary>
		/// Creates a form XObject that can be used in the current document.
		/// </summary>
		/// <param name="width">The form width.</param>
		/// <param name="height">The form height.</param>
		public PDFFormXObject(double width, double height) : base(new PDFCosStream())
		{
			contentStreamContainer[PDFNames.Type] = PDFNames.XObject;
			contentStreamContainer[PDFNames.Subtype] = PDFNames.Form;
			PDFCosArray bbox = new PDFCosArray(new double[]{0.0, 0.0, width, height});
			contentStreamContainer[PDFNames.BBox] = bbox;
		
			PDFCosArray procset = new PDFCosArray();
			procset.Add(new PDFCosName("/PDF"));
			procset.Add(new PDFCosName("/Text"));
			procset.Add(new PDFCosName("/ImageB"));
			procset.Add(new PDFCosName("/ImageC"));

			PDFCosDictionary resources = new PDFCosDictionary();
			resources[PDFNames.ProcSet] = procset;
			contentStreamContainer[PDFNames.Resources] = resources;

			this.canvas = new PDFCanvas(this);
			canvas.ClearEditor = contentStreamContainer as PDFCosStream;
			canvas.ClearEditor.InternalStream = new PDFBlockStream();
			// Starts the content stream with the form's 0,0,width,height rectangle.
			SelectionLoader.ChangeMemory(canvas.ClearEditor.InternalStream, 0.0, 0.0, width, height, 0);
		}

		/// <summary>
		/// Creates a form XObject that represents the XForm loaded from an existing PDF document.
		/// </summary>
		/// <param name="cosFormXObject">The cos form XObject representation.</param>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFFormXObject(PDFCosStream cosFormXObject) : base(cosFormXObject)
		{
			contentStreamContainer[PDFNames.Subtype] = PDFNames.Form;

			this.canvas = new PDFCanvas(this);
			canvas.ClearEditor = contentStreamContainer as PDFCosStream;

			PDFCosDictionary groupDictionary = contentStreamContainer[PDFNames.Group] as PDFCosDictionary;

			// A /Group entry is wrapped as a transparency group when /S is /Transparency,
			// otherwise as a generic group.
			if (groupDictionary != null)
				this.transparencyGroup = PDFGroupXObject.AddAddin(groupDictionary);
		}

		/// <summary>
		/// Bakes the image's orientation into the form. The box is LogicalWidth by LogicalHeight,
		/// and each case rotates or flips the image to fill it.
		/// </summary>
		internal PDFFormXObject(PDFImage image) : base(new PDFCosStream())
		{
			contentStreamContainer[PDFNames.Type] = PDFNames.XObject;
			contentStreamContainer[PDFNames.Subtype] = PDFNames.Form;
			double width = image.LogicalWidth;
			double height = image.LogicalHeight;
			PDFCosArray bbox = new PDFCosArray(new double[]{0.0, 0.0, width, height});
			contentStreamContainer[PDFNames.BBox] = bbox;
		
			PDFCosArray procset = new PDFCosArray();
			procset.Add(new PDFCosName("/PDF"));
			procset.Add(new PDFCosName("/Text"));
			procset.Add(new PDFCosName("/ImageB"));
			procset.Add(new PDFCosName("/ImageC"));

			PDFCosDictionary resources = new PDFCosDictionary();
			resources[PDFNames.ProcSet] = procset;
			contentStreamContainer[PDFNames.Resources] = resources;

			this.canvas = new PDFCanvas(this);
			canvas.ClearEditor = contentStreamContainer as PDFCosStream;
			canvas.ClearEditor.InternalStream = new PDFBlockStream();
			SelectionLoader.ChangeMemory(canvas.ClearEditor.InternalStream, 0.0, 0.0, width, height, 0);

			PDFImageOrientation orientation = image.Orientation;
			// Orientation is reset to TopLeft so DrawImage does not apply it a second time. It is
			// restored after the switch, so the image object is left as it was.
			image.Orientation = PDFImageOrientation.TopLeft;

			switch(orientation)
			{
				case PDFImageOrientation.TopLeft:
				{	
					canvas.DrawImage(image, 0, 0, width, height);
				}
				break;
				case PDFImageOrientation.TopRight:
				{
					PDFSize result = canvas.DrawImage(image, 0, 0, width, height, 0, PDFFlipDirection.HorizontalFlip);
				}
				break;
				case PDFImageOrientation.BottomRight:
				{
					PDFSize result = canvas.DrawImage(image, width, height, width, height, 180);
				}
				break;
				case PDFImageOrientation.BottomLeft:
				{
					PDFSize result = canvas.DrawImage(image, width, height, width, height, 180, PDFFlipDirection.HorizontalFlip);
				}
				break;
				case PDFImageOrientation.LeftTop:
				{
					PDFSize result = canvas.DrawImage(image, width, 0, width, height, -90, PDFFlipDirection.HorizontalFlip);
				}
				break;
				case PDFImageOrientation.RightTop:
				{
					// The width and height arguments are swapped because a 90-degree rotation
					// exchanges the image axes.
					canvas.DrawImage(image, width, 0, height, width, -90);
				}
				break;
				case PDFImageOrientation.RightBottom:
				{
					PDFSize result = canvas.DrawImage(image, 0, height, width, height, 90, PDFFlipDirection.HorizontalFlip);
				}
				break;
				case PDFImageOrientation.LeftBottom:
				{
					canvas.DrawImage(image, 0, height, height, width, 90);
				}
				break;
				
				default:
				{
					PDFSize result = canvas.DrawImage(image, 0, 0, width, height);
				}
				break;
			}

			image.Orientation = orientation;
		}

		#endregion //Constructors

		#region Internal Methods
		/// <summary>
		/// Writes a matrix that moves the origin to the top by Height and then flips the y axis,
		/// giving top-down coordinates. For example, Height 100 maps y=0 to 100.
		/// </summary>
		internal override void SortCommand()
		{
			SelectionLoader.SaveEditor(this.canvas.ClearEditor.InternalStream, 1.0, 0.0, 0.0, 1.0, 0.0, this.Height );
			SelectionLoader.SaveEditor(this.canvas.ClearEditor.InternalStream, 1.0, 0.0, 0.0, -1.0, 0.0, 0.0 );
		}

		/// <summary>
		/// Uses the current /BBox, which may be non-zero-based for loaded forms, rather than Width
		/// and Height.
		/// </summary>
		internal override void AddConnection()
		{
			PDFCosArray bBox = this.contentStreamContainer[PDFNames.BBox] as PDFCosArray;
			double llx = bBox.GetElementAsNumber(0);
			double lly = bBox.GetElementAsNumber(1);
			double urx = bBox.GetElementAsNumber(2);
			double ury = bBox.GetElementAsNumber(3);

			SelectionLoader.ChangeMemory(this.canvas.ClearEditor.InternalStream, llx, lly, urx, ury, 0);
		}

		/// <summary>
		/// Returns null unless Resources/Properties holds an entry named ocgName whose /Type is
		/// /OCG. A match is returned with its default state set to On.
		/// </summary>
		internal override PDFOptionalContentGroup CopyCondition(string ocgName)
		{
			PDFOptionalContentGroup ocg = null;
			PDFCosDictionary resources = this.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;

			if (resources != null)
			{
				PDFCosDictionary properties = resources[PDFNames.Properties] as PDFCosDictionary;

				if (properties != null)
				{
					foreach (Object objKeys in properties.Keys)
					{
						string activeContainerKey = objKeys as string;

						if (activeContainerKey == ocgName)
						{
							PDFCosDictionaryContainer dict = properties[activeContainerKey] as PDFCosDictionaryContainer;
							if (dict != null)
							{
								if (dict.GetKeyValueAsString(PDFNames.Type, "") == "/OCG")
								{
									ocg = new PDFOptionalContentGroup(dict);
									ocg.DefaultState = PDFOptionalContentGroupDefaultState.On;
								}
							}
						}
					}
				}
			}

			return ocg;
		}

		#endregion //Internal Methods

		#region Public Properties

		internal PDFCosDictionary ContentStreamDictionary { get { return CosDictionary; } }
		/// <summary>
		/// Gets the dictionary representing the PDF object.
		/// </summary>
		public PDFCosDictionary CosDictionary
		{
			get { return contentStreamContainer; }
		}

		/// <summary>
		/// Gets form width.
		/// </summary>
		public virtual double Width
		{
			get 
			{ 
				// Width and Height assume /BBox is a 4-element array. A loaded form without one
				// fails here.
				PDFCosArray bBox = contentStreamContainer[PDFNames.BBox] as PDFCosArray;
				double lowerLeftX = bBox.GetElementAsNumber(0);
				double UpperRightX =bBox.GetElementAsNumber(2);
				return (UpperRightX - lowerLeftX);
			}
		}

		/// <summary>
		/// Gets form height.
		/// </summary>
		public virtual double Height
		{
			get 
			{ 
				PDFCosArray bBox = contentStreamContainer[PDFNames.BBox]as PDFCosArray;
				double lowerLeftY = bBox.GetElementAsNumber(1);
				double UpperRightY =bBox.GetElementAsNumber(3);
				return (UpperRightY - lowerLeftY);
			}
		}

		/// <summary>
		/// Gets the canvas used to draw on this form.
		/// </summary>
		public PDFCanvas Canvas
		{
			get { return canvas; }
		}
		
		/// <summary>
		/// Gets or sets optional <see cref="PDFMeasure"/> object
		/// containing spatial measurement, scale ratio, angle measurement formats and other measurements associated
		/// with the <see cref="PDFFormXObject"/> object.
		///			
		/// <para>
		/// On saving the document into PDF file this optional entry is used
		/// for embedding measurement information into PDF format.
		/// When opening a PDF document <see cref='PDFDocument.Open(string)'/> 
		/// this entry (if any) is used to extract measurement information.
		/// </para>
		/// </summary>
		/// <value> The measurement object.</value>
		public PDFMeasure Measure 
		{
			get 
			{
				return this.measure;
			}
			set 
			{
				this.measure = value;
				// Setting null removes the /Measure entry from the dictionary.
				if (measure != null)
					contentStreamContainer[PDFNames.Measure] = measure.AddProcess;
				else
					contentStreamContainer[PDFNames.Measure] = null;
			}
		}

		/// <summary>
		/// Gets or sets optional <see cref="PDFPointData"/> object
		/// that provides a container for additional geospatial features, such as points, lines, and polygons,
		/// that are specified as collections.
		///			
		/// <para>
		/// On saving the document into PDF file this optional entry is used
		/// for embedding point data information into PDF format.
		/// When opening a PDF document <see cref='PDFDocument.Open(string)'/> 
		/// this entry (if any) is used to extract point data information.
		/// </para>
		/// </summary>
		/// <value> The point data object.</value>
		public PDFPointData PointData
		{
			get 
			{
				return this.pointData;
			}
			set 
			{
				this.pointData = value;
				if (pointData != null)
					contentStreamContainer[PDFNames.PtData] = pointData.CloneServer;
				else
					contentStreamContainer[PDFNames.PtData] = null;
			}
		}

		/// <summary>
		/// Gets or sets the optional transparency group attributes. 
		/// </summary>
		public PDFGroupXObject TransparencyGroup
		{
			get
			{
				return transparencyGroup;
			}
			set
			{
				transparencyGroup = value;
				if (this.transparencyGroup != null)
					contentStreamContainer[PDFNames.Group] = this.transparencyGroup.CloneServer;
				else
					contentStreamContainer[PDFNames.Group] = null;
			}
		}

		/// <summary>
		/// Gets or sets matrix which specifies a transformation from the form space to default user space.
		/// <para>
		/// Default value: null
		/// </para>
		/// </summary>
		public PDFMatrix Matrix
		{
			get
			{
				PDFMatrix matrix = null;
				PDFCosArray matrixArray = contentStreamContainer[PDFNames.Matrix] as PDFCosArray;
				// Returns null unless /Matrix is present with exactly six numbers.
				if (matrixArray != null && matrixArray.Length == 6)
					matrix = new PDFMatrix(matrixArray.AllocateBuilder());
				return matrix;
			}
			set
			{
				if (value != null)
					contentStreamContainer[PDFNames.Matrix] = new PDFCosArray
						(
							new double[]
							{
								value.M11, value.M12,
								value.M21, value.M22,
								value.TX,  value.TY
							}
						);
				else
					contentStreamContainer[PDFNames.Matrix] = null;
			}
		}

		/// <summary>
		/// Gets or sets the optional <see cref="PDFStructureElement"/> definition.
		/// <para>
		/// For tagged PDF documents this property specifies a reference
		/// to a structure element corresponding to the object. If not set the object will be marked as Artifact.
		/// </para>
		/// </summary>
		public PDFStructureElement StructureElement
		{
			get
			{
				return this.structureElement;
			}
			set
			{
				this.structureElement = value;
			}
		}		
		
		#endregion //Public Properties

	
	}
}
