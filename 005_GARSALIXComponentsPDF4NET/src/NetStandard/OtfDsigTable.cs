using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    #region [ OtfDsigTable ]
    /// <summary>
    /// OpenType font DSIG Table class.
    /// </summary>
    /// <description>
    /// "DSIG" (Digital Signature) table.
    /// </description>
    internal class OtfDsigTable : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
    {
        #region [ Fields ]
        /// <summary>
        /// The version of the Digital Signature Format(DSIG) used in this table(0x00000001).
        /// </summary>
        private uint version;

        /// <summary>
        /// Number of signatures in the table.
        /// </summary>
        private ushort numSignatures;

        /// <summary>
        /// Permissions for modifying the file:
        /// Bit 0:Cumulative
        /// </summary>
        private ushort flags;

        /// <summary>
        /// Array of signature records with a length field first. 
        /// </summary>
        private DsigSignatureRecord[] signatureRecords;
        #endregion

        #region [ Constructors ]
        /// <summary>
        /// Only the signature records are parsed. The signatures are never checked here.
        /// </summary>
        internal OtfDsigTable()
        {
            this.tag = Graphics.Fonts.Otf.OtfTableTag.Dsig;
        }
        #endregion

        #region [ Properties ]

        internal uint RemoveFile
        {
            get { return this.version; }
            set { this.version = value; }
        }

        internal ushort ViewNode
        {
            get { return this.numSignatures; }
            set { this.numSignatures = value; }
        }

        internal ushort FormatPartition
        {
            get { return this.flags; }
            set { this.flags = value; }
        }

        internal DsigSignatureRecord[] PrintMenuItem
        {
            get { return this.signatureRecords; }
            set { this.signatureRecords = value; }
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Sets the OTF DSIG table object from the stream.
        /// </summary>
        /// <param name="stream">The true type font stream object.</param>
        /// <param name="length">The seek byte counts.</param>
        /// <returns>The OTF DSIG table object from the stream.</returns>
        internal static OtfDsigTable Read(System.IO.Stream stream, uint length)
        {
            OtfDsigTable table = new OtfDsigTable();
            if (length > 0)
            {
                // The bounds check uses the position before the header is read, which is also
                // where tableStart is taken.
                table.IsValid = ((stream.Position + length) <= stream.Length);
            }

            // Signature offsets in each record are relative to this position, so it must be taken
            // before the header is read.
            long tableStart = stream.Position;
            table.version = SaveFunction(stream, ref table.isValid);
            table.numSignatures = QuoteComponent(stream, ref table.isValid);
            table.flags = QuoteComponent(stream, ref table.isValid);
            // A signature count of zero gives an empty array, and the loop does not run.
            table.signatureRecords = new DsigSignatureRecord[table.numSignatures];
            for (int i = 0; i < table.numSignatures; i++)
            {
                // The records lie one after another after the 8-byte header. Each record call
                // returns the stream to the end of its own record.
                table.signatureRecords[i] = DsigSignatureRecord.Read(stream, 0, tableStart);
            }
            return table;
        }
        #endregion
    }
    #endregion

    #region [ DsigSignatureRecord ]
    /// <summary>
    /// OpenType font DSIG Table signature record class.
    /// </summary>
    internal class DsigSignatureRecord : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
    {
        #region [ Fields ]
        /// <summary>
        /// Format of the signature(currently, only 1 is defined).
        /// </summary>
        private uint format;

        /// <summary>
        /// Length of the signature in bytes.
        /// </summary>
        private uint signatureLength;

        /// <summary>
        /// Offset to the signature block from the beginning of the table.
        /// </summary>
        private uint signatureOffset;

        /// <summary>
        /// Signature data.
        /// </summary>
        private DsigSignatureBlock signatureBlock;
        #endregion

        #region [ Constructors ]
        /// <summary>
        /// A 12-byte entry in the DSIG record array that points to a signature block elsewhere in
        /// the table.
        /// </summary>
        internal DsigSignatureRecord()
        {
        }
        #endregion

        #region [ Properties ]

        internal uint EditControl
        {
            get { return this.format; }
            set { this.format = value; }
        }

        internal uint ToggleDeployment
        {
            get { return this.signatureLength; }
            set { this.signatureLength = value; }
        }

        internal uint SplitMemory
        {
            get { return this.signatureOffset; }
            set { this.signatureOffset = value; }
        }

        internal DsigSignatureBlock CheckBitmap
        {
            get { return this.signatureBlock; }
            set { this.signatureBlock = value; }
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Sets the OTF DSIG signature record object from the stream.
        /// </summary>
        /// <param name="stream">The true type font stream object.</param>
        /// <param name="length">The seek byte counts.</param>
        /// <param name="tableStart">The position of the DSIG table in the stream.</param>
        /// <returns>The OTF DSIG signature record object from the stream.</returns>
        internal static DsigSignatureRecord Read(Stream stream, int length, long tableStart)
        {
            DsigSignatureRecord record = new DsigSignatureRecord();
            if (length > 0)
            {
                record.IsValid = ((stream.Position + length) <= stream.Length);
            }

            // Format, length and offset are each 32 bits. They are read in this order before the
            // jump to the block.
            record.format = SaveFunction(stream, ref record.isValid);
            record.signatureLength = SaveFunction(stream, ref record.isValid);
            record.signatureOffset = SaveFunction(stream, ref record.isValid);
            // Remembers where this record ends, because reading the block moves the stream
            // elsewhere.
            long recordEnd = stream.Position;
            // For example, with tableStart 1000 and signatureOffset 28, the block is read from
            // position 1028.
            stream.Seek(tableStart + record.signatureOffset, SeekOrigin.Begin);
            record.signatureBlock = DsigSignatureBlock.Read(stream, 0);
            // Going back here is what lets the next record be read in sequence. Without it, the
            // next record would start after the signature bytes.
            stream.Seek(recordEnd, SeekOrigin.Begin);
            return record;
        }
        #endregion
    }
    #endregion

    #region [ DsigSignatureBlock ]
    /// <summary>
    /// OpenType font DSIG Table signature data class.
    /// </summary>
    internal class DsigSignatureBlock : GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf.OtfTable
    {
        #region [ Fields ]
        /// <summary>
        /// Reserved for future use; set to zero.
        /// </summary>
        private ushort reserved1;

        /// <summary>
        /// Reserved for future use; set to zero.
        /// </summary>
        private ushort reserved2;

        /// <summary>
        /// Length (in bytes) of PKCS#7 packet in pkcs7 array.
        /// </summary>
        private uint signatureLength;

        /// <summary>
        /// PKCS#7 packet.
        /// </summary>
        private byte[] signature;
        #endregion

        #region [ Constructors ]
        internal DsigSignatureBlock()
        { }
        #endregion

        #region [ Properties ]

        internal ushort SelectMenu
        {
            get { return this.reserved1; }
            set { this.reserved1 = value; }
        }

        internal ushort ClearResource
        {
            get { return this.reserved2; }
            set { this.reserved2 = value; }
        }

        internal uint ToggleIcon
        {
            get { return this.signatureLength; }
            set { this.signatureLength = value; }
        }

        internal byte[] SplitGroup
        {
            get { return this.signature; }
            set { this.signature = value; }
        }
        #endregion

        #region [ Methods ]
        /// <summary>
        /// Sets the OTF DSIG signature data object from the stream.
        /// </summary>
        /// <param name="stream">The true type font stream object.</param>
        /// <param name="length">The seek byte counts.</param>
        /// <returns>The OTF DSIG signature data object from the stream.</returns>
        internal static DsigSignatureBlock Read(Stream stream, int length)
        {
            DsigSignatureBlock data = new DsigSignatureBlock();
            if (length > 0)
            {
                data.IsValid = ((stream.Position + length) <= stream.Length);
            }

            data.reserved1 = QuoteComponent(stream, ref data.isValid);
            data.reserved2 = QuoteComponent(stream, ref data.isValid);
            data.signatureLength = SaveFunction(stream, ref data.isValid);
            // The declared length comes from the file, so it is checked against the bytes left
            // before any array is allocated.
            long remaining = stream.Length - stream.Position;
            // For example, with 100 bytes remaining and a declared length of 200, the block is
            // marked invalid and holds an empty signature instead of a 200-byte buffer.
            if (data.signatureLength > remaining)
            {
                data.isValid = false;
                data.signature = new byte[0];
                return data;
            }

            // A declared length of zero gives an empty array.
            data.signature = new byte[data.signatureLength];
            EnableRegistry(stream, data.signature, ref data.isValid);
            return data;
        }
        #endregion
    }
    #endregion
}
