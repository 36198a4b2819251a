/*
 * Reads a record made of two ushort values, a uint byte count and that many bytes of data.
 * SortDevice never allocates more bytes than remain in the stream: when the stated count is
 * larger, the buffer shrinks to what is left and the record is marked invalid.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DomainSerializer : OtfTable
    {
        private ushort rootCategory;
        private ushort queryAvailable;
        private uint outputInitialized;
        private byte[] currentOptions;
      
        /// <summary>
        /// Sets no tag, unlike the table classes that set one in their constructors.
        /// </summary>
        internal DomainSerializer()
        {
            
        }

        internal ushort AddNetwork
        {
            get
            {
                return this.rootCategory;
            }
            set
            {
                this.rootCategory = value;
            }
        }
        internal ushort DisconnectServer
        {
            get
            {
                return this.queryAvailable;
            }
            set
            {
                this.queryAvailable = value;
            }
        }
        internal uint FormatAspect
        {
            get
            {
                return this.outputInitialized;
            }
            set
            {
                this.outputInitialized = value;
            }
        }
        internal byte[] DisposeAddin
        {
            get
            {
                return this.currentOptions;
            }
            set
            {
                this.currentOptions = value;
            }
        }

        internal static DomainSerializer SortDevice(System.IO.Stream lastHandler, int managerMap)
        {
            DomainSerializer outputSnapshot = new DomainSerializer();

            // A positive managerMap checks that the whole record fits in the stream.
            // GroupDictionary passes zero, which skips this check.
            if (managerMap > 0)
            {
                outputSnapshot.IsValid = (lastHandler.Position + managerMap <= lastHandler.Length);
            }

            outputSnapshot.rootCategory = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.queryAvailable = OtfTable.LoadResource(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.outputInitialized = OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);

            // A seekable stream allows Position to lie past Length. That gives a negative
            // remainder, which is clamped to zero here.
            long remaining = lastHandler.Length - lastHandler.Position;
            if (remaining < 0)
            {
                remaining = 0;
            }
            // Example: a stated count of 500 with 300 bytes left yields a 300-byte buffer and sets
            // isValid to false. A count of 200 yields a 200-byte buffer.
            if (outputSnapshot.outputInitialized > remaining)
            {
                outputSnapshot.isValid = false;
                outputSnapshot.currentOptions = new byte[remaining];
            }
            else
            {
                outputSnapshot.currentOptions = new byte[outputSnapshot.outputInitialized];
            }

            // Fills the buffer from the current position, using the same validity flag as the
            // earlier reads.
            OtfTable.ShowPartition(lastHandler, outputSnapshot.currentOptions, ref outputSnapshot.isValid);

            return outputSnapshot;
        }
    }
}
