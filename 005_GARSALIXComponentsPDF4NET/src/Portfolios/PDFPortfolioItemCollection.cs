using System;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// Represents a collection of Portfolio items
    /// </summary>
    public class PDFPortfolioItemCollection : Collection<PDFPortfolioItem>
    {
        /// <summary>
        /// Flat name-tree layout: the name at 2*i and the file dictionary at 2*i+1 for item i, so
        /// every change must keep pairs aligned.
        /// </summary>
        private PDFCosArray itemsArray;        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPortfolioItemCollection"/> class.
        /// </summary>
        /// <param name="collectionDict">The collection dict.</param>
        internal PDFPortfolioItemCollection(PDFCosDictionary collectionDict)
        {
            PDFCosDictionary namesDict = collectionDict[PDFNames.Names] as PDFCosDictionary;

            PDFCosDictionary embeddedFilesNameTreeRoot = null;
            if (namesDict != null)
            {
                embeddedFilesNameTreeRoot = namesDict[PDFNames.EmbeddedFiles] as PDFCosDictionary;
                if (embeddedFilesNameTreeRoot != null)
                {
                    // The nested tree is flattened into one array, which later edits write to; the
                    // original tree is not updated.
                    this.itemsArray = GetEmbeddedFilesArray(embeddedFilesNameTreeRoot);
                }
            }

            if (this.itemsArray == null)
            {
                this.itemsArray = new PDFCosArray();
            }

            // Base InsertItem is called directly so that loading neither re-adds the pairs to
            // itemsArray nor invents names.
            for (int i = 0; (i < this.itemsArray.Length); i += 2)
            {
                PDFPortfolioItem item = new PDFPortfolioItem(this.itemsArray[i + 1] as PDFCosDictionary);

                // Replaces the name object the constructor created, so the item shares the exact
                // key object that sits in itemsArray.
                item.ResolveDisk = this.itemsArray[i] as PDFCosString;
                base.InsertItem(i / 2, item);
            }
        }		/// <summary>
        /// Gets the clone server.
        /// </summary>
        /// <value>The clone server.</value>
        internal PDFCosArray CloneServer
        {			get { return itemsArray; }
        }		/// <summary>
        /// Gets the embedded files array.
        /// </summary>
        /// <param name="embeddedFilesNameTreeRoot">The embedded files name tree root.</param>
        /// <returns></returns>
        private PDFCosArray GetEmbeddedFilesArray(PDFCosDictionary embeddedFilesNameTreeRoot)
        {
            // Collects leaf name/value pairs depth-first, keeping the order of the tree.
            PDFCosArray embeddedFilesArray = new PDFCosArray();
            GetNameTreeLeafNodesValues(embeddedFilesArray, embeddedFilesNameTreeRoot);
            return embeddedFilesArray;
        }		/// <summary>
        /// Gets the name tree leaf nodes values.
        /// </summary>
        /// <param name="embeddedFilesArray">The embedded files array.</param>
        /// <param name="namesDict">The names dict to start the search from.</param>
        private void GetNameTreeLeafNodesValues(PDFCosArray embeddedFilesArray, PDFCosDictionary namesDict)
        {            PDFCosArray namesArray = namesDict[PDFNames.Names] as PDFCosArray;
            // Pairs whose value is not a dictionary are skipped together with their name, so the
            // output stays paired.
            if (namesArray != null)
            {                for (int i = 0; i < namesArray.Length; i += 2)
                {					PDFCosString efName = namesArray[i] as PDFCosString;
                    PDFCosDictionary efDict = namesArray[i + 1] as PDFCosDictionary;
                    if (efDict != null)
                    {						embeddedFilesArray.Add(efName);
                        embeddedFilesArray.Add(efDict);
                    }
                }
            }
            // child nodes
            PDFCosArray kidsArray = namesDict[PDFNames.Kids] as PDFCosArray;
            // Walks the intermediate nodes recursively; the depth is the depth of the tree.
            if (kidsArray != null)
            {                for (int i = 0; i < kidsArray.Length; ++i)
                {					PDFCosDictionary childNode = kidsArray[i] as PDFCosDictionary;
                    GetNameTreeLeafNodesValues(embeddedFilesArray, childNode);
                }
            }
        }		/// <summary>
        /// Inserts the specified item to the collection.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="newItem">The new item.</param>
        protected override void InsertItem(int index, PDFPortfolioItem newItem)
        {			if (this.IndexOf(newItem) == -1)
            {				base.InsertItem(index, newItem);
                // A duplicate instance is ignored without an error, so Count does not change.
                if (string.IsNullOrEmpty(newItem.ResolveDisk.Value))
                {					newItem.ResolveDisk.Value = DateTime.Now.Ticks.ToString() + this.Count.ToString();
                }				this.itemsArray.Insert(index * 2, newItem.ResolveDisk);
                // The name goes in before the dictionary, at 2*index and 2*index+1, matching the
                // pair layout.
                this.itemsArray.Insert((index * 2) + 1, newItem.OpenIcon.AddAddin);
            }
        }		/// <summary>
        /// Sets the specified item to a specific index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="newItem">The new item.</param>
        protected override void SetItem(int index, PDFPortfolioItem newItem)
        {            base.SetItem(index, newItem);

            // Both halves of the pair are replaced together so name and file stay aligned.
            this.itemsArray[index * 2] = newItem.ResolveDisk;
            this.itemsArray[(index * 2) + 1] = newItem.OpenIcon.AddAddin;
        }		/// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        protected override void RemoveItem(int index)
        {			base.RemoveItem(index);
            // The higher slot is removed first so that index*2 still points at the name when it is
            // removed.
            this.itemsArray.RemoveAt((index * 2) + 1);
            this.itemsArray.RemoveAt(index * 2);
        }		/// <summary>
        /// Clears all the items.
        /// </summary>
        protected override void ClearItems()
        {			this.itemsArray.Clear();
            // The backing array is emptied first; both must be empty afterwards, so the order
            // matters only for consistency.
            base.ClearItems();
        }		/// <summary>
        /// Arranges the file.
        /// </summary>
        internal void OpenIcon()
        {			//1. 编码并排序文件名数组
            // Every name is re-encoded in place, and because itemsArray shares the same name
            // objects it sees the new keys too.
            CodePageEncoding encoder = CodePageEncoding.Shared;
            int i = 0;
            for (i = 0; i < this.Count; ++i)
            {
                this[i].ResolveDisk.Value = encoder.Decode(encoder.Encode(this[i].ResolveDisk.Value));
            }			bool loopFlag = false;
            // Bubble sort by ordinal compare, since name-tree keys must be in byte order; each
            // swap goes through SetItem so itemsArray is reordered with it.
            while (!loopFlag)
            {
                loopFlag = true;

                for (int j = 0; j < this.Count - 1; ++j)
                {
                    if (string.CompareOrdinal(this[j].ResolveDisk.Value, this[j + 1].ResolveDisk.Value) > 0)
                    {
                        PDFPortfolioItem temp = this[j];
                        this[j] = this[j + 1];
                        this[j + 1] = temp;
                        loopFlag = false;
                    }
                }
            }

        }		/// <summary>
        /// Gets the <see cref="PDFPortfolioItem"/> with the specified name.
        /// </summary>
        /// <value></value>
        public PDFPortfolioItem this[string name]
        {
            // Linear search by stored key, which may differ from FileName after arranging; returns
            // null when nothing matches.
            get
            {
                PDFPortfolioItem result = null;
                int index = 0;
                for (; index < this.Count; ++index)
                {
                    if (this[index].ResolveDisk.Value == name)
                    {
                        result = this[index];
                        break;
                    }
                }

                return result;
            }
        }
    }
}
