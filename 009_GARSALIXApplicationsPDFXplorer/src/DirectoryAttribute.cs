/*
 * Wraps one PdfDictionary holding a menu's stored settings and converts two of its entries to and
 * from plain arrays. SearchFile maps the idHeader entry to bool[], and RebuildToolbar maps the
 * managerHeader entry to string[]. Each getter accepts either an array or a single stored value. A
 * single value is wrapped in a temporary one-element array and is not written back. Each setter
 * replaces the entry with a newly built array, so changes to a returned array are not stored until
 * it is assigned again.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    /// <summary>
    /// Holds the stored properties of a menu (toolbar).
    /// </summary>
    public class DirectoryAttribute
    {
        /// <summary>
        /// The backing store that every property reads and writes directly. ExtractControl hands
        /// out this same instance, so changes made to it elsewhere show through the properties.
        /// </summary>
        private PdfDictionary keywordsID = null;

        /// <summary>
        /// Initializes an instance of DirectoryAttribute.
        /// </summary>
        public DirectoryAttribute()
        {
            this.keywordsID = new PdfDictionary();
            // A new store gets its dataCount entry set to activeKeywords before any other entry is
            // written.
            this.keywordsID[AspectSettings.dataCount] = (PdfObject)AspectSettings.activeKeywords;
        }
        /// <summary>
        /// Initializes an instance of DirectoryAttribute.
        /// </summary>
        internal DirectoryAttribute(PdfDictionary keywordsID)
        {
            // A store is required here, so the properties never need to check the field for null.
            if (keywordsID == null)
            {
                throw new System.ArgumentNullException();
            }
            this.keywordsID = keywordsID;
        }

        /// <summary>
        /// Gets the property store for this DirectoryAttribute.
        /// </summary>
        internal PdfDictionary ExtractControl
        {
            get
            {
                return this.keywordsID;
            }
        }
        /// <summary>
        /// Gets or sets an array of bool values, one for each menu item.
        /// </summary>
        public bool[] SearchFile
        {
            get
            {
                bool[] showKeywords = null;
                // The entry may be an array or a lone PdfBoolean; any other type, or no entry at
                // all, makes the getter return null.
                PdfArray windowAvailable = this.keywordsID[AspectSettings.idHeader]
                    as PdfArray;
                if (windowAvailable == null)
                {
                    PdfBoolean apply = this.keywordsID[AspectSettings.idHeader]
                        as PdfBoolean;
                    if (apply != null)
                    {
                        // The lone value is wrapped in a temporary array so the loop below handles
                        // both forms, while the store keeps the single value.
                        windowAvailable = new PdfArray();
                        windowAvailable.CheckDeployment(apply);
                    }
                }
                if (windowAvailable != null)
                {
                    // There is one bool per array element, so an empty stored array gives an empty
                    // result rather than null.
                    showKeywords = new bool[windowAvailable.JoinTextFile];
                    for (int i = 0; i < showKeywords.Length; i++)
                    {
                        PdfBoolean profile = windowAvailable[i] as PdfBoolean;
                        if (profile != null)
                        {
                            showKeywords[i] = profile.EditPage;
                        }
                        else
                        {
                            // Elements that are not PdfBoolean read as false, which keeps the
                            // result the same length as the stored array.
                            showKeywords[i] = false;
                        }
                    }
                }
                return showKeywords;
            }
            set
            {
                // Null and a zero-length array are treated alike: the entry is assigned null
                // instead of an empty array.
                if ((value == null)||(value.Length == 0))
                {
                    this.keywordsID[AspectSettings.idHeader] = null;
                }
                else
                {
                    PdfArray windowAvailable = new PdfArray();
                    for (int i = 0; i < value.Length; i++)
                    {
                        windowAvailable.CheckDeployment(
                            new PdfBoolean(value[i]));
                    }
                    this.keywordsID[AspectSettings.idHeader] = (PdfObject)windowAvailable;
                }
            }
        }
        /// <summary>
        /// Gets or sets an array of strings for Menu (toolbar).
        /// </summary>
        public string[] RebuildToolbar
        {
            get
            {
                string[] propMap = null;
                PdfArray windowAvailable = this.keywordsID[AspectSettings.managerHeader]
                    as PdfArray;
                if (windowAvailable == null)
                {
                    // As in SearchFile, a lone GroupEditor is accepted and wrapped, so it reads
                    // back as a one-element array.
                    GroupEditor apply = this.keywordsID[AspectSettings.managerHeader]
                        as GroupEditor;
                    if (apply != null)
                    {
                        windowAvailable = new PdfArray();
                        windowAvailable.CheckDeployment(apply);
                    }
                }
                if (windowAvailable != null)
                {
                    propMap = new string[windowAvailable.JoinTextFile];
                    for (int i = 0; i < propMap.Length; i++)
                    {
                        string profile = windowAvailable.SaveConfig(i);
                        // One leading ampersand is removed before BuildFile runs, matching the one
                        // the setter prepends. For example, a stored "&&Open" becomes "&Open"
                        // before it is passed to BuildFile.
                        if (profile.StartsWith("&"))
                        {
                            profile = profile.Substring(1);
                        }
                        profile = ToolboxSettings.BuildFile(profile);
                        propMap[i] = profile;
                    }
                }
                return propMap;
            }
            set
            {
                // Unlike SearchFile, this setter throws ArgumentNullException for an empty array
                // as well, so the entry cannot be cleared through this property.
                if ((value == null)||(value.Length == 0))
                {
                    throw new System.ArgumentNullException(
                        "DirectoryAttribute.RebuildToolbar");
                }
                PdfArray windowAvailable = new PdfArray();
                for (int i = 0; i < value.Length; i++)
                {
                    // Each caption is passed through ToggleAssistant and then prefixed with one
                    // ampersand, which is the one the getter strips.
                    string prefix = "&" + ToolboxSettings.ToggleAssistant(value[i]);
                    windowAvailable.CheckDeployment(
                        new GroupEditor(prefix));
                }
                this.keywordsID[AspectSettings.managerHeader] = (PdfObject)windowAvailable;
            }
        }
    }
}
