/*
 * Reads three uint values, then parses a DomainSerializer located at a base offset plus the third
 * value. The base comes in as messageCount, and the resulting position is absolute from the stream
 * start. The stream therefore ends up after that record, not after the three values.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class GroupDictionary : OtfTable
    {
        private uint controlOptions;
        private uint dataPosition;
        private uint previousUserData;
        private DomainSerializer lastMessage;
        
        internal GroupDictionary()
        {
            
        }
        internal uint PublishDockingPane
        {
            get
            {
                return this.controlOptions;
            }
            set
            {
                this.controlOptions = value;
            }
        }
        internal uint BuildActivator
        {
            get
            {
                return this.dataPosition;
            }
            set
            {
                this.dataPosition = value;
            }
        }
        internal uint AttachPackage
        {
            get
            {
                return this.previousUserData;
            }
            set
            {
                this.previousUserData = value;
            }
        }
        internal DomainSerializer SplitDialog
        {
            get
            {
                return this.lastMessage;
            }
            set
            {
                this.lastMessage = value;
            }
        }
        internal static GroupDictionary SortDevice(System.IO.Stream lastHandler, int managerMap, long messageCount)
        {
            GroupDictionary outputSnapshot = new GroupDictionary();

            if (managerMap > 0)
            {
                outputSnapshot.IsValid = (lastHandler.Position + managerMap <= lastHandler.Length);
            }

            outputSnapshot.controlOptions = OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.dataPosition = OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);
            outputSnapshot.previousUserData = OtfTable.DeployPackage(lastHandler, ref outputSnapshot.isValid);

            // Example: a base of 200 and a stored offset of 48 seek to byte 248. The uint is added
            // to a long, so large offsets cannot wrap around.
            lastHandler.Seek((long)(messageCount + (uint)outputSnapshot.previousUserData), SeekOrigin.Begin);
            // A length of zero skips the size check inside DomainSerializer, which still clamps
            // its data to the bytes remaining.
            outputSnapshot.lastMessage = DomainSerializer.SortDevice(lastHandler, 0);

            return outputSnapshot;
        }
    }
}
