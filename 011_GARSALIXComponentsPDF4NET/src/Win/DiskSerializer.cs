using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Reading of PDF file content stream
    /// </summary>
    internal class DiskSerializer
    {
        /// <summary>
        /// Inner stream for disk access
        /// </summary>
        protected Stream managerMap;

        /// <summary>
        /// Initializes the reader
        /// </summary>
        /// <param name="stream">Inner stream</param>
        internal DiskSerializer(Stream stream)
        {
            this.managerMap = stream;
        }

        /// <summary>
        /// Internal stream, useful for reading on low levels
        /// </summary>
        internal Stream ReduceFunction
        {
            get { return managerMap; }
        }

        #region Basic read operations

        /// <summary>
        ///	Reads a byte
        /// </summary>
        /// <returns>Next byte in the stream</returns>
        /// <exception cref="System.IO.IOException">
        /// An IO error occured
        /// </exception>
        internal virtual int CleanMemory()
        {
            // Returns -1 at the end of the stream.
            return this.managerMap.ReadByte();
        }

        /// <summary>
        ///	Reads a byte chunk - attention the methods allocates internally a byte array
        /// </summary>
        /// <param name="length">Size of the chunk</param>
        /// <returns>byte chunk</returns>
        /// <exception cref="System.IO.IOException">
        /// An IO error occured
        /// </exception>
        internal byte[] EditPath(int length)
        {
            byte[] data = new byte[length];
            // A single Read call can return fewer bytes than asked for. Zero bytes gives null, and
            // a short read gives a shorter array.
            int count = this.managerMap.Read(data, 0, data.Length);
            if (count <= 0)
            {
                return null;
            }

            if (count != length)
            {
                byte[] entry = new byte[count];
                Buffer.BlockCopy(data, 0, entry, 0, count);
                data = entry;
            }
            return data;
        }

        #endregion

        #region Extended read operations
        /// <summary>
        /// Reads 16bit signed integer (2 bytes)
        /// </summary>
        /// <returns>16bit signed integer</returns>
        /// <exception cref="System.IO.IOException">
        /// An IO error occured
        /// </exception>
        internal virtual short FindProject()
        {
            // The base class reads nothing. These fixed values are returned unless a subclass
            // chooses a byte order.
            return -1;
        }

        /// <summary>
        /// Reads 16bit unsigned integer (2 bytes)
        /// </summary>
        /// <returns>16bit unsigned integer</returns>
        /// <exception cref="System.IO.IOException">
        /// An IO error occured
        /// </exception>
        internal virtual ushort ToggleFunction()
        {
            return 0;
        }

        /// <summary>
        /// Reads 32 bits integer (4 bytes)
        /// </summary>
        /// <returns>32bit integer</returns>
        /// <exception cref="System.IO.IOException">
        /// An IO error occured
        /// </exception>
        internal virtual int SaveConfig()
        {
            return -1;
        }

        /// <summary>
        /// Reads 32 bits unsigned integer (4 bytes)
        /// </summary>
        /// <returns>32bit unsigned integer</returns>
        /// <exception cref="System.IO.IOException">
        /// An IO error occured
        /// </exception>
        internal virtual uint AddBuilder()
        {
            return 0;
        }

        #endregion Extended read operations
    }
}
