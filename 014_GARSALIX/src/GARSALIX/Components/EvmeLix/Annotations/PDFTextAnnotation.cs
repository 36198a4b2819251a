using System;
using App.Pdf.PageMerging;
using GARSALIX.Components.EvmeLix.Graphics;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using GARSALIX.Components.PDFEngine.PDFObjects;
using AnnotationAppearance;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    /// <summary>
    /// <para>Represents the a Text Markup Annotation which display an icon in the PDF Document representing a note annotation.</para>
    /// </summary>
    [Serializable()]
    public class PDFTextAnnotation : GARSALIX.Components.EvmeLix.Annotations.PDFMarkupAnnotation, ISerializable
    {
        /// <summary>
        /// Initializes a new instance of PDFTextAnnotation class
        /// </summary>
        public PDFTextAnnotation() : base()
        {
            //Set subtype of this markup annotation
            GetAnnotationDictionary().SetNameEntry("/Subtype", "/Text");
            // New text notes start with the standard Note icon, so Icon reads Note rather than
            // Custom until it is changed.
            GetAnnotationDictionary().SetNameEntry("/Name", "/Note");
            
            //Denotes whether a text annotation is resizable
            isResizable = false;
            //Denotes type of an annotation
            annotationType = PDFAnnotationType.Text;        
        }

        /// <summary>
        /// Initializes a new instance of PDFTextAnnotation class with specified PDFCosObject
        /// object as an input parameter.
        /// </summary>
        /// <param name="cosObject">this parameter specified PDFCosObject object, which will be as a main
        /// dictionary associated with a new instance of PDFTextAnnotation class</param>
        internal PDFTextAnnotation(PDFCosObject cosObject) : base(cosObject)
        {
            //Denotes whether a text annotation is resizable
            isResizable = false;
            //Denotes type of an annotation
            annotationType = PDFAnnotationType.Text;
            //Get appearance object from a dictionary
            PDFDictionary appearanceDictionary = GetAnnotationDictionary().GetDictionary("/AP", null);
            // Only an indirect /N stream is wrapped, and a missing or direct /N leaves appearance
            // null, which makes Rotation fall back to the base setter.
            if (appearanceDictionary != null && appearanceDictionary["/N"] is PDFCosObject)
            {
                appearance = new PDFAnnotationAppearance(appearanceDictionary["/N"] as PDFCosObject);
            }
        }

        /// <summary>
        /// Initializes a new instance of PDFTextAnnotation class with serialized PDFTextAnnotation data
        /// The data are stored in specified instance of SerializationInfo object and in instance of
        /// StreamingContext object.
        /// </summary>
        /// <param name="info">an instance of SerializationInfo object which contains serialized PDFTextAnnotation object.</param>
        /// <param name="context">an instance of StreamingContext object which contains serialized PDFTextAnnotation object.</param>
        protected PDFTextAnnotation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            //Denotes type of an annotation
            annotationType = PDFAnnotationType.Text;
            //Denotes whether a text annotation is resizable
            isResizable = false;
        }

        /// <summary>
        /// A method to compute text annotation icon rectangle, which represents a rectangle defining the location on a document.
        /// </summary>
        /// <returns>Returns a rectangle defining the location on a document.</returns>
        override internal PDFRectangle GetIconBounds()
        {
            //Get annotation rectangle
            PDFRectangle rect = this.PDFRectangle;
            //Get new rectangle, height and width are 20 px.
            PDFRectangle newRect = new PDFRectangle(rect.LLX, rect.URY - 20, rect.LLX + 20, rect.URY);
            //Return computed rectangle
            return newRect;
        }

        /// <summary>
        /// Gets or sets a PDFTextAnnotationState enumeration that specifies a state
        /// of an instance of a PDFTextAnnotation class.
        /// </summary>
        /// <value>Returns state of an instance of a PDFTextAnnotation class.</value>
        public PDFTextAnnotationState State
        {
            get
            {
                //1. Default return state is PDFTextAnnotationState.NoState
                PDFTextAnnotationState textState = PDFTextAnnotationState.NoState;
                //2. Check annotation milestone
                string eStateModel = GetAnnotationDictionary().GetText("/StateModel", "");
                // The state model only sets a default here, and a /State key that parses
                // successfully overrides it below.
                if (eStateModel == "/Review")
                {
                    // An empty Review model with no /State reads as None, which is distinct from
                    // NoState (no model at all).
                    textState = PDFTextAnnotationState.None;
                }
                else if (eStateModel == "/Marked")
                {
                    textState = PDFTextAnnotationState.Unmarked;
                }

                //3. Check annotation state
                string eState = GetAnnotationDictionary().GetText("/State", "");
                // The state values are written without a leading slash, so a plain name such as
                // "Accepted" parses directly into the enum.
                if (eState.Length > 0)
                {
                    try
                    {
                        // Case-insensitive parsing accepts any capitalisation. An unknown /State
                        // string throws inside this try and is ignored, so the model default
                        // stands.
                        textState = (PDFTextAnnotationState)Enum.Parse(typeof(PDFTextAnnotationState), eState, true);
                    }
                    catch { }
                }

                //4. Return result
                return textState;
            }
            set
            {
                //1. Check parameter
                if (value != State)
                {
                    //2. Check value
                    if (value == PDFTextAnnotationState.NoState)
                    {
                        //2.1. Delete state and state model keys
                        GetAnnotationDictionary().RemoveEntry("/State");
                        // Both keys are removed together, so the getter never sees a /State
                        // without its model and always returns NoState here.
                        GetAnnotationDictionary().RemoveEntry("/StateModel");
                    }
                    else
                    {
                        //2.2. Check key
                        GetAnnotationDictionary().SetString("/State", value.ToString());
                        // Marked and Unmarked belong to the Marked model, and every other state
                        // belongs to Review. Keep this split in step with the getter's model
                        // defaults.
                        if (value == PDFTextAnnotationState.Marked || value == PDFTextAnnotationState.Unmarked)
                        {
                            GetAnnotationDictionary().SetString("/StateModel", "Marked");
                        }
                        else
                        {
                            GetAnnotationDictionary().SetString("/StateModel", "Review");
                        }
                    }
                    //3. Mark as dirty
                    NotifyPropertyChanged("State", false);
                }
            }
        }

        /// <summary>
        /// Gets or sets a PDFTextAnnotationIcon enumeration that specifies an icon
        /// of an instance of a PDFTextAnnotation class.
        /// </summary>
        /// <value>Returns icon of an instance of a PDFTextAnnotation class.</value>
        public PDFTextAnnotationIcon Icon
        {
            get
            {

                //1. Default icon is PDFTextAnnotationIcon.Custom
                PDFTextAnnotationIcon icon = PDFTextAnnotationIcon.Custom;
                //2. Get string
                string strIcon = GetAnnotationDictionary().GetText("/Name", "");

                //3. Check string
                if (strIcon.Length > 0)
                {
                    // /Name is stored as a PDF name with a leading slash. The slash is stripped
                    // only when present, so a bare value still matches.
                    if (strIcon.StartsWith("/"))
                    {
                        strIcon = strIcon.Substring(1);
                    }

                    // IsDefined is case-sensitive, so "note" stays Custom even though the Parse
                    // that follows would accept it. Unknown names also stay Custom rather than
                    // throwing.
                    if (Enum.IsDefined(typeof(PDFTextAnnotationIcon), strIcon))
                    {
                        icon = (PDFTextAnnotationIcon)Enum.Parse(typeof(PDFTextAnnotationIcon), strIcon, true);
                    }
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
        /// Gets or sets a string value specifies an icon of an instance of a PDFTextAnnotation class.
        /// </summary>
        /// <remarks>If the icon of a text annotaiton is a standard icon, this property equal
        /// to the icon name. If the icon of a text annotation is custom icon, this property is
        /// the name of the icon in the Appearance dictionary.</remarks>
        /// <value>Returns icon of an instance of a PDFTextAnnotation class.</value>
        /// <exception cref="System.ArgumentNullException">If the value is null or empty string.</exception>
        public string IconName
        {
            // A missing /Name reads as "Custom". Substring(1) assumes a stored value of at least
            // one character, because an empty /Name string would throw here.
            get
            {
                //1. Get string
                string strIcon = GetAnnotationDictionary().GetText("/Name", "/Custom").Substring(1);
                // Custom names are stored escaped, so they are unescaped to give back exactly the
                // text the setter received.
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
                    // Only exact enum names are written unescaped and flagged as standard, which
                    // tells NotifyPropertyChanged that the standard appearance can be regenerated.
                    if (Enum.IsDefined(typeof(PDFTextAnnotationIcon), value))
                    {
                        GetAnnotationDictionary().SetNameEntry("/Name", "/" + value);
                        standardIcon = true;
                    }
                    else
                    {
                        // Any other text is escaped so that characters which are not legal in a
                        // PDF name survive as /Name.
                        GetAnnotationDictionary().SetNameEntry("/Name", "/" + FilterHelpers.EscapeName(value));
                    }; 
                        
                    //2.2. Mark as dirty
                    NotifyPropertyChanged("IconName", standardIcon);
                }
            }
        }

        /// <summary>
        /// Gets or sets an opacity of the text annotation icon.
        /// </summary>
        /// <remarks>If a text annotation icon is the standard, this property does not work.
        /// If a text annotation icon is a custom image this property works effectively.</remarks>
        /// <value>A double value specifies an opacity of a markup annotation.</value>
        override public double Opacity
        {
            // Reads the base value unchanged. Only the setter differs, for custom icons.
            get
            {
                return base.Opacity;
            }
            // Values are on a 0 to 100 scale. For example, 40 is clamped as needed and then stored
            // as /CA 0.4.
            set
            {
                //1. Check 
                if (Opacity != value)
                {
                    //2. Call base property
                    if (Icon != PDFTextAnnotationIcon.Custom)
                    {
                        // Standard icons leave opacity handling entirely to the base class, so
                        // none of the image processing below runs for them.
                        base.Opacity = value;
                        return;
                    }

                    //3. Correct parameter
                    if (value > 100)
                    {
                        value = 100;
                    }

                    if (value < 0)
                    {
                        // Out-of-range input is clamped instead of rejected. For example, -5
                        // becomes 0 and 150 becomes 100.
                        value = 0;
                    }

                    //4. Change annotation opacity value
                    GetAnnotationDictionary().SetNumber("/CA", value / 100);

                    //5. Change image opacity in appearance object
                    PDFDictionary appearanceDictionary = GetAnnotationDictionary().GetDictionary("/AP", null);
                    // Each level of the AP, Resources, XObject and ImageStamp chain may be absent.
                    // Any gap skips the image update, but /CA is still written.
                    if (appearanceDictionary != null)
                    {
                        if (appearanceDictionary["/N"] is PDFCosObject)
                        {
                            //5.1. Get form object associated with normal appearance
                            PDFCosObject formObject = appearanceDictionary["/N"] as PDFCosObject;
                            // The normal appearance form holds the image, so its resources are
                            // where the image opacity is changed.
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
                                    // Only a form carrying an XObject named /ImageStamp has its
                                    // image transparency rewritten.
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
        /// <value>Returns appearance of an instance of a PDFTextAnnotation class.</value>
        /// <returns>Returns an PDFAnnotationAppearance object if this annotation has custom appearance.</returns>
        override public PDFAnnotationAppearance Appearance
        {
            // Returns null when the annotation uses the standard appearance and none has been
            // generated.
            get
            {
                return appearance;
            }
            // Assigning the same instance again does nothing, so no dirty notification is raised.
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
                        // The same form object serves as both the normal (/N) and the down (/D)
                        // appearance.
                        appearanceDictionary["/N"] = appearance.GetCosObject();
                        appearanceDictionary["/D"] = appearance.GetCosObject();
                        // The whole /AP dictionary is replaced, so any existing /R or other
                        // appearance entries are dropped.
                        GetAnnotationDictionary()["/AP"] = appearanceDictionary;

                        //5. Set rotation for form object
                        appearance.Rotation = Rotation;

                        //5. Update annotation appearance mode to image
                        this.GetAnnotationDictionary().SetNameEntry("/Name", "/Image");

                        //7. Set flag to indicate that the standard appearance has changed
                        isStandardAppearance = false;
                    }
                    else
                    {
                        //6.1. Remove AP key from standard dictionary
                        GetAnnotationDictionary()["/AP"] = null;

                        // Clearing the appearance resets the icon to /Draft and not to the
                        // constructor's /Note.
                        this.GetAnnotationDictionary().SetNameEntry("/Name", "/Draft");
                        isStandardAppearance = true;
                    }

                    //7. Set appearance changed to true
                    hasAppearanceChanged = true;
                    // Passes isStandardAppearance so the listener knows whether to rebuild a
                    // standard appearance.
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
            // Rotation is read from the base class in both cases, and the setter below keeps
            // /Rotate and appearance.Rotation consistent.
            get
            {
                return base.Rotation;
            }
            set
            {
                //1. Check rotation
                if (value != Rotation)
                {
                    //2. Call base method
                    if (appearance == null)
                    {
                        // Without an appearance object, rotation is left entirely to the base
                        // class.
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
        /// <para>Creates and sets appearance for the text annotation from standard appearance</para>
        /// </summary>
        /// <remarks>This method calls from the constructor of this class.</remarks>
        override internal void CreateAppearance()
        {
            // Only standard icons get a generated appearance. Custom icons keep whatever /AP they
            // already have.
            if (Icon != PDFTextAnnotationIcon.Custom)
            {
                // The appearance is built from the annotation dictionary itself, so /Name, /CA and
                // the rectangle must be set before this runs.
                PDFCosObject cosObject = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(GetAnnotationDictionary(), null, null);
                appearance = new PDFAnnotationAppearance(cosObject);

                //Now create the appearance dictionary
                PDFDictionary appearanceDictionary = new PDFDictionary();
                appearanceDictionary["/N"] = appearance.GetCosObject();
                // Only /N is written here, unlike the Appearance setter, which also sets /D.
                GetAnnotationDictionary()["/AP"] = appearanceDictionary;

                // Marks the generated appearance as standard, so later icon or opacity changes may
                // regenerate it.
                isStandardAppearance = true;
            }
        }

        /// <summary>
        /// Populates the specified SerializationInfo object with the data needed to re-create a PDFTextAnnotation.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The source for this serialization.</param>
        override public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // There is no state of its own to add. The type and resizable flags are reset by the
            // deserialization constructor.
            base.GetObjectData(info, context);
        }
    }
}
