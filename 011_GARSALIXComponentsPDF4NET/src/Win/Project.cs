/*
 * A TreeNodeLoader whose UncheckAssembly ignores the character code. It returns twice the length
 * of urlDisposed minus one, or 0 when urlDisposed is null; for example, a length of 3 gives 5.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class Project : TreeNodeLoader
    {
        internal Project()
            : base()
        {
        }

        internal Project(char charCode, int charCount, byte[] fontResource)
            : base(charCode, charCount, fontResource)
        {
        }

        internal override double UncheckAssembly(double charCode)
        {
            double num = 0;
            if (urlDisposed != null)
            {
                num = urlDisposed.Length * 2 - 1;
            }
            return num;
        }
    }
}
