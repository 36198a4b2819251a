/*
 * Holds the state shared by one encrypt or decrypt pass over a stream: a security handler, the
 * stream, a starting counter, an encrypt flag, and a growable array of object offsets with a
 * current index. The constructor fixes the counter, stream and flag. The formatter, offset array
 * and index start unset or zero and are assigned later through their properties. EncryptContent
 * grows the offset array so the index it is given becomes valid.
 */
using GARSALIX.Components.PDF4NET.Standards;
using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class NodeEditor
    {
        #region Private members

        //Standard Fotmatter
        private PDFStandardFormatter pdfStandardFormatter;

        //Decryption/Encryption Variables
        private int decryptionCounter = 0;
        private Stream decryptionStream;
        private PDFSecurityHandler security;
        /// <summary>
        /// Null until assigned through ObjectnumberOffset or grown by EncryptContent.
        /// </summary>
        private long[] objNumberOffset;
        private long objIndex=0;
        private bool isEncrypt = false;

        #endregion

        internal NodeEditor(int decryptionCounter, Stream decryptionStream, PDFSecurityHandler security, bool isEncrypt)
        {
            this.decryptionCounter = decryptionCounter;
            this.decryptionStream = decryptionStream;
            this.isEncrypt = isEncrypt;
            this.security = security;
        }

		internal PDFStandardFormatter PDFStandardFormatter
		{
			get
			{
				return pdfStandardFormatter;
			}
			set
			{
				pdfStandardFormatter = value;
			}
        }

        /// <summary>
        /// Read-only, so the counter keeps the value passed to the constructor.
        /// </summary>
        internal int DecryptionCounter
        {
            get
            {
                return decryptionCounter;
            }
        }
        //array of offset position for objects while uncompressing
        internal long[] ObjectnumberOffset
        {
            get
            {
                return objNumberOffset;
            }
            set
            {
                objNumberOffset = value;
            }
        }
        internal long ObjIndex
        {
            get
            {
                return objIndex;
            }
            set
            {
                objIndex = value;
            }
        }

        internal Stream DecryptionStream
        {
            get
            {
                return decryptionStream;
            }
        }


        internal PDFSecurityHandler Security
        {
            get
            {
                return security;
            }
            set
            {
                security = value;
            }
        }
        //for ObjectOffset
        internal void EncryptContent(long decyptionCounter)
        {
            // Array.Resize creates the array when it is null, and otherwise keeps the existing
            // entries and zero-fills new ones. For example, passing 4 gives length 5, so index 4
            // can be written.
            System.Array.Resize(ref objNumberOffset,(int)decyptionCounter+1) ;
          
        }
        internal bool IsEncrypt
        {
            get
            {
                return isEncrypt;
            }
        }
    }
}
