/*
 * Holds ten independent boolean flags named for document and page features, eight exposed publicly
 * and two only inside the assembly. Each property reads or writes its own private field with no
 * checks and no link to any other flag, so the flags can be set in any order and in any
 * combination. The two constructors differ only in starting values: the public one turns on pages
 * alone, while the internal one sets every flag to a single given value.
 */
namespace GARSALIX.Components.PDF4NET
{
    public class PDFDocumentFeatures
    {
        /// <summary>
        /// Only pagesEnabled ends up true. The two explicit false assignments match the C# default,
        /// and the other seven flags are left at that default of false, so a new instance enables
        /// pages but not page graphics, annotations, outline, form fields, script blocks,
        /// attachments or named destinations.
        /// </summary>
        public PDFDocumentFeatures()
        {
            this.connectResource = false;
            this.hideActivator = false;
            this.pagesEnabled = true;
            return;
        }

        /// <summary>
        /// Sets all ten flags, the two internal ones included, to the same value. So new
        /// PDFDocumentFeatures(true) turns everything on, while new PDFDocumentFeatures(false) also
        /// leaves pages off, unlike the public constructor.
        /// </summary>
        internal PDFDocumentFeatures(bool enabled)
        {
            this.fileAttachmentsEnabled = enabled;
            this.formFieldsEnabled = enabled;
            this.javaScriptBlocksEnabled = enabled;
            this.namedDestinationsEnabled = enabled;
            this.outlineEnabled = enabled;
            this.hideActivator = enabled;
            this.connectResource = enabled;
            this.pageAnnotationsEnabled = enabled;
            this.pageGraphicsEnabled = enabled;
            this.pagesEnabled = enabled;
            return;
        }

        /// <summary>
        /// Each public Enable property is a plain pass-through to its own field, and setting one
        /// never changes another. Turning off EnablePages, for example, leaves EnablePageGraphics
        /// and EnablePageAnnotations as they were.
        /// </summary>
        public bool EnableDocumentFileAttachments
        {
            get {
                return this.fileAttachmentsEnabled;
            }
            set {
                this.fileAttachmentsEnabled = value;
                return;
            }
        }

        public bool EnableDocumentFormFields
        {
            get {
                return this.formFieldsEnabled;
            }
            set {
                this.formFieldsEnabled = value;
                return;
            }
        }

        public bool EnableDocumentJavaScriptBlocks
        {
            get {
                return this.javaScriptBlocksEnabled;
            }
            set {
                this.javaScriptBlocksEnabled = value;
                return;
            }
        }

        public bool EnableDocumentNamedDestinations
        {
            get {
                return this.namedDestinationsEnabled;
            }
            set {
                this.namedDestinationsEnabled = value;
                return;
            }
        }

        public bool EnableDocumentOutline
        {
            get {
                return this.outlineEnabled;
            }
            set {
                this.outlineEnabled = value;
                return;
            }
        }

        public bool EnablePageAnnotations
        {
            get {
                return this.pageAnnotationsEnabled;
            }
            set {
                this.pageAnnotationsEnabled = value;
                return;
            }
        }

        public bool EnablePageGraphics
        {
            get {
                return this.pageGraphicsEnabled;
            }
            set {
                this.pageGraphicsEnabled = value;
                return;
            }
        }

        public bool EnablePages
        {
            get {
                return this.pagesEnabled;
            }
            set {
                this.pagesEnabled = value;
                return;
            }
        }

        /// <summary>
        /// This flag is visible only inside the assembly. It is false after the public constructor
        /// and equals the argument of the internal one.
        /// </summary>
        internal bool ConnectResource
        {
            get {
                return this.connectResource;
            }
            set {
                this.connectResource = value;
                return;
            }
        }

        /// <summary>
        /// Like ConnectResource, this flag is internal, starts false from the public constructor
        /// and follows the argument of the internal one.
        /// </summary>
        internal bool HideActivator
        {
            get {
                return this.hideActivator;
            }
            set {
                this.hideActivator = value;
                return;
            }
        }

        /// <summary>
        /// These are the backing fields, and any field a constructor does not assign starts as
        /// false.
        /// </summary>
        private bool pagesEnabled;
        private bool pageGraphicsEnabled;
        private bool pageAnnotationsEnabled;
        private bool outlineEnabled;
        private bool formFieldsEnabled;
        private bool javaScriptBlocksEnabled;
        private bool fileAttachmentsEnabled;
        private bool namedDestinationsEnabled;
        private bool connectResource;
        private bool hideActivator;
    }
}
