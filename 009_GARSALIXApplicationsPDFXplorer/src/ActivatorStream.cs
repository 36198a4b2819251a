using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a control within an options store.
    /// </summary>
    public class ActivatorStream
    {
        // The options store.
        private MethodStack wrapperSet;

        private DomainContext colorInitialized;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivatorStream"/> class.
        /// </summary>
        public ActivatorStream()
            : this(new StoreInfo())
        {
            // A new control gets a default type marker before its required text is set; the text
            // setter would reject an empty value.
            this.wrapperSet[ActivitySite.lastNode] = ActivitySite.syncObjectHeader;
            this.AllocateMenu = DeploymentProvider.FindCondition(2778);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivatorStream"/> class.
        /// </summary>
        /// <param name="wrapperSet">The options store.</param>
        internal ActivatorStream(MethodStack wrapperSet)
        {
            this.wrapperSet = wrapperSet;
            // Stored values are wrapped in a new container with a leading marker before being
            // handed to DomainContext.
            MethodStack values = wrapperSet[ActivitySite.firstTimer] as MethodStack;
            if (values != null)
            {
                AspectFactory ops = new AspectFactory();
                ops.DisableQueue(ActivitySite.syncObjectMap);
                ops.DisableQueue(values);
                this.colorInitialized = new DomainContext(ops);
            }
        }

        /// <summary>
        /// Gets or sets the store that holds the options.
        /// </summary>
        /// <value>The options store.</value>
        internal MethodStack ProcessOutline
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
                string column = this.wrapperSet.ClearProject(DeploymentProvider.FindCondition(2474), "");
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
                    this.wrapperSet[ActivitySite.previousOutput] = ActivitySite.lastData;
            }
        }

        /// <summary>
        /// Gets or sets an optional text value of the control.
        /// </summary>
        public string AllocateStub
        {
            get
            {
                return this.wrapperSet.ClearProject(DeploymentProvider.FindCondition(2603), null);
            }

            set
            {
                if (value == null)
                    this.wrapperSet[ActivitySite.lockCache] = null;
                else
                    this.wrapperSet[ActivitySite.lockCache] = new QueueDictionary(value);
            }
        }

        /// <summary>
        /// Gets or sets the required text of the control; it cannot be null or empty.
        /// </summary>
        public string AllocateMenu
        {
            get
            {
                return this.wrapperSet.ClearProject(DeploymentProvider.FindCondition(2636), null);
            }

            set
            {
                // Null and empty are both rejected, so the getter returns a value only when one
                // has been set through this store.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException(DeploymentProvider.FindCondition(2689));
                else
                    this.wrapperSet[ActivitySite.rootSyncObject] = new QueueDictionary(value);
            }
        }

        /// <summary>
        /// Gets or sets an optional text value of the control.
        /// </summary>
        public string GenerateLine
        {
            get
            {
                return this.wrapperSet.ClearProject(DeploymentProvider.FindCondition(2740), null);
            }

            set
            {
                if (value == null)
                    this.wrapperSet[ActivitySite.activeCaption] = null;
                else
                    this.wrapperSet[ActivitySite.activeCaption] = new QueueDictionary(value);
            }
        }

        /// <summary>
        /// Gets or sets an optional text value of the control.
        /// </summary>
        public string ReplaceFunction
        {
            get
            {
                return this.wrapperSet.ClearProject(DeploymentProvider.FindCondition(2767), null);
            }

            set
            {
                if (value == null)
                    this.wrapperSet[ActivitySite.handlerEnabled] = null;
                else
                    this.wrapperSet[ActivitySite.handlerEnabled] = new QueueDictionary(value);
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
                    this.wrapperSet[ActivitySite.firstTimer] = null;
                else
                    this.wrapperSet[ActivitySite.firstTimer] = this.colorInitialized.RemoveReference[FileStream.ProcessOutline(3452)];
            }
        }
    }
}
