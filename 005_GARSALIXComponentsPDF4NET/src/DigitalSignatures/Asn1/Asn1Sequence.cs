/*
 * Models a DER SEQUENCE as a list of child ASN.1 objects, which can be edited through the IList
 * members or filled directly through ConnectResource. Encoding works bottom-up: ResolvePartition
 * sums the children's sizes to get the content length, ResolveDisk writes the tag, the length
 * header and each child in list order, and DerEncode runs both to cache the bytes. Sizes are
 * recomputed on every call, so children can be added or replaced at any time before encoding.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace GARSALIX.Components.PDF4NET.DigitalSignatures.Asn1
{
    /// <summary>
    /// Represents the Sequence ASN.1 DER object
    /// </summary>
    public class Asn1Sequence : Asn1Object, IList<Asn1Object>
    {
        /// <summary>
        /// Child objects in encoding order; the field is protected, so derived containers such as
        /// Asn1Set use the same storage and encoding.
        /// </summary>
        protected System.Collections.Generic.List<Asn1Object> items;

        internal Asn1Sequence()
        {
            tag = Asn1Tag.Sequence;
            items = new System.Collections.Generic.List<Asn1Object>();
        }
        /// <summary>
        /// Gets the inner list of ASN.1 objects stored in this container
        /// </summary>
        internal System.Collections.Generic.List<Asn1Object> ConnectResource
        {
            // Returns the live list, so callers such as DerParser add decoded children straight
            // into this sequence.
            get
            {
                return items;
            }
        }
        #region IList<Asn1Object> Members
        /// <summary>
        /// <see cref="IList&lt;Asn1Object>.IndexOf(Asn1Object)"/>
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public int IndexOf(Asn1Object item)
        {
            return items.IndexOf(item);
        }
        /// <summary>
        /// <see cref="IList&lt;Asn1Object>.Insert(int, Asn1Object)"/>
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        public void Insert(int index, Asn1Object item)
        {
            items.Insert(index, item);
        }
        /// <summary>
        /// <see cref="IList&lt;Asn1Object>.RemoveAt(int)"/>
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }
        /// <summary>
        /// <see cref="IList&lt;Asn1Object>.this"/>
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Asn1Object this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                items[index] = value;
            }
        }
        #endregion
        #region ICollection<Asn1Object> Members
        /// <summary>
        /// <see cref="ICollection&lt;Asn1Object>.Add(Asn1Object)"/>
        /// </summary>
        /// <param name="item"></param>
        public void Add(Asn1Object item)
        {
            items.Add(item);
        }
        /// <summary>
        /// <see cref="ICollection&lt;Asn1Object>.Clear()"/>
        /// </summary>
        public void Clear()
        {
            items.Clear();
        }
        /// <summary>
        /// <see cref="ICollection&lt;Asn1Object>.Contains(Asn1Object)"/>
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(Asn1Object item)
        {
            return items.Contains(item);
        }
        /// <summary>
        /// <see cref="ICollection&lt;Asn1Object>.CopyTo(Asn1Object[], int)"/>
        /// </summary>
        /// <param name="array"></param>
        /// <param name="arrayIndex"></param>
        public void CopyTo(Asn1Object[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsReadOnly
        {
            // Delegates to List<T>, whose ICollection<T>.IsReadOnly is false, so the sequence can
            // always be edited.
            get { return ((IList<Asn1Object>)items).IsReadOnly; }
        }

        public bool Remove(Asn1Object item)
        {
            return items.Remove(item);
        }

        #endregion
        #region IEnumerable<Asn1Object> members
        /// <summary>
        /// <see cref="System.Collections.Generic.IEnumerable&lt;Asn1Object>.GetEnumerator()"/>
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Asn1Object> GetEnumerator()
        {
            return items.GetEnumerator();
        }
        #endregion
        #region IEnumerable Members
        /// <summary>
        /// <see cref="System.Collections.IEnumerable.GetEnumerator()"/>
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
        #endregion

        internal override void ResolveDisk(Stream output)
        {
            // The 0x20 bit marks the encoding as constructed; the tag value itself is stored
            // without it, and DerParser.DecodeObjects clears the same bit before matching Sequence
            // or Set.
            output.WriteByte((byte)((byte)tag | 0x20));
            // The length header covers only the children's bytes, and it is correct only if each
            // child's ResolvePartition equals the number of bytes its own ResolveDisk writes.
            int condLength = HideActivator();
            byte[] buffLength = GetLengthBytes(condLength);
            output.Write(buffLength, 0, buffLength.Length);
            for (int i = 0; i < items.Count; i++)
            {
                items[i].ResolveDisk(output);
            }
        }

        internal override int ResolvePartition()
        {
            int condLength = HideActivator();
            int condBufLen = GetLengthBytes(condLength).Length;
            // Full encoded size is the children plus the length header plus one tag byte: for
            // children of 3 and 5 bytes with a one-byte header this gives 8 + 1 + 1 = 10.
            return condLength + condBufLen + 1;
        }

        /// <summary>
        /// <see cref="Asn1Object.DerEncode()"/>
        /// </summary>
        protected override void DerEncode()
        {
            // The stream is pre-sized with the exact encoded size, and ToArray returns just the
            // written bytes.
            MemoryStream buff = new MemoryStream(ResolvePartition());
            ResolveDisk(buff);
            derEncoded = buff.ToArray();
        }

        private int HideActivator()
        {
            // An empty sequence sums to zero, which gives a content length of zero.
            int cnt = 0;
            for (int i = 0; i < items.Count; i++)
            {
                cnt += items[i].ResolvePartition();
            }
            return cnt;
        }
    }
}
