/*
 * Presents a property table as typed values: strings, a double, an enum, ints and bools. Getters
 * look entries up by name through GenerateDrive, ResolveNode, CopyIcon and DeleteEditor, each
 * given a default for a missing entry. Setters write wrapped values (AddinCollection, LineTable,
 * GroupEditor or shared constants) under ConfigDictionary keys. The default constructor starts
 * from a new PathEditor with its type entry preset, while the other adopts a table supplied by the
 * caller, so every change lands in that table.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class LineSerializer
    {

        /// <summary>
        /// Table of properties for this object.
        /// </summary>
        private AddinStack properties;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineSerializer"/> class.
        /// </summary>
        public LineSerializer()
        {
            // The table is a PathEditor although the field is typed AddinStack; the entry under
            // childTimer is set at once.
            this.properties = new PathEditor();
            this.properties[ConfigDictionary.childTimer] = ConfigDictionary.uriEnabled;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LineSerializer"/> class using the specified property table.
        /// </summary>
        /// <param name="properties">Property table.</param>
        internal LineSerializer(AddinStack properties)
        {
            // Keeps the caller's table itself, so reads and writes pass straight through to
            // anything else holding it.
            this.properties = properties;
        }

        /// <summary>
        /// Gets table of properties for this object.
        /// </summary>
        internal AddinStack ShowBuilder
        {
            get { return this.properties; }
        }

        public string DisposeTreeNode
        {
            // The null default makes a missing entry read back as null.
            get { return this.properties.GenerateDrive(TextFileSerializer.ShowBuilder(24118), null); }
            set
            {
                // Null is refused here, whereas UnregisterPage, LoadMenu, FormatSelection and
                // SplitProject accept null and store it as the entry.
                if (value == null)
                {
                    throw new System.ArgumentNullException(TextFileSerializer.ShowBuilder(24123));
                }

                this.properties[ConfigDictionary.containerPosition] = new AddinCollection(value);
            }
        }

        public double UncheckView
        {
            // The default from AspectSettings applies when the entry is absent.
            get { return this.properties.ResolveNode(TextFileSerializer.ShowBuilder(14326), AspectSettings.AllocateQueue(12288)); }
            set { this.properties[ConfigDictionary.categoryID] = new LineTable(value); }
        }

        public EmulatorStack DetachView
        {
            get
            {
                // Starts at addressPosition, which is returned for any stored name other than the
                // three tested below.
                EmulatorStack newFitType = EmulatorStack.addressPosition;
                string fitType = this.properties.GenerateDrive(TextFileSerializer.ShowBuilder(2015), TextFileSerializer.ShowBuilder(2472));
                if (fitType == TextFileSerializer.ShowBuilder(2015))
                {
                    newFitType = EmulatorStack.nextValues;
                }
                else if (fitType == TextFileSerializer.ShowBuilder(2477))
                {
                    newFitType = EmulatorStack.addressPosition;
                }
                else if (fitType == TextFileSerializer.ShowBuilder(24146))
                {
                    newFitType = EmulatorStack.keywordsToken;
                }

                return newFitType;
            }
            set
            {
                // outputCache has a setter case but no getter case, so reading back after setting
                // it yields one of the other three values; values without a case leave the table
                // unchanged.
                switch (value)
                {
                    case EmulatorStack.nextValues:
                        this.properties[ConfigDictionary.rootCaption] = (ConfigDictionary.wrapperList);
                        break;
                    case EmulatorStack.keywordsToken:
                        // The value is the name the getter compares against for keywordsToken.
                        this.properties[ConfigDictionary.rootCaption] = new GroupEditor(TextFileSerializer.ShowBuilder(24146));
                        break;
                    case EmulatorStack.addressPosition:
                        this.properties[ConfigDictionary.rootCaption] = (ConfigDictionary.propStoreCount);
                        break;
                    case EmulatorStack.outputCache:
                        this.properties[ConfigDictionary.rootCaption] = (ConfigDictionary.lockList);
                        break;
                    default:
                        break;
                }
            }
        }

        public int AllocateQueue
        {
            get { return this.properties.CopyIcon(TextFileSerializer.ShowBuilder(2472), AspectSettings.DisposeTreeNode(12312)); }
            set
            {
                // Casting the remainder to uint turns a negative remainder into a very large
                // number, so negatives fail the same upper-bound test; for example -1 gives a
                // remainder of -1, which becomes 4294967295.
                if ((uint)(value % AspectSettings.DisposeTreeNode(12316)) > (uint)AspectSettings.DisposeTreeNode(12320))
                {
                    throw new System.ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(24151));
                }

                // GenerateOutline writes the same wrapperList key, so the two properties overwrite
                // each other, and both getters read the same name with different defaults.
                this.properties[ConfigDictionary.wrapperList] = new LineTable(value);
            }
        }

        public int GenerateOutline
        {
            get { return this.properties.CopyIcon(TextFileSerializer.ShowBuilder(2472), AspectSettings.DisposeTreeNode(12324)); }
            set
            {
                // Only this one exact value is refused; every other int, negative ones included,
                // is stored.
                if (value == AspectSettings.DisposeTreeNode(12328))
                {
                    throw new System.ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(24170));
                }

                this.properties[ConfigDictionary.wrapperList] = new LineTable(value);
            }
        }

        public bool PublishPciture
        {
            get { return this.properties.DeleteEditor(TextFileSerializer.ShowBuilder(24193), AspectSettings.DisposeTreeNode(12332) != 0); }
            set
            {
                // Stores one of two shared DiskStream objects rather than creating a new value on
                // each call.
                this.properties[ConfigDictionary.optionsLength] = value ? DiskStream.FreeWindow : DiskStream.HideDockingPane;
            }
        }

        public string UnregisterPage
        {
            get { return this.properties.GenerateDrive(TextFileSerializer.ShowBuilder(24200), null); }
            set
            {
                if (value != null)
                {
                    this.properties[ConfigDictionary.childOutput] = new AddinCollection(value);
                }
                else
                {
                    this.properties[ConfigDictionary.childOutput] = null;
                }
            }
        }

        public string LoadMenu
        {
            get { return this.properties.GenerateDrive(TextFileSerializer.ShowBuilder(24207), null); }
            set
            {
                if (value != null)
                {
                    this.properties[ConfigDictionary.namesDisposed] = new AddinCollection(value);
                }
                else
                {
                    this.properties[ConfigDictionary.namesDisposed] = null;
                }
            }
        }

        public string FormatSelection
        {
            get { return this.properties.GenerateDrive(TextFileSerializer.ShowBuilder(18750), null); }
            set
            {
                if (value != null)
                {
                    this.properties[ConfigDictionary.rootColor] = new AddinCollection(value);
                }
                else
                {
                    this.properties[ConfigDictionary.rootColor] = null;
                }
            }
        }

        public string SplitProject
        {
            get { return this.properties.GenerateDrive(TextFileSerializer.ShowBuilder(24214), null); }
            set
            {
                if (value != null)
                {
                    this.properties[ConfigDictionary.userDataAvailable] = new AddinCollection(value);
                }
                else
                {
                    this.properties[ConfigDictionary.userDataAvailable] = null;
                }
            }
        }

        public bool ReduceGroup
        {
            get { return this.properties.DeleteEditor(TextFileSerializer.ShowBuilder(14321), AspectSettings.DisposeTreeNode(12336) != 0); }
            // Two shared ConfigDictionary constants stand for true and false; the getter's default
            // applies only when the entry is missing.
            set { this.properties[ConfigDictionary.idCount] = value ? ConfigDictionary.syncObjectEnabled : ConfigDictionary.optionsPosition; }
        }
    }
}
