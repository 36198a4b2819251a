/*
 * Keeps a list of PDF3DNode wrappers in step with the /NA array of a dictionary, whose entries are
 * node dictionaries. The constructor wraps the array's existing dictionaries. The insert, set,
 * remove and clear overrides repeat each list change on the array: the first insert or set creates
 * it, and the /NA entry is dropped once the array ends up empty.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Specifies a collection of objects that represent 3D nodes.
    /// </summary>
    public class PDF3DNodeCollection : Collection<PDF3DNode>
    {
        PDFCosDictionary _dic;

        internal PDF3DNodeCollection(PDFCosDictionary dic)
        {
            _dic = dic;
            PDFCosArray arr = _dic.ReadArray("/NA", null);
            if (arr != null)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    // Entries that are not dictionaries are skipped, so they get no wrapper in the
                    // list.
                    PDFCosDictionary nDIc = arr[i] as PDFCosDictionary;
                    if (nDIc != null)
                    {
                        PDF3DNode node = new PDF3DNode(nDIc);
                        // Items.Add bypasses InsertItem, so the dictionary already in /NA
                        // is not inserted into the array a second time.
                        Items.Add(node);
                    }
                }
            }
        }

        protected override void InsertItem(int index, PDF3DNode newItem)
        {
            PDFCosArray arr = _dic.ReadArray("/NA", null);
            if (arr == null)
            {
                arr = new PDFCosArray();
                _dic[PDFNames.NA] = arr;
            }

            // If the node's dictionary is already in the array, the add is ignored and neither the
            // list nor the array changes.
            if (arr.IndexOf(newItem.CloneServer) == -1)
            {
                base.InsertItem(index, newItem);
                arr.Insert(index, newItem.CloneServer);
            }
        }

        protected override void SetItem(int index, PDF3DNode newItem)
        {
            PDFCosArray arr = _dic.ReadArray("/NA", null);
            if (arr == null)
            {
                arr = new PDFCosArray();
                _dic[PDFNames.NA] = arr;
            }

            // No duplicate check here: the node replaces the same index in both the list and the
            // array.
            base.SetItem(index, newItem);
            arr[index] = newItem.CloneServer;
        }

        protected override void RemoveItem(int index)
        {
            // The item is read before base removal, because afterwards the index points to the
            // next node.
            PDF3DNode removedItem = this[index];
            base.RemoveItem(index);
            PDFCosArray arr = _dic.ReadArray("/NA", null);
            if (arr != null)
            {
                // The array entry is removed by matching the dictionary, not by index.
                arr.Remove(removedItem.CloneServer);
                if (arr.Length == 0)
                {
                    _dic[PDFNames.NA] = null;
                }
            }
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            // The whole /NA entry is dropped rather than left as an empty array.
            _dic[PDFNames.NA] = null;
        }
    }
}
