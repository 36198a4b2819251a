using System;
using App.Pdf.PageMerging;
using GARSALIX.Components.EvmeLix.Graphics;
using System.Drawing;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using GARSALIX.Components.PDFEngine.PDFObjects;
using AnnotationAppearance;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix.Annotations
{
    /// <summary>
    /// <para>Represents the a File Attachment Markup Annotation which display an icon in the PDF Document representing a file attachment annotation.</para>
    /// </summary>
    [Serializable()]
    public class PDFFileAttachmentAnnotation : GARSALIX.Components.EvmeLix.Annotations.PDFMarkupAnnotation, ISerializable
    {
        /// <summary>
        /// Initializes a new instance of PDFFileAttachmentAnnotation class
        /// </summary>
        public PDFFileAttachmentAnnotation()
            : base()
        {
            //1. Create params dictionary
            PDFDictionary paramDictionary = new PDFDictionary();
            // The placeholder file parameters are overwritten by the Data assignment below.
            paramDictionary.SetDate("/CreationDate", DateTime.Now);
            paramDictionary.SetDate("/ModDate", DateTime.Now);
            paramDictionary.SetInt("/Size", 0);

            //2. Create embedded file stream dictionary
            PDFDictionary embeddedFileDictionary = new PDFDictionary();
            embeddedFileDictionary.SetDictionary("/Params", paramDictionary);
            // Declared Flate so that it matches the Data setter, which always compresses.
            embeddedFileDictionary.SetNameEntry("/Filter", "/FlateDecode");

            //3. Create data object
            PDFCosObject dataCosObject = new PDFCosObject(embeddedFileDictionary);

            //4. Create embedded file dictionary
            PDFDictionary efDictionary = new PDFDictionary();
            // The embedded stream is stored as an indirect object under /EF /F, where the Data
            // getter looks for it.
            efDictionary.SetCosObject("/F", dataCosObject);

            //5. Create file specification dictionary
            PDFDictionary fileSpecificationDictionary = new PDFDictionary();
            fileSpecificationDictionary.SetNameEntry("/Type", "/Filespec");
            // /FS must exist before Data, FileName and Description are set below, because those
            // accessors do not create it.
            fileSpecificationDictionary.SetDictionary("/EF", efDictionary);

            //6. Set subtype of this markup annotation
            GetAnnotationDictionary().SetNameEntry("/Subtype", "/FileAttachment");
            // New attachments start with the standard PushPin icon.
            GetAnnotationDictionary().SetNameEntry("/Name", "/PushPin");
            GetAnnotationDictionary().SetDictionary("/FS", fileSpecificationDictionary);

            //7. Denotes whether a file attachment annotation is resizable
            isResizable = false;
            
            //8. Default values
            Data = new byte[1] { 0 };
            Author = "Unknown";
            Subject = "File Attachment";
            Contents = "unknown.dat";
            // Contents and FileName both default to the same placeholder name.
            FileName = "unknown.dat";

            //9. Denotes type of an annotation
            annotationType = PDFAnnotationType.FileAttachment;        
        }

        /// <summary>
        /// Initializes a new instance of PDFFileAttachmentAnnotation class with specified PDFCosObject
        /// object as an input parameter.
        /// </summary>
        /// <param name="cosObject">this parameter specified PDFCosObject object, which will be as a main
        /// dictionary associated with a new instance of PDFFileAttachmentAnnotation class</param>
        internal PDFFileAttachmentAnnotation(PDFCosObject cosObject) : base(cosObject)
        {
            //Denotes whether a file attachment annotation is resizable
            isResizable = false;
            //Denotes type of an annotation
            annotationType = PDFAnnotationType.FileAttachment;            
            
        }

        /// <summary>
        /// Initializes a new instance of PDFFileAttachmentAnnotation class with serialized PDFFileAttachmentAnnotation data
        /// The data are stored in specified instance of SerializationInfo object and in instance of
        /// StreamingContext object.
        /// </summary>
        /// <param name="info">an instance of SerializationInfo object which contains serialized PDFFileAttachmentAnnotation object.</param>
        /// <param name="context">an instance of StreamingContext object which contains serialized PDFFileAttachmentAnnotation object.</param>
        protected PDFFileAttachmentAnnotation(SerializationInfo info, StreamingContext context): base(info, context)
        {
            //Denotes whether a file attachment annotation is resizable
            isResizable = false;
            //Denotes type of an annotation
            annotationType = PDFAnnotationType.FileAttachment;
        }
        /// <summary>
        /// A method to compute file attachment icon rectangle, which represents a rectangle defining the location on a document.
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
        /// Gets or sets a PDFFileAttachmentAnnotationIcon enumeration that specifies an icon
        /// of an instance of a PDFFileAttachmentAnnotation class.
        /// </summary>
        /// <value>Returns icon of an instance of a PDFFileAttachmentAnnotation class.</value>
        public PDFFileAttachmentAnnotationIcon Icon
        {
            // Unknown or missing names return Custom.
            get
            {
                //1. Default icon is PDFFileAttachmentAnnotationIcon.Custom
                PDFFileAttachmentAnnotationIcon icon = PDFFileAttachmentAnnotationIcon.Custom;
                //2. Get string
                string strIcon = GetAnnotationDictionary().GetText("/Name", "");
                //3. Check string
                if (strIcon.Length > 0)
                {
                    // The leading slash is stripped unconditionally, so a value without a slash
                    // loses its first character.
                    strIcon = strIcon.Substring(1);
                    // IsDefined is case-sensitive, so names that differ only in case stay Custom.
                    if (Enum.IsDefined(typeof(PDFFileAttachmentAnnotationIcon), strIcon))
                    {
                         icon = (PDFFileAttachmentAnnotationIcon)Enum.Parse(typeof(PDFFileAttachmentAnnotationIcon), strIcon, true);
                    }
                }

                //4. Return icon
                return icon;
            }
            // The new name is written with a leading slash, and the notification's true flag marks
            // the appearance as standard.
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
        /// Gets or sets a string value specifies an icon of an instance of a PDFFileAttachmentAnnotation class.
        /// </summary>
        /// <remarks>If the icon of a file file attachment annotaiton is a standard icon, this property equal
        /// to the icon name. If the icon of a file attachment annotation is custom icon, this property is
        /// the name of the icon in the Appearance dictionary.</remarks>
        /// <value>Returns icon of an instance of a PDFFileAttachmentAnnotation class.</value>
        /// <exception cref="System.ArgumentNullException">If the value is null or empty string.</exception>
        public string IconName
        {
            // A missing /Name reads as "Custom". An empty stored string would throw in Substring.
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
                    // Only exact enum names are stored unescaped and treated as standard.
                    if (Enum.IsDefined(typeof(PDFFileAttachmentAnnotationIcon), value))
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
        /// Gets or sets an opacity of the file attachment annotation icon.
        /// </summary>
        /// <remarks>If a file file attachment annotation icon is the standard, this property does not work.
        /// If a file file attachment annotation icon is a custom image this property works effectively.</remarks>
        /// <value>A double value specifies an opacity of a markup annotation.</value>
        override public double Opacity
        {
            // Reads the base value unchanged. Only the setter differs, for custom icons.
            get
            {
                return base.Opacity;
            }
            // Values are on a 0 to 100 scale and stored divided by 100. For example, 50 becomes
            // /CA 0.5.
            set
            {
                //1. Check 
                if (Opacity != value)
                {
                    //2. Call base property
                    if (Icon != PDFFileAttachmentAnnotationIcon.Custom)
                    {
                        // Standard icons delegate opacity to the base class.
                        base.Opacity = value;
                        return;
                    }

                    //3. Correct parameter
                    if (value > 100)
                    {
                        // Clamped to the 0 to 100 range. For example, 130 becomes 100 and -1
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
                    // Any missing link in the AP, Resources, XObject and ImageStamp chain skips
                    // the image update, and /CA is still saved.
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
        /// <value>Returns appearance of an instance of a PDFFileAttachmentAnnotation class.</value>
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
                        // Replaces the whole /AP dictionary.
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

                        // Clearing the appearance sets /Draft, which is not a PushPin-style
                        // default.
                        this.GetAnnotationDictionary().SetNameEntry("/Name", "/Draft");
                        isStandardAppearance = true;
                    }

                    //7. Set appearance changed to true
                    hasAppearanceChanged = true;
                    // Passes the new standard or custom state to the listener.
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
        /// Gets or sets a file attachment annotation data.
        /// </summary>
        /// <value>Returns file attachment annotation data.</value>
        public byte[] Data
        {
            // Returns null when /FS, /EF or the /F stream is missing, in which case Size and Save
            // throw.
            get
            {
                byte[] data = null;
                //Get file specification dictionary
                PDFDictionary fileSpecificationDictionary = GetAnnotationDictionary().GetDictionary("/FS", null);
                if (fileSpecificationDictionary != null)
                {
                    //Get embedded file dictionary
                    PDFDictionary efDictionary = fileSpecificationDictionary.GetDictionary("/EF", null);
                    //Get file data
                    if (efDictionary != null)
                    {
                        PDFCosObject dataCosObject = efDictionary["/F"] as PDFCosObject;
                        if (dataCosObject != null)
                        {
                            // The /Filter name is passed to the decoder so that compressed stream
                            // data is expanded.
                            string encryption = dataCosObject.Dictionary.GetText("/Filter", "");
                            // Decoded bytes are returned on every read, so each access decodes the
                            // stream again.
                            data = FilterHelpers.ApplyFilters(dataCosObject.Stream, encryption);
                        }
                    }
                }

                return data;
            }
            // The setter assumes /FS exists, which holds for the public constructor. It creates
            // /EF and /F when they are missing.
            set
            {
                //Get file specification dictionary
                PDFDictionary fileSpecificationDictionary = GetAnnotationDictionary().GetDictionary("/FS", null);
                //Get file data
                PDFDictionary efDictionary = fileSpecificationDictionary.GetDictionary("/EF", null);
                // A missing /EF is created and attached before the stream is written into it.
                if (efDictionary == null)
                {
                    efDictionary = new PDFDictionary();
                    fileSpecificationDictionary.SetDictionary("/EF", efDictionary);
                }

                //Get file data
                PDFCosObject dataCosObject = efDictionary["/F"] as PDFCosObject;
                // A missing /F stream is created as a Flate stream and attached under /EF.
                if (dataCosObject == null)
                {
                    PDFDictionary dataDictionary = new PDFDictionary();
                    dataDictionary.SetNameEntry("/Filter", "/FlateDecode");
                    dataCosObject = new PDFCosObject(dataDictionary);
                    efDictionary.SetCosObject("/F", dataCosObject);
                }

                //Compress data
                dataCosObject.Stream = FilterHelpers.CompressWithCipher(value, null, 0);
                dataCosObject.Dictionary.SetNameEntry("/Filter", "/FlateDecode");
                //Insert additional parameters
                PDFDictionary paramDictionary = dataCosObject.Dictionary.GetDictionary("/Params", null);
                if (paramDictionary == null)
                {
                    paramDictionary = new PDFDictionary();
                    dataCosObject.Dictionary.SetDictionary("/Params", paramDictionary);
                }
                // /Size records the uncompressed length. For example, a 1024-byte file gives /Size
                // 1024, whatever its compressed size.
                paramDictionary.SetInt("/Size", value.Length);
                paramDictionary.SetDate("/CreationDate", DateTime.Now);
                // Both dates are reset on every write, so the original creation date is not kept.
                paramDictionary.SetDate("/ModDate", DateTime.Now);

                //5. Mark as dirty
                NotifyPropertyChanged("Data");
            }
        }

        /// <summary>
        /// Gets or sets a file name (on the host filesystem) from where the annotation has been loaded from
        /// This file name may be passed to an external editor. Note that this may not be a regular file
        /// name - but an URL as well.
        /// </summary>
        /// <value>Returns file name in which a file attachment was saved.</value>
        public string FileName
        {
            // Reads the /F string from /FS and returns an empty string when it is absent. /FS
            // itself must exist.
            get
            {
                //Get file specification dictionary
                PDFDictionary fileSpecificationDictionary = GetAnnotationDictionary().GetDictionary("/FS", null);
                // Returns an empty string when /F is absent.
                return fileSpecificationDictionary.GetText("/F", "");
            }
            // The setter skips the write and the notification when the name is unchanged.
            set
            {
                //5. Set new file name
                if (value != FileName)
                {
                    //Get file specification dictionary
                    PDFDictionary fileSpecificationDictionary = GetAnnotationDictionary().GetDictionary("/FS", null);

                    // A text string identifying the file
                    fileSpecificationDictionary.SetString("/F", value);

                    //7. Mark as dirty
                    NotifyPropertyChanged("FileName");
                }
            }
        }

        /// <summary>
        /// Return a size of a file attachment data.
        /// </summary>
        /// <returns>Returns a value indicating a size of a file attachment data.</returns>
        public int Size
        {
            // Reports the decoded byte count, not the /Size parameter, and decodes the whole
            // stream to do so.
            get
            {
                return Data.Length;
            }
        }

        /// <summary>
        /// Gets or sets text representing a short description of the attached file.
        /// </summary>
        /// <value>Returns additional info about extract file attachment.</value>
        public string Description
        {
            // Returns an empty string when /Desc is absent. /FS itself must exist.
            get
            {
                //Get file specification dictionary
                PDFDictionary fileSpecificationDictionary = GetAnnotationDictionary().GetDictionary("/FS", null);
                return fileSpecificationDictionary.GetText("/Desc", "");
            }
            set
            {
                
                // Skips the write and the notification when the description is unchanged.
                if (value != Description)
                {
                    //Get file specification dictionary
                    PDFDictionary fileSpecificationDictionary = GetAnnotationDictionary().GetDictionary("/FS", null);
                    // A text string identifying the file
                    fileSpecificationDictionary.SetString("/Desc", value);

                    //5. Mark as dirty
                    NotifyPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Saves a file attachment data in a specified file.
        /// </summary>
        /// <param name="fileName">Specified file name.</param>
        public void Save(string fileName)
        {
            // FileMode.Create truncates an existing file. FileShare.None blocks other access until
            // the stream is closed.
            FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
            Save(stream);
            // If Save throws, the stream is not closed here.
            stream.Flush();
            stream.Close();
        }

        /// <summary>
        /// Saves a file attachment data in a specified stream.
        /// </summary>
        /// <param name="stream">Instance of Stream object.</param>
        public void Save(Stream stream)
        {
            // The stored data is decoded and written to the stream, and the stream is left open
            // for the caller.
            byte[] outData = Data;
            stream.Write(outData, 0, outData.Length);
        }

        /// <summary>
        /// <para>Creates and sets appearance for the file attachment annotation</para>
        /// </summary>
        /// <remarks>This method calls from the constructor of this class.</remarks>
        override internal void CreateAppearance()
        {
            // Only standard icons get a generated appearance.
            if (Icon != PDFFileAttachmentAnnotationIcon.Custom)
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
        /// Populates the specified SerializationInfo object with the data needed to re-create a PDFFileAttachmentAnnotation.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The source for this serialization.</param>
        override public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // There is no additional state to add. The type and resizable flags are reset by the
            // deserialization constructor.
            base.GetObjectData(info, context);
        }
    }
}
