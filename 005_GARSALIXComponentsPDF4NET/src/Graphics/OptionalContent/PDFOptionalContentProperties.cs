using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    /// <summary>
    /// Represents the PDF optional content properties.
    /// </summary>
    public class PDFOptionalContentProperties
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public PDFOptionalContentProperties()
        {
            // -------------------------
            this.cosOCProperties = new PDFCosDictionaryContainer();

            // -------------------------
            this.optionalContentGroups = new PDFOptionalContentGroupList();
            // The list's array is stored directly, so adding groups through the list updates the
            // document.
            this.cosOCProperties[PDFNames.OCGs] = this.optionalContentGroups.CosOCGArray;

            // -------------------------
            var cosOCConfigDict = new PDFCosDictionary();
            // The default configuration is given this fixed name.
            cosOCConfigDict[PDFNames.Name] = new PDFCosString("PDF4NET:OptionalContent");

            // -------------------------
            this.groupsON = new PDFOptionalContentGroupList();
            // The ON, OFF and Locked arrays are likewise shared with their lists.
            cosOCConfigDict[PDFNames.ON] = this.groupsON.CosOCGArray;

            // -------------------------
            this.groupsOFF = new PDFOptionalContentGroupList();
            // Shared with the OFF list, so hidden groups are written directly.
            cosOCConfigDict[PDFNames.OFF] = this.groupsOFF.CosOCGArray;

            // -------------------------
            this.groupsLocked = new PDFOptionalContentGroupList();
            // Shared with the Locked list, so locked groups are written directly.
            cosOCConfigDict[PDFNames.Locked] = this.groupsLocked.CosOCGArray;

            // -------------------------
            this.cosOCProperties[PDFNames.D] = cosOCConfigDict;

            // -------------------------
            this.displayTree = new PDFOptionalContentDisplayTree();
        }

        #endregion

        #region INTERNAL CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        internal PDFOptionalContentProperties(PDFCosDictionary cosOCProperties)
        {
            // -------------------------
            this.cosOCProperties = cosOCProperties;

            // -------------------------
            this.optionalContentGroups = new PDFOptionalContentGroupList(cosOCProperties);

            // ------------------------ 
            // CONFIG OPTIONAL CONTENT GROUPS
            var cosOCConfigDict = cosOCProperties[PDFNames.D] as PDFCosDictionary;
            // A missing or wrong-typed D entry is replaced with an empty configuration, so the
            // document is changed on load.
            if (cosOCConfigDict == null)
            {
                cosOCConfigDict = new PDFCosDictionary();
                cosOCProperties[PDFNames.D] = cosOCConfigDict;
            }

            // -------------------------
            // ON GROUPS
            var addAllGroups = false;

            // The state of ON is read before it is replaced, since a missing ON array marks every
            // group as on.
            var cosOnArray = cosOCConfigDict[PDFNames.ON] as PDFCosArray;
            // Missing and wrong-typed ON entries are both treated as absent.
            if (cosOnArray == null)
            {
                // An empty array is stored so that later adds to the ON list are written into the
                // document.
                cosOnArray = new PDFCosArray();
                cosOCConfigDict[PDFNames.ON] = cosOnArray;

                // -------------------------
                // If there are no ON groups, all the optional content groups must appear on.
                addAllGroups = true;
            }

            // The array is attached after construction and not through the loading constructor, so
            // no groups are read from it here; the loop below fills the list.
            this.groupsON = new PDFOptionalContentGroupList();
            // Points the ON list at the document's array, so adds from the loop go straight into
            // it.
            this.groupsON.CosOCGArray = cosOnArray;

            // -------------------------
            // OFF GROUPS
            var cosOffArray = cosOCConfigDict[PDFNames.OFF] as PDFCosArray;
            // A missing OFF entry means no group starts hidden.
            if (cosOffArray == null)
            {
                // An empty array is stored so that later adds are written into the document.
                cosOffArray = new PDFCosArray();
                cosOCConfigDict[PDFNames.OFF] = cosOffArray;
            }

            // -------------------------
            this.groupsOFF = new PDFOptionalContentGroupList();
            // Points the OFF list at the document's array.
            this.groupsOFF.CosOCGArray = cosOffArray;

            // -------------------------
            // LOCKED GROUPS
            var cosLockedArray = cosOCConfigDict[PDFNames.Locked] as PDFCosArray;
            // A missing Locked entry means no group is locked.
            if (cosLockedArray == null)
            {
                // An empty array is stored so that later adds are written into the document.
                cosLockedArray = new PDFCosArray();
                cosOCConfigDict[PDFNames.Locked] = cosLockedArray;
            }

            // -------------------------
            this.groupsLocked = new PDFOptionalContentGroupList();
            // Points the Locked list at the document's array.
            this.groupsLocked.CosOCGArray = cosLockedArray;

            // -------------------------
            // UPDATE THE OPTIONAL CONTENT COLLECTION
            for (int i = 0; i < this.optionalContentGroups.Count; ++i)
            {
                // -------------------------
                // ON GROUPS
                if (cosOnArray.IndexOf(this.optionalContentGroups[i].OpenIcon) != -1 || addAllGroups)
                {
                    // When ON was missing every group is on; a group also in OFF becomes Off
                    // below, since OFF is checked last.
                    this.optionalContentGroups[i].DefaultState = PDFOptionalContentGroupDefaultState.On;
                    // The dictionary is already in the array, so it is not added again; a group
                    // newly marked on by addAllGroups is added to ON.
                    this.groupsON.Add(this.optionalContentGroups[i]);
                }

                // -------------------------
                // OFF GROUPS
                if (cosOffArray.IndexOf(this.optionalContentGroups[i].OpenIcon) != -1)
                {
                    // A group in both ON and OFF ends with DefaultState Off.
                    this.optionalContentGroups[i].DefaultState = PDFOptionalContentGroupDefaultState.Off;
                    // Also added to the OFF list; the dictionary is already in the document's
                    // array.
                    this.groupsOFF.Add(this.optionalContentGroups[i]);
                }

                // -------------------------
                // LOCKED GROUPS
                if (cosLockedArray.IndexOf(this.optionalContentGroups[i].OpenIcon) != -1)
                {
                    // Locked is separate from the on/off state.
                    this.optionalContentGroups[i].Locked = true;
                    // Also added to the Locked list; the dictionary is already in the document's
                    // array.
                    this.groupsLocked.Add(this.optionalContentGroups[i]);
                }
            }

            // INITIALIZE DISPLAY TREE
            var cosOrderArray = cosOCConfigDict[PDFNames.Order] as PDFCosArray;
            // A missing Order is replaced with an empty array, giving an empty display tree.
            if (cosOrderArray == null)
            {
                // The empty array is stored so the configuration always has an Order entry.
                cosOrderArray = new PDFCosArray();
                cosOCConfigDict[PDFNames.Order] = cosOrderArray;
            }

            // Groups are matched against the main OCGs list, so Order entries not in OCGs are
            // dropped.
            this.displayTree = new PDFOptionalContentDisplayTree(cosOrderArray, this.optionalContentGroups);
        }

        #endregion

        #region INTERNAL PROPERTIES

        /// <summary>
        /// The optional content properties dictionary object.
        /// </summary>
        internal PDFCosDictionary ClearEditor { get => this.cosOCProperties; set => this.cosOCProperties = value; }

        /// <summary>
        /// The primary list of optional content groups.
        /// </summary>
        internal PDFOptionalContentGroupList UncheckForm => this.optionalContentGroups;

        /// <summary>
        /// The list of the visible optional content groups.
        /// </summary>
        internal PDFOptionalContentGroupList AddProcess => this.groupsON;

        /// <summary>
        /// The list of the invisible optional content groups.
        /// </summary>
        internal PDFOptionalContentGroupList ConnectQueue => this.groupsOFF;

        /// <summary>
        /// The list of the locked optional content groups.
        /// </summary>
        internal PDFOptionalContentGroupList BuildTextFile => this.groupsLocked;

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Represents the optional content display tree.
        /// </summary>
        public PDFOptionalContentDisplayTree DisplayTree => this.displayTree;

        #endregion

        #region INTERNAL FIELDS

        /// <summary>
        /// The PDF optional content properties dictionary object.
        /// </summary>
        private PDFCosDictionary cosOCProperties;

        /// <summary>
        /// The document's full list of groups; each entry is matched against the ON, OFF and Locked
        /// lists.
        /// </summary>
        private PDFOptionalContentGroupList optionalContentGroups;

        /// <summary>
        /// This represents the PDF content groups marked to be visible on.
        /// </summary>
        private PDFOptionalContentGroupList groupsON;

        /// <summary>
        /// This represents the PDF content groups marked to be hidden.
        /// </summary>
        private PDFOptionalContentGroupList groupsOFF;

        /// <summary>
        /// This represents the PDF content groups marked as locked.
        /// </summary>
        private PDFOptionalContentGroupList groupsLocked;

        /// <summary>
        /// This represents the optional content display tree.
        /// </summary>
        private PDFOptionalContentDisplayTree displayTree;

        #endregion
    }
}
