/*
 * Keeps a name and a flag for each code, and can seed codes 0 to 255 from another encoding with
 * flag 1. ExtractContext treats a code as defined when its flag is 1, or when it has another flag
 * and also a name. RebuildProcess checks for flag 2. ClonePackage returns a code's name as
 * characters, or an empty array when none is stored. The byte-encoding members return null or 0.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class RegistryInfo : MemoryFactory
    {
        /// <summary>
        /// Codes without an entry here are reported false by both ExtractContext and
        /// RebuildProcess, even if a name is stored.
        /// </summary>
        private Dictionary<int, int> flags;
        private Dictionary<int, string> names;

        internal RegistryInfo()
            : base()
        {
            names = new Dictionary<int, string>();
            flags = new Dictionary<int, int>();
        }

        internal RegistryInfo(ControlService baseEncoding)
            : this()
        {
            if (baseEncoding != null)
            {
                char[] symb = null;
                for (int i = 0; i < 256; i++)
                {
                    // Each of the 256 codes takes the base encoding's characters as its name and
                    // is flagged 1.
                    symb = baseEncoding.ClonePackage(i);
                    names[i] = new string(symb);
                    flags[i] = 1;
                }
            }
        }

        /// <summary>
        /// True while no names are stored, as after the parameterless constructor.
        /// </summary>
        internal bool Change
        {
            get { return names.Count == 0; }
        }

        internal bool ExtractContext(int code)
        {
            bool lres = false;
            if (flags.ContainsKey(code))
            {
                if (flags[code] == 1)
                {
                    lres = true;
                }
                else
                {
                    lres = names.ContainsKey(code);
                }
            }
            return lres;
        }

        internal bool RebuildProcess(int code)
        {
            bool lres = false;
            if (flags.ContainsKey(code))
            {
                if (flags[code] == 2)
                {
                    lres = true;
                }
            }
            return lres;
        }

        internal void HideMenuItem(int code, int flag)
        {
            this.flags[code] = flag;
        }

        internal override void ClearSymbol(int code, string name)
        {
            names[code] = name;
        }
        internal override int NavigateProject(char ch)
        {
            return (int)-1;
        }
        internal override char[] ClonePackage(int code)
        {
            string val = "";
            if (names.ContainsKey(code))
            {
                val = names[code];
            }
            // For code 0 only, a stored name equal to the AddinList.ToggleFile string is returned
            // as empty.
            if (code == 0)
            {
                if (val == AddinList.ToggleFile(561815))
                {
                    val = "";
                }
            }
            return val.ToCharArray();
        }
        internal override byte[] InsertPackage(string text)
        {
            return null;
        }
        internal override int InsertPackage(string text, byte[] buffer)
        {
            return 0;
        }
        internal override string EnableForm(byte[] data, int offset, int length)
        {
            return null;
        }
    }
}
