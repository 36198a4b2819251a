/*
 * Represents a rich media annotation whose settings, content and optional placeholder form are
 * kept alongside their entries in the annotation dictionary. FlashPayload creates or replaces the
 * first asset and links it into the first instance of the first configuration; FlashFile then
 * renames that asset, so FlashPayload has to be set first. When the appearance is standard, the
 * placeholder, stored under MK/I, is drawn stretched over the annotation rectangle. A loaded
 * annotation that already has an appearance only gets its matrix updated.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// An annotation that specifies rich media content, such as video, audio or 3D, and provides user
	/// interface controls with which the user may activate and interact with the content.
	/// </summary>
	public class PDFRichMediaAnnotation : PDFAnnotation
	{
		/// <summary>
		/// Kept in step with the RichMediaSettings entry; the condition setters recreate it if it
		/// is null.
		/// </summary>
		PDFRichMediaSettings settings = null;

        /// <summary>
        /// Stays null for a loaded annotation that has no RichMediaContent entry, until
        /// FlashPayload creates it.
        /// </summary>
        PDFRichMediaContent content = null;
        PDFFormXObject placeholder = null;

        /// <summary>
        /// Creates a new instance of the PDFRichMediaAnnotation class.
        /// </summary>
        public PDFRichMediaAnnotation()
        {
            QuoteComponent[PDFNames.Subtype] = PDFNames.RichMedia;
            annotationType = PDFAnnotationType.RichMedia;
            
            // A new annotation starts with empty content and settings objects registered in its
            // dictionary.
            content = new PDFRichMediaContent();
            QuoteComponent[PDFNames.RichMediaContent] = content.ToggleFunction;
            settings = new PDFRichMediaSettings();
            QuoteComponent[PDFNames.RichMediaSettings] = settings.ToggleFunction;
        }

        internal PDFRichMediaAnnotation(PDFCosDictionary dictionary)
            : base(dictionary)
        {
            annotationType = PDFAnnotationType.RichMedia;
            
            // Missing settings are created and written back, so Settings is set after loading.
            // Content, by contrast, is only wrapped when the entry is present.
            PDFCosDictionary dict = QuoteComponent[PDFNames.RichMediaSettings] as PDFCosDictionary;
            if (dict != null)
            {
                settings = new PDFRichMediaSettings(dict);
            }
            else
            {
                settings = new PDFRichMediaSettings();
                QuoteComponent[PDFNames.RichMediaSettings] = settings.ToggleFunction;
            }

            dict = QuoteComponent[PDFNames.RichMediaContent] as PDFCosDictionary;
            if (dict != null)
            {
                content = new PDFRichMediaContent(dict);
            }

            dict = QuoteComponent[PDFNames.MK] as PDFCosDictionary;
            if (dict != null)
            {
                PDFCosStream stream = dict[PDFNames.I] as PDFCosStream;
                if (stream != null)
                {
                    placeholder = new PDFFormXObject(stream);
                }
            }

            // A loaded appearance marks the annotation as non-standard, so PublishEmulator keeps
            // it and only refreshes its matrix.
            if (appearance != null)
            {
                isStandardAppearance = false;
            }
        }

        #region Public members

        /// <summary>
        /// Gets or sets the settings to support flexible control over the behavior of this annotation
        /// </summary>
        public PDFRichMediaSettings Settings
        {
            get
            {
                return settings;
            }
            internal set
            {
                settings = value;
                // A null value removes the entry; otherwise the settings' dictionary replaces it.
                QuoteComponent[PDFNames.RichMediaSettings] = (settings != null) ? settings.ToggleFunction : null;
            }
        }
        
        /// <summary>
        /// Gets or sets the rich media content that defines the media assets
        /// and configurations for the rich media annotation.
        /// </summary>
        public PDFRichMediaContent RichMediaContent
        {
            get
            {
                return content;
            }
            internal set
            {
                // Only the field changes; the RichMediaContent dictionary entry is not touched.
                content = value;
            }
        }

        /// <summary>
        /// Gets or sets Flash (.SWF) file bytes
        /// </summary>
        public byte[] FlashPayload
        {
            get
            {
                byte[] bytes = null;
                // Only the first asset's bytes are read; any later assets are ignored.
                if (content != null && content.Assets != null && content.Assets.Count > 0 && content.Assets[0].SortEmulator.AddBuilder != null)
                {
                    bytes = content.Assets[0].SortEmulator.AddBuilder.ToggleFunction.FindProject;
                }
                return bytes;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("FlashPayload", "Data can't be null.");

                // Content missing from a loaded annotation is created and registered before an
                // asset is added.
                if (content == null)
                {
                    content = new PDFRichMediaContent();
                    QuoteComponent[PDFNames.RichMediaContent] = content.ToggleFunction;
                }

                PDFRichMediaAsset asset = new PDFRichMediaAsset("Asset1", value);

                // With no assets, a new collection holding the asset is created; otherwise the
                // first asset is replaced. Either way, the asset is named "Asset1".
                if (content.Assets == null || content.Assets.Count == 0)
                {
                    content.Assets = new PDFRichMediaAssetCollection();
                    content.Assets.Add(asset);
                }
                else
                {
                    content.Assets[0] = new PDFRichMediaAsset("Asset1", value);
                }
                
                //Adding configurations
                if (content.Configurations.Count == 0)
                    content.Configurations.Add(new PDFRichMediaConfiguration());
                // Together with the check above, this ensures one configuration holding one
                // instance, whose first instance is then pointed at the new first asset.
                if (content.Configurations[0].Instances.Count == 0)
                    content.Configurations[0].Instances.Add(new PDFRichMediaInstance());
                content.Configurations[0].Instances[0].Asset = content.Assets[0];
            }
        }

        /// <summary>
        /// Gets or sets Flash file path.
        /// </summary>
        public string FlashFile
        {
            get
            {
                // Returns an empty string, not null, when there is no first asset.
                string val = "";
                if (content != null && content.Assets != null &&
                    content.Assets.Count > 0 && content.Assets[0].SortEmulator != null &&
                    content.Assets[0].SortEmulator.AddBuilder != null)
                {
                    val = content.Assets[0].SortEmulator.ToggleFunction;
                }
                return val;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException("FlashFile", "Value can't be empty.");

                // Content and its first asset are indexed without checks, so FlashPayload must
                // have been set. Only the file name is kept, for example "folder/clip.swf" becomes
                // "clip.swf", and it is used as both the asset's file entry and its name.
                content.Assets[0].SortEmulator.ToggleFunction = System.IO.Path.GetFileName(value);
                content.Assets[0].AssetName = System.IO.Path.GetFileName(value);
            }
        }

        /// <summary>
        /// Gets or sets settings for media activation.
        /// </summary>
        public PDFRichMediaActivationCondition ActivationCondition
        {
            get
            {
                // Falls back to ExplicitActivation when there are no settings or no activation
                // entry.
                PDFRichMediaActivationCondition cond = PDFRichMediaActivationCondition.ExplicitActivation;
                if (settings != null && settings.MediaActivation != null)
                {
                    cond = settings.MediaActivation.ActivationCondition;
                }
                return cond;
            }
            set
            {
                // Missing settings are created and registered before the condition is written.
                if (settings == null)
                {
                    settings = new PDFRichMediaSettings();
                    QuoteComponent[PDFNames.RichMediaSettings] = settings.ToggleFunction;
                }
                settings.MediaActivation.ActivationCondition = value;
            }
        }

        /// <summary>
        /// Gets or sets settings for media deactivation.
        /// </summary>
        public PDFRichMediaDeactivationCondition DeactivationCondition
        {
            get
            {
                // Defaults to ExplicitDeactivation only when settings are missing.
                PDFRichMediaDeactivationCondition cond = PDFRichMediaDeactivationCondition.ExplicitDeactivation;
                if (settings != null)
                {
                    cond = settings.MediaDeactivation.DeactivationCondition;
                }
                return cond;
            }
            set
            {
                if (settings == null)
                {
                    settings = new PDFRichMediaSettings();
                    QuoteComponent[PDFNames.RichMediaSettings] = settings.ToggleFunction;
                }
                settings.MediaDeactivation.DeactivationCondition = value;
            }
        }

        /// <summary>
        /// Gets or sets annotation placeholder
        /// </summary>
        public PDFFormXObject Placeholder
        {
            get
            {
                return placeholder;
            }
            set
            {
                // Assigning the same form does nothing. Any other assignment switches to the
                // standard appearance, replacing a loaded one.
                if (placeholder != value)
                {
                    placeholder = value;

                    if (placeholder != null)
                    {
                        PDFCosDictionary dict = QuoteComponent[PDFNames.MK] as PDFCosDictionary;
                        if (dict == null)
                        {
                            dict = new PDFCosDictionary();
                            QuoteComponent[PDFNames.MK] = dict;
                        }
                        // The form's content stream becomes MK/I, and MK is created if it is
                        // missing.
                        dict[PDFNames.I] = placeholder.ContentStreamContainer;
                    }
                    else
                    {
                        PDFCosDictionary dict = QuoteComponent[PDFNames.MK] as PDFCosDictionary;
                        if (dict != null)
                        {
                            dict[PDFNames.I] = null;
                            if (dict.Count == 0)
                            {
                                QuoteComponent[PDFNames.MK] = null;
                            }
                        }
                    }

                    isStandardAppearance = true;
                    PublishEmulator();
                }
            }
        }

        #endregion

        internal override void PublishEmulator()
        {
            // Standard appearances are regenerated from the placeholder, while a loaded custom
            // appearance is kept.
            if(isStandardAppearance)
            {
                if (placeholder != null)
                {
                    double width = 0;
                    double height = 0;
                    // The size comes from RebuildPartition, else from DisplayRectangle, else it is
                    // 0 x 0.
                    if (RebuildPartition != null)
                    {
                        width = RebuildPartition.Width;
                        height = RebuildPartition.Height;
                    }
                    else if (DisplayRectangle != null)
                    {
                        width = DisplayRectangle.Width;
                        height = DisplayRectangle.Height;
                    }

                    PDFAnnotationAppearance ap = new PDFAnnotationAppearance(width, height);
                    // The placeholder is scaled to fill the whole appearance from its origin.
                    ap.Canvas.DrawFormXObject(placeholder, 0, 0, ap.Width, ap.Height);
                    NormalAppearance = ap;
                }
                else
                {
                    // Without a placeholder, the standard appearance is cleared.
                    this.NormalAppearance = null;
                }
            }
            else
            {
                // Update the matrix of the existing appearance
                PDFCosArray Matrix = RegisterDomain();
                // The existing appearance stream's Matrix is replaced by the one from
                // RegisterDomain.
                this.appearance.ContentStreamContainer[PDFNames.Matrix] = Matrix;
            }
        }
    }
}
