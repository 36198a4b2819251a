using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// The PDFRichMediaSettings class represents the settings of a richmedia annotation.
    /// </summary>
    public class PDFRichMediaSettings
    {
        private PDFCosDictionary cosSettings;
        private PDFRichMediaActivation activation;
        private PDFRichMediaDeactivation deactivation;
        /// <summary>
        /// Creates an instance of the PDFRichMediaSettings class.
        /// </summary>
        public PDFRichMediaSettings()
        {
            cosSettings = new PDFCosDictionaryContainer();
            cosSettings[PDFNames.Type] = PDFNames.RichMediaSettings;
            // Both setters also store the dictionaries under Activation and Deactivation.
            this.MediaActivation = new PDFRichMediaActivation();
            this.MediaDeactivation = new PDFRichMediaDeactivation();
        }

        /// <summary>
        /// Creates an instance of the PDFRichMediaSettings class.
        /// </summary>
        /// <param name="settings">The COS dictionary containing the settings.</param>
        internal PDFRichMediaSettings(PDFCosDictionary settings)
        {
            this.cosSettings = settings;
            // A missing or non-dictionary Activation entry is replaced with a default one written
            // into the dictionary, so MediaActivation is never null after loading.
            PDFCosDictionary cosActivation = cosSettings[PDFNames.Activation] as PDFCosDictionary;
            if (cosActivation != null)
            {
                // The field is set directly so the existing entry is kept as read.
                this.activation = new PDFRichMediaActivation(cosActivation);
            }
            else
            {
                this.MediaActivation = new PDFRichMediaActivation();
            }
            // The same rule applies to Deactivation.
            PDFCosDictionary cosDeactivation = cosSettings[PDFNames.Deactivation] as PDFCosDictionary;
            if (cosDeactivation != null)
            {
                this.deactivation = new PDFRichMediaDeactivation(cosDeactivation);
            }
            else
            {
                this.MediaDeactivation = new PDFRichMediaDeactivation();
            }
        }

        internal PDFCosDictionary CosDictionary { get { return CosSettings; } }
        /// <summary>
        /// Gets the cos dictionary for the settings.
        /// </summary>
        internal PDFCosDictionary CosSettings
        {
            get { return cosSettings; }
            set { cosSettings = value; }
        }

        /// <summary>
        /// Gets or sets the activation for the settings.
        /// </summary>
        public PDFRichMediaActivation MediaActivation 
        { 
            get { return activation; }
            internal set
            {
                activation = value;
                // Null removes the entry rather than leaving the previous activation in place.
                cosSettings[PDFNames.Activation] = activation != null ? activation.CosActivation : null;
            }
        }

        /// <summary>
        /// Gets or sets the deactivation for the settings.
        /// </summary>
        public PDFRichMediaDeactivation MediaDeactivation
        {
            get { return deactivation; }
            internal set
            {
                deactivation = value;
                cosSettings[PDFNames.Deactivation] = deactivation != null ? deactivation.CosDeactivation : null;
            }
        }
    }
}
