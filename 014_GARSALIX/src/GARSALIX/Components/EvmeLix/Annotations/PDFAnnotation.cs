using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.PDFEngine.PDFObjects;
using Annotations.Handles;

namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// Base of all annotations: wraps the annotation's COS object (/Rect, /Contents, /Rotate, /AP)
	/// and declares the members the annotation types override. Written from its callers.
	/// </summary>
	[Serializable]
	public class PDFAnnotation : ISerializable, INotifyPropertyChanged, ICloneable
	{
		private DisplayRectangle displayRectangle;

		private bool selected;

		private PDFAnnotationReplyCollection replies;

		internal PDFCosObject cosObject;

		internal PDFAnnotationAppearance appearance;

		internal PDFAnnotationType annotationType;

		internal PDFPage page;

		internal bool isStandardAppearance = true;

		internal bool hasAppearanceChanged;

		internal bool enableAppearanceChangedNotification = true;

		internal bool isResizable = true;

		public event PropertyChangedEventHandler PropertyChanged;

		protected PDFAnnotation()
			: this(new PDFCosObject())
		{
			this.InternalDictionary.SetNameValue("/Type", "/Annot");
			this.InternalDictionary.SetArray("/Rect", new PDFArray(new double[4]));
		}

		internal PDFAnnotation(PDFCosObject cosObject)
		{
			this.cosObject = cosObject;
		}

		protected PDFAnnotation(SerializationInfo info, StreamingContext context)
		{
			this.cosObject = (PDFCosObject)info.GetValue("CosObject", typeof(PDFCosObject));
		}

		internal PDFDictionary InternalDictionary
		{
			get { return this.cosObject.Dictionary; }
		}

		internal PDFDictionary GetAnnotationDictionary()
		{
			return this.cosObject.Dictionary;
		}

		internal PDFCosObject GetAnnotationCosObject()
		{
			return this.cosObject;
		}

		/// <summary>
		/// The normal appearance stream (/AP /N), or null. With one stream per state (check boxes,
		/// radio buttons) it is the one /AS names.
		/// </summary>
		internal PDFCosObject GetAppearanceStream()
		{
			PDFDictionary ap = this.InternalDictionary.GetDictionary("/AP", null);
			PDFObject normal = ap == null ? null : ap["/N"];
			PDFCosObject form = normal as PDFCosObject;
			PDFDictionary states = form == null ? normal as PDFDictionary : (form.Stream == null ? form.Dictionary : null);
			return states != null ? states[this.InternalDictionary.GetText("/AS", "/Off")] as PDFCosObject : form;
		}

		/// <summary>
		/// Whether the annotation is shown: not hidden and not NoView.
		/// </summary>
		internal bool IsVisible()
		{
			return (this.Flags & (PDFAnnotationFlags.Hidden | PDFAnnotationFlags.NoView)) == 0;
		}

		/// <summary>
		/// The annotation colour (/C); null removes it.
		/// </summary>
		public PDFDeviceColor Color
		{
			get { return PDFDeviceColor.FromPdfArray(this.InternalDictionary.GetArray("/C", null)); }
			set
			{
				if (value == null)
				{
					this.InternalDictionary.SetArray("/C", null);
				}
				else
				{
					string[] parts = value.ToString().Split(' ');
					double[] components = new double[parts.Length];
					for (int i = 0; i < parts.Length; i++)
					{
						components[i] = double.Parse(parts[i], System.Globalization.CultureInfo.InvariantCulture);
					}
					this.InternalDictionary.SetArray("/C", new PDFArray(components));
				}
				this.NotifyPropertyChanged("Color", true);
			}
		}

		/// <summary>
		/// The annotation's rectangle in the display coordinates of its page (top left origin,
		/// rotation applied); setting it moves the annotation there.
		/// </summary>
		public DisplayRectangle DisplayRectangle
		{
			get { return this.page != null ? this.page.ToDisplayRectangle(this.PDFRectangle) : this.displayRectangle; }
			set
			{
				this.displayRectangle = value;
				if (this.page != null && value != null)
				{
					this.PDFRectangle = this.page.ToPdfRectangle(value);
				}
			}
		}

		/// <summary>
		/// The markup annotations that reply to this one (their /IRT points here).
		/// </summary>
		public PDFAnnotationReplyCollection Replies
		{
			get
			{
				if (this.replies == null)
				{
					this.replies = new PDFAnnotationReplyCollection(this);
				}
				return this.replies;
			}
		}

		internal bool IsSelected()
		{
			return this.selected;
		}

		internal void SetSelected(bool selected)
		{
			this.selected = selected;
		}

		/// <summary>
		/// Whether a change needs the page to be drawn again: only an appearance change does.
		/// </summary>
		internal bool RequiresRefresh()
		{
			return this.hasAppearanceChanged;
		}

		/// <summary>
		/// The object other entries refer to (the engine writes a reference for it).
		/// </summary>
		internal PDFCosObject GetIndirectReference()
		{
			return this.cosObject;
		}

		/// <summary>
		/// A copy with its own annotation dictionary, not yet on a page.
		/// </summary>
		public virtual object Clone()
		{
			PDFAnnotation copy = CreateAnnotation((PDFCosObject)this.cosObject.Clone(new System.Collections.Hashtable()));
			copy.appearance = this.appearance;
			copy.isStandardAppearance = this.isStandardAppearance;
			return copy;
		}

		public PDFAnnotationFlags Flags
		{
			get { return (PDFAnnotationFlags)this.InternalDictionary.GetInt("/F", 0); }
			set
			{
				this.InternalDictionary.SetInt("/F", (int)value);
				this.NotifyPropertyChanged("Flags");
			}
		}

		public PDFAnnotationType Type
		{
			get { return this.annotationType; }
		}

		public PDFPage Page
		{
			get { return this.page; }
		}

		/// <summary>
		/// The point (x, y) turned by angle around (centerX, centerY), as MatrixMath computes it.
		/// </summary>
		internal static PDFPoint RotatePoint(double centerX, double centerY, double x, double y, double angle)
		{
			double newX, newY;
			AnnotationAppearance.MatrixMath.RotatePoint(centerX, centerY, x, y, angle, out newX, out newY);
			return new PDFPoint(newX, newY);
		}

		/// <summary>
		/// Places the annotation on a page (null takes it off); /P then refers to that page.
		/// </summary>
		internal void AttachToPage(PDFPage page)
		{
			this.page = page;
			if (page != null && page.GetPageObject() != null)
			{
				this.InternalDictionary.SetCosObject("/P", page.GetPageObject());
			}
		}

		public virtual PDFRectangle PDFRectangle
		{
			get { return new PDFRectangle(this.InternalDictionary.GetArray("/Rect", new PDFArray(new double[4])).ToFloatArray()); }
			set
			{
				this.InternalDictionary.SetArray("/Rect", new PDFArray(new double[] { value.LLX, value.LLY, value.URX, value.URY }));
				this.NotifyPropertyChanged("PDFRectangle", true);
			}
		}

		/// <summary>
		/// Rotation in /Rotate, in degrees (0, 90, 180 or 270).
		/// </summary>
		public virtual PDFRotationMode Rotation
		{
			get { return (PDFRotationMode)(((this.InternalDictionary.GetInt("/Rotate", 0) % 360) + 360) % 360); }
			set
			{
				this.InternalDictionary.SetInt("/Rotate", (int)value);
				this.NotifyPropertyChanged("Rotation", true);
			}
		}

		/// <summary>
		/// The appearance box: the annotation's size at the origin, width and height swapped when
		/// the annotation is turned by 90 or 270 degrees.
		/// </summary>
		internal PDFRectangle GetRectangle()
		{
			PDFRectangle r = this.PDFRectangle;
			bool turned = Rotation == PDFRotationMode.Rotate90Degrees || Rotation == PDFRotationMode.Rotate270Degrees;
			return turned ? new PDFRectangle(0, 0, r.Height, r.Width) : new PDFRectangle(0, 0, r.Width, r.Height);
		}

		/// <summary>
		/// The appearance /Matrix that turns the box of GetRectangle by Rotation (counter-clockwise)
		/// back onto the annotation's rectangle.
		/// </summary>
		internal PDFArray GetMatrix()
		{
			PDFRectangle box = GetRectangle();
			switch (Rotation)
			{
				case PDFRotationMode.Rotate90Degrees: return new PDFArray(new double[] { 0, 1, -1, 0, box.Height, 0 });
				case PDFRotationMode.Rotate180Degrees: return new PDFArray(new double[] { -1, 0, 0, -1, box.Width, box.Height });
				case PDFRotationMode.Rotate270Degrees: return new PDFArray(new double[] { 0, -1, 1, 0, 0, box.Width });
				default: return new PDFArray(new double[] { 1, 0, 0, 1, 0, 0 });
			}
		}

		public virtual string Contents
		{
			get { return (this.InternalDictionary["/Contents"] as PDFString) != null ? ((PDFString)this.InternalDictionary["/Contents"]).Value : ""; }
			set
			{
				this.InternalDictionary.SetString("/Contents", value);
				this.NotifyPropertyChanged("Contents");
			}
		}

		public virtual PDFAnnotationAppearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				// One that CreateAppearance builds (notifications off) stays the standard appearance.
				this.isStandardAppearance = value == null || !this.enableAppearanceChangedNotification;
				// Renderers, the page view and the saved file read the normal appearance from /AP /N.
				PDFDictionary ap = this.InternalDictionary.GetDictionary("/AP", null);
				if (ap == null && value != null)
				{
					ap = new PDFDictionary();
					this.InternalDictionary.SetDictionary("/AP", ap);
				}
				if (ap != null)
				{
					ap.SetCosObject("/N", value == null ? null : value.GetCosObject());
				}
				this.NotifyPropertyChanged("Appearance", true);
			}
		}

		/// <summary>
		/// Creates the annotation object that matches the dictionary's /Subtype; unknown subtypes
		/// get a plain PDFAnnotation.
		/// </summary>
		internal static PDFAnnotation CreateAnnotation(PDFCosObject cosObject)
		{
			PDFName subtype = cosObject.Dictionary["/Subtype"] as PDFName;
			switch (subtype == null ? "" : subtype.Value)
			{
				case "/Text": return new PDFTextAnnotation(cosObject);
				case "/FreeText": return new PDFFreeTextAnnotation(cosObject);
				case "/Stamp": return new PDFStampAnnotation(cosObject);
				case "/Barcode": return new PDFBarcodeAnnotation(cosObject);
				case "/FileAttachment": return new PDFFileAttachmentAnnotation(cosObject);
				case "/Square": return new PDFRectangleAnnotation(cosObject);
				case "/Circle": return new PDFEllipseAnnotation(cosObject);
				case "/Line":
					if (cosObject.Dictionary["/Measure"] != null || cosObject.Dictionary["/IT"] != null)
					{
						return new PDFMeasureAnnotation(cosObject);
					}
					return new PDFLineAnnotation(cosObject);
				case "/Link": return new PDFLinkAnnotation(cosObject);
				case "/Ink": return new PDFInkAnnotation(cosObject);
				case "/Polygon": return new PDFPolygonAnnotation(cosObject);
				case "/PolyLine":
					if (cosObject.Dictionary["/Measure"] != null)
					{
						return new PDFPolyMeasureAnnotation(cosObject);
					}
					return new PDFPolyLineAnnotation(cosObject);
				case "/Highlight": return new PDFHighlightAnnotation(cosObject);
				case "/Underline": return new PDFUnderlineAnnotation(cosObject);
				case "/StrikeOut": return new PDFStrikeOutAnnotation(cosObject);
				case "/Squiggly": return new PDFSquigglyAnnotation(cosObject);
				case "/Popup": return new PDFPopupAnnotation(cosObject);
			}
			return new PDFAnnotation(cosObject);
		}

		internal void NotifyPropertyChanged(string propertyName)
		{
			this.NotifyPropertyChanged(propertyName, false);
		}

		/// <summary>
		/// With appearanceChanged the standard appearance is rebuilt before listeners are told.
		/// </summary>
		internal void NotifyPropertyChanged(string propertyName, bool appearanceChanged)
		{
			if (appearanceChanged && this.enableAppearanceChangedNotification)
			{
				this.hasAppearanceChanged = true;
				if (this.isStandardAppearance)
				{
					this.CreateAppearance();
				}
			}
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Writes pending appearance changes into the dictionary before the document is saved.
		/// </summary>
		internal virtual void WriteForSave()
		{
			if (this.hasAppearanceChanged && this.isStandardAppearance)
			{
				this.CreateAppearance();
			}
		}

		internal virtual void CreateAppearance()
		{
		}

		internal virtual PDFRectangle GetIconBounds()
		{
			return this.PDFRectangle;
		}

		internal virtual bool HitTest(double x, double y)
		{
			PDFRectangle r = this.PDFRectangle;
			return x >= r.LLX && x <= r.URX && y >= r.LLY && y <= r.URY;
		}

		internal virtual void ApplyEditOperation(AnnotationEditOperation operation, double deltaX, double deltaY)
		{
		}

		protected virtual void AdjustAnnotationAttributesToRotation(double[] oldRectangle, double[] newRectangle, PDFRotationMode oldRotation, int sweep)
		{
		}

		public virtual void PrepareForCopyPaste()
		{
		}

		internal virtual void CopyPasteFinalize()
		{
		}

		internal virtual void UpdateFromDisplayPoints()
		{
		}

		internal virtual void RestoreDisplayPoints()
		{
		}

		internal virtual void RestoreDisplayRotation()
		{
		}

		protected virtual void DisposeResources()
		{
		}

		internal virtual void LoadDefaultFont()
		{
		}

		protected virtual void OnRepliesCollectionChanged(object sender, PDFCollectionChangedEventArgs<PDFMarkupAnnotation> e)
		{
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("CosObject", this.cosObject);
		}
	}
}
