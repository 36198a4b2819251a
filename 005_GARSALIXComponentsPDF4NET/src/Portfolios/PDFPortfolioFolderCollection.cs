using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// Represents a collectin of <see cref="PDFPortfolioFolder"/> objects.
    /// </summary>
    public class PDFPortfolioFolderCollection : Collection<PDFPortfolioFolder>
    {
        /// <summary>
        /// Mirrors the list as a linked chain on the owner's dictionary: /Child points to the first
        /// folder and each folder's /Next to the following one.
        /// </summary>
        private PDFPortfolioFolder owner;
        private PDFPortfolio pdfPortfolio;

        #region Constructors

        internal PDFPortfolioFolderCollection(PDFPortfolioFolder owner)
            : base()
        {
            this.owner = owner;

            PDFCosDictionary child = owner.CosDictionary[PDFNames.Child] as PDFCosDictionary;
            int index = 0;
            // Stops at the first dictionary seen twice, so a cyclic /Next chain ends loading
            // instead of looping forever. The check is linear per step.
            List<PDFCosDictionary> visited = new List<PDFCosDictionary>();
            while(child != null)
            {
                PDFCosDictionary current = child;
                if (visited.Exists(d => object.ReferenceEquals(d, current)))
                    break;
                visited.Add(current);

                PDFPortfolioFolder folder = new PDFPortfolioFolder(child);
                // Calls base.InsertItem and bypasses the override. Loading therefore leaves the
                // existing /Next links untouched and sets no Parent on the loaded folders.
                base.InsertItem(index, folder);
                index++;
                child = child[PDFNames.Next] as PDFCosDictionary;
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the parent <see cref="PDFPortfolioFolder"/> of this collection.
        /// </summary>
        public PDFPortfolioFolder Parent
        {
            get { return this.owner; }
        }

        internal PDFPortfolio PDFPortfolio
        {
            get { return this.pdfPortfolio; }
            set { this.pdfPortfolio = value; }
        }

        #endregion Properties

        #region Methods

        // Summary:
        //     Inserts an element into the System.Collections.ObjectModel.Collection<T>
        //     at the specified index.
        //
        // Parameters:
        //   index:
        //     The zero-based index at which item should be inserted.
        //
        //   item:
        //     The object to insert.
        //
        // Exceptions:
        //   System.ArgumentOutOfRangeException:
        //     index is less than zero.-or-index is greater than System.Collections.ObjectModel.Collection<T>.Count.
        /// <summary>
        /// Inserts an element into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="newItem">The object to insert.</param>
        protected override void InsertItem(int index, PDFPortfolioFolder newItem)
        {
            if (newItem == null)
                throw new ArgumentNullException("folder");

            // The item must already be in Items before AlignList, which reads Count and the
            // neighbours at index ± 1.
            base.InsertItem(index, newItem);
            newItem.Parent = this.owner;

            this.AlignList(index, newItem);
        }

        //
        // Summary:
        //     Replaces the element at the specified index.
        //
        // Parameters:
        //   index:
        //     The zero-based index of the element to replace.
        //
        //   item:
        //     The new value for the element at the specified index.
        //
        // Exceptions:
        //   System.ArgumentOutOfRangeException:
        //     index is less than zero.-or-index is greater than System.Collections.ObjectModel.Collection<T>.Count.
        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="newItem">The new value for the element at the specified index.</param>
        protected override void SetItem(int index, PDFPortfolioFolder newItem)
        {
            if (newItem == null)
                throw new ArgumentNullException("folder");

            // The replaced folder is unlinked first: its predecessor's /Next and its own /Next are
            // cleared before AlignList relinks around the new one.
            PDFPortfolioFolder folder = this.Items[index];
            PDFCosDictionary prior = this.FindPrior(folder);
            if (prior != null)
                prior[PDFNames.Next] = null;

            folder.CosDictionary[PDFNames.Next] = null;
            folder.Parent = null;

            base.SetItem(index, newItem);
            newItem.Parent = this.owner;

            this.AlignList(index, newItem);
        }

        /// <summary>
        /// Removes the item at the specified index of the folder collection.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        protected override void RemoveItem(int index)
        {
            PDFPortfolioFolder folder = this.Items[index];

            base.RemoveItem(index);

            // FindPrior walks the dictionary chain, which still contains the folder after
            // base.RemoveItem.
            PDFCosDictionary prior = this.FindPrior(folder);
            if (prior != null)
                prior[PDFNames.Next] = null;

            // The predecessor is relinked to the follower. For example, removing B from A→B→C
            // gives A→C.
            PDFCosDictionary after = folder.CosDictionary[PDFNames.Next] as PDFCosDictionary;
            if (prior != null && after != null)
                prior[PDFNames.Next] = after;

            folder.CosDictionary[PDFNames.Next] = null;

            // Removing the head moves /Child to the new first folder, or clears it when the list
            // is empty.
            if (index == 0)
            {
                this.owner.CosDictionary[PDFNames.Child] = null;
                if (this.Count > 0)
                    this.owner.CosDictionary[PDFNames.Child] = this.Items[0].CosDictionary;
            }

            folder.Parent = null;
        }

        //
        // Summary:
        //     Removes all elements from the System.Collections.ObjectModel.Collection<T>.
        /// <summary>
        /// Removes all the folders from the collection.
        /// </summary>
        protected override void ClearItems()
        {
            this.owner.CosDictionary[PDFNames.Child] = null;

            // Nested collections are cleared recursively, which drops their /Child entries. The
            // items' own /Next and Parent are left as they are.
            foreach (PDFPortfolioFolder item in this.Items)
                item.Folders.Clear();

            base.ClearItems();
        }

        /// <summary>
        /// Expects item to be at index already. It links the head, the tail or a middle slot. For
        /// example, inserting B at 1 in [A, C] gives A→B→C.
        /// </summary>
        private void AlignList(int index, PDFPortfolioFolder item)
        {
            if (index == 0)
            {
                if (this.Count > 1)
                    item.CosDictionary[PDFNames.Next] = this.Items[1].CosDictionary;

                this.owner.CosDictionary[PDFNames.Child] = item.CosDictionary;
            }
            else
            {
                if (index == this.Count - 1)
                {
                    item.CosDictionary[PDFNames.Next] = null;

                    if (this.Count > 1)
                        this.Items[index - 1].CosDictionary[PDFNames.Next] = item.CosDictionary;
                }
                else
                {
                    this.Items[index - 1].CosDictionary[PDFNames.Next] = item.CosDictionary;
                    item.CosDictionary[PDFNames.Next] = this.Items[index + 1].CosDictionary;
                }
            }
        }

        /// <summary>
        /// Returns the dictionary whose /Next is the item. Returns null when the item is first or
        /// is not in the chain.
        /// </summary>
        private PDFCosDictionary FindPrior(PDFPortfolioFolder item)
        {
            PDFCosDictionary dict = null;

            PDFCosDictionary child = this.owner.CosDictionary[PDFNames.Child] as PDFCosDictionary;
            while(child != null && child != item.CosDictionary)
            {
                dict = child;
                child = child[PDFNames.Next] as PDFCosDictionary;
            }

            return dict;
        }
        #endregion Methods
    }
}
