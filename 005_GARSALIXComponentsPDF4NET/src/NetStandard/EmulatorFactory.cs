/*
 * Extends the code-page encoding so one code can map to several characters. AddMapping hands
 * single-character mappings to the base encoding and keeps any other length, including empty
 * strings, in a private dictionary. GetUnicode checks that dictionary first and falls back to the
 * base. For example, AddMapping(0xFB, "fi") makes GetUnicode(0xFB) return ['f', 'i'].
 */
namespace GARSALIX.Components.PDF4NET.NetStandard
{
    using System.Collections.Generic;

    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Encodings;

    internal class EmulatorFactory : CodePageEncoding
    {
        private System.Collections.Generic.Dictionary<int, char[]> addressInitialized;

        internal EmulatorFactory()
        {
            addressInitialized = new System.Collections.Generic.Dictionary<int, char[]>();
        }

        internal override void AddMapping(int activeManager, string parentSyncObject)
        {
            if (parentSyncObject.Length == 1)
            {
                base.AddMapping(activeManager, parentSyncObject);
                return;
            }
            // A later mapping for the same code replaces this one. A later single-character
            // mapping goes to the base and leaves this entry in place, and GetUnicode still
            // prefers it.
            addressInitialized[activeManager] = parentSyncObject.ToCharArray();
        }

        internal override char[] GetUnicode(int activeManager)
        {
            if (addressInitialized.ContainsKey(activeManager))
            {
                return addressInitialized[activeManager];
            }
            return base.GetUnicode(activeManager);
        }
    }
}
