using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// One decoded element: tag, the whole encoded bytes, and where its contents sit inside them.
    /// </summary>
    internal class ClientStack
    {

        // contents length
        private int length;
        // contents offset
        private int offset;
        // tag value
        private int tag;
        // encoded bytes
        private byte[] data;
        /// <summary>
        ///  Child nodes.
        /// </summary>
        private List<ClientStack> children;

        /// <summary>
        ///  Constructor.
        /// </summary>
        /// <param name="tag">Encoded tag value.</param>
        /// <param name="length">Length of the contents.</param>
        /// <param name="offset">Offset of the contents within the encoded bytes.</param>
        /// <param name="data">Encoded bytes of the element.</param>
        internal ClientStack(int tag, int length, int offset, Byte[] data)
        {
            this.tag = tag;
            this.length = length;
            this.offset = offset;
            this.data = data;
            children = new List<ClientStack>();
        }


        internal int SortIcon
        {
            get
            {
                return tag;
            }
        }



        internal Byte[] RebuildControl
        {
            get
            {
                return data;
            }
        }



        // This extracts the contents (payload) from the tagged type
        internal Byte[] ReduceWindow
        {
            get
            {
                // Copies on every read, so callers get a fresh array; offset plus length must lie
                // within data.
                Byte[] result = new Byte[length];
                Array.Copy(data, offset, result, 0, length);
                return result;
            }
        }



        // This returns only constructed contents
        internal List<ClientStack> AllocateBuilder
        {
            get
            {
                return children;
            }
        }
    } // Class
} // Namespace
