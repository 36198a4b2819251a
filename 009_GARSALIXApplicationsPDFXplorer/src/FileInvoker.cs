using System.Windows.Forms;
using demint.RedMist;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using OculusAnalyser.Export;

namespace GARSALIX.Applications.PDFXplorer
{
    public class FileInvoker : TreeNodeStream
    {
        public FileInvoker() : base() { }
        public FileInvoker(string nextValues) : base(nextValues) { }

        protected override void QuoteCondition()
        {
            // Base rules are applied first so that the values assigned below override them.
            base.QuoteCondition();

            // Both fields get the same value here, while ProjectOptions gives them 17 and 23.
            timerList = handlerInitialized = (char)16;
            variableHandle = true;
            windowCollection = -177;
            parentGenerator = new int[] { 'c', 'o', 'm', '.', 'e', 'x', 'a', 'm', 'p', 'l', 'e', '.',
                            'p', 'd', 'f', 'x', 'p', 'l', 'o', 'r', 'e', 'r', '\0' };
            // The eleven keys 'a' to 'k' share identical parameters, so editing one entry alone
            // makes that key behave differently.
            previousLine['a'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
            previousLine['b'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
            previousLine['c'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
            previousLine['d'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
            previousLine['e'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
            previousLine['f'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
            previousLine['g'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
            previousLine['h'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
            previousLine['i'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
            previousLine['j'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
            previousLine['k'] = new BookmarkResolver('i', 11, new byte[3] { 0, 0, 0 });
        }

        protected internal override char[] LoadAddin()
        {
            // Without the flag set in QuoteCondition no check character is produced, and callers
            // receive null.
            if (variableHandle)
            {
                char[] resolverCollection = new char[1];
                int k = 0;
                // Addition is order-independent, so walking backwards gives the same sum as
                // walking forwards.
                for (int j = captionCount.Length - 1; j >= 0; --j)
                {
                    // Each character contributes its code minus 23, so a character with code 30
                    // adds 7.
                    int i = (int)captionCount[j] - 23;
                    k += i;
                }
                // An exact multiple of 26 gets the fixed value 17 rather than 23 + 26, which would
                // be 49.
                if (k % 26 == 0)
                {
                    resolverCollection[0] = (char)17;
                }
                else
                {
                    // This picks the value that rounds the sum up to the next multiple of 26. For
                    // example, a sum of 7 gives 23 + 19 = 42.
                    resolverCollection[0] = (char)(23 + (26 - (k % 26)));
                }
                return resolverCollection;
            }
            else return null;
        }
    }
}
