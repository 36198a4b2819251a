using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents the settings for a page in an options dialog.
    /// </summary>
    public class ConnectionType
    {
        // The page settings store.
        private MethodStack wrapperSet;

        private int[] colorInitialized;

        private DatabaseEditor childCaption;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionType"/> class.
        /// </summary>
        public ConnectionType()
        {
            this.wrapperSet = new MethodStack();
            // A new page starts with a default text entry, so the AllocateMenu getter has a value.
            this.wrapperSet[DeploymentProvider.FindCondition(2892)] = new ConditionCollection(DeploymentProvider.FindCondition(3054));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionType"/> class.
        /// </summary>
        /// <param name="wrapperSet">The page store.</param>
        /// <param name="optionMetadata">The metadata for the page options.</param>
        internal ConnectionType(MethodStack wrapperSet, DeviceSet optionMetadata)
        {
            this.wrapperSet = wrapperSet;

            // The options are part of the page store.
            AspectFactory optionsContainer = this.wrapperSet[ActivitySite.colorPosition] as AspectFactory;

            // Assumes the page store always holds an options container; a missing one throws here.
            this.colorInitialized = new int[optionsContainer.GeneratePlugin];
            for (int i = FileStream.ProcessOutline(3600); i < this.colorInitialized.Length; i += FileStream.ProcessOutline(3616))
            {
                // Each entry may be a direct id or a store with an id. Other entry types keep the
                // default value and are then resolved through the metadata.
                long optionID = FileStream.ProcessOutline(3604);

                MenuService WID = optionsContainer[i] as MenuService;
                if (WID != null)
                {
                    optionID = WID.ChangeFunction;
                }
                else
                {
                    StoreInfo LID = optionsContainer[i] as StoreInfo;
                    if (LID != null)
                    {
                        optionID = LID.SearchDockingPane;
                    }
                }

                if ((optionID == FileStream.ProcessOutline(3608) ? 1 : 0) == FileStream.ProcessOutline(3612))
                {
                    optionID = optionMetadata.CloseCondition(optionID);
                }

                // Ids are stored as long but narrowed to int; larger values would wrap in an
                // unchecked context.
                this.colorInitialized[i] = (int)optionID;
            }

            AspectFactory settings = this.wrapperSet[ActivitySite.uriDisposed] as AspectFactory;
            if (settings != null)
            {
                childCaption = DatabaseEditor.ToggleCommand(settings);
            }
        }

        /// <summary>
        /// Gets or sets the store that holds the options.
        /// </summary>
        /// <value>The options store.</value>
        internal MethodStack DetachSolution
        {
            get
            {
                return this.wrapperSet;
            }

            set
            {
                this.wrapperSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the options ids.
        /// </summary>
        /// <value>The options id values.</value>
        public int[] AllocateStub
        {
            get
            {
                return this.colorInitialized;
            }
            set
            {
                if (value == null)
                    throw new System.ArgumentNullException(DeploymentProvider.FindCondition(2838), DeploymentProvider.FindCondition(2849));

                this.colorInitialized = value;
            }
        }

        /// <summary>
        /// Gets or sets the text that represents the page.
        /// </summary>
        public string AllocateMenu
        {
            get
            {
                string text = this.wrapperSet.ClearProject(DeploymentProvider.FindCondition(2892), "");
                // Text that passes this check is decoded without its leading part. Empty text
                // returns unchanged.
                if ((text.Length <= FileStream.ProcessOutline(3580) ? FileStream.ProcessOutline(3592) : (text[FileStream.ProcessOutline(3584)] == FileStream.ProcessOutline(3588) ? 1 : 0)) != 0)
                {
                    text = text.Substring(FileStream.ProcessOutline(3596));
                    text = ActivatorScope.GenerateLine(text);
                }

                return text;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new System.ArgumentNullException(DeploymentProvider.FindCondition(2923), DeploymentProvider.FindCondition(2952));

                // Text with this prefix is saved as a condition collection; other text is saved as
                // a plain value.
                if (value.StartsWith(DeploymentProvider.FindCondition(2002)))
                    this.wrapperSet[DeploymentProvider.FindCondition(2892)] = new ConditionCollection(value);
                else
                    this.wrapperSet[DeploymentProvider.FindCondition(2892)] = new QueueDictionary(value);
            }
        }

        /// <summary>
        /// Gets or sets the icon that represents the page.
        /// </summary>
        public DatabaseEditor GenerateLine
        {
            get
            {
                return childCaption;
            }

            set
            {
                childCaption = value;
                // Null removes the icon entry through the store instead of storing null.
                if (childCaption == null)
                    this.wrapperSet.SaveToolbox(DeploymentProvider.FindCondition(3031));
                else
                    this.wrapperSet[ActivitySite.uriDisposed] = value.DisconnectBitmap;
            }
        }
    }
}
