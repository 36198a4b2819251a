/*
 * Holds one tagged node: a tag number, a shared byte array with an offset and a length that mark
 * this node's bytes, and a list of child nodes.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class BuilderSettings
    {
        private int length;

        private int offset;

        private int tag;

        private byte[] data;

        private List<BuilderSettings> children;

        internal BuilderSettings(int tag, int length, int offset, byte[] data)
        {
            this.tag = tag;
            this.length = length;
            this.offset = offset;
            this.data = data;
            children = new List<BuilderSettings>();
        }

        internal int DetachDeployment
        {
            get
            {
                return tag;
            }
        }

        /// <summary>
        /// Returns the whole shared array, not just this node's slice.
        /// </summary>
        internal byte[] ViewSelection
        {
            get
            {
                return data;
            }
        }

        internal byte[] QuoteDirectory
        {
            get
            {
                // Copies data from offset for length bytes into a new array, so offset 4 and
                // length 3 yield bytes 4 to 6 and changes to the result never reach data.
                var slice = new byte[length];
                Array.Copy(data, offset, slice, 0, length);
                return slice;
            }
        }

        internal List<BuilderSettings> CheckOutline
        {
            get
            {
                return children;
            }
        }
    }
}
