/*
 * Carries a key, a value, an index and a flag as plain settable properties with no validation or
 * behaviour of their own. The constructor is internal, so instances are created only inside this
 * assembly. Until they are set, Key and Value are null, Index is 0 and Flag is false.
 */
using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.PDFForms;


namespace GARSALIX.Components.PDF4NET.Internal
{
    class MediaEntry
    {
        private string key;
        private string value;
        private int index;
        private bool flag;

        internal MediaEntry()
        {
        }

        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public bool Flag
        {
            get
            {
                return flag;
            }
            set
            {
                flag = value;
            }
        }

    }
}
