/*
 * A base item that passes its string to ActivityStack and keeps a ConditionEventArgs, readable
 * through ToggleDialog.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class TextFileLoader : ActivityStack
    {
        private ConditionEventArgs windowAvailable;

        public TextFileLoader(ConditionEventArgs keywordsID, string windowAvailable)
                : base(windowAvailable)
        {
            this.windowAvailable = keywordsID;
        }

        public ConditionEventArgs ToggleDialog { get { return this.windowAvailable; } }
    }
}
