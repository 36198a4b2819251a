/*
 * Holds one ASN.1 element found by the parser: its packed tag value, its full encoding from the
 * first tag byte to the end of the content, where the content starts inside that encoding and how
 * long it is, and the child nodes the parser adds when it expands a constructed element.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class Asn1Node
    {
        private int contentLength;
        private int contentOffset;
        private int tag;
        private byte[] encodedData;
        private List<Asn1Node> children;


        internal Asn1Node(int tag, int contentLength, int contentOffset, byte[] encodedData)
        {
            this.tag = tag;
            this.contentLength = contentLength;
            this.contentOffset = contentOffset;
            this.encodedData = encodedData;
            children = new List<Asn1Node>();
        }

        internal int Tag
        {
            get
            {
                return tag;
            }
        }

        internal byte[] EncodedData
        {
            get
            {
                return encodedData;
            }
        }

        /// <summary>
        /// Returns a new array on each call, cut from EncodedData at contentOffset, so callers may
        /// change it freely; for the encoding 30 03 02 01 05 it yields 02 01 05.
        /// </summary>
        internal byte[] Content
        {
            get
            {
                byte[] result = new byte[contentLength];
                Array.Copy(encodedData, contentOffset, result, 0, contentLength);
                return result;
            }
        }

        internal List<Asn1Node> Children
        {
            get
            {
                return children;
            }
        }
    }
}
