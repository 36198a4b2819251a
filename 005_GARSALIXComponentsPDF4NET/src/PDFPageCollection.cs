/*
 * Keeps an ordered list of PDFPage objects in step with the document's page tree, which is a
 * hierarchy of COS dictionaries linked by Kids arrays, Parent entries and Count values under the
 * root dictionary's Pages entry. The constructor fills the list from the reader through
 * base.InsertItem, so loaded pages skip the tree edits that the overridden InsertItem, SetItem,
 * RemoveItem and ClearItems make for later changes. Inserting a page links it into a Kids array
 * next to a neighbouring page and raises Count on every ancestor. Removal walks upward, lowering
 * Count and detaching nodes that reach zero. Insertion also merges the page's form fields and
 * optional content groups into the document's, and removal clears bookmark destinations that point
 * at the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Graphics.OptionalContent;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Destinations;


namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// A ordered collection of <see cref="PDFPage"/> with minimal support 
    /// for page tree node maintainance.
    /// </summary>
    public class PDFPageCollection : Collection<PDFPage>
    {

        // Active document
        private PDFFixedDocument document;

        // Root of the page tree
        private PDFCosDictionaryContainer pagesDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFPageCollection"/> class.
        /// </summary>
        internal PDFPageCollection(PDFFixedDocument document, bool flagged, bool firstOption, bool secondOption)
        {
            this.document = document;
            // The Pages entry is the tree root: every Count and Kids edit below starts from it or
            // ends at it.
            this.pagesDictionary = (document.BuildEmulator.RootDictionary[PDFNames.Pages] as PDFCosDictionaryContainer);

            // Get the count of pages
            
            int pageCount = this.pagesDictionary.RegisterWindow("/Count", 0);

            PDFCosArray kids = this.pagesDictionary[PDFNames.Kids] as PDFCosArray;

            // A root without a Kids array gets an empty one and a Count of 0, so InsertItem and
            // ClearItems can cast Kids without checking for null.
            if (kids == null)
            {

                kids = new PDFCosArray();

                this.pagesDictionary[PDFNames.Kids] = kids;
                this.pagesDictionary[PDFNames.Count] = new PDFCosNumber(0);
            }

            // When a Reader is present, its JoinDockingPane count replaces the value read from
            // /Count, and the loop below indexes that same list.
            if (document.BuildEmulator.Reader != null)
            {
                pageCount = document.BuildEmulator.Reader.JoinDockingPane.Count;
            }


            // Extract each page and attach to page list
            
            for (int i = 0; i < pageCount; i++)
            {
                PDFCosDictionaryContainer pageDictionary = document.BuildEmulator.Reader.JoinDockingPane[i] as PDFCosDictionaryContainer;

                int pageFlags = 0;

                // When flagged is set, each PDFPage gets 3 instead of 0 as its flags value, passed
                // on unchanged.
                if (flagged)
                {
                    pageFlags = 3;
                }
				
                // Document is set directly and base.InsertItem is used instead of Add, so pages
                // already in the file bypass the ownership check and the page tree insertion in
                // the override.
                var page = new PDFPage(pageDictionary, pageFlags, firstOption, secondOption)
                {
                    Document = document
                };
                
                page.ContentStreamContainer.UpdateTemplate = false;

                base.InsertItem(i, page);
            }
        }

        
        /// <summary>
        /// Inserts the item.
        /// </summary>
        protected override void InsertItem(int index, PDFPage newItem)
        {
            // Pages owned by a document are refused; RemoveItem resets Document to null, so a
            // removed page can pass this check again.
            if (newItem.Document != null)
            {
                throw new InvalidOperationException("Page already belongs to a document.");
            }

            PDFCosArray	pages =
                pagesDictionary[PDFNames.Kids] as
                    PDFCosArray;

            // If the root Kids array already holds this page's ContentStreamContainer, the call
            // returns without touching the list or the tree.
            if (pages.IndexOf(newItem.ContentStreamContainer) == -1)
            {
                // The list is updated first so that InsertIntoPageTree finds the new page at index
                // and its neighbours at index - 1 and index + 1.
                base.InsertItem(index, newItem);

                // With an empty root Kids array there is no neighbour to place against, so the
                // page goes straight under the root and Count becomes the array length, 1.
                if (pages.Length == 0)
                {
                    pages.Insert(index,
                                 newItem.ContentStreamContainer);

                    newItem.ContentStreamContainer[PDFNames.Parent] =
                        pagesDictionary;

                    pagesDictionary[PDFNames.Count] =
                        new PDFCosNumber(pages.Length);
                }
                else
                {
                    InsertIntoPageTree(index,
                                     newItem.CosDictionary);
                } 
                
                newItem.Document = document;

                // Update Interactive Form Fields
                
                int fieldIndex = 0;
                while (fieldIndex < newItem.Fields.Count)
                {
                    // The form is searched by name before ResolveDisk runs, so existingField
                    // reflects the form as it was before this page's field was handed to it.
                    PDFField existingField =
                            document.Form.Fields[newItem.Fields[fieldIndex].Name];


                    document.Form.Fields.
                        ResolveDisk(
                            newItem.Fields[fieldIndex]);

                    // When the name was already in the form, the page's own field goes to
                    // ClearEditor and the document's field is given to AddProcess at the same
                    // fieldIndex.
                    if (existingField != null)
                    {
                        newItem.Fields.ClearEditor(
                            newItem.Fields[fieldIndex]);

                        newItem.Fields.AddProcess(fieldIndex, existingField);
                    }

                    fieldIndex++;
                }

                // Update Document Optional Content Groups
                
                if (newItem.OptionalContentGroups.Count > 0)
                {
                    // Optional content properties are created on demand, only when the page brings
                    // at least one group.
                    if (document.OptionalContentProperties == null)
                    {
                        document.OptionalContentProperties = new PDFOptionalContentProperties();
                    }

                    int groupIndex = 0;
                    while (groupIndex < newItem.OptionalContentGroups.Count)
                    {
                        // Groups are matched by their OpenIcon object; an unmatched group is added
                        // to the document, and a matched one replaces the page's copy.
                        PDFOptionalContentGroup existingGroup = document.OptionalContentProperties.UncheckForm.
                            GetOptionalContentGroupForCosObject(
                                newItem.OptionalContentGroups[groupIndex].OpenIcon);

                        if (existingGroup == null)
                        {
                            document.OptionalContentProperties.UncheckForm.Add(
                                newItem.OptionalContentGroups[groupIndex]);
                        }
                        else
                        {
                            // AddAddin is true only around the swap of the existing group and is
                            // set back to false right after the assignment.
                            newItem.
                                OptionalContentGroups.
                                AddAddin = true;

                            newItem.OptionalContentGroups[groupIndex] = existingGroup;
                            newItem.OptionalContentGroups.AddAddin = false;
                        }

                        groupIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the item.
        /// </summary>
        protected override void SetItem(int index, PDFPage newItem)
        {
            if (newItem.Document != null)
            {
                throw new InvalidOperationException("Page already belongs to a document.");
            }

            // The new page takes the replaced page's slot in the Kids array of that page's parent.
            PDFPage oldPage = this[index];
            // oldPage was read before this call because afterwards this[index] returns newItem.
            base.SetItem(index, newItem);

            // A page without a Parent entry is treated as a direct child of the root.
            PDFCosDictionary parent = oldPage.CosDictionary[PDFNames.Parent] as PDFCosDictionary ?? pagesDictionary;

            PDFCosArray	pages =
                parent[PDFNames.Kids] as
                    PDFCosArray;

            // The slot is found by the old page's CosDictionary and filled with the new page's
            // ContentStreamContainer; one page replaces one, so ancestor counts below the root are
            // left alone.
            pages[pages.IndexOf(oldPage.CosDictionary)] = newItem.ContentStreamContainer;
            newItem.ContentStreamContainer[PDFNames.Parent] = parent;

            // Root Count is rewritten from the list's Count, which a replacement leaves unchanged.
            pagesDictionary[PDFNames.Count] =
                new PDFCosNumber(Count);

            newItem.Document = document;
        }

        /// <summary>
        /// Removes the item at the specified index.
        /// </summary>
        protected override void RemoveItem(int index)
        {

            // Pages with a null Canvas are refused before anything changes, so a failed removal
            // leaves the list and the tree as they were.
            if (this[index].Canvas == null)
            {
                throw new InvalidOperationException("Page cannot be removed because it has been saved.");
            }

            // Fields are cleared and Document reset before the list changes, so the page can pass
            // InsertItem's ownership check again later.
            this[index].Fields.Clear();
            this[index].Document = null;

			PDFPage	pageToRemove = this[index];

            // pageToRemove keeps the page reachable for the tree and bookmark cleanup once it has
            // left the list.
            base.RemoveItem(index);
            RemoveFromPageTree(pageToRemove);

            // Try to release destination bookmarks that point to this page.
            
            ReleaseOutlineDestinations(
                document.Outline, pageToRemove);
        }

        /// <summary>
        /// Clears the items.
        /// </summary>
        protected override void ClearItems()
        {
            // Only the root's Kids array is emptied and its Count set to 0; nodes below it are not
            // visited.
            base.ClearItems();
			(pagesDictionary[PDFNames.Kids] as
                PDFCosArray).Clear();

            pagesDictionary[PDFNames.Count] =
                new PDFCosNumber(0);
        }

        /// <summary>
        /// Returns the index of the page whose ContentStreamContainer equals the given dictionary
        /// under ==, or -1 when none does, by a linear scan over Count pages.
        /// </summary>
        internal int AddAddin(PDFCosDictionary pageDictionary)
        {
            int i = 0;
            while (i < Count)
            {
                if (this[i].ContentStreamContainer == pageDictionary)
                {
                    return i;
                }

                i++;
            }

            return -1;
        }


        /// <summary>
        /// Creates a new page, adds it to the collection and 
        /// returns a reference to the created page.
        /// </summary>
        /// <returns>
        /// A reference to the created <see cref="PDFPage"/>.
        /// </returns>
        public PDFPage Add()
        {
            var container = new PDFPage();

            Add(container);		// Calls InsertItem()

            return container;
        }
        
        /// <summary>
        /// Puts pageDictionary into the Kids array of the parent of the page beside index, then
        /// adds 1 to Count on that parent and on every ancestor. For index &gt; 0 the neighbour is
        /// the previous page, and the entry goes right after it: a neighbour at Kids position 2
        /// gives Insert(3). For index 0 the neighbour is this[1], the former first page.
        /// </summary>
        private void InsertIntoPageTree(int index,
            PDFCosDictionary pageDictionary)
        {
            PDFPage adjacentPage = null;
            int offset = 1;

            if (index > 0)
            {
                adjacentPage = this[index - 1];

                offset = 1;
            }
            else
            {
                adjacentPage = this[index + 1];

                offset = -1;
            }
            PDFCosDictionary pdfCosDictionary = adjacentPage.CosDictionary[PDFNames.Parent]
                    as PDFCosDictionary;

            if (pdfCosDictionary != null)
            {
                PDFCosArray pdfCosArray = pdfCosDictionary[PDFNames.Kids] as PDFCosArray;

                if (pdfCosArray != null)
                {
                    int num = pdfCosArray.IndexOf(adjacentPage.CosDictionary);

                    // A neighbour at Kids position 0 would give num + offset = -1, so offset is
                    // cleared and Insert(0) puts the new page first.
                    if (num == 0 && offset == -1)
                    {
                        offset = 0;
                    }

                    pdfCosArray.Insert(num + offset,
                                       pageDictionary);

                    pageDictionary[PDFNames.Parent] = pdfCosDictionary;
                }
                
                // Count grows by 1 on each node up to the one with no Parent; a root Count of 4
                // becomes 5.
                do
                {
                    PDFCosNumber pdfCosNumber = pdfCosDictionary[PDFNames.Count] as PDFCosNumber;

                    if (pdfCosNumber != null)
                    {
                        pdfCosDictionary[PDFNames.Count] = new PDFCosNumber(pdfCosNumber.Value + 1.0);
                    }

                    pdfCosDictionary = (pdfCosDictionary[PDFNames.Parent] as PDFCosDictionary);
                }
                while (pdfCosDictionary != null);
            }
        }
        
        /// <summary>
        /// Lowers Count from the page's parent up to the root and removes the page from its
        /// parent's Kids. A node whose Count reaches 0 becomes the child removed at the next level
        /// up, so emptied intermediate nodes are pruned, while ancestors above the first nonzero
        /// node only lose 1 from Count. Example: page P under node A (Count 1) under root R (Count
        /// 5): A drops to 0 and loses P, then R drops to 4 and loses A.
        /// </summary>
        private void RemoveFromPageTree(PDFPage page)
        {
            // Walk up the chain resolve the node in the tree
            // that go to zero.
            
            PDFCosDictionary pdfCosDictionary = null;
            PDFCosDictionary pdfCosDictionary2 = page.CosDictionary;

            PDFCosDictionary pdfCosDictionary3 =
                pdfCosDictionary2[PDFNames.Parent] as PDFCosDictionary;

            while (pdfCosDictionary3 != null)
            {
                // This is reset on each pass, so a node is marked only when its own Count has just
                // reached 0.
                pdfCosDictionary = null;

                PDFCosNumber pdfCosNumber
                    = pdfCosDictionary3[PDFNames.Count] as PDFCosNumber;

                if (pdfCosNumber != null)
                {
                    double num = pdfCosNumber.Value -1.0;
                    
                    pdfCosDictionary3[PDFNames.Count] = new PDFCosNumber(num);

                    if (num == 0.0)
                    {
                        pdfCosDictionary = pdfCosDictionary3;
                    }
                }

                var pdfCosArray =
                    pdfCosDictionary3
                        [PDFNames.Kids] as PDFCosArray;


                if (pdfCosArray != null && pdfCosDictionary2 != null)
                {
                    pdfCosArray.Remove(pdfCosDictionary2);
                    pdfCosDictionary2[PDFNames.Parent] = null;
                }

                // The next level removes this node only if it was emptied; otherwise
                // pdfCosDictionary2 becomes null and no further Kids entries change.
                pdfCosDictionary2 = pdfCosDictionary;

                pdfCosDictionary3 =
                    pdfCosDictionary3[PDFNames.Parent] as PDFCosDictionary;
            }
        }
        
        /// <summary>
        /// Bookmarks at every level are checked. A GoTo action's destination takes priority over
        /// the item's own destination.
        /// </summary>
        private void ReleaseOutlineDestinations(PDFOutlineItemCollection
            outline, PDFPage
                page)
        {
            int num = 0;

            while (num < outline.Count)
            {
                PDFPageDirectDestination destination = null;
                PDFGoToAction goToAction =
                outline[num].Action as PDFGoToAction;

                if (goToAction != null)
                {
                    destination = (goToAction.Destination as PDFPageDirectDestination);
                }
                else
                {
                    destination = (outline[num].Destination as PDFPageDirectDestination);
                }

                // Destinations are matched by page reference and get a null Page; the bookmark
                // itself stays in the outline.
                if (destination != null && destination.Page == page)
                {
                    destination.Page = null;
                }
                // Child items are searched recursively, depth first, for every bookmark, whether
                // or not it matched.
                ReleaseOutlineDestinations(outline[num].Items, page);

                num++;
            }
        }
    }
}
