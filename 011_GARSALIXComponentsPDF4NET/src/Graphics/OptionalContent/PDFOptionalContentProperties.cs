namespace GARSALIX.Components.PDF4NET.Graphics.OptionalContent
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;

    /// <summary>
    /// Represents in-file application data optional content groups properties.
    /// </summary>
    public class PDFOptionalContentProperties
    {
        /// <summary>
        /// Keeps the cos optional content properties dictionary.
        /// </summary>
        private PDFCosDictionary dictionary;

        /// <summary>
        /// Keeps optional content groups.
        /// </summary>
        private PDFOptionalContentGroupList optionalContentsList;

        /// <summary>
        /// Keeps properties for optional content groups to be turned on by default.
        /// </summary>
        private PDFOptionalContentGroupList onList;

        /// <summary>
        /// Keeps properties for optional content groups to be turned off by default.
        /// </summary>
        private PDFOptionalContentGroupList offList;

        /// <summary>
        /// Keeps properties for optional content groups to be locked with their current states.
        /// </summary>
        private PDFOptionalContentGroupList lockedList;

        /// <summary>
        /// Keeps hierarchical display tree for navigation panel for optional content groups.
        /// </summary>
        private PDFOptionalContentDisplayTree tree;

        /// <summary>
        /// Initialize an instance of the class.
        /// </summary>
        public PDFOptionalContentProperties()
        {
            // Builds a fresh properties dictionary whose arrays are the lists' own cos arrays, so
            // list edits show up in the document directly.
            this.dictionary = new PDFCosDictionaryContainer();

            this.optionalContentsList = new PDFOptionalContentGroupList();
            this.dictionary[PDFNames.OCGs] = this.optionalContentsList.CosOCGArray;

            PDFCosDictionary defaultConfig = new PDFCosDictionary();
            defaultConfig[PDFNames.Name] = new PDFCosString("Default configuration");

            this.onList = new PDFOptionalContentGroupList();
            defaultConfig[PDFNames.ON] = this.onList.CosOCGArray;

            this.offList = new PDFOptionalContentGroupList();
            defaultConfig[PDFNames.OFF] = this.offList.CosOCGArray;

            this.lockedList = new PDFOptionalContentGroupList();
            defaultConfig[PDFNames.Locked] = this.lockedList.CosOCGArray;

            this.dictionary[PDFNames.D] = defaultConfig;

            this.tree = new PDFOptionalContentDisplayTree();
        }

        /// <summary>
        /// Initialize an instance of the class.
        /// </summary>
        /// <param name="container">Container dictionary that keeps optional content properties.</param>
        internal PDFOptionalContentProperties(PDFCosDictionary container)
        {
            this.dictionary = container;
            this.optionalContentsList = new PDFOptionalContentGroupList(container);

            // Load viewer optional content groups configurations.
            PDFCosDictionary viewerOCConfig = container[PDFNames.D] as PDFCosDictionary;
            if (viewerOCConfig == null)
            {
                viewerOCConfig = new PDFCosDictionary();
                container[PDFNames.D] = viewerOCConfig;
            }

            // When the config has no ON array, every group is treated as on by default.
            bool DefaultOCGAreOn = false;

            PDFCosArray onArray = viewerOCConfig[PDFNames.ON] as PDFCosArray;
            if (onArray == null)
            {
                onArray = new PDFCosArray();
                viewerOCConfig[PDFNames.ON] = onArray;
                DefaultOCGAreOn = true;
            }

            // onArray, offArray and lockedArray keep the loaded entries for the lookups below; the
            // lists get new arrays, filled in groups order.
            this.onList = new PDFOptionalContentGroupList();

            PDFCosArray offArray = viewerOCConfig[PDFNames.OFF] as PDFCosArray;
            if (offArray == null)
            {
                offArray = new PDFCosArray();
                viewerOCConfig[PDFNames.OFF] = offArray;
            }

            this.offList = new PDFOptionalContentGroupList();

            PDFCosArray lockedArray = viewerOCConfig[PDFNames.Locked] as PDFCosArray;
            if (lockedArray == null)
            {
                lockedArray = new PDFCosArray();
                viewerOCConfig[PDFNames.Locked] = lockedArray;
            }

            this.lockedList = new PDFOptionalContentGroupList();

            // The ON, OFF and Locked arrays are rebuilt in groups order so list positions match them.
            this.onList.CosOCGArray = new PDFCosArray();
            viewerOCConfig[PDFNames.ON] = this.onList.CosOCGArray;
            this.offList.CosOCGArray = new PDFCosArray();
            viewerOCConfig[PDFNames.OFF] = this.offList.CosOCGArray;
            this.lockedList.CosOCGArray = new PDFCosArray();
            viewerOCConfig[PDFNames.Locked] = this.lockedList.CosOCGArray;

            // Update default configuration according to the viewer application OCG configuration.
            for (int index = 0; index < this.optionalContentsList.Count; ++index)
            {
                // The ON test runs before OFF, so a group named in both ends up Off by default but
                // stays in both lists.
                if ((onArray.IndexOf(this.optionalContentsList[index].Container) != -1) || DefaultOCGAreOn)
                {
                    this.optionalContentsList[index].DefaultState = PDFOptionalContentGroupDefaultState.On;
                    // Add appends each group's cos entry to the rebuilt ON array, so groups read
                    // from an existing ON array and groups newly on by default follow the groups
                    // order.
                    this.onList.Add(this.optionalContentsList[index]);
                }

                if (offArray.IndexOf(this.optionalContentsList[index].Container) != -1)
                {
                    this.optionalContentsList[index].DefaultState = PDFOptionalContentGroupDefaultState.Off;
                    this.offList.Add(this.optionalContentsList[index]);
                }

                if (lockedArray.IndexOf(this.optionalContentsList[index].Container) != -1)
                {
                    this.optionalContentsList[index].Locked = true;
                    this.lockedList.Add(this.optionalContentsList[index]);
                }
            }

            // Load optional content group hierarchy.
            PDFCosArray orderArray = viewerOCConfig[PDFNames.Order] as PDFCosArray;
            if (orderArray == null)
            {
                orderArray = new PDFCosArray();
                viewerOCConfig[PDFNames.Order] = orderArray;
            }

            // Built after the groups list so Order entries can be matched to group objects;
            // entries naming no known group are dropped from the tree.
            this.tree = new PDFOptionalContentDisplayTree(orderArray, this.optionalContentsList);
        }

        /// <summary>
        /// Gets/sets the optional content properties dictionary container.
        /// </summary>
        internal PDFCosDictionary Container
        {
            get { return this.dictionary; }
            set { this.dictionary = value; }
        }

        /// <summary>
        /// Gets the optional content groups list.
        /// </summary>
        internal PDFOptionalContentGroupList OptionalContentGroups
        {
            get { return this.optionalContentsList; }
        }

        /// <summary>
        /// Gets the optional content groups to be turned on by default.
        /// </summary>
        internal PDFOptionalContentGroupList OnGroups
        {
            get { return this.onList; }
        }

        /// <summary>
        /// Gets the optional content groups to be turned off by default.
        /// </summary>
        internal PDFOptionalContentGroupList OffGroups
        {
            get { return this.offList; }
        }

        /// <summary>
        /// Gets the optional content groups to be locked with their current states.
        /// </summary>
        internal PDFOptionalContentGroupList LockedGroups
        {
            get { return this.lockedList; }
        }

        /// <summary>
        /// Gets the optional content display tree.
        /// </summary>
        public PDFOptionalContentDisplayTree DisplayTree
        {
            get { return this.tree; }
        }
    }
}
