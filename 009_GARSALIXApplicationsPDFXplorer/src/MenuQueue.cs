/*
 * Wraps one PdfDictionary and exposes typed views of its entries. A new instance starts from a
 * ReferenceManager with three entries set, while the internal constructor adopts the caller's
 * dictionary. ExtractControl exposes or replaces that dictionary directly, which changes what
 * every other property reads and writes.
 */
using System;
using System.Drawing;



namespace GARSALIX.Applications.PDFXplorer
{
    public class MenuQueue
    {
    private PdfDictionary keywordsID;
        public MenuQueue()
            : base()
        {
            this.keywordsID = new ReferenceManager();
            this.keywordsID[AspectSettings.dataCount] = AspectSettings.urlDisposed;
            this.keywordsID[AspectSettings.logDisposed] = AspectSettings.userDataID;
            this.keywordsID[AspectSettings.activeGenerator] = new PdfNumber(QueueHelper.ToggleAssistant(0x285319));
        }

        internal MenuQueue(PdfDictionary keywordsID)
            : base()
        {
            this.keywordsID = keywordsID;
        }

        internal PdfDictionary ExtractControl
        {
            get
            {
                return this.keywordsID;
            }
            set
            {
                this.keywordsID = value;
            }
        }

        /// <summary>
        /// Gets the scope.
        /// </summary>
        /// <value>The scope.</value>
        public ActionScope SearchFile
        {
            // Starts from a default value and maps three fixed names to scope values; any other
            // stored name keeps the default. The fallback passed to BuildEmulator is the first
            // compared name, so a missing entry reads as that first case.
            get
            {
                ActionScope value = (ActionScope)QueueHelper.SearchFile(0x2852e9);
                String varName = keywordsID.BuildEmulator(LineManager.ExtractControl(0x912), LineManager.ExtractControl(0xd7d));

                if (varName == LineManager.ExtractControl(0xd7d))
                {
                    value = (ActionScope)QueueHelper.SearchFile(0x2852ed);
                }
                else if (varName == LineManager.ExtractControl(0x7aa8b))
                {
                    value = (ActionScope)QueueHelper.SearchFile(0x2852f1);
                }
                else if (varName == LineManager.ExtractControl(0x7acf4))
                {
                    value = (ActionScope)QueueHelper.SearchFile(0x2852f5);
                }

                return value;
            }
            set
            {
                // Stores a prefix joined to the enum's name, so reading it back depends on that
                // text matching one of the names the getter compares.
                keywordsID[AspectSettings.logDisposed] = new GroupEditor(String.Concat(LineManager.ExtractControl(0x7d2), value.ToString()));
            }
        }

        public int RebuildToolbar
        {
            get
            {
                return this.keywordsID.ToggleMemory(LineManager.ExtractControl(0x7addc), QueueHelper.SearchFile(0x2852f9));
            }
            set
            {
                this.keywordsID[AspectSettings.parentLine] = new PdfNumber((double)value);
            }
        }

        public Double ToggleDialog
        {
            get
            {
                return this.keywordsID.EnableSelection(LineManager.ExtractControl(0x7078), QueueHelper.ToggleAssistant(0x2852fd));
            }
            set
            {
                // Input at or below the bound is replaced with a fixed value before storing, so
                // such input is never stored as given.
                if (value <= QueueHelper.ToggleAssistant(0x285305))
                {
                    value = QueueHelper.ToggleAssistant(0x285311);
                }

                this.keywordsID[AspectSettings.activeGenerator] = new PdfNumber(value);
            }
        }

    }
}
