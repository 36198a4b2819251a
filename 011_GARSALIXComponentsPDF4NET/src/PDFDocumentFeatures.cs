/*
 * Holds a set of boolean switches that say which parts of an open PDF document are enabled, such
 * as pages, page graphics, annotations, outline, form fields, JavaScript blocks, file attachments
 * and named destinations, plus two internal flags. The public constructor gives a default with
 * only pages on, while the internal constructor sets every switch, internal ones included, to one
 * value. Each property reads and writes its own field directly.
 */
namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Possible features available in an open PDF document.
	/// </summary>
    public class PDFDocumentFeatures
    {
		#region Class Interface

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
        public PDFDocumentFeatures()
		{
            // Every flag not assigned here keeps the bool default of false, so a new instance has
            // EnablePages true and the other nine flags false.
            this.cleanProcess = false;
            this.insertDisk = false;
            
			this.enablePages = true;
		}

		#endregion

		#region Public Members

        /// <summary>
        /// The accessors store and return the value unchanged, with no validation.
        /// </summary>
        public bool EnablePages
		{
            get
			{
                return this.enablePages;
			}
            set
			{
                this.enablePages = value;
			}
		}

        /// <summary>
        /// This flag, and each public flag after it, starts false from the public constructor and
        /// becomes true only through its setter or the internal constructor called with true.
        /// </summary>
        public bool EnablePageGraphics
        {
            get
            {
                return this.enablePageGraphics;
            }
            set
            {
                this.enablePageGraphics = value;
            }
        }

        public bool EnablePageAnnotations
        {
            get
            {
                return this.enablePageAnnotations;
            }
            set
            {
                this.enablePageAnnotations = value;
            }
        }

        public bool EnableDocumentOutline
        {
            get
            {
                return this.enableDocumentOutline;
            }
            set
            {
                this.enableDocumentOutline = value;
            }
        }

        public bool EnableDocumentFormFields
        {
            get
            {
                return this.enableDocumentFormFields;
            }
            set
            {
                this.enableDocumentFormFields = value;
            }
        }

        public bool EnableDocumentJavaScriptBlocks
        {
            get
            {
                return this.enableDocumentJavaScriptBlocks;
            }
            set
            {
                this.enableDocumentJavaScriptBlocks = value;
            }
        }

        public bool EnableDocumentFileAttachments
        {
            get
            {
                return this.enableDocumentFileAttachments;
            }
            set
            {
                this.enableDocumentFileAttachments = value;
            }
        }

        public bool EnableDocumentNamedDestinations
        {
            get
            {
                return this.enableDocumentNamedDestinations;
            }
            set
            {
                this.enableDocumentNamedDestinations = value;
            }
        }

        /// <summary>
        /// Being internal, this flag and InsertDisk can be read or set only by code in the same
        /// assembly; the public constructor sets both to false.
        /// </summary>
        internal bool CleanProcess
        {
            get
            {
                return this.cleanProcess;
            }
            set
            {
                this.cleanProcess = value;
            }
        }

        internal bool InsertDisk
        {
            get
            {
                return this.insertDisk;
            }
            set
            {
                this.insertDisk = value;
            }
        }

		#endregion

		#region Class Interface

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		internal PDFDocumentFeatures(bool enableAll)
		{
            // All ten fields get the same value: new PDFDocumentFeatures(true) turns every flag
            // on, while false turns every flag off, pages included, unlike the public constructor.
            this.enableDocumentFileAttachments = enableAll;
            this.enableDocumentFormFields = enableAll;
            this.enableDocumentJavaScriptBlocks = enableAll;
            this.enableDocumentNamedDestinations = enableAll;
            this.enableDocumentOutline = enableAll;
            this.insertDisk = enableAll;
            this.cleanProcess = enableAll;
            this.enablePageAnnotations = enableAll;
            this.enablePageGraphics = enableAll;

			this.enablePages = enableAll;
		}

		#endregion

		#region Private Attributes

		/// <summary>
		/// Each field backs exactly one property, and no flag depends on another, so
		/// EnablePageGraphics can be true while EnablePages is false.
		/// </summary>
		private bool enablePages;
        private bool enablePageGraphics;
        private bool enablePageAnnotations;
        private bool enableDocumentOutline;
        private bool enableDocumentFormFields;
        private bool enableDocumentJavaScriptBlocks;
        private bool enableDocumentFileAttachments;
        private bool enableDocumentNamedDestinations;
        private bool cleanProcess;
        private bool insertDisk;

		#endregion
    }
}
