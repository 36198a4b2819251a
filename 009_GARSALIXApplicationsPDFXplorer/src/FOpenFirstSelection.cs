/*
 * Shows a dialog that turns the memo editor's text into a PdfDictionary and hands it back to the
 * caller. LoadConnection must run before the form is shown: it sets the title, the label, the mode
 * char and the combo box images. The simpleButton2 handler checks the text box, parses the memo
 * through ReferenceService and, on success, may wrap the result in ReferenceManager before setting
 * DialogResult. ToggleMenu then packs the parsed dictionary into an array, adding a GroupEditor
 * built from the text box in one mode.
 */
using DevExpress.XtraEditors; 
using System.Windows.Forms; 

namespace GARSALIX.Applications.PDFXplorer
{ 
    public partial class FOpenFirstSelection : XtraForm, EmulatorContext
    {
        /// <summary>
        /// Mode char stored by LoadConnection; ToggleMenu compares it again to decide whether to
        /// add the text-box entry.
        /// </summary>
        private char sourceFile;
        /// <summary>
        /// Result of the last successful parse in simpleButton2_Click; it is null until then, and
        /// ToggleMenu returns it as it stands.
        /// </summary>
        private PdfDictionary ForQueue;

        private string firstExtension = null;
        /// <summary>
        /// Disposed in Dispose when non-null; nothing shown assigns it.
        /// </summary>
        private System.ComponentModel.IContainer newContentType = null;
         
        public FOpenFirstSelection()
        {                
            InitializeComponent();
        }
                 
        /// <summary>
        /// The mode char decides whether textEdit1 is read-only and whether it gets preset text.
        /// </summary>
        internal void LoadConnection(string firstFile, string sourceFile, char InfFirst, DevExpress.Utils.SharedImageCollection ServerBuffer)
        {                         
            Text = firstFile;
            this.sourceFile = InfFirst;

            labelControl1.Text = sourceFile;

            textEdit1.ReadOnly = InfFirst == QueueHelper.SearchFile(2672139);

            if (InfFirst == QueueHelper.SearchFile(2672143))
            {  
                textEdit1.Text = LineManager.ExtractControl(675062);
            }
             
            imageComboBoxEdit1.Properties.SmallImages = ServerBuffer;

            int n = imageComboBoxEdit1.Properties.Items.Add(LineManager.ExtractControl(657433), LineManager.ExtractControl(657454), (int)QueueHelper.SearchFile(2672147));
            imageComboBoxEdit1.SelectedIndex = (int)QueueHelper.SearchFile(2672151);
        }
          
        private void simpleButton2_Click(object sender, System.EventArgs e)
        {
            // Whitespace-only input counts as empty, so a message is shown and DialogResult stays
            // unset.
            if (textEdit1.Text.Trim() == "")
            {
                DialogResult dr = XtraMessageBox.Show(LineManager.ExtractControl(675067), LineManager.ExtractControl(662365), (MessageBoxButtons)QueueHelper.SearchFile(2672155));
            }
            else
            { 
                string query = memoEdit1.Text.Trim();
                // A leading marker is stripped before the text is parsed.
                if (query.StartsWith(LineManager.ExtractControl(527651)))
                {
                    query = query.Substring((int)QueueHelper.SearchFile(2672159));
                }
                  
                ReferenceService doc = new ReferenceService(new FixedCapacityStream(System.Text.Encoding.UTF8.GetBytes(query)));
                ForQueue = doc.DeleteDomain(new byte[(int)QueueHelper.SearchFile(2672163)], (int)QueueHelper.SearchFile(2672167), (int)QueueHelper.SearchFile(2672171));

                // A null parse result shows an error and leaves the dialog open for another try.
                if (ForQueue == null)
                {
                    DialogResult dr = XtraMessageBox.Show(LineManager.ExtractControl(675404), LineManager.ExtractControl(662365), (MessageBoxButtons)QueueHelper.SearchFile(2672175));
                }
                else
                {
                    // When checked, the parsed dictionary is replaced by a ReferenceManager built
                    // around it.
                    if (xtraCheckEdit1.Checked)
                    {
                        ReferenceManager p = new ReferenceManager(ForQueue);
                        ForQueue = p;
                    }

                    DialogResult = (DialogResult)QueueHelper.SearchFile(2672179);
                }
            }
        }

        public PdfObject[] ToggleMenu()
        {
            // Slots that are not assigned stay null, so callers must expect null entries.
            PdfObject[] nPDFDocument = new PdfObject[(int)QueueHelper.SearchFile(2672183)];

            if (sourceFile == QueueHelper.SearchFile(2672187))
            {
                nPDFDocument[(int)QueueHelper.SearchFile(2672191)] = new GroupEditor(LineManager.ExtractControl(2002) + textEdit1.Text);
            }
            nPDFDocument[(int)QueueHelper.SearchFile(2672195)] = ForQueue;

            return nPDFDocument;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (newContentType != null))
            {
                newContentType.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
