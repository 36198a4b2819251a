/*
 * Pairs a shared AddinStack with an optional DriveService view of its rootCaption entry. The
 * stack-taking constructor builds that view from the entry, and assigning UncheckView writes the
 * view's ShowBuilder back under the same key, so the stack and the view stay in step.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ClientEventArgs
    {
        private AddinStack nextValues;
        private DriveService keywordsToken;

        internal ClientEventArgs()
        {
            nextValues = new AddinStack();
        }

        internal ClientEventArgs(AddinStack nextValues)
        {
            this.nextValues = nextValues;

            ToolboxCollection
                iteminfo = nextValues[ConfigDictionary.rootCaption] as ToolboxCollection;

            // If the rootCaption entry is absent or is not a ToolboxCollection, no DriveService is
            // built and UncheckView stays null.
            if (iteminfo != null)
            {
                keywordsToken = new DriveService(iteminfo);
            }
        }

        internal AddinStack DisposeTreeNode
        {
            get { return nextValues; }
        }

        internal DriveService UncheckView
        {
            get { return keywordsToken; }
            // The rootCaption entry follows this property. Assigning null sets the entry to null,
            // and any other value stores its ShowBuilder there.
            set
            {
                keywordsToken = value;

                if (keywordsToken != null)
                {
                    nextValues[ConfigDictionary.rootCaption] =
                        keywordsToken.ShowBuilder;
                }

                else { nextValues[ConfigDictionary.rootCaption] = null; }
            }
        }
    }
}
