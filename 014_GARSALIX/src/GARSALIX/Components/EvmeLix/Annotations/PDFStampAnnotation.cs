using System;
using App.Pdf.PageMerging;
using GARSALIX.Components.EvmeLix.Graphics;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Runtime.Serialization;
using GARSALIX.Components.PDFEngine.PDFObjects;
using AnnotationAppearance;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    /// <summary>
    /// <para>Represents the a Stamp Markup Annotation which display an icon in the PDF Document representing a note annotation.</para>
    /// </summary>
    [Serializable()]
    public class PDFStampAnnotation : GARSALIX.Components.EvmeLix.Annotations.PDFMarkupAnnotation, ISerializable
    {
        /// <summary>
        /// Initializes a new instance of PDFStampAnnotation class
        /// </summary>
        public PDFStampAnnotation()
            : base()
        {
            //Set subtype of this markup annotation
            GetAnnotationDictionary().SetNameEntry("/Subtype", "/Stamp");
            // New stamps default to the standard Draft stamp icon.
            GetAnnotationDictionary().SetNameEntry("/Name", "/Draft");

            //Denotes type of an annotation
            annotationType = PDFAnnotationType.Stamp;
        }

        /// <summary>
        /// Initializes a new instance of PDFStampAnnotation class with specified PDFCosObject
        /// object as an input parameter.
        /// </summary>
        /// <param name="cosObject">this parameter specified PDFCosObject object, which will be as a main
        /// dictionary associated with a new instance of PDFStampAnnotation class</param>
        internal PDFStampAnnotation(PDFCosObject cosObject)
            : base(cosObject)
        {
            //Denotes type of an annotation
            annotationType = PDFAnnotationType.Stamp;
            //Get appearance object from a dictionary
            PDFDictionary appearanceDictionary = GetAnnotationDictionary().GetDictionary("/AP", null);
            // Only an indirect /N stream is wrapped, and otherwise appearance stays null and
            // Rotation uses the base setter.
            if (appearanceDictionary != null && appearanceDictionary["/N"] is PDFCosObject)
            {
                appearance = new PDFAnnotationAppearance(appearanceDictionary["/N"] as PDFCosObject);
            }
        }

        /// <summary>
        /// Initializes a new instance of PDFStampAnnotation class with serialized PDFStampAnnotation data
        /// The data are stored in specified instance of SerializationInfo object and in instance of
        /// StreamingContext object.
        /// </summary>
        /// <param name="info">an instance of SerializationInfo object which contains serialized PDFStampAnnotation object.</param>
        /// <param name="context">an instance of StreamingContext object which contains serialized PDFStampAnnotation object.</param>
        protected PDFStampAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            //Denotes type of an annotation
            annotationType = PDFAnnotationType.Stamp;
        }


        /// <summary>
        /// Gets or sets a PDFStampAnnotationIcon enumeration that specifies an icon
        /// of an instance of a PDFStampAnnotation class.
        /// </summary>
        /// <value>Returns icon of an instance of a PDFStampAnnotation class.</value>
        public PDFStampAnnotationIcon Icon
        {
            get
            {
                //1. Default icon is PDFStampAnnotationIcon.Custom
                PDFStampAnnotationIcon icon = PDFStampAnnotationIcon.Custom;
                //2. Get string
                string strIcon = GetAnnotationDictionary().GetText("/Name", "");
                //3. Check string
                if (strIcon.Length > 0)
                {
                    // The leading slash is stripped unconditionally, unlike in the text
                    // annotation. A name without a slash loses its first character and then falls
                    // back to Custom.
                    strIcon = strIcon.Substring(1);
                    // Case-insensitive parsing is used here instead of an IsDefined check. Unknown
                    // names throw inside this try and leave Custom.
                    try
                    {
                        // Numeric strings also parse successfully with Enum.Parse, so a name such
                        // as "/5" can map to an undefined enum value.
                        icon = (PDFStampAnnotationIcon)Enum.Parse(typeof(PDFStampAnnotationIcon), strIcon, true);
                    }
                    catch { }
                }

                //4. Return icon
                return icon;
            }
            set
            {
                //1. Set name
                if (value != Icon)
                {
                    //1.1. Save string icon value
                    GetAnnotationDictionary().SetNameEntry("/Name", "/" + value.ToString());
                    //1.2. Mark as dirty
                    NotifyPropertyChanged("Icon", true);
                }
            }
        }

        /// <summary>
        /// Gets or sets a string value specifies an icon of an instance of a PDFStampAnnotation class.
        /// </summary>
        /// <remarks>If the icon of a stamp annotaiton is a standard icon, this property equal
        /// to the icon name. If the icon of a stamp annotation is custom icon, this property is
        /// the name of the icon in the Appearance dictionary.</remarks>
        /// <value>Returns icon of an instance of a PDFStampAnnotation class.</value>
        /// <exception cref="System.ArgumentNullException">If the value is null or empty string.</exception>
        public string IconName
        {
            // A missing /Name reads as "Custom". An empty stored string would make Substring
            // throw.
            get
            {
                //1. Get string
                string strIcon = GetAnnotationDictionary().GetText("/Name", "/Custom").Substring(1);
                // Gives back the unescaped text that the setter escaped.
                string res = FilterHelpers.UnescapeName(strIcon);
                //2. Return result icon
                return res;
            }
            set
            {
                //1. Check value
                if (value == null || value == "")
                {
                    // The message text is passed as the parameter name argument of
                    // ArgumentNullException.
                    throw new ArgumentNullException("IconName cannot be null or empty.");
                }

                //2. Set name
                if (value != IconName)
                {
                    //2.1. Save string icon value
                    bool standardIcon = false;
                    // IsDefined is case-sensitive, so only exact enum names are stored unescaped
                    // and treated as standard.
                    if (Enum.IsDefined(typeof(PDFStampAnnotationIcon), value))
                    {
                        GetAnnotationDictionary().SetNameEntry("/Name", "/" + value);
                        standardIcon = true;
                    }
                    else
                    {
                        // Other names are escaped so that they form a legal PDF name.
                        GetAnnotationDictionary().SetNameEntry("/Name", "/" + FilterHelpers.EscapeName(value));
                    };
                    
                    //2.2. Mark as dirty
                    NotifyPropertyChanged("IconName", standardIcon);
                }
            }
        }

        /// <summary>
        /// Gets or sets an opacity of the stamp annotation icon.
        /// </summary>
        /// <remarks>If a stamp annotation icon is the standard, this property does not work.
        /// If a stamp annotation icon is a custom image this property works effectively.</remarks>
        /// <value>A double value specifies an opacity of a markup annotation.</value>
        override public double Opacity
        {
            // Reads the base value unchanged. Only the setter differs, for custom icons.
            get
            {
                return base.Opacity;
            }
            // Values are on a 0 to 100 scale and stored divided by 100. For example, 75 becomes
            // /CA 0.75.
            set
            {
                //1. Check 
                if (Opacity != value)
                {
                    //2. Call base property
                    if (Icon != PDFStampAnnotationIcon.Custom)
                    {
                        // Standard stamp icons delegate opacity to the base class without any
                        // image processing.
                        base.Opacity = value;
                        return;
                    }

                    //3. Correct parameter
                    if (value > 100)
                    {
                        // Clamped to the 0 to 100 range. For example, 120 becomes 100 and -3
                        // becomes 0.
                        value = 100;
                    }

                    if (value < 0)
                    {
                        value = 0;
                    }

                    //4. Change annotation opacity value
                    GetAnnotationDictionary().SetNumber("/CA", value / 100);

                    //5. Change image opacity in appearance object
                    PDFDictionary appearanceDictionary = GetAnnotationDictionary().GetDictionary("/AP", null);
                    // A missing link anywhere in the AP, Resources, XObject and ImageStamp chain
                    // skips the image update, and /CA is still saved.
                    if (appearanceDictionary != null)
                    {
                        if (appearanceDictionary["/N"] is PDFCosObject)
                        {
                            //5.1. Get form object associated with normal appearance
                            PDFCosObject formObject = appearanceDictionary["/N"] as PDFCosObject;
                            // The image lives in the resources of the normal appearance form.
                            PDFDictionary formDictionary = formObject.Dictionary;
                            //5.2. Get resources dictionary, which should contain ImageStamp XObject
                            PDFDictionary resourcesDictionary = formDictionary.GetDictionary("/Resources", null);
                            if (resourcesDictionary != null)
                            {
                                //5.3. Get XObject
                                PDFDictionary xobjectDictionary = resourcesDictionary.GetDictionary("/XObject", null);
                                if (xobjectDictionary != null)
                                {
                                    //5.4. Get ImageStamp XObject
                                    PDFCosObject imageStampObject = xobjectDictionary["/ImageStamp"] as PDFCosObject;
                                    // Only an XObject named /ImageStamp has its transparency
                                    // rewritten.
                                    if (imageStampObject != null)
                                    {
                                        //5.5. Set new opacity value for an image
                                        BitmapHelper.CheckImageStampTransparency(imageStampObject, value / 100);
                                        //Reset image data, so X Object will be re-written
                                        formObject.SetRenderedMetafile(null);
                                    }
                                }
                            }
                        }
                    }

                    //6. Set dirty flag
                    hasAppearanceChanged = true;
                    //7. Mark as dirty
                    NotifyPropertyChanged("Opacity", isStandardAppearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets a PDFAnnotationAppearance object used to render an annotation.
        /// </summary>
        /// <remarks>Setting this property to null means you want to use the standard appearance.</remarks>
        /// <value>Returns appearance of an instance of a PDFStampAnnotation class.</value>
        /// <returns>Returns an PDFAnnotationAppearance object if this annotation has custom appearance.</returns>
        override public PDFAnnotationAppearance Appearance
        {
            // Returns null when no appearance object has been loaded or generated.
            get
            {
                return appearance;
            }
            // Assigning the same instance again does nothing.
            set
            {
                //1. Check appearance
                if (appearance != value)
                {
                    //2.1. Sets new appearance object
                    appearance = value;

                    //2.2 Check appearance instance
                    if (appearance != null)
                    {
                        //3. Create new appearance dictionary
                        PDFDictionary appearanceDictionary = new PDFDictionary();
                        // One form object is used for both the normal and the down appearance.
                        appearanceDictionary["/N"] = appearance.GetCosObject();
                        appearanceDictionary["/D"] = appearance.GetCosObject();
                        // Replaces the whole /AP dictionary, dropping any other states.
                        GetAnnotationDictionary()["/AP"] = appearanceDictionary;

                        //5. Set rotation for form object
                        appearance.Rotation = Rotation;

                        //5. Update annotation appearance mode to custom
                        this.GetAnnotationDictionary().SetNameEntry("/Name", "/Custom");

                        //7. Set flag to indicate that the standard appearance has changed
                        isStandardAppearance = false;
                    }
                    else
                    {
                        //6.1. Remove AP key from standard dictionary
                        GetAnnotationDictionary()["/AP"] = null;
                        // Clearing the appearance restores the Draft stamp, which matches the
                        // constructor's default.
                        GetAnnotationDictionary().SetNameEntry("/Name", "/Draft");
                        // The listener is told this is standard so a Draft appearance can be
                        // regenerated.
                        isStandardAppearance = true;
                    }

                    //7. Set appearance changed to true
                    hasAppearanceChanged = true;
                    // The flag passed here is the new standard or custom state, set just above.
                    NotifyPropertyChanged("Appearance", isStandardAppearance);
                }
            }
        }

        /// <summary>
        /// <para>Gets or sets a PDFRotationMode value which indicates the rotation mode to be applied
        /// to an annotation.</para>
        /// </summary>
        /// <remarks>This property does not rotate the annotation content, but it rotates the
        /// annotation appearance dictionary. For example, when it is set to the Rotation90 value,
        /// the appearance dictionary is rotated and 90 degree from the original.</remarks>
        /// <value>A value of PDFRotationMode indicating the rotation mode to be applied to an
        /// annotation.</value>
        override public PDFRotationMode Rotation
        {
            // Rotation is read from the base class in both cases.
            get
            {
                // The value comes from the base class, and the setter writes /Rotate when a custom
                // appearance exists.
                return base.Rotation;
            }
            // No-op when the value is unchanged.
            set
            {
                //1. Check rotation
                if (value != Rotation)
                {
                    //2. Call base method
                    if (appearance == null)
                    {
                        // Without an appearance object, rotation is delegated to the base class.
                        base.Rotation = value;
                        return;
                    }

                    //3. Set rotation mode 
                    appearance.Rotation = value;

                    // 4. Write /Rotate to dictionary
                    GetAnnotationDictionary().SetInt("/Rotate", (int)value);

                    //5. Set flag
                    hasAppearanceChanged = true;
                    //6. Mark as dirty
                    NotifyPropertyChanged("Rotation", false);
                }
            }
        }  

        /// <summary>
        /// Gets or sets a rectangle defining the location of an annotation on the page in default user space units.
        /// The sequence of values is Llx, Lly, Urx, Ury.
        /// </summary>
        /// <value>Returns a rectangle defining the location of an annotation on the page in default user space units.</value>
        override public PDFRectangle PDFRectangle
        {
            // Returns the base rectangle unchanged.
            get
            {
                return base.PDFRectangle;
            }
            // The setter normalises the corners so that LL is always below and left of UR.
            set
            {
                //1. Check rectangle
                if (value == null)
                {
                    // A null rectangle is rejected because the /Rect key must always be present.
                    throw new ArgumentNullException("PDFRectangle", "The annotation rectangle cannot be null.");
                }

                //3. Check LLX > URX
                if (value.LLX > value.URX)
                {
                    // Swapping modifies the caller's PDFRectangle in place. For example, LLX 200
                    // and URX 100 become LLX 100 and URX 200.
                    double d = value.LLX;
                    value.LLX = value.URX;
                    value.URX = d;
                }

                //4. Check LLY > RLY
                if (value.LLY > value.URY)
                {
                    // The same in-place swap is done for the vertical bounds.
                    double d = value.LLY;
                    value.LLY = value.URY;
                    value.URY = d;
                }

                //4. Set RECT key
                GetAnnotationDictionary()["/Rect"] = value.RawRectArray;
                // The cached display rectangle is removed so that it is recalculated from the new
                // /Rect.
                GetAnnotationDictionary()["/GARSALIX:DisplayRect"] = null; //delete calculated display rectangle;

                //5. Set dirty flag
                hasAppearanceChanged = true;
                //6. Mark as dirty
                NotifyPropertyChanged("PDFRectangle", false);
            }
        }

        /// <summary>
        /// <para>Creates and sets appearance for the stamp annotation</para>
        /// </summary>
        /// <remarks>This method calls from the constructor of this class.</remarks>
        override internal void CreateAppearance()
        {
            // Only standard stamp icons get a generated appearance.
            if (Icon != PDFStampAnnotationIcon.Custom)
            {
                // The appearance is built from the annotation's own dictionary, so /Name and /Rect
                // must already be set.
                PDFCosObject cosObject = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(GetAnnotationDictionary(), null, null);
                appearance = new PDFAnnotationAppearance(cosObject);

                //Now create the appearance dictionary
                PDFDictionary appearanceDictionary = new PDFDictionary();
                appearanceDictionary["/N"] = appearance.GetCosObject();
                // Only /N is written here, unlike the Appearance setter, which also sets /D.
                GetAnnotationDictionary()["/AP"] = appearanceDictionary;

                // Marks the generated appearance as standard.
                isStandardAppearance = true;
            }
        }

        /// <summary>
        /// Populates the specified SerializationInfo object with the data needed to re-create a PDFStampAnnotation.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The source for this serialization.</param>
        override public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // There is no additional state to add. The type is restored by the deserialization
            // constructor.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Prepares an annotation for Copy action.
        /// </summary>
        override public void PrepareForCopyPaste()
        {
            // Base preparation runs first, and the display rotation is then stored on top of it.
            base.PrepareForCopyPaste();

            //Set current display rotation
            if (page != null)
            {
                // The rotation relative to the page is stored so that the stamp looks the same on
                // a page with a different rotation.
                int annotationRotation = (int)Rotation;        //0, 90, 180, 270       
                int pageRotation = (int)page.Rotation;         //0, 90, 180, 270
                // For example, an annotation at 90 on a page at 180 gives -90, which becomes 270.
                int displayRotation = annotationRotation - pageRotation;
                if (displayRotation < 0)
                {
                    displayRotation += 360; // not less than 0
                }
                // Stored under a private key that RestoreDisplayRotation reads back after pasting.
                GetAnnotationDictionary()["/GARSALIX:DisplayRotation"] = new PDFNumber(displayRotation);
            }
        }

        /// <summary>
        /// An internal method, which restores the rotation of this annotation 
        /// after it has been pasted.
        /// </summary>
        /// <remarks>The display rotation saved when the annotation was copied is
        /// combined with the rotation of the new page.</remarks>
        override internal void RestoreDisplayRotation()
        {
            // Base restoration runs first, and the stamp's own display rotation is applied after
            // it.
            base.RestoreDisplayRotation();

            //Get saved rotation
            int displayRotation = GetAnnotationDictionary().GetInt("/GARSALIX:DisplayRotation", -1);
            //Check rotation and new page
            if (displayRotation != -1 && page != null)
            {
                int pageRotation = (int)page.Rotation;         //0, 90, 180, 270
                // For example, a saved 270 on a page at 180 gives 450, which wraps to 90.
                int annotationRotation = pageRotation + displayRotation;
                // Both inputs are in the range 0 to 270, so a single subtraction of 360 keeps the
                // result in range.
                if (annotationRotation >= 360)
                {
                    annotationRotation -= 360;
                }
                // Goes through the Rotation setter, so /Rotate and the appearance are updated and
                // a change notification is raised.
                Rotation = (PDFRotationMode)annotationRotation;
            }
        }  
    }
}
