using GARSALIX.Components.PDF4NET.Core.Cos;

#region NameSpaces

using GARSALIX.Components.PDF4NET.Graphics;
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;

#endregion

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// The PDFRichMediaAnnotation class encapsulates rich media annotation 
    /// properties stored in the PDF document.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The PDFRichMediaAnnotation class encapsulates the rich media 
    /// annotation properties stored in the document.
    /// </para>
    /// <para>
    /// Rich media annotation integrates PDF documents with interactive multimedia 
    /// content such as Adobe Flash Player or other types of media content. 
    /// </para>
    /// </remarks>
    /// <example>
    /// This sample creates a pdf document that includes an embedded flash file.
    /// <code>
    ///  C#:
    ///    PDFDocument document = new PDFDocument();
    ///    PDFPage page = new PDFPage((float)PDFStandardPageSize.Letter.Width,
    ///        (float)PDFStandardPageSize.Letter.Height);
    ///    document.Pages.Add(page);
    ///
    ///    PDFRichMediaAnnotation fla = new PDFRichMediaAnnotation();
    ///    fla.FlashPayload = File.ReadAllBytes("Drawing.swf");
    ///    fla.FlashFile = "Drawing.swf";
    /// 
    ///    fla.ActivationCondition =
    ///        PDFRichMediaActivationCondition.PageOpen;
    ///    fla.Placeholder = mediaFormXObject;
    ///    fla.Contents = "This is the flash instance " +
    ///        "running inside a PDF.";
    ///
    ///    page.Annotations.Add(fla);
    ///    document.Save("samplecode.pdf");
    /// </code>
    /// </example>
    public class PDFRichMediaAnnotation : PDFAnnotation
    {
        /// <summary>
        /// The rich media settings (RichMediaSettings entry).
        /// </summary>
        private PDFRichMediaSettings settings;

        /// <summary>
        /// The rich media content (RichMediaContent entry).
        /// </summary>
        private PDFRichMediaContent content;

        /// <summary>
        /// The placeholder icon stream (MK -> I).
        /// </summary>
        private PDFFormXObject placeholder;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFRichMediaAnnotation"/> class.
        /// </summary>
        public PDFRichMediaAnnotation()
        {
            // A new instance always carries content and settings dictionaries, so the FlashFile
            // and ActivationCondition setters can rely on them without a null check.
            cosDictionary[PDFNames.Subtype] = PDFNames.RichMedia;
            annotationType = PDFAnnotationType.RichMedia;

            this.content = new PDFRichMediaContent();
            cosDictionary[PDFNames.RichMediaContent] = this.content.CosDictionary;

            this.settings = new PDFRichMediaSettings();
            cosDictionary[PDFNames.RichMediaSettings] = this.settings.CosDictionary;
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="PDFRichMediaAnnotation"/> class with a given
        /// <see cref="PDFCosDictionary"/> object.
        /// </summary>
        /// <param name="cosDictionary">A <see cref="PDFCosDictionary"/> object that represents the rich media 
        /// annotation dictionary.</param>
        internal PDFRichMediaAnnotation(
            PDFCosDictionary cosDictionary)
            : base(cosDictionary)
        {
            annotationType = PDFAnnotationType.RichMedia;

            // allocate settings
            PDFCosDictionary dict =
                this.cosDictionary[PDFNames.RichMediaSettings] as PDFCosDictionary;
            // Loaded settings are created when missing, so the activation and deactivation
            // accessors always have a settings object. Loaded content is not created and may stay
            // null.
            if (dict != null)
            {
                this.settings = new PDFRichMediaSettings(dict);
            }
            else
            {
                this.settings = new PDFRichMediaSettings();
                this.cosDictionary[PDFNames.RichMediaSettings] = this.settings.CosDictionary;
            }

            // allocate RM content
            dict = this.cosDictionary[PDFNames.RichMediaContent]
                as PDFCosDictionary;
            if (dict != null)
            {
                this.content = new PDFRichMediaContent(dict);
            }

            // allocate MK
            dict = this.cosDictionary[PDFNames.MK] as PDFCosDictionary;
            if (dict != null)
            {
                PDFCosStream stream = dict[PDFNames.I] as PDFCosStream;
                if (stream != null)
                {
                    this.placeholder = new PDFFormXObject(stream);
                }
            }

            // check appearance
            if (appearance != null)
            {
                // An appearance found on load is kept as a custom one. UpdateAppearance then
                // adjusts only its matrix instead of replacing it.
                this.isStandardAppearance = false;
            }
        }

        /// <summary>
        /// Gets or sets the rich media settings.
        /// </summary>
        public PDFRichMediaSettings Settings
        {
            get
            {
                return this.settings;
            }
            internal set
            {
                this.settings = value;
                // The field and the RichMediaSettings entry change together, and null removes the
                // entry.
                this.cosDictionary[PDFNames.RichMediaSettings] =
                    (this.settings == null) ? null : this.settings.CosDictionary;
            }
        }

        /// <summary>
        /// Gets or sets the rich media content (can be null).
        /// </summary>
        public PDFRichMediaContent RichMediaContent
        {
            get
            {
                return this.content;
            }
            // Only the field is replaced here. The RichMediaContent entry in the dictionary is
            // left pointing at the previous content.
            internal set
            {
                this.content = value;
            }
        }

        /// <summary>
        /// Gets or sets the embedded Flash data (FlashData asset entry).
        /// </summary>
        /// <value>The flash data.</value>
        public byte[] FlashPayload
        {
            get
            {
                byte[] payload = null;

                // Only the first asset is taken as the Flash payload. Null is returned when there
                // is no content, no asset, or no embedded file.
                if (this.content != null && this.content.Assets != null &&
                    this.content.Assets.Count > 0 &&
                    this.content.Assets[0].CosAsset.ResolveDisk != null)
                {
                    payload = this.content.Assets[0].CosAsset.
                        ResolveDisk.EmbeddedFile.Data;
                }

                return payload;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("FlashPayload",
                        "FlashPayload data cannot be null.");
                }

                // Create the content tree
                if (this.content == null)
                {
                    this.content = new PDFRichMediaContent();
                    cosDictionary[PDFNames.RichMediaContent] =
                        this.content.CosDictionary;
                }

                // create the RM asset
                PDFRichMediaAsset asset = new PDFRichMediaAsset(
                    "FlashData", value);

                // add the asset
                if (this.content.Assets == null ||
                    this.content.Assets.Count == 0)
                {
                    this.content.Assets = new PDFRichMediaAssetCollection();
                    this.content.Assets.Add(asset);
                }
                else
                {
                    this.content.Assets[0] = new PDFRichMediaAsset(
                        "FlashData", value);
                }

                //create the configuration
                if (this.content.Configurations.Count == 0)
                {
                    this.content.Configurations.Add(new PDFRichMediaConfiguration() );
                }

                //Instances
                if (this.content.Configurations[0].Instances.Count == 0)
                {
                    this.content.Configurations[0].Instances.Add(new PDFRichMediaInstance() );
                }
                this.content.Configurations[0].Instances[0].Asset =
                    this.content.Assets[0];
            }
        }

        /// <summary>
        /// Gets or sets the name of the Flash file.
        /// </summary>
        public string FlashFile
        {
            get
            {
                // An empty string, not null, is returned when there is no embedded first asset.
                string fileName = "";
                if (content != null)
                {
                    if (content.Assets != null && content.Assets.Count > 0)
                    {
                        if (content.Assets[0].CosAsset != null)
                        {
                            if (content.Assets[0].CosAsset.ResolveDisk
                                != null)
                            {
                                fileName = content.Assets[0].CosAsset.ResolvePartition;
                            }
                        }
                    }
                }

                return fileName;
            }
            set
            {
                // The null-or-empty check throws ArgumentNullException for both cases. A first
                // asset must already exist, which in practice means FlashPayload is set first, as
                // in the class sample.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("FlashFile",
                        "FlashFile cannot be null or empty.");
                }

                // Only the file name part of the path is kept, for both the file specification and
                // the asset name. For example "C:/media/Drawing.swf" becomes "Drawing.swf".
                content.Assets[0].CosAsset.ResolvePartition = System.IO.Path.GetFileName(value);
                content.Assets[0].AssetName = System.IO.Path.GetFileName(value);
            }
        }

        /// <summary>
        /// Gets or sets the activation condition.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Indicates when instances of the associated media content should
        /// be activated.
        /// </para>
        /// <para>
        /// By default, the activation condition is ActivationCondition.ExplicitActivation.
        /// </para>
        /// </remarks>
        public PDFRichMediaActivationCondition ActivationCondition
        {
            get
            {
                PDFRichMediaActivationCondition activationCondition =
                    PDFRichMediaActivationCondition.ExplicitActivation;

                // ExplicitActivation is returned when there is no settings object or no
                // MediaActivation entry.
                if(this.settings != null &&
                    this.settings.MediaActivation != null)
                {
                    activationCondition =
                        this.settings.MediaActivation.ActivationCondition;
                }

                return activationCondition;
            }
            set
            {
                if (this.settings == null)
                {
                    this.settings = new PDFRichMediaSettings();
                    cosDictionary[PDFNames.RichMediaSettings] =
                        this.settings.CosDictionary;
                }

                // Settings are created on demand here, but the MediaActivation object is assumed
                // to exist.
                this.settings.MediaActivation.ActivationCondition = value;
            }
        }

        /// <summary>
        /// Gets or sets the deactivation condition.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Indicates when instances of the associated media content 
        /// should be deactivated.
        /// </para>
        /// <para>
        /// By default, the deactivation condition is 
        /// RichMediaDeactivationCondition.ExplicitDeactivation.
        /// </para>
        /// </remarks>
        public PDFRichMediaDeactivationCondition DeactivationCondition
        {
            get
            {
                PDFRichMediaDeactivationCondition deactivationCondition =
                     PDFRichMediaDeactivationCondition.ExplicitDeactivation;

                // Unlike the activation getter, this one does not check MediaDeactivation for
                // null.
                if (this.settings != null)
                {
                    deactivationCondition =
                        settings.MediaDeactivation.DeactivationCondition;
                }

                return deactivationCondition;
            }
            set
            {
                if (this.settings == null)
                {
                    this.settings = new PDFRichMediaSettings();
                    cosDictionary[PDFNames.RichMediaSettings] =
                        this.settings.CosDictionary;
                }

                this.settings.MediaDeactivation.DeactivationCondition = value;
            }
        }

        /// <summary>
        /// Gets or sets the placeholder icon stream.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This is an alternative to normal appearance. If this is set, then normal 
        /// appearance is ignored.
        /// </para>
        /// </remarks>
        public PDFFormXObject Placeholder
        {
            get
            {
                return this.placeholder;
            }
            set
            {
                // Assigning a different placeholder, including null, switches back to the
                // generated appearance, so any custom appearance loaded earlier stops being used.
                if (this.placeholder != value)
                {
                    this.placeholder = value;
                    if (this.placeholder != null)
                    {                        
                        PDFCosDictionary dict =
                            cosDictionary[PDFNames.MK] as PDFCosDictionary;

                        if (dict == null)
                        {
                            dict = new PDFCosDictionary();
                            this.cosDictionary[PDFNames.MK] = dict;
                        }

                        dict[PDFNames.I] = this.placeholder.ContentStreamContainer;
                    }
                    else
                    {
                        PDFCosDictionary mk =
                            cosDictionary[PDFNames.MK] as PDFCosDictionary;
                        if (mk != null)
                        {
                            mk[PDFNames.I] = null;
                            // An MK dictionary left with no entries is removed, so clearing the
                            // placeholder does not leave an empty MK behind.
                            if (mk.Count == 0)
                            {
                                cosDictionary[PDFNames.MK] = null;
                            }
                        }
                    }
                    isStandardAppearance = true;
                    ProcessStub();
                }
            }
        }

        /// <summary>
        /// Updates the annotation appearance.
        /// </summary>
        /// <remarks>This method builds the rich media annotation normal 
        /// appearance stream when there is no custom appearance present.</remarks>
        internal override void ProcessStub()
        {
            // A generated appearance is rebuilt from scratch. A custom appearance only has its
            // Matrix recomputed from the current geometry.
            if (isStandardAppearance)
            {
                if (placeholder != null)
                {
                    // get media size
                    double mediaWidth = 0;
                    double mediaHeight = 0;

                    // The visible rectangle takes priority over the display rectangle. When both
                    // are null the appearance is sized 0x0.
                    if (this.VisibleRectangle != null)
                    {
                        mediaWidth = this.VisibleRectangle.Width;
                        mediaHeight = this.VisibleRectangle.Height;
                    }
                    else if (this.DisplayRectangle != null)
                    {
                        mediaWidth = this.DisplayRectangle.Width;
                        mediaHeight = this.DisplayRectangle.Height;
                    }

                    // draw the placeholder icon
                    PDFAnnotationAppearance app = new PDFAnnotationAppearance(
                        mediaWidth, mediaHeight);
                    // The placeholder form is stretched to fill the whole appearance.
                    app.Canvas.DrawFormXObject(placeholder,
                        0, 0, app.Width, app.Height);

                    NormalAppearance = app;
                }
                else
                {
                    // don't have appearance (flash placeholder)
                    NormalAppearance = null;
                }
            }
            else
            {
                // only recalculate the matrix
                PDFCosArray matrix = EnableActivity();
                appearance.ContentStreamContainer[PDFNames.Matrix] = matrix;
            }
        }
    }
}
