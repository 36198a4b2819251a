using System;

using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Provides a highlevel wrapper to the low-level SDL structure.  If you do not want work with the complexity
    /// of the underlying SDL constructs, use this class.
    /// </summary>
    public class ContextInvoker
    {
        BitmapService _tag;
        QueueDictionary _master;

        /// <summary>
        /// Creates a new instance of the SDL revision class.
        /// </summary>
        public ContextInvoker()
        {
            // Builds the full tag, converter and aspect table chain up front so that the getters
            // below never see a null link in a new instance.
            AspectTable aspectTable = new AspectTable();
            SymbolConverter converter = new SymbolConverter();
            converter.DetachSolution = aspectTable;
            this._tag = new BitmapService();
            this._tag.AllocateMenu = converter;
            this.AllocateStub = IconHelper.Default;
            this._master = new QueueDictionary();
            // Reads the clock once so that the creation and modification times of a new revision
            // are identical.
            var temp = DateTime.Now;
            this.AddPage = temp;
            this.DisableVector = temp;
        }

        /// <summary>
        /// Creates an SDL revision instance over the trailer.
        /// </summary>
        /// <param name="trailer">The document trailer that contains the latest revision.</param>
        internal ContextInvoker(MethodStack trailer)
        {
            // Unlike the public constructor, this one fills in no default type, data or
            // timestamps; the getters fall back to defaults when the chain below the tag is
            // missing.
            this._master = new QueueDictionary();
            this._tag = new BitmapService(trailer);
        }

        /// <summary>
        /// Creates an SDL revision instance over the serialized data.
        /// </summary>
        /// <param name="trailer">The serialized data of the revision.</param>
        public ContextInvoker(byte[] trailer)
            : this()
        {
            // Runs after the parameterless constructor, so the data setter stamps both timestamps
            // again, overwriting the ones set there.
            this.AllocateMenu = trailer;
        }

        internal BitmapService ProcessOutline
        {
            get { return _tag; }
            set { _tag = value; }
        }

        internal QueueDictionary DetachSolution
        {
            get { return _master; }
            set { _master = value; }
        }

        /// <summary>
        /// Gets or sets the major type associated with this revision.
        /// </summary>
        public IconHelper AllocateStub
        {
            get
            {
                // A missing value, or any string that matches none of the four below, is reported
                // as Default.
                IconHelper value = IconHelper.Default; // default

                string major = this._tag.ProcessOutline.ClearProject(DeploymentProvider.FindCondition(1872), DeploymentProvider.FindCondition(1903));

                if (major == DeploymentProvider.FindCondition(1928))
                {
                    value = IconHelper.Version1;                    
                }
                else if (major == DeploymentProvider.FindCondition(1943))
                {
                    value = IconHelper.Version2;
                }
                else if (major == DeploymentProvider.FindCondition(1954))
                {
                    value = IconHelper.Version3;
                }
                else if (major == DeploymentProvider.FindCondition(1979))
                {
                    value = IconHelper.Version4;
                }

                return value;
            }

            set
            {                                
                // Stores a fixed prefix followed by the enum name; the getter compares against
                // fixed strings, so changing the prefix or an enum name changes what the getter
                // reads back.
                this._tag.ProcessOutline[DeploymentProvider.FindCondition(1872)] = new ConditionCollection(DeploymentProvider.FindCondition(2002) + value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the serialized data for this revision.
        /// </summary>
        public byte[] AllocateMenu
        {
            get
            {                
                byte[] data = null;
                if (this._tag != null && this._tag.AllocateMenu != null && this._tag.AllocateMenu.DetachSolution != null)
                {
                    data = this._tag.AllocateMenu.DetachSolution.ProcessOutline;
                }
                return data;
            }

            set
            {
                // Null is rejected; an empty array is accepted.
                if (value == null)
                {
                    throw new System.ArgumentNullException(DeploymentProvider.FindCondition(2005));
                }

                // Creates any missing link in the tag, converter and aspect chain so the
                // assignment below cannot hit a null.
                if (this._tag == null)
                {
                    this._tag = new BitmapService();
                }

                if (this._tag.AllocateMenu == null)
                {
                    this._tag.AllocateMenu = new SymbolConverter();
                }

                if (this._tag.AllocateMenu.DetachSolution == null)
                {
                    this._tag.AllocateMenu.DetachSolution = new AspectTable();
                }

                this._tag.AllocateMenu.DetachSolution.ProcessOutline = value;
                // Setting the data resets both the creation and the modification timestamp to now,
                // so replacing the data counts as a new creation.
                this._tag.AllocateMenu.DetachSolution.AllocateStub = DateTime.Now;
                this._tag.AllocateMenu.DetachSolution.AllocateMenu = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the unique identifier for this revision.  
        /// </summary>
        public string GenerateLine
        {
            get
            {
                return this._tag.DetachSolution;
            }

            set
            {
                // Only a changed value is copied into both places, which keeps the tag identifier
                // and the list key equal.
                if (value != this.GenerateLine)
                {
                    this._tag.DetachSolution = value;
                    this._master.CopyComponent = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the minor version of the profile used to create this revision,
        /// default is null for an empty catalog dictionary.
        /// </summary>
        public string ReplaceFunction
        {
            get
            {
                string value = null;

                if (this._tag != null && this._tag.AllocateMenu != null && this._tag.AllocateMenu.DetachSolution != null)
                {
                    value = this._tag.AllocateMenu.DetachSolution.DetachSolution;
                }

                return value;
            }

            set
            {
                if (this._tag == null)
                {
                    this._tag = new BitmapService();
                }

                if (this._tag.AllocateMenu == null)
                {
                    this._tag.AllocateMenu = new SymbolConverter();
                }

                if (this._tag.AllocateMenu.DetachSolution == null)
                {
                    this._tag.AllocateMenu.DetachSolution = new AspectTable();
                }

                this._tag.AllocateMenu.DetachSolution.DetachSolution = value;
                // Changing the minor version updates only the modification timestamp, not the
                // creation timestamp.
                this._tag.AllocateMenu.DetachSolution.AllocateMenu = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets a descriptive value of this revision; setting it updates
        /// the modification timestamp.
        /// </summary>
        public string ResolveControl
        {
            get
            {
                return this._tag.AllocateStub;
            }

            set
            {
                this._tag.AllocateStub = value;
                // Unlike the timestamp setters, which only store the value they are given,
                // changing the description also marks the revision as modified.
                this.DisableVector = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the creation timestamp of this revision.  
        /// Default is DateTime.MinValue when no catalog dictionary exists.
        /// </summary>
        public DateTime AddPage
        {
            get
            {
                DateTime value = DateTime.MinValue;
                if (this._tag != null && this._tag.AllocateMenu != null && this._tag.AllocateMenu.DetachSolution != null)
                {
                    value = this._tag.AllocateMenu.DetachSolution.AllocateStub;
                }

                return value;
            }

            set
            {
                if (this._tag == null)
                {
                    this._tag = new BitmapService();
                }

                if (this._tag.AllocateMenu == null)
                {
                    this._tag.AllocateMenu = new SymbolConverter();
                }

                if (this._tag.AllocateMenu.DetachSolution == null)
                {
                    this._tag.AllocateMenu.DetachSolution = new AspectTable();
                }

                this._tag.AllocateMenu.DetachSolution.AllocateStub = value;
            }
        }

        /// <summary>
        /// Gets or sets the last modification timestamp of this revision.
        /// Default is DateTime.MinValue when no catalog dictionary exists.
        /// </summary>
        public DateTime DisableVector
        {
            get
            {
                DateTime value = DateTime.MinValue;
                if (this._tag != null && this._tag.AllocateMenu != null && this._tag.AllocateMenu.DetachSolution != null)
                {
                    value = this._tag.AllocateMenu.DetachSolution.AllocateMenu;
                }

                return value;
            }

            set
            {
                if (this._tag == null)
                {
                    this._tag = new BitmapService();
                }

                if (this._tag.AllocateMenu == null)
                {
                    this._tag.AllocateMenu = new SymbolConverter();
                }

                if (this._tag.AllocateMenu.DetachSolution == null)
                {
                    this._tag.AllocateMenu.DetachSolution = new AspectTable();
                }

                this._tag.AllocateMenu.DetachSolution.AllocateMenu = value;
            }
        }
    }

    /// <summary>
    /// Represents a document revision history.  
    /// </summary>
    public class ViewType : Collection<ContextInvoker>
    {
        AspectFactory _tag;
        AspectFactory _item;

        /// <summary>
        /// Create a revision history around an existing document.
        /// </summary>
        /// <param name="trailer">The document trailer dictionary containing the current
        /// original data.</param>
        internal ViewType(MethodStack trailer)
        {
            // A document with no catalog, or no metadata in it, ends up with an empty list rather
            // than a null one.
            MethodStack catalog = trailer[ActivitySite.cancelHeader] as MethodStack;
            if (catalog != null)
            {
                MethodStack caMetadata = catalog[ActivitySite.parentGenerator] as MethodStack;
                if (caMetadata != null)
                {
                    this._item = LoadInfo(caMetadata);
                }
            }

            if (this._item == null)
            {
                this._item = new AspectFactory();
            }
                                  
            this._tag = trailer[DeploymentProvider.FindCondition(2014)] as AspectFactory;
            // The backing array holds pairs in order, the key at 2*i and the revision data at
            // 2*i+1, so revision i is at slots 4 and 5 when i is 2.
            for (int i = 0; i < this._item.GeneratePlugin; i += 2)
            {
                MethodStack metadata = this._item[i + 1] as MethodStack;
                
                ContextInvoker revision = new ContextInvoker(metadata);
                revision.DetachSolution = this._item[i] as QueueDictionary;
                // Calls the base method directly so that building the list from existing data does
                // not write the pairs back into the array or create new identifiers.
                base.InsertItem(i / 2, revision);
            }
        }

        internal AspectFactory ProcessOutline
        {
            get
            {
                return this._item;
            }
        }

        AspectFactory LoadInfo(MethodStack dict)
        {
            AspectFactory revController = new AspectFactory();
            Produce(revController, dict);
            return revController;
        }

        void Produce(AspectFactory a, MethodStack b)
        {
            AspectFactory revisions = b[ActivitySite.cancelHeader] as AspectFactory;

            if (revisions != null)
            {
                // Entries come in key/value pairs; a pair whose second entry is not a dictionary
                // is skipped.
                for (int i = 0; i < revisions.GeneratePlugin; i += 2)
                {
                    QueueDictionary key = revisions[i] as QueueDictionary;
                    MethodStack cat = revisions[i + 1] as MethodStack;
                    if (cat != null)
                    {
                        a.DisableQueue(key);
                        a.DisableQueue(cat);
                    }
                }
            }

            AspectFactory predest = b[ActivitySite.generatorPosition] as AspectFactory;
            if (predest != null)
            {
                // Walks every entry recursively, so nested revisions are gathered into the
                // same flat list.
                for (int i = 0; i < predest.GeneratePlugin; ++i)
                {
                    MethodStack array = predest[i] as MethodStack;
                    Produce(a, array);
                }
            }
        }

        /// <summary>
        /// Insert a new item to the revision list.
        /// </summary>
        /// <param name="index">The index to insert the new item.</param>
        /// <param name="newItem">The new revision to insert.</param>
        protected override void InsertItem(int index, ContextInvoker newItem)
        {
            // A revision already in the list is ignored, so adding it twice has no effect.
            if (this.IndexOf(newItem) == -1)
            {
                base.InsertItem(index, newItem);

                if (string.IsNullOrEmpty(newItem.DetachSolution.CopyComponent))
                {
                    // Adds the current count to the tick value so that two revisions added within
                    // the same tick still get different identifiers.
                    newItem.DetachSolution.CopyComponent = DateTime.Now.Ticks.ToString() + this.Count.ToString();
                }

                // Maintain the both the sequential and the lookup versions of the
                // object now.
                this._item.IncreaseControl(index * 2, newItem.DetachSolution);
                this._item.IncreaseControl(index * 2 + 1, newItem.ProcessOutline.ProcessOutline);

                if (this._tag != null && this._tag.JoinDialog(newItem.ProcessOutline.ProcessOutline) == -1)
                {
                    this._tag.DisableQueue(newItem.ProcessOutline.ProcessOutline);
                }
            }
        }

        /// <summary>
        /// Overridden, used to set sibling document values when index set directly instead
        /// of through the methods.
        /// </summary>
        /// <param name="index">Value to set.</param>
        /// <param name="newItem">New value</param>
        protected override void SetItem(int index, ContextInvoker newItem)
        {
            base.SetItem(index, newItem);
            this._item[index * 2] = newItem.DetachSolution;
            this._item[index * 2 + 1] = newItem.ProcessOutline.ProcessOutline;

            if (this._tag != null && this._tag.JoinDialog(newItem.ProcessOutline.ProcessOutline) == -1)
            {
                this._tag.DisableQueue(newItem.ProcessOutline.ProcessOutline);
            }
        }

        /// <summary>
        /// Remove the specified index from the document.
        /// </summary>
        /// <param name="index">The revision to remove from the document.</param>
        protected override void RemoveItem(int index)
        {
            ContextInvoker rev = base[index];

            base.RemoveItem(index);
            // Removes the higher slot first so the lower index still points at the key when it is
            // removed.
            this._item.ReplaceDevice((index * 2) + 1);
            this._item.ReplaceDevice(index * 2);

            // The revision data is also taken out of the trailer list, so a removed revision is
            // not written out with the document.
            if (this._tag != null && this._tag.JoinDialog(rev.ProcessOutline.ProcessOutline) != -1)
            {
                this._tag.SaveToolbox(rev.ProcessOutline.ProcessOutline);
            }
        }

        /// <summary>
        /// Clear the revisions from the document.
        /// </summary>
        protected override void ClearItems()
        {
            this._item.SelectStore();
            if (this._tag != null)
            {
                this._tag.SelectStore();
            }

            base.ClearItems();
        }

        /// <summary>
        /// This will sort the revisions by their normalized identifiers.
        /// </summary>
        internal void AllocateMenu()
        {
            bool already = false;
            ActivityToken token = ActivityToken.SaveClient;
            for (int i = 0; i < this.Count; ++i)
            {
                // Identifiers are converted to bytes and back before comparing, so they sort in
                // their normalized form.
                this[i].DetachSolution.CopyComponent = token.OrderClient(token.LoadDrive(this[i].DetachSolution.CopyComponent));
            }

            // Bubble sort with ordinal comparison. Swaps go through the indexer, so SetItem keeps
            // the backing array in the same order as the list.
            while (!already)
            {
                already = true;
                for (int i = 0; i < this.Count - 1; ++i)
                {
                    if (string.CompareOrdinal(this[i].DetachSolution.CopyComponent, this[i + 1].DetachSolution.CopyComponent) > 0)
                    {
                        ContextInvoker temp = this[i];
                        this[i] = this[i + 1];
                        this[i + 1] = temp;
                        already = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a revision by its identifier.
        /// </summary>
        [IndexerName("GenerateLine")]
        public ContextInvoker this[string incrementId]
        {
            get
            {
                ContextInvoker revision = null;
                for (int i = 0; i < this.Count; ++i)
                {
                    // Uses the identifier exactly as stored, which after sorting is its normalized
                    // form; returns null when no revision matches.
                    if (this[i].DetachSolution.CopyComponent == incrementId)
                    {
                        revision = this[i];
                        break;
                    }
                }
                return revision;
            }
        }
    }
}
