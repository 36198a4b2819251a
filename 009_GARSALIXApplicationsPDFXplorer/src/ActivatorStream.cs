using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a control within an options store.
    /// </summary>
    public class ActivatorStream
    {
        // The options store.
        private ConnectionList wrapperSet;

        private DomainContext colorInitialized;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivatorStream"/> class.
        /// </summary>
        public ActivatorStream()
            : this(new ReferenceManager())
        {
            // A new control gets a default type marker before its required text is set; the text
            // setter would reject an empty value.
            this.wrapperSet[AspectSettings.lastNode] = ActivitySite.syncObjectHeader;
            this.AllocateMenu = DeploymentProvider.FindCondition(2778);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivatorStream"/> class.
        /// </summary>
        /// <param name="wrapperSet">The options store.</param>
        internal ActivatorStream(ConnectionList wrapperSet)
        {
            this.wrapperSet = wrapperSet;
            // Stored values are wrapped in a new container with a leading marker before being
            // handed to DomainContext.
            ConnectionList values = wrapperSet[AspectSettings.firstTimer] as ConnectionList;
            if (values != null)
            {
                AspectFactory ops = new AspectFactory();
                ops.CheckDeployment(AspectSettings.syncObjectMap);
                ops.CheckDeployment(values);
                this.colorInitialized = new DomainContext(ops);
            }
        }

        /// <summary>
        /// Gets or sets the store that holds the options.
        /// </summary>
        /// <value>The options store.</value>
        internal ConnectionList ProcessOutline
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
        /// Gets or sets the layout type.
        /// </summary>
        /// <value>The layout type.</value>
        public PartitionProvider DetachSolution
        {
            get
            {
                PartitionProvider lt = (PartitionProvider)FileStream.ProcessOutline(3432);
                string column = this.wrapperSet.BuildEmulator(DeploymentProvider.FindCondition(2474), "");
                // Unknown or missing column text falls back to the default layout type.
                if (column == DeploymentProvider.FindCondition(2479))
                    lt = (PartitionProvider)FileStream.ProcessOutline(3436);
                else if (column == DeploymentProvider.FindCondition(2498))
                    lt = (PartitionProvider)FileStream.ProcessOutline(3440);
                return lt;
            }

            set
            {
                // This one layout value is rejected outright. Other values besides Manual and the
                // value checked below leave the store unchanged.
                if ((int)value == FileStream.ProcessOutline(3444))
                    throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(2519), DeploymentProvider.FindCondition(2528));

                if (value == PartitionProvider.Manual)
                    this.wrapperSet[ActivitySite.previousOutput] = ActivitySite.previousCancel;
                else if ((int)value == FileStream.ProcessOutline(3448))
                    this.wrapperSet[ActivitySite.previousOutput] = AspectSettings.lastData;
            }
        }

        /// <summary>
        /// Gets or sets an optional text value of the control.
        /// </summary>
        public string AllocateStub
        {
            get
            {
                return this.wrapperSet.BuildEmulator(DeploymentProvider.FindCondition(2603), null);
            }

            set
            {
                if (value == null)
                    this.wrapperSet[AspectSettings.lockCache] = null;
                else
                    this.wrapperSet[AspectSettings.lockCache] = new QueueDictionary(value);
            }
        }

        /// <summary>
        /// Gets or sets the required text of the control; it cannot be null or empty.
        /// </summary>
        public string AllocateMenu
        {
            get
            {
                return this.wrapperSet.BuildEmulator(DeploymentProvider.FindCondition(2636), null);
            }

            set
            {
                // Null and empty are both rejected, so the getter returns a value only when one
                // has been set through this store.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException(DeploymentProvider.FindCondition(2689));
                else
                    this.wrapperSet[AspectSettings.rootSyncObject] = new QueueDictionary(value);
            }
        }

        /// <summary>
        /// Gets or sets an optional text value of the control.
        /// </summary>
        public string GenerateLine
        {
            get
            {
                return this.wrapperSet.BuildEmulator(DeploymentProvider.FindCondition(2740), null);
            }

            set
            {
                if (value == null)
                    this.wrapperSet[AspectSettings.activeCaption] = null;
                else
                    this.wrapperSet[AspectSettings.activeCaption] = new QueueDictionary(value);
            }
        }

        /// <summary>
        /// Gets or sets an optional text value of the control.
        /// </summary>
        public string ReplaceFunction
        {
            get
            {
                return this.wrapperSet.BuildEmulator(DeploymentProvider.FindCondition(2767), null);
            }

            set
            {
                if (value == null)
                    this.wrapperSet[AspectSettings.handlerEnabled] = null;
                else
                    this.wrapperSet[AspectSettings.handlerEnabled] = new QueueDictionary(value);
            }
        }

        /// <summary>
        /// Gets or sets the stored values of the control.
        /// </summary>
        public DomainContext ResolveControl
        {
            get
            {
                return this.colorInitialized;
            }

            set
            {
                // The field is set before the store, and only one inner element of the container
                // is stored.
                this.colorInitialized = value;
                if (this.colorInitialized == null)
                    this.wrapperSet[AspectSettings.firstTimer] = null;
                else
                    this.wrapperSet[AspectSettings.firstTimer] = this.colorInitialized.RemoveReference[FileStream.ProcessOutline(3452)];
            }
        }
    }
}
