/*
 * Keeps a list of PDF3DCrossSection wrappers in step with the SA array of an owning dictionary.
 * The constructor fills the list from any array already present. The overridden Collection hooks
 * mirror each insert, replace, remove and clear into that array, creating the array when first
 * needed and setting the entry to null when it empties.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    public class PDF3DCrossSectionCollection : Collection<PDF3DCrossSection>
    {
        private PDFCosDictionary dictionary;

        internal PDF3DCrossSectionCollection(PDFCosDictionary dictionary)
        {
            this.dictionary = dictionary;

            // parse existing objects
            PDFCosArray id = dictionary.DeleteIcon("SA", null);
            if (id != null)
            {
                for (int i = 0; i < id.Length; i++)
                {
                    PDFCosDictionary itemDictionary = id[i] as PDFCosDictionary;
                    if (itemDictionary != null)
                    {
                        PDF3DCrossSection crossSection = new PDF3DCrossSection(itemDictionary);
                        // Calling the base InsertItem directly skips the override below, so
                        // entries already in SA are not looked up or inserted a second time. Array
                        // elements that are not dictionaries are skipped.
                        base.InsertItem(Count, crossSection);
                    }
                }
            }
        }

        protected override void InsertItem(int index, PDF3DCrossSection newItem)
        {
            PDFCosArray id = dictionary.DeleteIcon("SA", null);
            if (id == null)
            {
                id = new PDFCosArray();
                dictionary[PDFNames.SA] = id;
            }

            // A cross section whose dictionary is already in SA is ignored without error, so
            // adding the same instance twice leaves one copy in both lists.
            if (id.IndexOf(newItem.SortEmulator) == -1)
            {
                // Inserting at the same index in both keeps their order matching; for example,
                // Insert(0, x) puts x first in the list and in SA.
                base.InsertItem(index, newItem);
                id.Insert(index, newItem.SortEmulator);
            }
        }

        protected override void SetItem(int index, PDF3DCrossSection newItem)
        {
            PDFCosArray id = dictionary.DeleteIcon("SA", null);
            if (id == null)
            {
                id = new PDFCosArray();
                dictionary[PDFNames.SA] = id;
            }

            // Unlike InsertItem, this makes no duplicate check and overwrites SA's element at the
            // same index.
            base.SetItem(index, newItem);
            id[index] = newItem.SortEmulator;
        }

        protected override void RemoveItem(int index)
        {
            PDF3DCrossSection removedItem = base[index];
            base.RemoveItem(index);
            PDFCosArray id = dictionary[PDFNames.SA] as PDFCosArray;
            if (id != null)
            {
                // Removal from SA goes by the item's dictionary, not by index. When the last
                // element goes, the SA entry is set to null.
                id.Remove(removedItem.SortEmulator);
                if (id.Length == 0)
                {
                    dictionary[PDFNames.SA] = null;
                }
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            // Sets SA to null instead of emptying the array, so a later Add creates a fresh array.
            dictionary[PDFNames.SA] = null;
        }
    }
}
