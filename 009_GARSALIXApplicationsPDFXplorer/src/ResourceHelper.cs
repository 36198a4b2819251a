using System;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents a resource collection for a set of annotations. 
	/// </summary>
	public class ResourceHelper : Collection<ServerInvoker>
	{
        PdfArray namesArray = null;

        #region Construction 

        /// <summary>
        /// The name array is the flattened name/value list found under the root and its kids; when
        /// there is none, an empty array is used so every later edit has a target.
        /// </summary>
        internal ResourceHelper(PdfDictionary source)
        {
            PdfDictionary dict = source[AspectSettings.nodeDisposed] as PdfDictionary;
            if (dict != null)
            {
                PdfDictionary normalDict = dict[AspectSettings.nameLength] as PdfDictionary;
                if (normalDict != null)
                {
                    this.namesArray = this.SearchFile(normalDict);
                }
            }

            if (this.namesArray == null)
            {
                this.namesArray = new PdfArray();
            }

            // The array alternates name, value, so entry k of the collection sits at positions 2k
            // and 2k+1; for example the third resource uses positions 4 and 5.
            for (int i = 0; i < this.namesArray.JoinTextFile; i += 2)
            {
                PdfDictionary value = this.namesArray[i + 1] as PdfDictionary;
				ServerInvoker res = new ServerInvoker(value);
				res.RebuildToolbar = this.namesArray[i] as SolutionService; 
				// Calls the base directly so the override does not insert the pair into the array
				// a second time.
				base.InsertItem(i/2, res);
            }
        }

        #endregion // Construction 

		#region Properties

        internal PdfArray ExtractControl
        {
            get { return this.namesArray; }
        }
		#endregion // Properties

        #region Methods
        private PdfArray SearchFile(PdfDictionary root)
        {
            PdfArray value = new PdfArray();
            this.RebuildToolbar(value, root);
            return value; 
        }

        /// <summary>
        /// Walks the node and all kids depth first, appending only pairs whose name and value have
        /// the expected types; malformed pairs are skipped without shifting later ones.
        /// </summary>
        private void RebuildToolbar(PdfArray target, PdfDictionary node)
        {
            PdfArray entries = node[AspectSettings.nodeDisposed] as PdfArray;
            if (entries != null)
            {
                for (int i = 0, length = entries.JoinTextFile / 2; i < length; i++)
                {
                    SolutionService name = entries[2 * i] as SolutionService;
                    PdfDictionary value = entries[2 * i + 1] as PdfDictionary;
                    if ((name != null) && (value != null))
                    {
                        target.CheckDeployment(name);
                        target.CheckDeployment(value);
                    }
                }
            }

            PdfArray kids = node[AspectSettings.filterToken] as PdfArray;
            if (kids != null)
            {
                for (int i = 0; i < kids.JoinTextFile; i++)
                {
                    PdfDictionary kid = kids[i] as PdfDictionary;

                    // A kid that is not a PdfDictionary is passed on as null.
                    this.RebuildToolbar(target, kid);
                }
            }
        }

        /// <summary>
        /// Insert a resource into the collection.
        /// </summary>
        /// <param name="index">
        /// A <see cref="System.Int32"/> that contains the index to insert the resource at.
        /// </param>
        /// <param name="newItem">
        /// A <see cref="ServerInvoker"/> object that contains the resource to insert.
        /// </param>
        protected override void InsertItem(int index, ServerInvoker newItem)
        {
            // Make sure collection doesn't already contain the resource
            if (this.IndexOf(newItem) == -1)
            {
                // The name must enter the array before the value, since both inserts use the same
                // 2*index base and the value goes at 2*index+1.
                base.InsertItem(index, newItem);

                //  See if has unique name
                if (String.IsNullOrEmpty(newItem.ToggleDialog))
                {   //  Come up with a unique name
                    // The generated name joins the current ticks with the new count, so two adds
                    // in the same tick still differ by count.
                    SolutionService uniqueName = new SolutionService(DateTime.Now.Ticks.ToString() + this.Count.ToString());
                    newItem.RebuildToolbar = uniqueName;
                    this.namesArray.TestCondition(index * 2, uniqueName); 
                }
                else
                {   //  Insert unique name
                    this.namesArray.TestCondition(index * 2, newItem.RebuildToolbar);
                }

                //  Insert value dictionary
                this.namesArray.TestCondition(((index * 2) + 1), newItem.SearchFile);  
            }
        }

        /// <summary>
        /// Sets an element at a specified <see cref="System.Int32"/> position.
        /// </summary>
        /// <param name="index">
        /// <see cref="System.Int32"/> representing the index of the element.
        /// </param>
        /// <param name="newItem">
        /// <see cref="ServerInvoker"/> representing the new element.
        /// </param>
        protected override void SetItem(int index, ServerInvoker newItem)
        {
            base.SetItem(index, newItem);

            this.namesArray[index * 2] = newItem.RebuildToolbar;
            this.namesArray[(index * 2) + 1] = newItem.SearchFile;
        }

        /// <summary>
        /// Removes element from an <see cref="ResourceHelper"/> at the specified <see cref="System.Int32"/> position.
        /// </summary>
        /// <param name="index">
        /// <see cref="System.Int32"/> representing the position of the element.
        /// </param>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);

            // The value at 2*index+1 is removed first; removing the name first would shift the
            // value down to 2*index and the second call would remove the wrong entry.
            this.namesArray.DisposeDockingPane((index * 2) + 1); 
            this.namesArray.DisposeDockingPane(index * 2); 
        }

        /// <summary>
        /// Removes all items from the <see cref="ResourceHelper"/>.
        /// </summary>
        protected override void ClearItems()
        {
            this.namesArray.SearchNode();
            base.ClearItems(); 
        }

        /// <summary>
        /// Sorts in place by name with a bubble sort; each swap goes through SetItem, so the name
        /// array is rewritten in the same order. A null name throws on compare.
        /// </summary>
        internal void ToggleDialog()
        {
            bool sort = true;
            while (sort == true)
            {
                sort = false; 

                for (int i = 0; i < Count - 1; i++)
                {   // Thanks Bubble Sort!!
                    if (base[i].ToggleDialog.CompareTo(base[i + 1].ToggleDialog) > 0)
                    {
                        ServerInvoker swap = base[i];
                        base[i] = base[i + 1];
                        base[i + 1] = swap;
                        sort = true; 
                    }
                }
            }
        }

        /// <summary>
        /// Adds an unnamed script; InsertItem gives it a generated unique name.
        /// </summary>
        public void ToggleAssistant(string javaScript)
        {
            ServerInvoker annoRes = new ServerInvoker();
            annoRes.ToggleAssistant = javaScript; 

            this.Add(annoRes);
        }
        #endregion // Methods

        #region Indexers
        /// <summary>
        /// Gets the <see cref="ServerInvoker"/> for the specified control name. 
        /// </summary>
        /// <param name="controlName">
        /// A <see cref="System.String"/> representing the control name. 
        /// </param>
        /// <returns>
        /// The <see cref="ServerInvoker"/> object in the collection named controlName. 
        /// </returns>
        [System.Runtime.CompilerServices.IndexerName("BuildFile")]
        public ServerInvoker this[string controlName]
        {
            // Returns the first resource with an exactly matching name, or null when none matches.
            get
            {
                ServerInvoker value = null;
                for (int i = 0; i < this.Count; i++)
                {
                    if (base[i].ToggleDialog == controlName)
                    {
                        value = base[i];
                        break;
                    }
                }

                return value;
            }
        }
        #endregion // Indexers 
	}
}
