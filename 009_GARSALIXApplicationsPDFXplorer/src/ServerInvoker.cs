/*
 * Holds one annotation resource as a new dictionary with managerHeader set to nameLength and a
 * ViewEditor under activeColor. It also keeps a SolutionService name outside that dictionary.
 * ResourceHelper builds instances from the value dictionaries of its name/value array, assigns
 * each name through RebuildToolbar and writes name and dictionary back as a pair. The script text
 * in ToggleAssistant is encoded into the ViewEditor's stream on write and decoded from it on read.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents a the Resource for an annotation. 
	/// </summary>
	public class ServerInvoker
	{
        #region Fields

        private PdfDictionary dictionary;

        /// <summary>
        /// Not stored in the dictionary; ResourceHelper writes it into its names array beside
        /// SearchFile.
        /// </summary>
        private SolutionService name;

        #endregion // Fields

        #region Construction

        /// <summary>
        /// Constructs a default instance of the <see cref="ServerInvoker"/> class.
        /// </summary>
        public ServerInvoker()
        {
            this.dictionary = new ReferenceManager();
            this.dictionary[AspectSettings.managerHeader] = AspectSettings.nameLength;
            this.dictionary[AspectSettings.activeColor] = new ViewEditor(); 
            this.name = new SolutionService();
        }

        public ServerInvoker(string javaScript) 
            : this()
        {
            this.ToggleAssistant = javaScript; 
        }

        /// <summary>
        /// Constructs an instance of the <see cref="ServerInvoker"/> class based upon a 
        /// list of key/value pairs provided by the <see cref="ResourceHelper"/> class.
        /// </summary>
        /// <param name="source"></param>
        internal ServerInvoker(PdfDictionary source)
            : this()
        {
            // Only the activeColor entry is taken from source; this instance keeps the dictionary
            // made by the default constructor, so other source entries are not carried over.
            PdfObject value = source[AspectSettings.activeColor];
            if (value == null)
            {
                value = new ViewEditor();
                this.dictionary[AspectSettings.activeColor] = value; 
            } 
            else
            {
                SolutionService s = value as SolutionService;
                if (s != null)
                {
                    // A plain string value is re-encoded into a new ViewEditor. That ViewEditor
                    // must be stored first, because the ToggleAssistant setter fetches it from the
                    // dictionary.
                    value = new ViewEditor();
                    this.dictionary[AspectSettings.activeColor] = value;
                    this.ToggleAssistant = s.EditPage; 
                }
                else
                {
                    // Any other object is stored as found; the ToggleAssistant getter then needs
                    // it to be a ViewEditor whose Enable is a BitmapEventArgs.
                    this.dictionary[AspectSettings.activeColor] = value; 
                }
            } 
        }
		#endregion // Construction 

		#region Properties

        internal PdfDictionary SearchFile
        {
            get { return this.dictionary; }
        }

        internal SolutionService RebuildToolbar
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Gets or sets the control name for the annotation instance. 
        /// </summary>
        public string ToggleDialog
        {
            get { return this.name.EditPage; }
            set
            {
                // Empty as well as null is rejected, both with ArgumentNullException;
                // ResourceHelper generates a name when ToggleDialog is empty rather than setting
                // one here.
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }

                this.name.EditPage = value; 
            }
        }

        public string ToggleAssistant
        {
            get
            {
                string value = "";
                ViewEditor view = dictionary[AspectSettings.activeColor] as ViewEditor;
                // The whole stream buffer is read and decoded from offset 0 to its length.
                byte[] buffer = ((BitmapEventArgs)view.Enable).DisconnectBitmap(); 
                value = TreeNodeAttribute.ToggleDialog(buffer, 0, buffer.Length);
                return value;  
            }
            set
            {
                // Only null is rejected; an empty script is encoded like any other.
                if (value == null)
                {
                    throw new ArgumentNullException("value", "Handler must be set to a valid JavaScript source.");
                }
                byte[] buffer = StreamInfo.SortEmulator.ResolvePane(value); 

                BitmapEventArgs bitmap = new BitmapEventArgs();
                bitmap.Write(buffer, 0, buffer.Length); 
                buffer = null;

                ViewEditor viewEditor = dictionary[AspectSettings.activeColor] as ViewEditor; 
                // Streams over 512 bytes pass through TemplateResolver.ToggleBitmap and are marked
                // with fontMap under outputInitialized. For example, 600 bytes are transformed and
                // marked, while exactly 512 are stored as written.
                if (bitmap.Length > 512)
                {
                    bitmap = TemplateResolver.ToggleBitmap(bitmap);
                    viewEditor[AspectSettings.outputInitialized] = AspectSettings.fontMap;
                }
                else
                {
                    // Clearing the marker keeps a previous large script's marker from staying on a
                    // short one.
                    viewEditor[AspectSettings.outputInitialized] = null;
                }

                viewEditor.UnregisterActivator = bitmap; 
            }
        }
        #endregion // Properties
	}
}
