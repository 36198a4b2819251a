namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The column in the status bar.
    /// </summary>
    public class XmlFileStack : MenuInvoker
    {
        /// <summary>
        /// Initializes an instance of XmlFileStack.
        /// </summary>
        public XmlFileStack()
        {
            // A new cell starts with a default entry under userDataList.
            this.JoinEmulator[AspectSettings.userDataList] =
                (ComponentLoader)AspectSettings.messageHandle;
        }

        /// <summary>
        /// Gets or sets the text alignment of the status bar cell.
        /// </summary>
        public DialogStack RebuildToolbar
        {
            get
            {
                // A missing or unparsable stored value reads as NotSet.
                return ToolboxSettings.ToggleBitmap<DialogStack>(
                    this.JoinEmulator.BuildEmulator(AspectSettings.dataCount, ""),
                    DialogStack.NotSet);
            }
            set
            {
                // The enum name is stored with an "&" prefix. This includes NotSet, which is
                // written as a value rather than removed.
                this.JoinEmulator[AspectSettings.dataCount] =
                    (ComponentLoader)new GroupEditor("&" +
                    value.ToString());
            }
        }
        /// <summary>
        /// Gets or sets how the text of the status bar cell is trimmed.
        /// </summary>
        public ConnectionStack ToggleDialog
        {
            get
            {
                return ToolboxSettings.ToggleBitmap<ConnectionStack>(
                    this.JoinEmulator.BuildEmulator(AspectSettings.logDisposed, ""),
                    ConnectionStack.NotSet);
            }
            set
            {
                this.JoinEmulator[AspectSettings.logDisposed] =
                    (ComponentLoader)new GroupEditor("&" +
                    value.ToString());
            }
        }
        /// <summary>
        /// Gets or sets the font of the status bar column.
        /// </summary>
        public DomainDesigner ToggleAssistant
        {
            get
            {
                DomainDesigner font = null;
                ReferenceType fntMap = this.JoinEmulator[AspectSettings.sessionHandle]
                    as ReferenceType;
                // A font is returned only when exactly five numbers are stored. Any other count
                // reads as null.
                if (fntMap != null && fntMap.JoinTextFile == 5)
                {
                    double[] s = fntMap.IncreaseDomain();
                    font = new DomainDesigner(
                        fntMap.IncreaseDomain());
                }
                return font;
            }
            set
            {
                // The font's own store is linked here. Setting null removes the entry.
                this.JoinEmulator[AspectSettings.sessionHandle] =
                    (ComponentLoader)(value == null ? null : value.ExtractControl);
            }
        }
    }
}
