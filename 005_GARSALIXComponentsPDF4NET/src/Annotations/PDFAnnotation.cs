using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// Represents an annotation to a PDF document.
	/// </summary>
	public class PDFAnnotation
    {

        #region Fields

        /// <summary>
        /// A double[] object, which is used to avoid temporary double[] object creations.
        /// </summary>
        protected double[] doubleBuffer;

        /// <summary>
        /// Keeps the annotation type.
        /// </summary>
        protected PDFAnnotationType annotationType;

        /// <summary>
        /// Keeps the PDFCosDictionary object which holds the data of the annotation.
        /// </summary>
        private PDFCosDictionary rootFilter;
        // The annotation dictionary under the names the subclasses use.
        internal PDFCosDictionary cosDictionary { get { return rootFilter; } set { rootFilter = value; } }
        internal PDFCosDictionary dictionary { get { return rootFilter; } set { rootFilter = value; } }

        /// <summary>
        /// Keeps the PDFAction object associated to the MouseEnter event of the annotation.
        /// </summary>
        private PDFAction nameSet;

        /// <summary>
        /// Keeps the PDFAction object associated to the MouseLeave event of the annotation.
        /// </summary>
        private PDFAction userDataDisposed;

        /// <summary>
        /// Keeps the PDFAction object associated to the MouseDown event of the annotation.
        /// </summary>
        private PDFAction versionToken;

        /// <summary>
        /// Keeps the PDFAction object associated to the MouseUp event of the annotation.
        /// </summary>
        private PDFAction firstUri;

        /// <summary>
        /// Keeps the PDFAction object associated to the PageOpen event of the annotation.
        /// </summary>
        private PDFAction lastSession;

        /// <summary>
        /// Keeps the PDFAction object associated to the PageClose event of the annotation.
        /// </summary>
        private PDFAction namesLength;

        /// <summary>
        /// Keeps the PDFAction object associated to the PageVisible event of the annotation.
        /// </summary>
        private PDFAction optionsHeader;

        /// <summary>
        /// Keeps the PDFAction object associated to the PageInvisible event of the annotation.
        /// </summary>
        private PDFAction optionsID;

        /// <summary>
        /// Keeps the PDFPage object that represents the page the annotation belongs to.
        /// </summary>
		protected PDFPage page;

        /// <summary>
        /// Keeps the PDFPopupAnnotation object that represents the popup annotation of this annotation.
        /// </summary>
        private PDFPopupAnnotation variableLength;

        /// <summary>
        /// Keeps the annotation visible rectangle.
        /// </summary>
        protected PDFDisplayRectangle visualRectangle;

        /// <summary>
        /// Keeps the annotation appearance stream.
        /// </summary>
        protected PDFAnnotationAppearance appearance;

        /// <summary>
        /// Specifies whether the standard appearance is used; false once an appearance stream has been set by the user.
        /// </summary>
        protected bool isStandardAppearance = true;

        #endregion Fields

        #region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFAnnotation"/>
		/// class.
		/// </summary>
		protected PDFAnnotation()
		{
            doubleBuffer = new double[32];
			rootFilter = new PDFCosDictionaryContainer();
			rootFilter[PDFNames.Type] = PDFNames.Annot;
            // Flag word starts at 4, which is the Print bit read by the Print property, so a new
            // annotation prints with the page.
            rootFilter[PDFNames.F] = new PDFCosNumber(4);
            rootFilter[PDFNames.M] = new PDFCosString(DomainFactory.ResolveDisk(DateTime.Now));
            // A fresh GUID string in "D" form gives each new annotation a distinct NM identifier;
            // the ID setter can replace or remove it later.
            rootFilter[PDFNames.NM] = new PDFCosString(Guid.NewGuid().ToString("D"));
            // Rect starts as a 1x1 square at the origin and stays that way until DisplayRectangle
            // is set or the annotation is assigned to a page.
            rootFilter[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });

            // The cached display rectangle mirrors the default Rect, so DisplayRectangle returns
            // it while the annotation has no page.
            visualRectangle = new PDFDisplayRectangle(0, 0, 1, 1);
            annotationType = PDFAnnotationType.Unknown;

            // CreationDate is set through the property, so the value is formatted by the same
            // helper that writes the M entry above.
            CreationDate = DateTime.Now;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFAnnotation"/>
        /// class from an existing annotation dictionary.
        /// </summary>
        /// <param name="annotationDictionary">The PDF dictionary of the annotation.</param>
        internal PDFAnnotation(PDFCosDictionary annotationDictionary)
        {
            // The dictionary is kept by reference, not copied, so every later property write edits
            // the caller's stored annotation directly.
            rootFilter = annotationDictionary;
            annotationType = PDFAnnotationType.Unknown;
            doubleBuffer = new double[32];

            // Appearance must be loaded before actions and before any subclass work; both helpers
            // are virtual, so overrides run before the subclass constructor body.
            DisconnectGroup();
            QuoteContext();
        }

		#endregion Constructors

        #region Properties

        /// <summary>
        /// Gets a <see cref="PDFAnnotationType"/> value specifying the type of the annotation.
        /// </summary>
        public PDFAnnotationType Type
        {
            get { return annotationType; }
        }

        /// <summary>
        /// Gets / sets the PDFCosDictionary object which represents the PDF dictionary of the annotation.
        /// </summary>
        internal PDFCosDictionary FindFunction
        {
            get { return rootFilter; }
            set { rootFilter = value; }
        }

        /// <summary>
        /// Gets a value specifying the PDF dictionary of the annotation.
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get { return rootFilter; }
        }

        #region Additional Actions properties

        /// <summary>
        /// Gets / sets a PDFAction value specifying the action to perform when the cursor enters the annotation's active area.
        /// </summary>
        public PDFAction MouseEnter
        {
            get { return nameSet; }
            set
            {
                nameSet = value;
                // Every action setter writes its key into the AA dictionary; assigning null
                // removes the key and drops AA once it is empty.
                UnregisterControl("/E", nameSet);
            }
        }

        /// <summary>
        /// Gets / sets a PDFAction value specifying the action to perform when the cursor exits the annotation's active area.
        /// </summary>
        public PDFAction MouseLeave
        {
            get { return userDataDisposed; }
            set
            {
                userDataDisposed = value;
                UnregisterControl("/X", userDataDisposed);
            }
        }

        /// <summary>
        /// Gets / sets a PDFAction value specifying the action to perform when the mouse button is pressed inside the annotation's active area.
        /// </summary>
        public PDFAction MouseDown
        {
            get { return versionToken; }
            set
            {
                versionToken = value;
                UnregisterControl("/D", versionToken);
            }
        }

        /// <summary>
        /// Gets / sets a PDFAction value specifying the action to perform when the mouse button is released inside the annotation's active area.
        /// </summary>
        public PDFAction MouseUp
        {
            get { return firstUri; }
            set
            {
                firstUri = value;
                UnregisterControl("/U", firstUri);
                // The plain A action is cleared because QuoteContext loads A into the MouseUp
                // field, so A and AA /U would otherwise both describe MouseUp.
                rootFilter[PDFNames.A] = null;
            }
        }

        /// <summary>
        /// Gets / sets a PDFAction value specifying the action to perform when the page to which the annotation belongs is opened.
        /// </summary>
        public PDFAction PageOpen
        {
            get { return lastSession; }
            set
            {
                lastSession = value;
                UnregisterControl("/PO", lastSession);
            }
        }

        /// <summary>
        /// Gets / sets a PDFAction value specifying the action to perform when the page to which the annotation belongs is closed.
        /// </summary>
        public PDFAction PageClose
        {
            get { return namesLength; }
            set
            {
                namesLength = value;
                UnregisterControl("/PC", namesLength);
            }
        }

        /// <summary>
        /// Gets / sets a PDFAction value specifying the action to perform when the page to which the annotation belongs is visible.
        /// </summary>
        public PDFAction PageVisible
        {
            get { return optionsHeader; }
            set
            {
                optionsHeader = value;
                UnregisterControl("/PV", optionsHeader);
            }
        }

        /// <summary>
        /// Gets / sets a PDFAction value specifying the action to perform when the page to which the annotation belongs is no longer visible.
        /// </summary>
        public PDFAction PageInvisible
        {
            get { return optionsID; }
            set
            {
                optionsID = value;
                UnregisterControl("/PI", optionsID);
            }
        }

        #endregion

        /// <summary>
        /// Gets the PDFPage object that represents the page the annotation belongs to.
        /// </summary>
        public PDFPage Page
        {
            get { return page; }
            internal set
            {
                page = value;
                if (page != null)
                {
                    if (visualRectangle != null)
                    {
                        // The rectangle stored before the annotation had a page is converted into
                        // page space now that the page geometry is known.
                        ClearConnection = NodeHelper.ResolvePartition(visualRectangle, page);
                    }
					// The page rotation is inherited only when the annotation has no rotation of
					// its own and the dictionary has no "/P" entry.
					if ((Rotation == 0) && (page.Rotation != 0))
					{
						if (rootFilter["/P"] == null)
							Rotation = page.Rotation;
					}
                }
            }
        }

        /// <summary>
        /// Gets / sets the PDFPopupAnnotation object that represents the popup annotation of this annotation.
        /// </summary>
        public PDFPopupAnnotation Popup
        {
            get { return variableLength; }
            set
            {

                // The outgoing popup is detached first, so it does not stay linked to this
                // annotation after being replaced.
                if (variableLength != null)
                    variableLength.RebuildMenuItem();

                variableLength = value;
                if (variableLength == null)
                {
                    FindFunction[PDFNames.Popup] = null;
                }
                else
                {
                    FindFunction[PDFNames.Popup] = variableLength.FindFunction;
                    // The Popup entry shares the popup's own dictionary, and the popup is then
                    // linked back to this annotation.
                    variableLength.JoinNetwork(this);
                }
            }
        }

		/// <summary>
		/// Gets / sets a browser viewer application specific rotation that is to be applied to the annotation stream, when displaying it.
		/// </summary><remarks>
		/// This value must be a multiple of 90.</remarks>
		public virtual int Rotation
		{
			get
			{
				// A negative stored rotation is normalised, so -90 reads back as 270; the setter
				// never writes a negative value.
				int rotation = rootFilter.RegisterWindow("/Rotate", 0);
				if (rotation < 0)
					rotation = 360 + rotation;
				return rotation;
			}
			set
            {
				// Only 0, 90, 180 and 270 are accepted; any other value, including -90 or 360,
				// throws before anything is stored.
				if(
                    (value == 0) ||
                    (value == 90) ||
                    (value == 180) ||
                    (value == 270))
					rootFilter[PDFNames.Rotate] = new PDFCosNumber(value);
                else
                    throw new ArgumentOutOfRangeException("Rotation");

				// The appearance matrix is updated after Rotate is written, so the stream rotates
				// together with the stored value.
				if (appearance != null)
				{
					appearance.EnableOutline = value;
				}
			}
		}

		/// <summary>
		/// Gets / sets a specific identifier for the annotation.
		/// </summary>
		public string ID
		{
			get { return rootFilter.GetKeyValueAsString(PDFNames.NM, ""); }
			set
			{
			    // A null ID removes the NM entry, and the getter then returns an empty string.
			    if (value != null)
			        rootFilter[PDFNames.NM] = new PDFCosString(value);
			    else
			        rootFilter[PDFNames.NM] = null;
			}
		}

        /// <summary>
		/// Gets / sets text to be displayed for the annotation.
		/// </summary><remarks>
		/// When the annotation is closed, this text is presented with no further stylistic formatting... For an annotation whose value depends on the specific subtype, refer to the documentation of each annotation's class.</remarks>
		/// 
		public virtual string Contents
		{
			get { return rootFilter.QuoteContext("/Contents", ""); }
			set
			{
				// A write happens only when the text changes, which avoids replacing an equal
				// string object.
				if (value != Contents)
					rootFilter[PDFNames.Contents] = new PDFCosString(value);
			}
		}

        /// <summary>
        /// Gets / sets the annotation creation date and time. When created by a program, annotation should set this value to the current time.
        /// </summary>
        public DateTime CreationDate
        {
            get { return DomainFactory.ClearEditor(rootFilter.QuoteContext("/CreationDate", "")); }
            set
            {
                if (value != CreationDate)
                    rootFilter[PDFNames.CreationDate] = new PDFCosString(DomainFactory.ResolveDisk(value));
            }
        }

		/// <summary>
        /// Gets / sets the date-time value that represents the time the annotation was last modified.
		/// </summary>
		public DateTime ModifiedDate
		{
            // Both the getter and the setter use the /M key.
            get { return DomainFactory.ClearEditor(rootFilter.QuoteContext("/M", "")); }
			set
			{
				if (value != ModifiedDate)
                    rootFilter[PDFNames.M] = new PDFCosString(DomainFactory.ResolveDisk(value));
			}
		}

		/// <summary>
		/// If set to true will ignore any viewer application preference to display all annotation types.
		/// </summary>
		public bool Invisible
		{
            // Each flag property maps to one bit of F: 1, 2, 4, 8, 16, 32, 64, 128, 256 and 512.
            get{return SaveConfig(1);}
            set{OrderMenu(1, value);}
		}

		/// <summary>
        /// Gets / sets a value, which, if true, will cause the viewer application not to display the annotation.
		/// </summary>
		public bool Hidden
		{
            get { return SaveConfig(2); }
            set { OrderMenu(2, value); }		 
		}


		/// <summary>
		/// Gets / sets a value, which indicates that the annotation should be printed when the page is printed.
		/// </summary>
		public bool Print
		{
            get { return SaveConfig(4); }
            set { OrderMenu(4, value); }		 
		}

		/// <summary>
		/// Gets / sets a value, which indicates if the annotation should not be displayed at a zoom factor greater than 100%.
		/// In this case the annotation will stay at the same size, regardless of the zoom factor.
		/// </summary>
		public bool NoZoom
		{
			get{return SaveConfig(8);}
            set { OrderMenu(8, value); }		 
		}

		/// <summary>
		/// Gets / sets a value, which specifies if the annotation should not be rotated according to the page's rotation.
		/// </summary>
		public bool NoRotate
		{
			get{return SaveConfig(16);}
            set { OrderMenu(16, value); }		 
		}

		/// <summary>
		/// Gets / sets a value that specifies that the annotation should not be displayed, although
		/// it should be printed and it should respond to mouse events.
		/// </summary>
		public bool NoView
		{
			get{return SaveConfig(32);}
            set { OrderMenu(32, value); }		 
		}


		/// <summary>
		/// Gets / sets a value which indicates that the annotation should not respond to user mouse input, but it should still be displayed.
		/// </summary>
		public bool ReadOnly
		{
			get{return SaveConfig(64);}
            set { OrderMenu(64, value); }		 
		}

		/// <summary>
		/// Gets / sets a value specifying whether the annotation is locked.
		/// </summary>
		public bool Locked
		{
			get{return SaveConfig(128);}
            set { OrderMenu(128, value); }		 
		}

		/// <summary>
		/// If set to true, will invert the interpretation of the "NoVIEW" flag for the annotation.
		/// For example, if set to true, the annotation would be hidden if
		/// the PDFAnnotationFlag.NoVIEW is not set and displayed only if the PDFAnnotationFlag.NoVIEW is set.
		/// </summary>
		public bool ToggleNoView
		{
			get{return SaveConfig(256);}
            set { OrderMenu(256, value); }		 
		}

		/// <summary>
        /// Gets / sets  a value specifying whether to lock the contents of the annotation.
		/// </summary>
		public bool LockedContents
		{
			get{return SaveConfig(512);}
            set { OrderMenu(512, value); }		 
		}

        internal PDFStandardRectangle VisibleRectangle { get { return ClearConnection; } set { ClearConnection = value; } }
        internal PDFStandardRectangle Field { get { return ClearConnection; } set { ClearConnection = value; } }

		/// <summary>
		/// Gets the annotation bounding rectangle, defined in default user space coordinates.
		/// </summary>
        internal virtual PDFStandardRectangle ClearConnection
		{
            // A missing or non-array Rect yields a default rectangle instead of null.
            get
            {
                PDFCosArray c = rootFilter[PDFNames.Rect] as PDFCosArray;

                if (c == null)
                    return new PDFStandardRectangle();

                return new PDFStandardRectangle(c);
            }
			set
			{
				if(value ==null)
					throw new ArgumentNullException("PDFRectangle", "The annotation rectangle cannot be null.");

				// Corners are reordered so the lower-left is never greater than the upper-right;
				// for example (10,50,5,20) is stored as (5,20,10,50).
				if(value.LLX > value.URX)
				{
					double temp = value.LLX;
					value.LLX = value.URX;
					value.URX = temp;
				}

				if(value.LLY > value.URY)
				{
					double temp = value.LLY;
					value.LLY = value.URY;
					value.URY = temp;
				}

                // Note that the caller's rectangle object is changed in place by the swaps above
                // before it is stored.
                rootFilter[PDFNames.Rect] = value.CloneServer;
			}

		}

        /// <summary>
        /// Gets / sets the annotation visible rectangle, which actually appears on the page.
        /// </summary>
        public virtual PDFDisplayRectangle DisplayRectangle
        {
            get
            {
                // Without a page there is no coordinate conversion, so the last assigned display
                // rectangle is returned as it was given.
                if (page == null)
                    return visualRectangle;

                return NodeHelper.AddAddin(ClearConnection, Page);
            }
            set
            {
                // The display rectangle is cached even with no page, so the Page setter can
                // convert it into Rect later.
                visualRectangle = value;
                if (page != null)
                    ClearConnection = NodeHelper.ResolvePartition(value, page);
            }
        }

        #region Appearance properties

        /// <summary>
        /// Gets / sets the annotation appearance state when not interacting with the user. If it is null, then NormalAppearance for an normal appearance state is used.
        /// </summary>
        public virtual PDFAnnotationAppearance NormalAppearance
        {
            get
            {
                return appearance;
            }
            set
            {
                // Reassigning the same appearance does nothing, so isStandardAppearance is not
                // changed again.
                if (this.appearance != value)
                {
                    this.appearance = value;

					if (this.appearance != null)
                    {
						// A fresh AP dictionary holding only N is written, so any existing
						// rollover or down appearances are discarded.
						PDFCosDictionary apCosDict = new PDFCosDictionary();
						apCosDict[PDFNames.N] = appearance.ContentStreamContainer;
						rootFilter[PDFNames.AP] = apCosDict;

                        // Once a user appearance has been set, the flag stays false, even if the
                        // appearance is later set to null.
                        this.isStandardAppearance = false;
					}
					else
                    {
						rootFilter[PDFNames.AP] = null;
					}
                }
            }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Flattens the annotation into a PDF file page content so changes cannot be made to it.
        /// </summary>
        public void Flatten()
        {
            Flatten(null);
        }

        /// <summary>
        /// Flattens the annotation into a PDF file page content so changes cannot be made to it using user
        /// editing tools and so the annotation is treated as marked content data so it can be identified by screen readers (where applicable).
        /// </summary>
        /// <param name="structureElement">The structure element that identifies the marked content of the annotation<br/>Specific screen readers utilize this type of data when reading the document to the end user.</param>
        public virtual void Flatten(PDFStructureElement structureElement)
        {
            // Hidden, Invisible or NoView annotations are not drawn, but in every case they are
            // still removed from the page below.
            if (!this.Hidden && !this.Invisible && !this.NoView)
            {
                PDFCosStream decodedEditStream = null;

                // getting / create the page content stream
                bool contentNotFound = true;
                // This assumes the annotation has a page; otherwise a null reference occurs. A
                // missing Contents entry or a single stream is replaced by an array that holds it.
                PDFCosArray contentStreams = this.Page.ContentsArray();
                for (int i = 0; i < contentStreams.Length; i++)
                {
                    PDFCosStream currentStream = contentStreams[i] as PDFCosStream;

                    // The page stream carrying the marker key and value is reused, so repeated
                    // flattening appends to one stream.
                    if (currentStream != null && currentStream.GetKeyValueAsString(ProcessService.parentSyncObject, "") == ProcessService.variableInstance.Value)
                    {
                        decodedEditStream = currentStream;
                        contentNotFound = false;
                    }
                }
                if (decodedEditStream == null)
                {
                    decodedEditStream = new PDFCosStream();
                    decodedEditStream[ProcessService.parentSyncObject] = ProcessService.variableInstance;
                    decodedEditStream.InternalStream = new PDFBlockStream();
                }

                if (structureElement != null)
                    this.Page.Canvas.BeginStructureElement(structureElement);
                // if the content has some filters which can change while editing, those have to be removed and the content decoded
                if (decodedEditStream[PDFNames.Filter] != null)
                {
                    // Filtered content is decoded and its Filter entry removed, so raw appearance
                    // bytes can be appended directly.
                    decodedEditStream.InternalStream = decodedEditStream.DecodedStream;
                    decodedEditStream[PDFNames.Filter] = null;
                }
                // The appearance is written into the page stream without a BBox, between the
                // optional structure-element markers.
                this.ExtractAddin(decodedEditStream.InternalStream, false);
                if (structureElement != null)
                    this.Page.Canvas.EndStructureElement();

                // add new created content stream to page if necessary
                if (contentNotFound)
                    contentStreams.Add(decodedEditStream);
            }
            //remove this annotation from the page
            bool found = this.Page.Annotations.Remove(this);
        }

        /// <summary>
        /// Creates the AP stream if the annotation is missing one
        /// </summary>
        /// <param name="overrideExisting">if true, an existing appearance stream is updated</param>
        public void CreateAppearance(bool overrideExisting)
        {
            // Regeneration runs only when no AP dictionary exists or an override is requested; the
            // base ProcessStub does nothing.
            if ((this.rootFilter[PDFNames.AP] as PDFCosDictionary == null) || (overrideExisting))
                this.ProcessStub();
        }

        private static bool IsCloud(PDFCosDictionary annotationDictionary)
        {
            PDFCosDictionary be = annotationDictionary[PDFNames.BE] as PDFCosDictionary;
            return be != null && be.GetKeyValueAsString(PDFNames.S, "") == PDFNames.C.Value;
        }

        /// <summary>
        /// Sets the annotation colour (/C), which strokes its border, and rebuilds the appearance.
        /// </summary>
        internal void SetStrokeColor(PDFColor color)
        {
            if (color != null && color.ColorSpace.Type != PDFColorSpaceType.Gray && color.ColorSpace.Type != PDFColorSpaceType.Rgb && color.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                throw new ArgumentOutOfRangeException("color", "Annotation can have color in one of DeviceGray, DeviceRGB, or DeviceCMYK color spaces");
            FindFunction[PDFNames.C] = color == null ? null : new PDFCosArray(color.InsertQueue);
            ProcessStub();
        }

        /// <summary>
        /// Gets the annotation colour (/C): 1, 3 or 4 components give gray, RGB or CMYK, anything else null.
        /// </summary>
        internal PDFColor GetStrokeColor()
        {
            PDFCosArray c = FindFunction[PDFNames.C] as PDFCosArray;
            double[] d = c == null ? new double[0] : c.AllocateBuilder();
            switch (d.Length)
            {
                case 1: return new PDFGrayColor(d[0]);
                case 3: return new PDFRgbColor((byte)(255 * d[0] + 0.5), (byte)(255 * d[1] + 0.5), (byte)(255 * d[2] + 0.5));
                case 4: return new PDFCmykColor(d[0], d[1], d[2], d[3]);
            }
            return null;
        }

        /// <summary>
        /// Create subclass from dictionary
        /// </summary>
        /// <param name="annotationDictionary"></param>
        /// <returns></returns>
        internal static PDFAnnotation CopyActivator(PDFCosDictionary annotationDictionary)
        {
            PDFAnnotation pdfAnnot = null;

            // Subtype is matched exactly, including the leading slash; an unknown or missing
            // subtype falls back to a plain PDFAnnotation.
            string subType = annotationDictionary.GetKeyValueAsString(PDFNames.Subtype, "");

            if (subType == "/Text")
            {
                pdfAnnot = new PDFTextAnnotation(annotationDictionary);
            }
            else if (subType == "/Stamp")
            {
                pdfAnnot = new PDFRubberStampAnnotation(annotationDictionary);
            }
            else if (subType == "/FileAttachment")
            {
                pdfAnnot = new PDFFileAttachmentAnnotation(annotationDictionary);
            }
            else if (subType == "/Circle")
            {
                pdfAnnot = new PDFCircleAnnotation(annotationDictionary);
            }
            else if (subType == "/Square")
            {
                // A square or polygon with the cloudy border effect (/BE /S /C) loads as its cloud class.
                pdfAnnot = IsCloud(annotationDictionary) ? new PDFCloudSquareAnnotation(annotationDictionary) : new PDFSquareAnnotation(annotationDictionary);
            }
            else if (subType == "/Ink")
            {
                pdfAnnot = new PDFInkAnnotation(annotationDictionary);
                (pdfAnnot as PDFInkAnnotation).OrderNetwork();
            }
            else if (subType == "/Line")
            {
                pdfAnnot = new PDFLineAnnotation(annotationDictionary);
            }
            else if (subType == "/Link")
            {
                pdfAnnot = new PDFLinkAnnotation(annotationDictionary);
            }
            else if (subType == "/Highlight")
            {
                // All four text-markup subtypes share one class; the subtype stays in the
                // dictionary to tell them apart.
                pdfAnnot = new PDFTextMarkupAnnotation(annotationDictionary);
            }
            else if (subType == "/Underline")
            {
                pdfAnnot = new PDFTextMarkupAnnotation(annotationDictionary);
            }
            else if (subType == "/StrikeOut")
            {
                pdfAnnot = new PDFTextMarkupAnnotation(annotationDictionary);
            }
            else if (subType == "/Squiggly")
            {
                pdfAnnot = new PDFTextMarkupAnnotation(annotationDictionary);
            }
            else if (subType == "/FreeText")
            {
                pdfAnnot = new PDFFreeTextAnnotation(annotationDictionary);
            }
            else if (subType == "/Screen")
            {
                pdfAnnot = new PDFScreenAnnotation(annotationDictionary);
            }
            else if (subType == "/Sound")
            {
                pdfAnnot = new PDFSoundAnnotation(annotationDictionary);
            }
            else if (subType == "/RichMedia")
            {
                pdfAnnot = new PDFRichMediaAnnotation(annotationDictionary);
            }
            else if (subType == "/Polygon")
            {
                pdfAnnot = IsCloud(annotationDictionary) ? new PDFCloudPolygonAnnotation(annotationDictionary) : new PDFPolygonAnnotation(annotationDictionary);
            }
            else if (subType == "/PolyLine")
            {
                pdfAnnot = new PDFPolylineAnnotation(annotationDictionary);
            }
            else if (subType == "/3D")
            {
                pdfAnnot = new PDF3DAnnotation(annotationDictionary);
            }
            else if (subType == "/Redact")
            {
                pdfAnnot = new PDFRedactionAnnotation(annotationDictionary);
            }
            else if (subType == "/Popup")
            {
                pdfAnnot = new PDFPopupAnnotation(annotationDictionary);
            }
            else
            {
                pdfAnnot = new PDFAnnotation(annotationDictionary);
            }

            return pdfAnnot;
        }

        #region Internal interface

        /// <summary>
        /// Serializes the annotation into a PDFCosStream object.
        /// </summary>
        internal virtual PDFCosStream ReduceCommand()
        {
            return MethodSerializer.BuildTextFile(this, rootFilter);
        }

        /// <summary>
        /// Creates a new normal (on) appearance stream for the annotation.
        /// </summary>
        internal virtual void ProcessStub()
        {
			// currently does nothing
        }

        /// <summary>
        /// Initializes the misc properties of the annotation object.
        /// </summary>
        internal virtual void DisconnectGroup()
        {
            PDFCosDictionary ap = rootFilter[PDFNames.AP] as PDFCosDictionary;
            if (ap != null)
            {
                PDFCosStream stream = ap[PDFNames.N] as PDFCosStream;
                // Only a normal appearance stream with a BBox is wrapped, so streams without a
                // BBox leave appearance null.
                if ((stream != null) && (stream[PDFNames.BBox] != null))
                {
                    this.appearance = new PDFAnnotationAppearance(stream);
                    // The loaded stream is marked not to be regenerated, which keeps the stored
                    // appearance as it was read.
                    stream.UpdateTemplate = false;
                }
            }
        }


        /// <summary>
		/// Initializes the additional actions of the annotation object.
        /// </summary>
        internal virtual void QuoteContext()
        {

            PDFCosDictionary aa = rootFilter[PDFNames.AA] as PDFCosDictionary;

            if (aa != null)
            {
                InitAdditionalAction(aa, "/E", ref nameSet);
                InitAdditionalAction(aa, "/X", ref userDataDisposed);
                InitAdditionalAction(aa, "/D", ref versionToken);
                InitAdditionalAction(aa, "/U", ref firstUri);
                InitAdditionalAction(aa, "/PO", ref lastSession);
                InitAdditionalAction(aa, "/PC", ref namesLength);
                InitAdditionalAction(aa, "/PV", ref optionsHeader);
                InitAdditionalAction(aa, "/PI", ref optionsID);
            }

            PDFCosDictionary actionDict = rootFilter[PDFNames.A] as PDFCosDictionary;
            // An A action overrides any AA /U action read just above, because both load into the
            // MouseUp field.
            if (actionDict != null)
                firstUri = PDFAction.CreateAction(actionDict);
        }

        /// <summary>
        /// Initializes one of the annotation's addtional actions by given action dictionary and key.
        /// </summary>
        /// <param name="aaDictionary">The additional actions dictionary from which to read the specified key.</param>
        /// <param name="actionKey">The key of the action to be initialized.</param>
        /// <param name="action">Will hold an abstraction of the action dictionary in the specified key.</param>
        protected void InitAdditionalAction(PDFCosDictionary aaDictionary, string actionKey, ref PDFAction action)
        {
            PDFCosDictionary actionDictionary = aaDictionary[actionKey] as PDFCosDictionary;

            if (actionDictionary != null)
                action = PDFAction.CreateAction(actionDictionary);
        }

        /// <summary>
        /// A utility function that registers / unregisters additional actions for annotation events depending on the specified parameters.
        /// </summary>
        /// <param name="actionKey">The key of th action to be registered / unregistered.</param>
        /// <param name="action">The action to be added / removed.</param>
        internal void UnregisterControl(string actionKey, PDFAction action)
        {
            if (action != null)
            {
                // check if AA is in annotation's dictionary
                PDFCosDictionary aaDict = rootFilter[PDFNames.AA] as PDFCosDictionary;
                if (aaDict == null)
                {
                    aaDict = new PDFCosDictionary();
                    rootFilter[PDFNames.AA] = aaDict;
                }

                // add resource to existing resources
                aaDict[actionKey] = action.CosAction;
            }
            else
            {
                // check if AA is in annotation's dictionary
                PDFCosDictionary aaDict = rootFilter[PDFNames.AA] as PDFCosDictionary;
                if (aaDict != null)
                {
                    // check if resource exists
                    aaDict[actionKey] = null;

                    // if dictionary has 0 entries, remove it
                    if (aaDict.Count == 0)
                        rootFilter[PDFNames.AA] = null;
                }
            }
        }

        /// <summary>
		/// Copies the content from the specified stream into the annotation's appearance stream(s).
        /// </summary>
        /// <param name="stream">The stream from which the appearance stream is read</param>
        /// <param name="specifyBBox">A value which specifies if a bbox should be specified</param>
        internal void ExtractAddin(Stream stream, bool specifyBBox)
        {
            MethodSerializer.ConnectResource(this, rootFilter, stream, specifyBBox);
        }

        /// <summary>
        /// Walks the annotation's appearance dictionaries and processes the resources they use.
        /// </summary>
        internal void JoinOptions()
        {
            PDFCosDictionary ap = rootFilter[PDFNames.AP] as PDFCosDictionary;
            if (ap != null)
            {
                foreach(string key in ap.Keys)
                {
                    PDFCosName nKey = PDFNames.GetMatchingName(key);
                    PDFCosDictionary normal = ap[nKey] as PDFCosDictionary;
                    if (normal != null)
                        DeleteCondition(normal);
                }
            }
        }

        /// <summary>
        /// Returns a matrix that gets and transforms coordinates into PDF-space.
        /// </summary>
        /// <returns></returns>
        internal PDFCosArray EnableActivity()
        {
            // The matrix maps the rotated appearance back into Rect; for example, at 90 with a
            // width of 100 it is [0 1 -1 0 100 0].
            PDFCosArray matrix = new PDFCosArray(new double[] { 1, 0, 0, 1, 0, 0 });

            switch (Rotation)
            {
                case 90:
                    matrix = new PDFCosArray(new double[] { 0, 1, -1, 0, this.ClearConnection.Width, 0 });
                    break;
                case 180:
                    matrix = new PDFCosArray(new double[] { -1, 0, 0, -1, this.ClearConnection.Width, this.ClearConnection.Height });
                    break;
                case 270:
                    matrix = new PDFCosArray(new double[] { 0, -1, 1, 0, 0, this.ClearConnection.Height });
                    break;
				// Rotation never returns negative values, so the negative cases here are never
				// reached through it.
				case -90:
					matrix = new PDFCosArray(new double[] { 0, -1, 1, 0, 0, this.ClearConnection.Height });
					break;
				case -180:
					matrix = new PDFCosArray(new double[] { -1, 0, 0, -1, this.ClearConnection.Width, this.ClearConnection.Height });
					break;
				case -270:
					matrix = new PDFCosArray(new double[] { 0, 1, -1, 0, this.ClearConnection.Width, 0 });
					break;
			}

            return matrix;
        }

        private void DeleteCondition(PDFCosDictionary normal)
        {
            Dictionary<PDFCosDictionary, PDFCosDictionary> nColl = new Dictionary<PDFCosDictionary, PDFCosDictionary>();

            // A Form stream is processed through its own resources; other entries are treated as
            // state dictionaries with a resources dictionary for each state.
            if (normal.GetKeyValueAsString(PDFNames.Subtype, "") == "/Form")
            {
                PDFCosDictionary resources = normal[PDFNames.Resources] as PDFCosDictionary;
                if (resources != null)
                {
                    NodeHelper.OpenIcon(resources, nColl);

                }
            }
            else
            {
                string[] keys = normal.Keys;
                PDFCosName key = null;
                for (int i=0; i<keys.Length; i++)
                {
                    key = PDFNames.GetMatchingName(keys[i]);

                    PDFCosDictionary state = normal[key] as PDFCosDictionary;
					if (state != null)
					{
						PDFCosDictionary resources = state[PDFNames.Resources] as PDFCosDictionary;
						if (resources != null)
						{								
							NodeHelper.OpenIcon(resources, nColl);
						}
					}
                }								
            }            
        }

        /// <summary>
		/// Splits a flag word into single values
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool SaveConfig(int value)
        {
            int flags = 0;

            PDFCosNumber pdfFlags = rootFilter[PDFNames.F] as PDFCosNumber;
            if (pdfFlags != null)
                flags = (int)pdfFlags.Value;

            // Every bit of the mask must be set; with no F entry all flags read as false.
            return (flags & value) == value;
		}

        /// <summary>
        /// Sets or unsets a single flag in the specified flag word
        /// </summary>
        /// <param name="flagEnum"></param>
        /// <param name="newVal"></param>
        internal void OrderMenu(int flagEnum, bool newVal)
        {
            PDFCosNumber flags = rootFilter[PDFNames.F] as PDFCosNumber;
            if (flags == null)
            {
                // A missing F entry is created with value 0, so setting one bit leaves all the
                // others clear.
                flags = new PDFCosNumber();
                rootFilter[PDFNames.F] = flags;
            }

            // The flags are changed in place on the existing number object, so the F entry keeps
            // its identity.
            int rawFlag = (int)flags.Value;

            if (newVal)
                rawFlag |= flagEnum;
            else
                rawFlag &= ~flagEnum;

            flags.Value = rawFlag;
        }

        #endregion

        #endregion
    }
}
