using System;
using System.Text;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{// class

    /// <summary>
    /// A two-dimensional array of signed byte values.
    /// </summary>
    internal sealed class IconEventArgs
    {
        /// <summary>
        /// Jagged storage indexed [row][byteIndex]; after construction every row holds exactly
        /// length elements.
        /// </summary>
        private sbyte[][] bytes;

        /// <summary>
        /// Gets or sets the number of bytes.
        /// </summary>
        private int length;

        /// <summary>
        /// Gets or  sets the numberf of rows.
        /// </summary>
        private int rows;

        /// <summary>
        /// Creates a new instance of the ByteArray class.
        /// </summary>
        /// <param name="length">The number of bytes in each row.</param>
        /// <param name="rows">The number of rows.</param>
        internal IconEventArgs(int length, int rows)
        {
            // Since the ByteArray is a rectangular ([] [])
            // array, we cannot initalize it using bytes = new byte[rows][length]

            bytes = new sbyte[rows][];
            // A negative rows or length makes the array allocation throw.
            for (int i = 0; i < rows; i++)
            {
                bytes[i] = new sbyte[length];
            }
            this.length = length;
            this.rows = rows;
        }

        /// <summary>
        /// Gets the total number of rows in the 2d array.
        /// </summary>
        internal int ReduceGroup()
        {
            return rows;
        }

        /// <summary>
        /// Gets the number of bytes in an individual row.
        /// </summary>
        internal int FindMenu()
        {
            return length;
        }

        /// <summary>
        /// Gets the individual byte.
        /// </summary>
        /// <param name="byteIndex">Specifies position of the byte in a row (inner array).</param>
        /// <param name="row">Global position of the row in 2d array.</param>
        /// <returns>The integer value of the byte at the specified position in a row.
        /// </returns>
        internal sbyte GenerateStub(int byteIndex, int row)
        {
            // Arguments come column first, then row, which is the reverse of the storage order. An
            // index out of range throws IndexOutOfRangeException.
            return this.bytes[row][byteIndex];
        }

        /// <summary>
        /// Gets the rectangular (2d) byte array.
        /// </summary>
        internal sbyte[][] HideAssistant()
        {
            // This is the internal array itself, so the caller's changes show up in this instance.
            return bytes;
        }        

        /// <summary>
        /// Sets integer value to a byte at a position in a row of this byte array.
        /// </summary>
        /// <param name="byteIndex">Position of a byte in a row (inner array).</param>
        /// <param name="row">Position of a row in the array.</param>
        /// <param name="varue">The value of the byte.</param>
        internal void ExtractPciture(int byteIndex, int row, sbyte varue)
        {
            bytes[row][byteIndex] = varue;
        }

        /// <summary>
        /// Sets integer value to a byte at a position in a row of this byte array.
        /// </summary>
        /// <param name="byteIndex">Position of a byte in a row (inner array).</param>
        /// <param name="row">Position of a row in the array.</param>
        /// <param name="varue">The value of the byte.</param>
        internal void ExtractPciture(int byteIndex, int row, int varue)
        {
            // In an unchecked context the cast keeps only the low 8 bits; for example, 255 becomes
            // -1.
            bytes[row][byteIndex] = (sbyte)varue;
        }

        /// <summary>
        /// Assigns the same values to all elements of the byte array.
        /// </summary>
        /// <param name="varue">The value to assign to all the array's elements.</param>
        internal void NavigateTreeNode(sbyte varue)
        {
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < length; j++)
                {
                    this.bytes[i][j] = varue;
                }
            }
        }
        
        /// <summary>
        /// Gets the string representation of the byte array.
        /// </summary>
        /// <returns>The string representation of this byte array instance.</returns>
        public override String ToString()
        {
            
            // The capacity is only a starting size and the builder grows if needed. Each cell
            // appends one of three fragments, chosen by 0, by 1 or by any other value, and every
            // row ends with '\n'.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(2 * length * rows + 2);            
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < length; j++)
                {
                    switch (bytes[i][j])
                    {
                        case 0:
                            sb.Append(TextFileType.RemoveWindow(29050));
                            break;
                        case 1:
                            System.Text.StringBuilder sb1 = sb.Append(TextFileType.RemoveWindow(29055));
                            break;
                        default:                            
                            sb.Append(TextFileType.RemoveWindow(28912));
                            break;
                    }
                }                
                System.Text.StringBuilder sb2 = sb.Append('\n');
            }
            return sb.ToString();
        }

    }// class

}// namespace
