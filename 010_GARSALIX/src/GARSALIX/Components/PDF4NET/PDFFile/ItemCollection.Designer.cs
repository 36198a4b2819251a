using System;
using System.Collections.Generic;
using System.Collections;

namespace GARSALIX.Components.PDF4NET.PDFFile
{
    internal class ItemCollection : System.Collections.CollectionBase
    {
        public ItemCollection()
        {
        }

        public global::pdf4net_symbol000041.pdf4net_symbol000051 this[int index]
        {
            get
            {
                return (global::pdf4net_symbol000041.pdf4net_symbol000051)base.List[index];
            }
            set
            {
                base.List[index] = value;
            }
        }

        public int Add(global::pdf4net_symbol000041.pdf4net_symbol000051 item)
        {
            return base.List.Add(item);
        }

        public int IndexOf(global::pdf4net_symbol000041.pdf4net_symbol000051 item)
        {
            return base.List.IndexOf(item);
        }

        public void Insert(int index, global::pdf4net_symbol000041.pdf4net_symbol000051 item)
        {
            base.List.Insert(index, item);
        }

        public void Remove(global::pdf4net_symbol000041.pdf4net_symbol000051 item)
        {
            base.List.Remove(item);
        }

        public bool Contains(global::pdf4net_symbol000041.pdf4net_symbol000051 item)
        {
            return base.List.Contains(item);
        }
    }
}
