/*
 * Wraps one PDF annotation dictionary and exposes its entries as typed properties: the flag bits
 * in F, the Rect and Rotate geometry, dates, name, contents, colour, actions and the normal
 * appearance. An annotation is either built fresh with default entries or loaded from an existing
 * dictionary, and SearchProject picks the subclass to load from the Subtype entry. Most setters
 * write straight into the dictionary, so it stays the single stored form. Action, popup, page and
 * appearance objects are also cached in fields and mirrored into AA, Popup and AP. Flatten paints
 * the appearance into a shared page content stream and then removes the annotation from its page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Annotations
{
#region class PDFAnnotation

    /// <summary>
    /// Represents Annotation in PDF Page.
    /// </summary>
    public class PDFAnnotation
    {
        #region Static fields & Constants

        /// <summary>
        /// Both constructors allocate this buffer with 32 elements; nothing else in this class
        /// reads or writes it.
        /// </summary>
        protected Double[] doubleBuffer;

        #endregion //Static fields & Constants

        #region Fields

        /// <summary>
        /// Annotation type.
        /// </summary>
        protected PDFAnnotationType annotationType;

        /// <summary>
        /// Cos dictionary that describes the annotation.
        /// </summary>
        private PDFCosDictionary annotationDictionary;

        /// <summary>
        /// Cached action objects, each mirrored by its setter into the AA dictionary under a fixed
        /// key. Loading fills them back from AA, and from A for mouseUp.
        /// </summary>
        private PDFAction mouseEnter;
        private PDFAction mouseLeave;
        private PDFAction mouseDown;
        private PDFAction mouseUp;
        private PDFAction pageOpen;
        private PDFAction pageClose;
        private PDFAction pageVisible;
        private PDFAction pageInvisible;

        /// <summary>
        /// Page the annotation is attached to. While it is null, geometry is kept only in
        /// visualRectangle and is not written to Rect.
        /// </summary>
        protected PDFPage page;

        /// <summary>
        /// Currently linked popup; the Popup setter keeps this field, the Popup dictionary entry
        /// and the popup's back-link in step.
        /// </summary>
        private PDFPopupAnnotation popup;

        /// <summary>
        /// Display-space rectangle cached for use before the annotation has a page; the Page setter
        /// converts it into Rect once a page is assigned.
        /// </summary>
        protected PDFDisplayRectangle visualRectangle;

        /// <summary>
        /// Wrapper for the normal appearance stream, created either from an existing AP /N stream
        /// on load or by assigning NormalAppearance.
        /// </summary>
        protected PDFAnnotationAppearance appearance;

        /// <summary>
        /// Stays true until a non-null NormalAppearance is assigned, which sets it to false.
        /// </summary>
        protected Boolean isStandardAppearance = true;

        #endregion // Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFAnnotation"/> class.
        /// </summary>
        protected PDFAnnotation()
        {
            // Same 32-element buffer size as the loading constructor.
            this.doubleBuffer = new Double[32];

            // A new annotation gets a complete set of default entries, so it is valid to write
            // before any property is set.
            this.annotationDictionary = new PDFCosDictionaryContainer();
            this.annotationDictionary[PDFNames.Type] = PDFNames.Annot;
            // F = 4 sets only bit 1 << 2, so a new annotation reports Print as true and every
            // other flag as false.
            this.annotationDictionary[PDFNames.F] = new PDFCosNumber(4);
            // The modification date is stored as a PDF date string made by StubOptions.AddBuilder
            // from the current time.
            this.annotationDictionary[PDFNames.M] = new PDFCosString(StubOptions.AddBuilder(DateTime.Now));
            // The "B" GUID format gives a braced, hyphenated string, so each new annotation gets a
            // distinct NM name.
            this.annotationDictionary[PDFNames.NM] = new PDFCosString(Guid.NewGuid().ToString("B"));
            // Placeholder 1 x 1 rectangle at the origin; real geometry arrives through
            // DisplayRectangle or the Page setter.
            this.annotationDictionary[PDFNames.Rect] = new PDFCosArray(new Double[] { 0.0, 0.0, 1.0, 1.0 });

            // Kept equal to the default Rect so that DisplayRectangle returns a usable value
            // before a page is assigned.
            this.visualRectangle = new PDFDisplayRectangle(0.0, 0.0, 1.0, 1.0);

            this.annotationType = PDFAnnotationType.Unknown;
            // Goes through the property setter, which writes CreationDate only if the new value
            // differs from the one read back from the dictionary.
            this.CreationDate = DateTime.Now;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFAnnotation"/> class.
        /// </summary>
        /// <param name="baseDictionary">dictionary that describes annotation in PDF document.</param>
        internal PDFAnnotation(PDFCosDictionary baseDictionary)
        {
            // The dictionary must be stored before DeleteIcon and PrintSolution run, because both
            // read it. Since they are virtual, subclass overrides run before the subclass
            // constructor body.
            this.annotationDictionary = baseDictionary;
            this.annotationType = PDFAnnotationType.Unknown;

            this.doubleBuffer = new Double[32];

            // Rebuilds the cached appearance from an existing AP /N stream, then loads the cached
            // actions from AA and A.
            this.DeleteIcon();
            this.PrintSolution();
        }

        #endregion // Constructors

        #region Properties

        public PDFAnnotationType Type
        {
            get
            {
                return this.annotationType;
            }
        }

        /// <summary>
        /// Same dictionary as CosDictionary, but internal code can replace it. Replacing it does
        /// not reload the cached actions, popup or appearance.
        /// </summary>
        internal PDFCosDictionary QuoteComponent
        {
            get
            {
                return this.annotationDictionary;
            }
            set
            {
                this.annotationDictionary = value;
            }
        }

        /// <summary>
        /// Gets Cos Dictionary object that describes this annotation in PDF document.
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get
            {
                return annotationDictionary;
            }
        }

        /// <summary>
        /// Gets or sets action to be performed when the mouse enters the annotation's active area.
        /// </summary>
        public PDFAction MouseEnter
        {
            get
            {
                return this.mouseEnter;
            }
            set
            {
                this.mouseEnter = value;
                // Each action setter writes or removes its own AA key; "E" here, and the other
                // setters use their own keys in the same way.
                this.EnableMemory("E", this.mouseEnter);
            }
        }

        /// <summary>
        /// Gets or sets action to be performed when the mouse exits the annotation's active area.
        /// </summary>
        public PDFAction MouseLeave
        {
            get
            {
                return this.mouseLeave;
            }
            set
            {
                this.mouseLeave = value;
                this.EnableMemory("X", this.mouseLeave);
            }
        }

        /// <summary>
        /// Gets or sets action to be performed when the mouse button is pressed inside the annotation's active area.
        /// </summary>
        public PDFAction MouseDown
        {
            get
            {
                return this.mouseDown;
            }
            set
            {
                this.mouseDown = value;
                this.EnableMemory("D", this.mouseDown);
            }
        }

        /// <summary>
        /// Gets or sets action to be performed when the mouse button is released inside the annotation's active area.
        /// </summary>
        public PDFAction MouseUp
        {
            get
            {
                return this.mouseUp;
            }
            set
            {
                // Key "U" in AA holds the mouse-up action. The A entry is cleared because
                // PrintSolution loads A after AA into mouseUp on reload. If A were kept, it would
                // replace the action set here.
                this.mouseUp = value;
                this.EnableMemory("U", this.mouseUp);

                this.annotationDictionary[PDFNames.A] = null;
            }
        }

        /// <summary>
        /// Gets or sets action to be performed when the page containing the annotation is opened.
        /// </summary>
        public PDFAction PageOpen
        {
            get
            {
                return this.pageOpen;
            }
            set
            {
                this.pageOpen = value;
                this.EnableMemory("PO", this.pageOpen);
            }
        }

        /// <summary>
        /// Gets or sets action to be performed when the page containing the annotation is closed.
        /// </summary>
        public PDFAction PageClose
        {
            get
            {
                return this.pageClose;
            }
            set
            {
                this.pageClose = value;
                this.EnableMemory("PC", this.pageClose);
            }
        }

        /// <summary>
        /// Gets or sets action to be performed when the page containing the annotation becomes visible
        /// after being hidden by another page being opened.
        /// </summary>
        public PDFAction PageVisible
        {
            get
            {
                return this.pageVisible;
            }
            set
            {
                this.pageVisible = value;
                this.EnableMemory("PV", this.pageVisible);
            }
        }

        /// <summary>
        /// Gets or sets action to be performed when the page containing the annotation is no longer 
        /// visible in the viewer application's user interface.
        /// </summary>
        public PDFAction PageInvisible
        {
            get
            {
                return this.pageInvisible;
            }
            set
            {
                this.pageInvisible = value;
                this.EnableMemory("PI", this.pageInvisible);
            }
        }

        /// <summary>
        /// Gets the page that contains the annotation.
        /// </summary>
        public PDFPage Page
        {
            get
            {
                return this.page;
            }
            internal set
            {
                this.page = value;

                // Nothing is converted when the annotation is detached; the previous Rect entry is
                // kept.
                if (this.page != null)
                {
                    if (this.visualRectangle != null)
                    {
                        // Converts the cached display rectangle for this page and stores it as
                        // Rect, so a DisplayRectangle set before attachment takes effect now.
                        this.RebuildPartition = ClientManager.ToggleFunction(this.visualRectangle, this.page);
                    }

                    // Copies the page rotation only when the annotation has none of its own and
                    // its dictionary has no MK entry. For example, a page at 90 with Rotate absent
                    // or 0 and no MK sets Rotate to 90.
                    if (this.Rotation == 0)
                    {
                        if (this.page.Rotation != 0)
                        {
                            if (this.annotationDictionary["MK"] == null)
                            {
                                this.Rotation = this.page.Rotation;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets popup annotation.
        /// </summary>
        public PDFPopupAnnotation Popup
        {
            get
            {
                return this.popup;
            }
            set
            {
                // The old popup is unlinked first, before the field is replaced and it can no
                // longer be reached.
                if (this.popup != null)
                {
                    this.popup.InsertRegistry();
                }

                this.popup = value;

                // Assigning null also removes the Popup entry from the dictionary, so the
                // annotation no longer points at a popup.
                if (this.popup == null)
                {
                    this.QuoteComponent[PDFNames.Popup] = null;
                    return;
                }

                // Stores the popup's own dictionary as the Popup entry, then gives the popup a
                // back-link to this annotation.
                this.QuoteComponent[PDFNames.Popup] = this.popup.QuoteComponent;
                this.popup.AddRegistry(this);
            }
        }

        /// <summary>
        /// Gets or sets rotation for the annotation.
        /// </summary>
        public virtual Int32 Rotation
        {
            get
            {
                // Defaults to 0 when Rotate is absent. Negative stored values are normalised into
                // 0 to 359, so -90 reads as 270.
                Int32 rotation = this.annotationDictionary.PrintSolution("Rotate", 0);

                if (rotation < 0)
                {
                    rotation = 360 + rotation;
                }

                return rotation;
            }

            set
            {
                // Only quarter turns are accepted; any other value, including 360 or -90, throws
                // and leaves Rotate unchanged.
                switch (value)
                {
                    case 0:
                    case 90:
                    case 180:
                    case 270:
                        this.annotationDictionary[PDFNames.Rotate] = new PDFCosNumber((Double)value);

                        // Keeps an existing appearance wrapper in step with the new rotation.
                        if (this.appearance != null)
                        {
                            this.appearance.SortPartition = value;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        /// <summary>
        /// Gets or sets the annotation name used to identify this annotation among other annotations.
        /// </summary>
        public String ID
        {
            get
            {
                // Returns an empty string when NM is absent; assigning null removes NM.
                return this.annotationDictionary.GetKeyValueAsString(PDFNames.NM, "");
            }
            set
            {
                if (value != null)
                {
                    this.annotationDictionary[PDFNames.NM] = new PDFCosString(value);
                    return;
                }

                this.annotationDictionary[PDFNames.NM] = null;
            }
        }

        /// <summary>
        /// Gets or sets text that shall be displayed for the annotation or,
        /// if this type of annotation does not display text, an alternate description
        /// of the annotation's contents in human-readable form.
        /// </summary>
        public virtual String Contents
        {
            get
            {
                return this.annotationDictionary.UpdateDevice("Contents", "");
            }
            set
            {
                // Writes only on change, so reading and assigning back an unchanged value adds no
                // Contents entry.
                if (value != this.Contents)
                {
                    this.annotationDictionary[PDFNames.Contents] = new PDFCosString(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the date and time when this annotation was created.
        /// </summary>
        public DateTime CreationDate
        {
            get
            {
                // CreationDate and ModDate are parsed with StubOptions.CleanMemory from the stored
                // date string; when the entry is absent, the empty default string is what gets
                // parsed.
                return StubOptions.CleanMemory(this.annotationDictionary.UpdateDevice("CreationDate", ""));
            }
            set
            {
                // Compares against the parsed current value and writes a new date string only when
                // the two differ.
                if (value != this.CreationDate)
                {
                    this.annotationDictionary[PDFNames.CreationDate] = new PDFCosString(StubOptions.AddBuilder(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets the date and time when this annotation was last modified.
        /// </summary>
        public DateTime ModifiedDate
        {
            get
            {
                return StubOptions.CleanMemory(this.annotationDictionary.UpdateDevice("ModDate", ""));
            }
            set
            {
                if (value != this.ModifiedDate)
                {
                    this.annotationDictionary[PDFNames.ModDate] = new PDFCosString(StubOptions.AddBuilder(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether to suppress display of the annotation or
        /// any associated popup annotation when no standard handler recognizes the annotation type.
        /// </summary>
        public bool Invisible
        {
            // Each flag property maps to one bit of F, from bit 0 (Invisible) to bit 9
            // (LockedContents), and reads and writes it through GetFlag and SetFlag.
            get
            {
                return this.GetFlag(1 << 0);
            }
            set
            {
                this.SetFlag(1 << 0, value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether to suppress display of the annotation or
        /// any associated popup annotation regardless of whether or not a standard handler recognizes the annotation type.
        /// </summary>
        public bool Hidden
        {
            get
            {
                return this.GetFlag(1 << 1);
            }
            set
            {
                this.SetFlag(1 << 1, value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether to print the annotation.
        /// </summary>
        public bool Print
        {
            get
            {
                return this.GetFlag(1 << 2);
            }
            set
            {
                this.SetFlag(1 << 2, value);
            }
        }

        /// <summary>
        /// Gets or sets value specifying whether to not scale the annotation's appearance to match the magnification 
        /// of the page.
        /// </summary>
        public bool NoZoom
        {
            get
            {
                return this.GetFlag(1 << 3);
            }
            set
            {
                this.SetFlag(1 << 3, value);
            }
        }

        /// <summary>
        /// Gets or sets value specifying whether to not rotate the annotation's appearance to match the rotation of the page.
        /// </summary>
        public bool NoRotate
        {
            get
            {
                return this.GetFlag(1 << 4);
            }
            set
            {
                this.SetFlag(1 << 4, value);
            }
        }

        /// <summary>
        /// Gets or sets value specifying whether to not display the annotation on the screen or allow it to be printed.
        /// </summary>
        public bool NoView
        {
            get
            {
                return this.GetFlag(1 << 5);
            }
            set
            {
                this.SetFlag(1 << 5, value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether to allow the interactive user whether or not to interact with the annotation.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this.GetFlag(1 << 6);
            }
            set
            {
                this.SetFlag(1 << 6, value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether to prevent the annotation from being deleted or changed.
        /// </summary>
        public bool Locked
        {
            get
            {
                return this.GetFlag(1 << 7);
            }
            set
            {
                this.SetFlag(1 << 7, value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether to invert the interpretation of the NoView flag for an annotation
        /// that is a hide annotation.
        /// </summary>
        public bool ToggleNoView
        {
            get
            {
                return this.GetFlag(1 << 8);
            }
            set
            {
                this.SetFlag(1 << 8, value);
            }
        }

        /// <summary>
        /// Gets or sets value indicating prevent the annotation's contents from being modified by the interactive user.
        /// </summary>
        public bool LockedContents
        {
            get
            {
                return this.GetFlag(1 << 9);
            }
            set
            {
                this.SetFlag(1 << 9, value);
            }
        }

        /// <summary>
        /// Gets or Sets a array of four numbers in default user space that shall give the coordinates
        /// of a rectangle encompassing the page item including any marks made by the annotation.
        /// </summary>
        internal virtual PDFStandardRectangle RebuildPartition
        {
            get
            {
                PDFCosArray rectArray = this.annotationDictionary[PDFNames.Rect] as PDFCosArray;
                // A missing or non-array Rect gives a default rectangle instead of failing.
                if (rectArray == null) return new PDFStandardRectangle();

                return new PDFStandardRectangle(rectArray);
            }

            set
            {
                // Null is rejected before anything is written, so Rect stays as it was.
                if (value == null)
                {
                    throw new ArgumentNullException("DisplayRectangle", "DisplayRectangle can't be null");
                }

                // In some instances the LLY, LLX, URY, URX values may not match the left/right/top/bottom (resp.) of the annotation.
                // In this case, we have to swap the two values, all of our calculations depend on these values being CORRECT.
                if (value.LLX > value.URX)
                {
                    // Normalises the corners in place, which also changes the caller's object. For
                    // example, LLX = 100 and URX = 20 become LLX = 20 and URX = 100.
                    Double savedLLX = value.LLX;
                    value.LLX = value.URX;
                    value.URX = savedLLX;
                }
                if (value.LLY > value.URY)
                {
                    Double savedLLY = value.LLY;
                    value.LLY = value.URY;
                    value.URY = savedLLY;
                }

                // The normalised rectangle is stored as Rect in array form through its
                // SortEmulator value.
                this.annotationDictionary[PDFNames.Rect] = value.SortEmulator;
            }
        }

        public virtual PDFDisplayRectangle DisplayRectangle
        {
            get
            {
                // Without a page, the cached rectangle is returned; with a page, the result is
                // recomputed from Rect on each read.
                if (this.page == null)
                {
                    return this.visualRectangle;
                }
                else
                {
                    return ClientManager.FindProject(this.RebuildPartition, this.Page);
                }
            }
            set
            {
                // The value is always cached, so a later Page assignment can convert it. Rect is
                // written only when a page already exists.
                this.visualRectangle = value;

                if (this.page != null)
                {
                    this.RebuildPartition = ClientManager.ToggleFunction(value, this.page);
                }
            }
        }

        /// <summary>
        /// Gets or sets normal appearance for the annotation.
        /// </summary>
        public virtual PDFAnnotationAppearance NormalAppearance
        {
            get
            {
                return this.appearance;
            }

            set
            {
                // The object casts make this a reference comparison, so assigning the same wrapper
                // again does not rebuild AP.
                if ((object)this.appearance != (object)value)
                {
                    this.appearance = value;

                    if (this.appearance != null)
                    {
                        // A fresh AP dictionary holding only the normal stream replaces any
                        // existing AP, dropping its other appearance entries.
                        PDFCosDictionary apDictionary = new PDFCosDictionary();
                        apDictionary[PDFNames.N] = this.appearance.ContentStreamContainer;
                        this.annotationDictionary[PDFNames.AP] = apDictionary;

                        this.isStandardAppearance = false;
                    }
                    else
                    {
                        // Clearing the appearance removes AP entirely; isStandardAppearance keeps
                        // its earlier value.
                        this.annotationDictionary[PDFNames.AP] = null;
                    }
                }
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Paints annotation configured appearance to the page.
        /// </summary>
        public void Flatten()
        {
            // Flattens without tagging the painted content as a structure element.
            Flatten(null);
        }

        /// <summary>
        /// Paints the appearance into the page content and then removes the annotation from
        /// Page.Annotations. The removal happens even when a Hidden, Invisible or NoView flag skips
        /// the painting. Expects Page to be set and the page Contents entry to be an array.
        /// </summary>
        public virtual void Flatten(PDFStructureElement structureElement)
        {
            if (!Hidden)
            {
                if (!Invisible)
                {
                    if (!this.NoView)
                    {
                        PDFCosStream pageFlattenedAnnotationsAppearanceStream = null;
                        Boolean doAddAPStream = true;

                        // Looks for a content stream already marked with the flattened-annotations
                        // key. If more than one matches, the last one found is reused, so repeated
                        // Flatten calls share one stream.
                        PDFCosArray contents = this.Page.ContentStreamContainer[PDFNames.Contents] as PDFCosArray;
                        for (Int32 i = 0; i < contents.Length; i++)
                        {
                            PDFCosStream curStream = contents[i] as PDFCosStream;
                            if (curStream != null)
                            {
                                if (curStream.GetKeyValueAsString(OptionsEventArgs.managerMap, "") == OptionsEventArgs.activeWindow.Value)
                                {
                                    pageFlattenedAnnotationsAppearanceStream = curStream;
                                    doAddAPStream = false;
                                }
                            }
                        }

                        // With no marked stream, a new stream is created and marked so that later
                        // Flatten calls find it. It is appended to Contents only after painting.
                        if (pageFlattenedAnnotationsAppearanceStream == null)
                        {
                            pageFlattenedAnnotationsAppearanceStream = new PDFCosStream();
                            pageFlattenedAnnotationsAppearanceStream[OptionsEventArgs.managerMap] = OptionsEventArgs.activeWindow;
                            pageFlattenedAnnotationsAppearanceStream.InternalStream = new PDFBlockStream();
                        }

                        // The structure element is opened before painting and closed right after,
                        // so it wraps only this annotation's content.
                        if (structureElement != null)
                        {
                            this.Page.Canvas.BeginStructureElement(structureElement);
                        }
                        // An encoded stream is replaced by its decoded data and its Filter entry
                        // is removed. Newly written unencoded content then matches the stream's
                        // declared encoding.
                        if (pageFlattenedAnnotationsAppearanceStream[PDFNames.Filter] != null)
                        {
                            pageFlattenedAnnotationsAppearanceStream.InternalStream = pageFlattenedAnnotationsAppearanceStream.DecodedStream;
                            pageFlattenedAnnotationsAppearanceStream[PDFNames.Filter] = null;
                        }
                        // Writes the annotation's appearance onto the end of the stream's data,
                        // with the option flag false.
                        this.EditToolbar(pageFlattenedAnnotationsAppearanceStream.InternalStream, false);
                        if (structureElement != null)
                        {
                            this.Page.Canvas.EndStructureElement();
                        }

                        // A reused stream is already in Contents; adding it again would make the
                        // page draw it twice.
                        if (doAddAPStream)
                        {
                            contents.Add(pageFlattenedAnnotationsAppearanceStream);
                        }
                    }
                }
            }
            Boolean removeResult = this.Page.Annotations.Remove(this);
        }

        /// <summary>
        /// Regenerates the appearance through PublishEmulator only when there is no AP dictionary,
        /// or when the caller asks to replace an existing one.
        /// </summary>
        public void CreateAppearance(bool overrideExisting)
        {
            if ((this.QuoteComponent[PDFNames.AP] as PDFCosDictionary == null)
                || overrideExisting)
            {
                this.PublishEmulator();
            }
        }

        /// <summary>
        /// Picks the wrapper class from the Subtype entry. A missing or unrecognised subtype gives
        /// a plain PDFAnnotation, so loading never fails on an unknown kind.
        /// </summary>
        internal static PDFAnnotation SearchProject(PDFCosDictionary baseDictionary)
        {
            PDFAnnotation annotation = null;

            String subtype = baseDictionary.GetKeyValueAsString(PDFNames.Subtype, "");

            if (subtype == "Text")
            {
                annotation = new PDFTextAnnotation(baseDictionary);
            }
            else if (subtype == "Stamp")
            {
                annotation = new PDFRubberStampAnnotation(baseDictionary);
            }
            else if (subtype == "FileAttachment")
            {
                annotation = new PDFFileAttachmentAnnotation(baseDictionary);
            }
            else if (subtype == "Circle")
            {
                annotation = new PDFCircleAnnotation(baseDictionary);
            }
            else if (subtype == "Square")
            {
                String effectStyle = "";
                // Square and Polygon choose a cloud variant when the border effect dictionary BE
                // has an S value equal to the C name, and the plain class otherwise, including
                // when BE is absent.
                PDFCosDictionary bedict = baseDictionary[PDFNames.BE] as PDFCosDictionary;
                if (bedict != null)
                {
                    effectStyle = bedict.GetKeyValueAsString(PDFNames.S, "");
                }

                if (effectStyle == PDFNames.C.Value)
                {
                    annotation = new PDFCloudSquareAnnotation(baseDictionary);
                }
                else
                {
                    annotation = new PDFSquareAnnotation(baseDictionary);
                }
            }
            else if (subtype == "Ink")
            {
                // Ink annotations need a further ToggleDirectory call after construction, before
                // they are returned.
                annotation = new PDFInkAnnotation(baseDictionary);
                ((PDFInkAnnotation)annotation).ToggleDirectory();
            }
            else if (subtype == "Line")
            {
                annotation = new PDFLineAnnotation(baseDictionary);
            }
            else if (subtype == "Link")
            {
                annotation = new PDFLinkAnnotation(baseDictionary);
            }
            else if (subtype == "Highlight")
            {
                // Highlight, Underline, StrikeOut and Squiggly all load into the same text markup
                // class.
                annotation = new PDFTextMarkupAnnotation(baseDictionary as PDFCosDictionary);
            }
            else if (subtype == "Underline")
            {
                annotation = new PDFTextMarkupAnnotation(baseDictionary as PDFCosDictionary);
            }
            else if (subtype == "StrikeOut")
            {
                annotation = new PDFTextMarkupAnnotation(baseDictionary as PDFCosDictionary);
            }
            else if (subtype == "Squiggly")
            {
                annotation = new PDFTextMarkupAnnotation(baseDictionary as PDFCosDictionary);
            }
            else if (subtype == "FreeText")
            {
                annotation = new PDFFreeTextAnnotation(baseDictionary);
            }
            else if (subtype == "Screen")
            {
                annotation = new PDFScreenAnnotation(baseDictionary);
            }
            else if (subtype == "Sound")
            {
                annotation = new PDFSoundAnnotation(baseDictionary);
            }
            else if (subtype == "RichMedia")
            {
                annotation = new PDFRichMediaAnnotation(baseDictionary);
            }
            else if (subtype == "Polygon")
            {
                String effectStyle = "";
                PDFCosDictionary bedict = baseDictionary[PDFNames.BE] as PDFCosDictionary;
                if (bedict != null)
                {
                    effectStyle = bedict.GetKeyValueAsString(PDFNames.S, "");
                }

                if (effectStyle == PDFNames.C.Value)
                {
                    annotation = new PDFCloudPolygonAnnotation(baseDictionary);
                }
                else
                {
                    annotation = new PDFPolygonAnnotation(baseDictionary);
                }
            }
            else if (subtype == "PolyLine")
            {
                annotation = new PDFPolylineAnnotation(baseDictionary);
            }
            else if (subtype == "3D")
            {
                annotation = new PDF3DAnnotation(baseDictionary);
            }
            else if (subtype == "Redact")
            {
                annotation = new PDFRedactionAnnotation(baseDictionary);
            }
            else if (subtype == "Popup")
            {
                annotation = new PDFPopupAnnotation(baseDictionary);
            }
            else
            {
                annotation = new PDFAnnotation(baseDictionary);
            }

            return annotation;
        }

        /// <summary>
        /// Sets or clears the C colour entry and then refreshes the appearance through
        /// PublishEmulator.
        /// </summary>
        internal virtual void ToggleCondition(PDFColor color)
        {
            if (color != null)
            {
                // Only device gray, RGB and CMYK are allowed, since C stores raw component values
                // with no colour space. Any other space throws before anything is written.
                if (color.ColorSpace.Type != PDFColorSpaceType.Gray &&
                   color.ColorSpace.Type != PDFColorSpaceType.Rgb &&
                   color.ColorSpace.Type != PDFColorSpaceType.Cmyk)
                {
                    throw new ArgumentOutOfRangeException("color", "Annotation can have color in one of DeviceGray, DeviceRGB, or DeviceCMYK color spaces");
                }

                // The colour's component values are stored as an array: one number for gray, three
                // for RGB, four for CMYK.
                Double[] colorValue = color.FormatActivity;
                this.QuoteComponent[PDFNames.C] = new PDFCosArray(colorValue);
            }
            else
            {
                // A null colour removes C; the appearance is still refreshed afterwards.
                this.QuoteComponent[PDFNames.C] = null;
            }

            this.PublishEmulator();
        }

        /// <summary>
        /// Rebuilds a colour from C by counting its components. An absent C, or an array of 0, 2 or
        /// more than 4 numbers, gives null.
        /// </summary>
        internal virtual PDFColor UpdateSelection()
        {
            PDFColor color = null;
            PDFCosArray colorArray = this.QuoteComponent[PDFNames.C] as PDFCosArray;
            if (colorArray != null)
            {
                Double[] d = colorArray.Search();
                switch (d.Length)
                {
                    case 1:
                        color = new PDFGrayColor(d[0]);
                        break;
                    case 3:
                        // Components in 0 to 1 are scaled to bytes with rounding; for example, 0.5
                        // gives 127.5 + 0.5 = 128.
                        color = new PDFRgbColor((Byte)(255 * d[0] + 0.5), (Byte)(255 * d[1] + 0.5), (Byte)(255 * d[2] + 0.5));
                        break;
                    case 4:
                        color = new PDFCmykColor(d[0], d[1], d[2], d[3]);
                        break;
                }
            }
            return color;
        }

        /// <summary>
        /// Returns the stream built by MemoryProvider.CleanProcess from this annotation and its
        /// dictionary.
        /// </summary>
        internal virtual PDFCosStream ProcessServer()
        {
            return MemoryProvider.CleanProcess(this, this.annotationDictionary);
        }

        /// <summary>
        /// The base implementation does nothing. ToggleCondition and CreateAppearance call it to
        /// rebuild the appearance, so an override decides what is generated.
        /// </summary>
        internal virtual void PublishEmulator()
        {
        }

        /// <summary>
        /// Called during loading to wrap an existing normal appearance. If AP or N is missing or N
        /// is not a stream, appearance stays null.
        /// </summary>
        internal virtual void DeleteIcon()
        {
            PDFCosDictionary ap = this.annotationDictionary[PDFNames.AP] as PDFCosDictionary;

            if (ap != null)
            {
                PDFCosStream normalAppearance = ap[PDFNames.N] as PDFCosStream;

                if (normalAppearance != null)
                {
                    // A stream without BBox is not wrapped and is left unchanged.
                    if (normalAppearance[PDFNames.BBox] != null)
                    {
                        this.appearance = new PDFAnnotationAppearance(normalAppearance);
                        // Sets the wrapped stream's EnableDockingPane to false once the wrapper
                        // exists.
                        normalAppearance.EnableDockingPane = false;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the cached action fields from the stored dictionary; keys that are absent leave
        /// their fields null.
        /// </summary>
        internal virtual void PrintSolution()
        {
            PDFCosDictionary additionalActions = this.annotationDictionary[PDFNames.AA] as PDFCosDictionary;

            if (additionalActions != null)
            {
                this.InitAdditionalAction(additionalActions, "E", ref this.mouseEnter);
                this.InitAdditionalAction(additionalActions, "X", ref this.mouseLeave);
                this.InitAdditionalAction(additionalActions, "D", ref this.mouseDown);
                this.InitAdditionalAction(additionalActions, "U", ref this.mouseUp);
                this.InitAdditionalAction(additionalActions, "PO", ref this.pageOpen);
                this.InitAdditionalAction(additionalActions, "PC", ref this.pageClose);
                this.InitAdditionalAction(additionalActions, "PV", ref this.pageVisible);
                this.InitAdditionalAction(additionalActions, "PI", ref this.pageInvisible);
            }

            // A is read after AA, so when both exist, the A action replaces the AA "U" action in
            // mouseUp.
            PDFCosDictionary action = this.annotationDictionary[PDFNames.A] as PDFCosDictionary;
            if (action != null)
            {
                this.mouseUp = PDFAction.CreateAction(action);
            }
        }

        /// <summary>
        /// Leaves the referenced field unchanged when the key is missing or its value is not a
        /// dictionary.
        /// </summary>
        protected void InitAdditionalAction(PDFCosDictionary aaDictionary, String actionKey, ref PDFAction action)
        {
            PDFCosDictionary actionDictionary = aaDictionary[actionKey] as PDFCosDictionary;
            if (actionDictionary != null)
            {
                action = PDFAction.CreateAction(actionDictionary);
            }
        }

        /// <summary>
        /// Creates AA on demand when storing an action, so annotations with no actions carry no AA
        /// entry.
        /// </summary>
        internal void EnableMemory(String actionKey, PDFAction action)
        {
            if (action != null)
            {
                PDFCosDictionary additionalActions = this.annotationDictionary[PDFNames.AA] as PDFCosDictionary;
                if (additionalActions == null)
                {
                    additionalActions = new PDFCosDictionary();
                    this.annotationDictionary[PDFNames.AA] = additionalActions;
                }

                additionalActions[actionKey] = action.CosAction;
            }
            else
            {
                // Removing an action whose AA does not exist does nothing. When AA is left with no
                // entries, AA itself is removed.
                PDFCosDictionary additionalActions = this.annotationDictionary[PDFNames.AA] as PDFCosDictionary;
                if (additionalActions != null)
                {
                    additionalActions[actionKey] = null;

                    if (additionalActions.Count == 0)
                    {
                        this.annotationDictionary[PDFNames.AA] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the annotation and its dictionary to MemoryProvider.InsertDisk together with the
        /// target stream; Flatten passes its page content stream and false.
        /// </summary>
        internal void EditToolbar(Stream stream, Boolean option)
        {
            MemoryProvider.InsertDisk(this, this.annotationDictionary, stream, option);
        }

        /// <summary>
        /// Visits each AP entry whose value is a dictionary and passes it with the mode to
        /// IncreaseConnection; other entry types are skipped.
        /// </summary>
        internal void ListAspect(Int32 mode)
        {
            PDFCosDictionary appearance = this.annotationDictionary[PDFNames.AP] as PDFCosDictionary;

            if (appearance != null)
            {
                foreach (String appearanceKey in appearance.Keys)
                {
                    PDFCosName key = PDFNames.GetMatchingName(appearanceKey);
                    PDFCosDictionary subAppearance = appearance[key] as PDFCosDictionary;

                    if (subAppearance != null)
                    {
                        this.IncreaseConnection(subAppearance, mode);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the matrix that maps appearance space into the Rect box for the current rotation.
        /// For example, with Rect width 100 and rotation 90 the result is [0 1 -1 0 100 0].
        /// </summary>
        internal PDFCosArray RegisterDomain()
        {
            PDFCosArray toFormMatrix = new PDFCosArray(new Double[] { 1, 0, 0, 1, 0, 0 });

            // Rotation values with no matching case keep the identity matrix set just above.
            switch (this.Rotation)
            {
                case 90:
                case -270:
                    toFormMatrix = new PDFCosArray(new Double[] { 0, 1, -1, 0, this.RebuildPartition.Width, 0 });
                    break;
                case 180:
                case -180:
                    // A half turn flips both axes and shifts by the full width and height, so the
                    // content stays inside the box.
                    toFormMatrix = new PDFCosArray(new Double[] { -1, 0, 0, -1, this.RebuildPartition.Width, this.RebuildPartition.Height });
                    break;
                case 270:
                case -90:
                    toFormMatrix = new PDFCosArray(new Double[] { 0, -1, 1, 0, 0, this.RebuildPartition.Height });
                    break;
            }

            return toFormMatrix;
        }

        /// <summary>
        /// Passes the Resources of the appearance to ClientManager.SaveConfig, handling two
        /// layouts: a single form stream, or a dictionary of named appearance states.
        /// </summary>
        private void IncreaseConnection(PDFCosDictionary appearanceDictionary, Int32 mode)
        {
            // One queue is shared by every SaveConfig call made in this invocation, across all of
            // the states.
            Dictionary<PDFCosDictionary, PDFCosDictionary> annotsQueue = new Dictionary<PDFCosDictionary, PDFCosDictionary>();

            // A form XObject carries Resources directly; otherwise each entry is treated as a
            // state whose own Resources are processed.
            if (appearanceDictionary.GetKeyValueAsString(PDFNames.Subtype, "") == PDFNames.Form.Value)
            {
                PDFCosDictionary formResources = appearanceDictionary[PDFNames.Resources] as PDFCosDictionary;
                if (formResources != null)
                {
                    ClientManager.SaveConfig(formResources, annotsQueue, mode);
                }
            }
            else
            {
                String[] appearanceAspectKeys = appearanceDictionary.Keys;
                PDFCosName appearanceAspectName = null;

                for (Int32 i = 0; i < appearanceAspectKeys.Length; i++)
                {
                    appearanceAspectName = PDFNames.GetMatchingName(appearanceAspectKeys[i]);
                    PDFCosDictionary appearanceAspectDict = appearanceDictionary[appearanceAspectName] as PDFCosDictionary;

                    if (appearanceAspectDict != null)
                    {
                        PDFCosDictionary formResources = appearanceAspectDict[PDFNames.Resources] as PDFCosDictionary;
                        if (formResources != null)
                        {
                            ClientManager.SaveConfig(formResources, annotsQueue, mode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when every bit of the mask is set. For example, F = 6 gives Hidden (2) and
        /// Print (4) true and Invisible (1) false.
        /// </summary>
        private Boolean GetFlag(Int32 flag)
        {
            Int32 flags = 0;

            PDFCosNumber flagsNum = this.annotationDictionary[PDFNames.F] as PDFCosNumber;
            if (flagsNum != null)
            {
                // An absent or non-number F counts as no flags set.
                flags = (Int32)flagsNum.Value;
            }

            return (flags & flag) == flag;
        }

        /// <summary>
        /// Changes only the bits in the mask and keeps the others. For example, with F = 4, setting
        /// Hidden gives 6 and then clearing Print gives 2.
        /// </summary>
        internal void SetFlag(Int32 flag, bool value)
        {
            PDFCosNumber flagsNum = this.annotationDictionary[PDFNames.F] as PDFCosNumber;
            // When F is missing, a new number is created and stored first, so the update below
            // always has an entry to write to.
            if (flagsNum == null)
            {
                flagsNum = new PDFCosNumber();
                this.annotationDictionary[PDFNames.F] = flagsNum;
            }

            // F is read as an integer so that bitwise operations can be applied; the result is
            // written back to the same number object.
            Int32 flags = (Int32)flagsNum.Value;

            if (Convert.ToBoolean(value))
            {
                flags |= flag;
            }
            else
            {
                flags &= ~flag;
            }

            flagsNum.Value = flags;
        }
        #endregion // Methods
    }

#endregion // class PDFAnnotation
}
