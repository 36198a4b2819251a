/*
 * Plain state holder: one bool and seven ints behind get/set properties with no checks, plus two
 * arrays created once in the constructor. The arrays are exposed through getter-only properties,
 * so callers can change their contents but cannot replace them. References taken from
 * FreeDirectory and SelectFunction therefore stay valid for the object's life.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class TextFile
    {
        private bool flag;
        private int value1;
        private int value2;
        private int value3;
        private int value4;
        private int value5;
        private EditorProvider[] entries;
        private byte[] buffer;
        private int value6;
        private int value7;

        internal TextFile()
        {
            // Each of the 8192 slots gets its own EditorProvider, so callers can index
            // FreeDirectory without null checks, and every entry starts with all values zero.
            this.entries = new EditorProvider[8192];
            for (int i = 0; i < this.entries.Length; i++)
            {
                this.entries[i] = new EditorProvider();
            }

            // 0x1001 is 4097 zero-filled bytes, returned by SelectFunction as the same array each
            // time.
            this.buffer = new byte[0x1001];
        }

        internal bool CloseWindow
        {
            get
            {
                return flag;
            }

            set
            {
                flag = value;
            }
        }

        internal int CleanDisk
        {
            get
            {
                return value1;
            }

            set
            {
                value1 = value;
            }
        }

        internal int ViewBookmark
        {
            get
            {
                return value2;
            }

            set
            {
                value2 = value;
            }
        }

        internal int ConnectCommand
        {
            get
            {
                return value3;
            }

            set
            {
                value3 = value;
            }
        }

        internal int ReplaceProject
        {
            get
            {
                return value4;
            }

            set
            {
                value4 = value;
            }
        }

        internal int SelectVector
        {
            get
            {
                return value5;
            }

            set
            {
                value5 = value;
            }
        }

        internal EditorProvider[] FreeDirectory
        {
            get
            {
                return entries;
            }
        }

        internal byte[] SelectFunction
        {
            get
            {
                return buffer;
            }
        }

        internal int ExtractComponent
        {
            get
            {
                return value6;
            }

            set
            {
                value6 = value;
            }
        }

        internal int HideView
        {
            get
            {
                return value7;
            }

            set
            {
                value7 = value;
            }
        }
    }
}
