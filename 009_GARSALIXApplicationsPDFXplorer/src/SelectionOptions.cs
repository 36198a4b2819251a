/*
 * Wraps one option's key/value store (MethodStack) and exposes typed properties that read from it
 * and write back into it, so the store itself holds the option's data. The constructor rebuilds
 * cached objects from the stored selected-node entry and layout-content entry, picking a layout
 * wrapper by the stored value's type. The selected node and the layout content are kept apart:
 * setting either one clears the other in the store and in its cached field. The child count and
 * the collapsed flag share one stored entry, and child options are kept in a ServerAttribute
 * created with this option as parent.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents an option which can hold child options and various properties.
    /// </summary>
    public class SelectionOptions
    {
        // The options store.
        private MethodStack wrapperSet;

        /// <summary>
        /// Cached parent option; ResolveControl mirrors its store under the pathEnabled entry.
        /// </summary>
        private SelectionOptions colorInitialized;

        /// <summary>
        /// Child collection, built once in the constructor with this option as its parent and never
        /// replaced.
        /// </summary>
        private ServerAttribute childCaption;

        /// <summary>
        /// Cached selected node built from the sessionInitialized entry; cleared whenever layout
        /// content is assigned.
        /// </summary>
        private DirectoryEventArgs idInstance;

        /// <summary>
        /// Cached layout content built from the containerSet entry; stays null when that entry is
        /// missing or of an unrecognized type.
        /// </summary>
        private ToolboxToken currentCategory;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionOptions"/> class.
        /// </summary>
        public SelectionOptions()
            : this(new StoreInfo())
        {
            // Starts from a fresh StoreInfo and seeds the previousWindow entry, which
            // ResolveToolbar reads as the child count.
            this.wrapperSet[ActivitySite.previousWindow] = new SelectionService(FileStream.AllocateMenu(3256));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionOptions"/> class.
        /// </summary>
        /// <param name="wrapperSet">The options store.</param>
        internal SelectionOptions(MethodStack wrapperSet)
        {
            // ServerAttribute's constructor only keeps this reference, so creating it before
            // wrapperSet is assigned is harmless.
            this.childCaption = new ServerAttribute(this);
            this.wrapperSet = wrapperSet;
            if (wrapperSet[ActivitySite.sessionInitialized] != null)
            {
                // The as-cast passes null to DisableVector when the entry is not a MethodStack.
                this.idInstance = DirectoryEventArgs.DisableVector(wrapperSet[ActivitySite.sessionInitialized] as MethodStack);
            }

            // The layout entry can be an AspectFactory, a QueueDictionary or a
            // ConditionCollection, and each maps to a different ToolboxToken.
            if (wrapperSet[ActivitySite.containerSet] != null)
            {
                AspectFactory a = wrapperSet[ActivitySite.containerSet] as AspectFactory;
                if (a != null)
                {
                    // An array whose probed element is a SelectionService becomes a PaneQueue; any
                    // other array becomes a WindowSet.
                    if (a[FileStream.ProcessOutline(3264)] is SelectionService)
                    {
                        this.currentCategory = new PaneQueue(a);
                    }
                    else
                    {
                        this.currentCategory = new WindowSet(a);
                    }
                }
                else
                {
                    QueueDictionary b = wrapperSet[ActivitySite.containerSet] as QueueDictionary;
                    if (b != null)
                    {
                        // A plain text entry is handed to SelectionContext as it is.
                        this.currentCategory = new SelectionContext();
                        (this.currentCategory as SelectionContext).DisableVector = b;
                    }
                    else
                    {
                        ConditionCollection c = wrapperSet[ActivitySite.containerSet] as ConditionCollection;
                        if (c != null)
                        {
                            // The ConditionCollection is turned into a QueueDictionary from its
                            // CopyComponent text, so SelectionContext receives a QueueDictionary
                            // on both text paths.
                            this.currentCategory = new SelectionContext();
                            (this.currentCategory as SelectionContext).DisableVector = new QueueDictionary(c.CopyComponent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the store where the options are kept.
        /// </summary>
        internal MethodStack AllocateMenu
        {
            // Replacing the store does not rebuild the cached parent, node or layout fields.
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
        /// Gets the store where the options are kept.
        /// </summary>
        /// <value>The store.</value>
        public MethodStack GenerateLine
        {
            // Same object as AllocateMenu, but read-only for public callers.
            get
            {
                return this.wrapperSet;
            }
        }

        /// <summary>
        /// Gets or sets the text of the option.
        /// </summary>
        public string ReplaceFunction
        {
            get
            {
                // Reads through ClearProject by string key with a null fallback, while the setter
                // writes the timerEnabled entry; a null value stores null there.
                return this.wrapperSet.ClearProject(DeploymentProvider.FindCondition(2021), null);
            }

            set
            {
                if (value == null)
                    this.wrapperSet[ActivitySite.timerEnabled] = null;
                else
                    this.wrapperSet[ActivitySite.timerEnabled] = new QueueDictionary(value);
            }
        }

        /// <summary>
        /// Gets or sets the parent option.
        /// </summary>
        /// <value>The parent.</value>
        public SelectionOptions ResolveControl
        {
            get
            {
                return this.colorInitialized;
            }

            internal set
            {
                // The body runs only when the comparison of value with the cached parent equals
                // the returned flag; the cache and the pathEnabled entry then change together.
                if ((value == this.colorInitialized ? 1 : 0) == FileStream.ProcessOutline(3112))
                {
                    this.colorInitialized = value;
                    if (this.colorInitialized != null)
                        this.wrapperSet[ActivitySite.pathEnabled] = this.colorInitialized.AllocateMenu;
                    else
                        this.wrapperSet[ActivitySite.pathEnabled] = null;
                }
            }
        }

        /// <summary>
        /// Gets the collection of child options.
        /// </summary>
        /// <value>A child option collection.</value>
        public ServerAttribute AddPage
        {
            get
            {
                return this.childCaption;
            }
        }

        /// <summary>
        /// Gets or sets the color of the option.
        /// </summary>
        public VectorService DisableVector
        {
            get
            {
                // The color is held as an array of doubles; whether the conversion branch is taken
                // depends on the array existing and on its length.
                AspectFactory a = this.wrapperSet[ActivitySite.cancelHandle] as AspectFactory;
                if ((a == null ? FileStream.ProcessOutline(3120) : (a.GeneratePlugin == FileStream.ProcessOutline(3116) ? 1 : 0)) != 0)
                {
                    double[] bgs = a.CloseCondition();
                    // Each of three components is scaled, offset and cast to a byte to build the
                    // color.
                    return new VectorService(
                        (byte)(FileStream.AllocateMenu(3124) * bgs[FileStream.ProcessOutline(3132)] + FileStream.AllocateMenu(3136)),
                        (byte)(FileStream.AllocateMenu(3144) * bgs[FileStream.ProcessOutline(3152)] + FileStream.AllocateMenu(3156)),
                        (byte)(FileStream.AllocateMenu(3164) * bgs[FileStream.ProcessOutline(3172)] + FileStream.AllocateMenu(3176)));
                }
                else
                    return new VectorService((byte)FileStream.ProcessOutline(3184), (byte)FileStream.ProcessOutline(3188), (byte)FileStream.ProcessOutline(3192));
            }

            set
            {
                // Stores the color's QuoteServer values in a new AspectFactory; null clears the
                // entry.
                if (value != null)
                    this.wrapperSet[ActivitySite.cancelHandle] = new AspectFactory(value.QuoteServer);
                else
                    this.wrapperSet[ActivitySite.cancelHandle] = null;
            }
        }

        /// <summary>
        /// Gets or sets the kind of the option.
        /// </summary>
        public ActivatorInvoker FindStore
        {
            get
            {
                // Stored kind values above the bound are replaced before the enum cast, so the
                // getter returns a clamped value.
                int result = this.wrapperSet.PublishAddin(DeploymentProvider.FindCondition(2346), FileStream.ProcessOutline(3196));
                if (result > FileStream.ProcessOutline(3200))
                    result = FileStream.ProcessOutline(3204);
                return (ActivatorInvoker)result;
            }

            set
            {
                if ((value == this.FindStore ? 1 : 0) == FileStream.ProcessOutline(3208))
                {
                    int val = (int)value;
                    // Values outside the accepted range are replaced by one fixed value before
                    // storing.
                    if ((val < FileStream.ProcessOutline(3212) ? FileStream.ProcessOutline(3220) : (val > FileStream.ProcessOutline(3216) ? 1 : 0)) != 0)
                        val = FileStream.ProcessOutline(3224);
                    this.wrapperSet[ActivitySite.outputInstance] = new SelectionService(val);
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected option node.
        /// </summary>
        public DirectoryEventArgs DetachEmulator
        {
            get
            {
                return this.idInstance;
            }

            set
            {
                // Assigning a non-null node also clears the containerSet entry and the cached
                // layout, keeping node and layout exclusive; assigning null only clears the node.
                if ((this.idInstance == value ? 1 : 0) == FileStream.ProcessOutline(3228))
                {
                    this.idInstance = value;
                    if (this.idInstance == null)
                        this.wrapperSet[ActivitySite.sessionInitialized] = null;
                    else
                    {
                        this.wrapperSet[ActivitySite.sessionInitialized] = this.idInstance.ResolveControl;
                        this.wrapperSet[ActivitySite.containerSet] = null;
                        this.currentCategory = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the layout content of the option.
        /// </summary>
        public ToolboxToken AttachControl
        {
            get
            {
                return this.currentCategory;
            }

            set
            {
                // Mirror of DetachEmulator: assigning non-null layout content clears the stored
                // and cached node.
                if ((this.currentCategory == value ? 1 : 0) == FileStream.ProcessOutline(3232))
                {
                    this.currentCategory = value;
                    if (this.currentCategory == null)
                        this.wrapperSet[ActivitySite.containerSet] = null;
                    else
                    {
                        // A SelectionContext is stored as its text object; any other token is
                        // stored through ReplaceFunction.
                        SelectionContext d = value as SelectionContext;
                        if (d != null)
                            this.wrapperSet[ActivitySite.containerSet] = d.DisableVector;
                        else
                            this.wrapperSet[ActivitySite.containerSet] = currentCategory.ReplaceFunction;
                        this.wrapperSet[ActivitySite.sessionInitialized] = null;
                        this.idInstance = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this option is collapsed.
        /// </summary>
        public bool DisposeControl
        {
            get
            {
                // The collapsed state is derived from the stored count, not kept in a separate
                // entry.
                return (this.ResolveToolbar < FileStream.ProcessOutline(3236) ? 1 : 0) == FileStream.ProcessOutline(3240);
            }

            set
            {
                // Toggling negates the count; a count of 0 negates to 0, so the stored value stays
                // the same.
                if ((value == this.DisposeControl ? 1 : 0) == FileStream.ProcessOutline(3244))
                    this.ResolveToolbar = -this.ResolveToolbar;
            }
        }

        /// <summary>
        /// Gets or sets the stored child option count.
        /// </summary>
        internal int ResolveToolbar
        {
            get
            {
                // Read by string key with a fallback; writes go to previousWindow, the same entry
                // ServerAttribute adjusts when children are inserted or removed.
                return this.wrapperSet.PublishAddin(DeploymentProvider.FindCondition(2446), FileStream.ProcessOutline(3248));
            }

            set
            {
                if ((value == this.ResolveToolbar ? 1 : 0) == FileStream.ProcessOutline(3252))
                    this.wrapperSet[ActivitySite.previousWindow] = new SelectionService(value);
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Returns the option text, which is null when no text entry is stored.
            return this.ReplaceFunction;
        }
    }
}
