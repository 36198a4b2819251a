using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// A collection of RichMediaAssets
    /// </summary>
    public class PDFRichMediaAssetCollection : Collection<PDFRichMediaAsset>
    {
        private PDFCosDictionary cosAssets;
        
        /// <summary>
        /// Creates a new instance of the PDFRichMediaAssetCollection class
        /// </summary>
        internal PDFRichMediaAssetCollection()
        {
            cosAssets = new PDFCosDictionaryContainer();
            // The Names array holds alternating name and asset entries, so its length is always
            // twice the item count.
            cosAssets[PDFNames.Names] = new PDFCosArray();
        }

        /// <summary>
        /// Creates a new instance of the PDFRichMediaAssetCollection class
        /// </summary>
        /// <param name="assets">The COS assets as a collection dictionary</param>
        internal PDFRichMediaAssetCollection(PDFCosDictionary assets)
        {
            this.cosAssets = assets;
            // A missing or non-array Names entry is replaced with an empty array so the overrides
            // below can assume it exists.
            PDFCosArray cosNameTree = cosAssets[PDFNames.Names] as PDFCosArray;
            if (cosNameTree == null)
            {
                cosNameTree = new PDFCosArray();
                cosAssets[PDFNames.Names] = cosNameTree;
            }
            int index = 0;
            // Integer division drops a trailing unpaired entry; for example, 5 entries give 2
            // pairs.
            for (int i = 0; i < cosNameTree.Length / 2; i++)
            {
                PDFCosString name = cosNameTree[2*i] as PDFCosString;
                if (name != null)
                {
                    PDFCosDictionary cosAsset = cosNameTree[2 * i + 1] as PDFCosDictionary;
                    if (cosAsset != null)
                    {
                        PDFRichMediaAsset asset = new PDFRichMediaAsset(name.Value, cosAsset);
                        // The base insert bypasses the override, which would otherwise append the
                        // pair again to the array it was read from.
                        base.InsertItem(index++, asset);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the PDF COS asset collection dictionary
        /// </summary>
        internal PDFCosDictionary CosAssets
        {
            get { return cosAssets; }
        }
 
        /// <summary>
        /// Inserts a new item to the collection
        /// </summary>
        /// <param name="index">The index for the new item</param>
        /// <param name="newItem">The new item</param>
        protected override void InsertItem(int index, PDFRichMediaAsset newItem)
        {
            PDFCosArray cosNameTree = cosAssets[PDFNames.Names] as PDFCosArray;
            // An asset already in the tree is ignored entirely, so it is not added to the list
            // either and indexes stay aligned.
            if (cosNameTree.IndexOf(newItem.CosAsset.AddAddin) == -1)
            {
                // Item i lives at array positions 2i and 2i+1; for example, index 3 goes to 6 and
                // 7.
                cosNameTree.Insert(2 * index, new PDFCosString(newItem.AssetName));
                cosNameTree.Insert(2 * index + 1, newItem.CosAsset.AddAddin);
                base.InsertItem(index, newItem);
            }
        }

        /// <summary>
        /// Sets the value of the specified index in the collection to the new item.
        /// </summary>
        /// <param name="index">The index for the asset.</param>
        /// <param name="newItem">The new asset</param>
        protected override void SetItem(int index, PDFRichMediaAsset newItem)
        {
            PDFCosArray cosNameTree = cosAssets[PDFNames.Names] as PDFCosArray;
            // Setting an asset already present in the tree is ignored, leaving the old item in
            // place.
            if (cosNameTree.IndexOf(newItem.CosAsset.AddAddin) == -1)
            {
                cosNameTree[2*index] = new PDFCosString(newItem.AssetName);
                cosNameTree[2*index+1] = newItem.CosAsset.AddAddin;
                base.SetItem(index, newItem);
            }
        }

        /// <summary>
        /// Removes the asset for the specified index in the collection
        /// </summary>
        /// <param name="index">The index for the asset.</param>
        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            PDFCosArray cosNameTree = cosAssets[PDFNames.Names] as PDFCosArray;
            // The value at 2i+1 is removed before the name at 2i so the name's position is not
            // shifted first.
            cosNameTree.RemoveAt(2 * index + 1);
            cosNameTree.RemoveAt(2 * index);
        }

        /// <summary>
        /// Clears the collections of assets.
        /// </summary>
        protected override void ClearItems()
        {
            PDFCosArray cosNameTree = cosAssets[PDFNames.Names] as PDFCosArray;
            cosNameTree.Clear();
            base.ClearItems();
        }
    }
}
