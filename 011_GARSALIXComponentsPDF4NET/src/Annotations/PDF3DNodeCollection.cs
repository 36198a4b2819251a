/*
 * Keeps a list of PDF3DNode wrappers in step with the NA array of an owning dictionary. The
 * constructor loads nodes from any array already present. The overridden Collection hooks copy
 * each insert, replace, remove and clear into that array, creating it on first use and setting the
 * entry to null once it empties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDF3DNodeCollection : Collection<PDF3DNode>
    {
        private PDFCosDictionary dictionary;

        internal PDF3DNodeCollection(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;

            // parse existing objects
            PDFCosArray id = dictionary.DeleteIcon("NA", null);
            if (id != null)
            {
                for (int i = 0; i < id.Length; i++)
                {
                    PDFCosDictionary itemDictionary = id[i] as PDFCosDictionary;
                    if (itemDictionary != null)
                    {
                        PDF3DNode node = new PDF3DNode(itemDictionary);
                        // Adding through Items skips the InsertItem override, so loading does not
                        // look up or re-insert entries already in NA. Elements that are not
                        // dictionaries are skipped.
                        Items.Add(node);
                    }
                }
            }
        }

        protected override void InsertItem(int index, PDF3DNode newItem)
        {
            PDFCosArray id = dictionary.DeleteIcon("NA", null);
            if (id == null)
            {
                id = new PDFCosArray();
                dictionary[PDFNames.NA] = id;
            }

            // A node whose dictionary is already in NA is ignored without error, leaving both
            // lists unchanged.
            if (id.IndexOf(newItem.SortEmulator) == -1)
            {
                base.InsertItem(index, newItem);
                // Inserting at the same index in both keeps the list order and the array order
                // matching.
                id.Insert(index, newItem.SortEmulator);
            }
        }

        protected override void SetItem(int index, PDF3DNode newItem)
        {
            PDFCosArray id = dictionary.DeleteIcon("NA", null);
            if (id == null)
            {
                id = new PDFCosArray();
                dictionary[PDFNames.NA] = id;
            }

            base.SetItem(index, newItem);
            // Overwrites NA's element at the same index; unlike InsertItem, no duplicate check is
            // made here.
            id[index] = newItem.SortEmulator;
        }

        protected override void RemoveItem(int index)
        {
            PDF3DNode removedItem = base[index];
            base.RemoveItem(index);
            PDFCosArray id = dictionary.DeleteIcon("NA", null);
            if (id != null)
            {
                // Removes by dictionary rather than by index, then sets NA to null if the array is
                // now empty, as after removing the only node.
                id.Remove(removedItem.SortEmulator);
                if (id.Length == 0)
                {
                    dictionary[PDFNames.NA] = null;
                }
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            // Clearing drops the whole NA entry, so the next Add starts a new array.
            dictionary[PDFNames.NA] = null;
        }
    }
}
