/*
 * Keeps the link's state in its annotation dictionary: constructors write or read entries such as
 * /Subtype, /BS, /Border and /A, and most properties read and write those entries directly. The
 * action and appearance are held in fields and mirrored into /A and /AP. When the link is loaded
 * from an existing object or deserialized, LoadFromDictionary turns a /Border array into a /BS
 * width and rebuilds the action from /A. SetDestinationAction turns a /Dest entry into a go-to
 * action, and GetObjectData writes the dictionary entries except parent, page and popup links.
 */
namespace GARSALIX.Components.EvmeLix.Annotations
{
    using GARSALIX.Components.PDFEngine;
    using GARSALIX.Components.PDFEngine.PDFObjects;
    using GARSALIX.Components.EvmeLix;
    using GARSALIX.Components.EvmeLix.Actions;
    using GARSALIX.Components.EvmeLix.Graphics;
    using AnnotationAppearance;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a link annotation.
    /// </summary>
    [Serializable()]
    public class PDFLinkAnnotation : PDFAnnotation, ISerializable
    {
        /// <summary>
        /// Built from /A on load or assigned through Action, whose setter keeps /A in step with
        /// this field.
        /// </summary>
        private PDFAction linkAction;

        /// <summary>
        /// Creates new instance of PDF link annotation.
        /// </summary>
        public PDFLinkAnnotation()
        {
            base.GetAnnotationDictionary().SetNameEntry("/Subtype", "/Link");
            // Highlight mode /I inverts the link area when it is clicked, as defined by the PDF
            // specification.
            base.GetAnnotationDictionary().SetNameEntry("/H", "/I");
            // Starts as a one-unit square at the origin.
            base.GetAnnotationDictionary().SetNumberArray("/Rect", new double[] { 0.0, 0.0, 1.0, 1.0 });
            base.Color = null;
            // Going through the property creates /BS with /W set to 0, so a new link has no
            // visible border.
            this.BorderWidth = 0.0;
            base.annotationType = PDFAnnotationType.Link;
        }

        internal PDFLinkAnnotation(PDFCosObject cosObject) : base(cosObject)
        {
            this.LoadFromDictionary();
        }

        /// <summary>
        /// Initializes a new instance of PDF link annotation.
        /// </summary>
        protected PDFLinkAnnotation(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            this.LoadFromDictionary();
        }

        private void LoadFromDictionary()
        {
            // /BS takes precedence: /Border is read only when no /BS dictionary exists.
            PDFDictionary dictionary = base.GetAnnotationDictionary().GetDictionary("/BS", null);
            if (dictionary == null)
            {
                PDFArray array = base.GetAnnotationDictionary()["/Border"] as PDFArray;
                if (array != null)
                {
                    double num = 0.0;
                    // The third element of /Border is the width, so [0 0 2] gives 2; a shorter
                    // array or a non-number third element gives 0.
                    if (array.Length >= 3)
                    {
                        PDFNumber number1 = array[2] as PDFNumber;
                        if (number1 != null)
                        {
                            // The cast to float drops any precision beyond single precision.
                            num = (float) number1.Value;
                        }
                    }
                    // /Border is removed before BorderWidth writes /BS /W, so the border is then
                    // described in one place only.
                    base.GetAnnotationDictionary().RemoveEntry("/Border");
                    this.BorderWidth = num;
                }
            }
            PDFDictionary dictionary1 = base.GetAnnotationDictionary().GetDictionary("/A", null);
            if (dictionary1 != null)
            {
                // Assigned to the field directly, so the Action setter does not rewrite /A with
                // the same dictionary.
                this.linkAction = PDFAction.Create(dictionary1);
            }
            base.annotationType = PDFAnnotationType.Link;
        }

        internal void SetDestinationAction(PDFCosObject cosObject)
        {
            // A string /Dest becomes a named destination, and an array /Dest becomes an explicit
            // destination.
            PDFArray array = null;
            PDFString str = base.GetAnnotationDictionary()["/Dest"] as PDFString;
            string str2 = "";
            if (str != null)
            {
                str2 = str.Value;
            }
            else
            {
                array = base.GetAnnotationDictionary()["/Dest"] as PDFArray;
            }
            if (array != null)
            {
                PDFAction action = null;
                // An array starting with a number (a page number rather than a page object) is
                // treated as a remote page destination.
                if (array[0] is PDFNumber)
                {
                    PDFRemotePageDestination destination = new PDFRemotePageDestination(array);
                    action = new PDFRemoteGoToAction();
                    (action as PDFRemoteGoToAction).Destination = destination;
                }
                else
                {
                    PDFPageDestination destination2 = new PDFPageDestination(array);
                    action = new PDFGoToAction();
                    (action as PDFGoToAction).Destination = destination2;
                }
                // Assigned through the setter so the action's dictionary is written to /A.
                this.Action = action;
            }
            else
            {
                // Also reached when /Dest is missing or is neither a string nor an array; the name
                // is then the empty string.
                PDFGoToAction action2 = new PDFGoToAction();
                action2.DestinationName = str2;
                this.Action = action2;
            }
        }

        /// <summary>
        /// Gets or sets the width of annotation border.
        /// </summary>
        public double BorderWidth
        {
            get
            {
                double num = 0.0;
                // Returns 0 when there is no /BS dictionary or it has no /W entry.
                PDFDictionary dictionary = base.GetAnnotationDictionary().GetDictionary("/BS", null);
                if (dictionary != null)
                {
                    num = dictionary.GetNumber("/W", 0.0);
                }
                return num;
            }
            set
            {
                // Negative widths are clamped, so -2 is stored as 0.
                if (value < 0.0)
                {
                    value = 0.0;
                }
                PDFDictionary dictionary = base.GetAnnotationDictionary().GetDictionary("/BS", null);
                // /BS is created on demand so the width always has a place to be stored.
                if (dictionary == null)
                {
                    dictionary = new PDFDictionary();
                    base.GetAnnotationDictionary().SetDictionary("/BS", dictionary);
                }
                dictionary.SetReal("/W", value);
                this.NotifyPropertyChanged("BorderWidth", true);
            }
        }

        /// <summary>
        /// Gets or sets the link's action.
        /// </summary>
        public PDFAction Action
        {
            get
            {
                return this.linkAction;
            }
            set
            {
                // Comparison is by reference, so assigning the same instance again leaves /A
                // untouched.
                if (this.linkAction != value)
                {
                    this.linkAction = value;
                    if (this.linkAction != null)
                    {
                        base.GetAnnotationDictionary().SetDictionary("/A", this.linkAction.GetDictionary());
                    }
                    else
                    {
                        // Clearing the action also removes /A, so the dictionary never refers to a
                        // stale action.
                        base.GetAnnotationDictionary().RemoveEntry("/A");
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets annotation's author.
        /// </summary>
        public string Author
        {
            get
            {
                // /T holds the author and is read as an empty string when it is absent.
                return base.GetAnnotationDictionary().GetText("/T", "");
            }
            set
            {
                // Writing and notifying happen only when the value actually differs.
                if (value != this.Author)
                {
                    base.GetAnnotationDictionary().SetString("/T", value);
                    this.NotifyPropertyChanged("Author");
                }
            }
        }

        /// <summary>
        /// Gets or sets annotation's appearance.
        /// </summary>
        public override PDFAnnotationAppearance Appearance
        {
            get
            {
                return this.appearance;
            }
            set
            {
                if (this.appearance != value)
                {
                    this.appearance = value;
                    if (this.appearance != null)
                    {
                        // The same appearance stream serves as both the normal (/N) and the down
                        // (/D) appearance.
                        PDFDictionary dictionary = new PDFDictionary();
                        dictionary["/N"] = this.appearance.GetCosObject();
                        dictionary["/D"] = this.appearance.GetCosObject();
                        base.GetAnnotationDictionary()["/AP"] = dictionary;
                        // The new appearance takes the annotation's current rotation, so it is not
                        // drawn unrotated.
                        this.appearance.Rotation = base.Rotation;
                        base.GetAnnotationDictionary().SetNameEntry("/Name", "/Image");
                        base.isStandardAppearance = false;
                    }
                    else
                    {
                        // Removing /AP and marking the appearance as standard leaves the link
                        // without a custom look.
                        base.GetAnnotationDictionary()["/AP"] = null;
                        base.isStandardAppearance = true;
                    }
                    base.hasAppearanceChanged = true;
                    this.NotifyPropertyChanged("Appearance", base.isStandardAppearance);
                }
            }
        }

        /// <summary>
        /// Gets or sets appearance rotation.
        /// </summary>
        public override PDFRotationMode Rotation
        {
            get
            {
                return base.Rotation;
            }
            set
            {
                if (value != base.Rotation)
                {
                    // With a custom appearance, the rotation is applied to it and stored as
                    // /Rotate here; without one, the base class handles the change.
                    if (this.appearance != null)
                    {
                        this.appearance.Rotation = value;
                        base.GetAnnotationDictionary().SetInt("/Rotate", (int) value);
                        base.hasAppearanceChanged = true;
                        this.NotifyPropertyChanged("Rotation", false);
                    }
                    else
                    {
                        base.Rotation = value;
                    }
                }
            }
        }

        internal override void CreateAppearance()
        {
            // Builds a standard appearance from the current dictionary entries; unlike the
            // Appearance setter, it sets only /N and sends no notification.
            PDFCosObject data = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(base.GetAnnotationDictionary(), null, null);
            base.appearance = new PDFAnnotationAppearance(data);
            PDFDictionary dictionary = new PDFDictionary();
            dictionary["/N"] = this.Appearance.GetCosObject();
            base.GetAnnotationDictionary()["/AP"] = dictionary;
            base.isStandardAppearance = true;
        }

        /// <summary>
        /// Sets the <see cref="T:System.Runtime.Serialization.SerializationInfo" /> with information about the annotation. 
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Semicolon-wrapped exclusion list: a key is looked up as ";key;", so "/P" matches
            // only the exact "/P" entry and not other keys that start with it.
            string str = ";/Parent;/P;/Popup;";
            string str2 = "";
            string[] strArray = base.GetAnnotationDictionary().Keys;
            for (int i = 0; i < strArray.Length; i++)
            {
                if (str.IndexOf(";" + strArray[i] + ";") == -1)
                {
                    // Collects the names written, for example "/Subtype;/Rect;", each followed by
                    // a semicolon.
                    str2 = str2 + strArray[i] + ";";
                    info.AddValue(strArray[i], base.GetAnnotationDictionary()[strArray[i]]);
                }
            }
            // The written key names are stored under "Keys" together with the entries themselves.
            info.AddValue("Keys", str2);
        }
    }
}
