/*
 * Configures a NodeQueue by writing entries straight into its OrderAssembly store. The constructor
 * tags the store with a fixed type entry and attaches the store of a new ImageSettings, and each
 * property is a view onto one key. Integer getters fall back to a default when their key is
 * missing, and setters remove a key instead of storing an empty value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class IconFactory : NodeQueue
    {
        private ImageSettings nextValues;
        /// <summary>
        /// Initializes a new instance of the <see cref="IconFactory"/> class.
        /// </summary>
        public IconFactory()
        {
            this.OrderAssembly[ConfigDictionary.idCount] = ConfigDictionary.valuesID;
            nextValues = new ImageSettings();
            this.OrderAssembly[ConfigDictionary.lockInstance] = nextValues.ShowBuilder;
        }

        public int CopyConfig
        {
            get
            {
                return this.OrderAssembly.CopyIcon(ConfigDictionary.captionList, AspectSettings.DisposeTreeNode(14180));
            }
            set
            {
                // Only values above a fixed threshold are stored; anything else removes the entry,
                // so the getter then returns its default.
                this.OrderAssembly[ConfigDictionary.captionList] = value > AspectSettings.DisposeTreeNode(14184) ? new LineTable(value) : (IconSet)null;
            }
        }

        public int DisableDatabase
        {
            get
            {
                return this.OrderAssembly.CopyIcon(ConfigDictionary.valuesDisposed, AspectSettings.DisposeTreeNode(14188));
            }
            set
            {
                this.OrderAssembly[ConfigDictionary.valuesDisposed] = value > AspectSettings.DisposeTreeNode(14192) ? new LineTable(value) : (IconSet)null;
            }
        }

        public ImageSettings EnableMemory => nextValues;

        public QueueSite ListConfig
        {
            get
            {
                // The stored text is parsed into the QueueSite enum, with a fixed default when the
                // entry is missing.
                return DomainStream.FormatSelection<QueueSite>(this.OrderAssembly.GenerateDrive(ConfigDictionary.rootAddress, ""), (QueueSite)AspectSettings.DisposeTreeNode(14196));
            }
            set
            {
                // Written as the enum name behind the fixed prefix, the form the getter parses
                // back.
                this.OrderAssembly[ConfigDictionary.rootAddress] = new ActivitySettings(TextFileSerializer.ShowBuilder(1671) + value.ToString());
            }
        }

        public string AddEditor
        {
            get
            {
                return this.OrderAssembly.GenerateDrive(ConfigDictionary.windowDisposed, "");
            }
            set
            {
                // Null removes the entry; the getter then returns an empty string.
                this.OrderAssembly[ConfigDictionary.windowDisposed] = value != null ? new AddinCollection(value) : (IconSet)null;
            }
        }
    }
}
