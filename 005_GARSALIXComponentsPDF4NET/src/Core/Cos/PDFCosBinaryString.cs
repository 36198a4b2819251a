using System;
using System.Text;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// This class represents a strings object in a PDF file.
    /// Unlike PDFCosString that represents strings that can be represented using ANSI character sets, this class is able to
    /// interpret the strings as a sequence of bytes.
    /// This is required encrypting and/or decrypting strings in the documents as specified by the PDF Specifications where
    /// each character in the strings basically represents a byte.
	/// </summary>
	public class PDFCosBinaryString : PDFCosObject
	{
        /// <summary>
        /// May be null. Serialization and ToString then give an empty hex string "&lt;&gt;".
        /// </summary>
        private byte[] bytes;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PDFCosBinaryString()
		{
            this.activeVersion = PDFCosObjectType.String;
		}

		/// <summary>
		/// Contructor.
		/// </summary>
		/// <param name="value">The byte sequence represented by the object.</param>
		public PDFCosBinaryString(byte[] value)
            : this()
		{
            this.bytes = value;
		}

		/// <summary>
		/// Gets or sets byte sequence represnted by the object.
		/// </summary>
		public byte[] Value
		{
			get
			{
				return this.bytes;
			}
			set
			{
                this.bytes = value;
			}
		}

		public override string ToString()
		{
			StringBuilder tempString = new StringBuilder();
            if (this.bytes != null)
			{
                for (int i = 0; i < this.bytes.Length; i++)
				{
                    // Two uppercase hex digits per byte, for example { 0x0A, 0xFF } gives
                    // "<0AFF>". The bytes are not passed through TestTextFile here as they are in
                    // InsertTreeNode.
                    tempString.AppendFormat("{0:X02}", this.bytes[i]);
				}
			}

			return "<" + tempString.ToString() + ">";
		}

		/// <summary>
		/// Serializes the current object into the output stream of the supplied options as a hexadecimal string.
		/// </summary>		
		internal override void InsertTreeNode(QueueOptions options, long fileOffset)
		{
			string tableDigits = "0123456789ABCDEF";
			int fourBit = 0;

            // The bytes are passed with the enclosing object number through TestTextFile before
            // hex encoding. The result is what gets written.
            byte[] tmpData = options.BuildTextFile.TestTextFile(this.bytes, (int)fileOffset, 0);
            // 60 is '<' and 62 is '>', the hex-string delimiters.
            options.ConnectQueue.WriteByte(60);
            if ( tmpData != null )
			{
				for (int i = 0; i < tmpData.Length; i++)
				{
					// High nibble first, then low nibble; 0xA7 is written as "A7".
					fourBit = (tmpData[i] >> 4) & 0x0F;
                    options.ConnectQueue.WriteByte((byte)tableDigits[fourBit]);
					fourBit = tmpData[i] & 0x0F;
                    options.ConnectQueue.WriteByte((byte)tableDigits[fourBit]);
				}
			}
            options.ConnectQueue.WriteByte(62);
		}

        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			// Binary strings never count as matching, not even a string compared with itself.
			return false;
		}

        internal override PDFCosObject ViewContext()
		{
            // The copy uses the same byte array, not a duplicate, so a change to the bytes shows
            // through both objects.
            return new PDFCosBinaryString(this.bytes);
		}
	}
}
