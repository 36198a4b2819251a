/*
 * Keeps a list of file attachments in step with two COS arrays. One is a flat name array of
 * alternating name strings and file specification dictionaries; the other is the /AF array, when
 * the document has one. The constructor flattens the /Names /EmbeddedFiles name tree into the flat
 * array and builds one attachment per pair. After that, each insert, replace, remove and clear
 * made through the collection edits both arrays. Sort normalizes names and puts the items, and
 * through SetItem the flat array, in ordinal name order.
 */
using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET
{
    public class PDFDocumentFileAttachmentCollection : Collection<PDFDocumentFileAttachment>
    {
        /// <summary>
        /// Taken from the dictionary's /AF entry and may be null, in which case no /AF array is
        /// kept in step.
        /// </summary>
        private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray cosArray;
        /// <summary>
        /// Non-null after construction. Pair k occupies positions 2k and 2k+1.
        /// </summary>
        private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray namesCosArray;

        internal PDFDocumentFileAttachmentCollection(PDFCosDictionary cosDictionary)
        {
            PDFCosDictionary names = cosDictionary[PDF4NET.Core.PDFNames.Names] as PDFCosDictionary;
            if (names != null)
            {
                PDFCosDictionary attachmentsDictionary = names[PDF4NET.Core.PDFNames.EmbeddedFiles] as PDFCosDictionary;
                if (attachmentsDictionary != null)
                {
                    this.namesCosArray = Flatten(attachmentsDictionary);
                }
            }

            if (this.namesCosArray == null) this.namesCosArray = new PDFCosArray();

            this.cosArray = cosDictionary["/AF"] as PDFCosArray;

            for (int nameIndex = 0; nameIndex < this.namesCosArray.Length; nameIndex += 2)
            {
                // Calls base.InsertItem directly because the override would insert the pair into
                // namesCosArray a second time. For example, positions 4 and 5 become item 2.
                PDFDocumentFileAttachment attachment = new PDFDocumentFileAttachment(this.namesCosArray[nameIndex + 1] as PDFCosDictionary);
                attachment.NameCosString = this.namesCosArray[nameIndex] as PDFCosString;

                base.InsertItem(nameIndex / 2, attachment); 
            }
        }

        internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray AddAddin { get { return GetCosArray; } }
        internal void ResolveDisk() { Sort(); }
        internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray GetCosArray 
        { 
            get {return this.namesCosArray;} 
        }

        private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray Flatten(PDFCosDictionary cosDictionary)
        {
            PDFCosArray array = new PDFCosArray();

            this.Flatten(array, cosDictionary);

            return array;
        }

        /// <summary>
        /// Collects pairs from a node's /Names array, then visits each /Kids entry depth-first, so
        /// leaves are appended in tree order. Pairs whose value is not a dictionary are skipped.
        /// </summary>
        private void Flatten(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray array, PDFCosDictionary node)
        {
            PDFCosArray namesArray = node[PDF4NET.Core.PDFNames.Names] as PDFCosArray;
            if (namesArray != null)
            {
                for (int nameIndex = 0; nameIndex < namesArray.Length; nameIndex += 2)
                {
                    PDFCosString itemTitle = namesArray[nameIndex] as PDFCosString;
                    PDFCosDictionary outline = namesArray[nameIndex + 1] as PDFCosDictionary;
                    if (outline != null)
                    {
                        array.Add(itemTitle);
                        array.Add(outline);
                    }
                }
            }

            PDFCosArray kidsArray = node[PDF4NET.Core.PDFNames.Kids] as PDFCosArray;
            if (kidsArray != null)
            {
                for (int kidIndex = 0; kidIndex < kidsArray.Length; kidIndex++)
                {
                    PDFCosDictionary kidNode = kidsArray[kidIndex] as PDFCosDictionary;
                    this.Flatten(array, kidNode);
                }
            }
        }

        /// <summary>
        /// Ignores an item already in the list; IndexOf compares references because the attachment
        /// type does not override Equals. A blank name becomes DateTime.Now.Ticks followed by
        /// Count. Count already includes the new item, so the first item in an empty collection
        /// gets "1" appended.
        /// </summary>
        protected override void InsertItem(int index, PDFDocumentFileAttachment newItem)
        {
            if (this.IndexOf(newItem) == -1)
            {
                base.InsertItem(index, newItem);
                if (string.IsNullOrEmpty(newItem.NameCosString.Value))
                {
                    newItem.NameCosString.Value = DateTime.Now.Ticks.ToString() + Count.ToString();
                }
                // The name goes in before the dictionary so pair k stays at 2k and 2k+1. For
                // example, index 1 lands at positions 2 and 3.
                this.namesCosArray.Insert(index * 2, newItem.NameCosString);
                this.namesCosArray.Insert(index * 2 + 1, newItem.GetCosDictionary.AddAddin);
                if (this.cosArray != null)
                {
                    if (this.cosArray.IndexOf(newItem.GetCosDictionary.AddAddin) == -1)
                    {
                        this.cosArray.Add(newItem.GetCosDictionary.AddAddin);
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the pair in place, and adds the new dictionary to /AF only if it is not
        /// already there.
        /// </summary>
        protected override void SetItem(int index, PDFDocumentFileAttachment newItem)
        {
            base.SetItem(index, newItem);
            this.namesCosArray[index * 2] = newItem.NameCosString;
            this.namesCosArray[index * 2 + 1] = newItem.GetCosDictionary.AddAddin;
            if (this.cosArray != null)
            {
                if (this.cosArray.IndexOf(newItem.GetCosDictionary.AddAddin) == -1)
                {
                    this.cosArray.Add(newItem.GetCosDictionary.AddAddin);
                }
            }
        }

        protected override void RemoveItem(int index)
        {
            PDFDocumentFileAttachment item = this[index];
            base.RemoveItem(index);

            // Removes the later position first so the earlier one still points at the name. For
            // index 1, position 3 goes, then position 2.
            this.namesCosArray.RemoveAt(index * 2 + 1);
            this.namesCosArray.RemoveAt(index * 2);
            if (this.cosArray != null)
            {
                if (this.cosArray.IndexOf(item.GetCosDictionary.AddAddin) != -1)
                {
                    this.cosArray.Remove(item.GetCosDictionary.AddAddin);
                }
            }
        }

        /// <summary>
        /// Empties the flat array and the whole /AF array before clearing the list itself.
        /// </summary>
        protected override void ClearItems()
        {
            namesCosArray.Clear();

            if (this.cosArray != null)
            {
                this.cosArray.Clear();
            }

            base.ClearItems();
        }

        /// <summary>
        /// Each name first goes through CodePageEncoding.Shared Encode then Decode, so the
        /// comparison uses the round-tripped text. A bubble sort with string.CompareOrdinal
        /// follows, which puts "B" before "a". Here swapped is true when a pass made no swap, and
        /// passes repeat until one does. Each swap assigns through the indexer, so SetItem reorders
        /// the pairs in the flat array as well.
        /// </summary>
        internal void Sort()
        {
            bool swapped = false;

            CodePageEncoding filter = CodePageEncoding.Shared;
            
            for (int i = 0; i < this.Count; i++)
            {
                this[i].NameCosString.Value = filter.Decode(filter.Encode(this[i].NameCosString.Value));
            }

            while (!swapped)
            {
                swapped = true;
                for (int i = 0; i < (this.Count - 1); i++)
                {
                    if (string.CompareOrdinal(
                        this[i].NameCosString.Value, 
                        this[i + 1].NameCosString.Value) > 0)
                    {
                        PDFDocumentFileAttachment file = this[i];
                        this[i] = this[i + 1];
                        this[i + 1] = file;
                        swapped = false;
                    }
                }
            }
        }

        public PDFDocumentFileAttachment this[string name]
        {
            // Linear search by exact name; returns the first match, or null when none matches.
            get
            {
                PDFDocumentFileAttachment outlineItem = null;
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].NameCosString.Value == name)
                    {
                        outlineItem = this[i];
                        break;
                    }
                }

                return outlineItem;
            }
        }
    }
}
