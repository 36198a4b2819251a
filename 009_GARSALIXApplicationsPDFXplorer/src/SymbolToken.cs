/*
 * Pairs a DatabaseHelper kind with an XmlFileHelper and a text value, and derives a RegistryHelper
 * category from the kind once, at construction. The constructor compares the kind with a chain of
 * looked-up kinds and takes the category paired with the first match. When nothing matches, it
 * falls back to a default category. Kind and category are then exposed read-only through
 * ToggleDialog and ToggleAssistant, while windowAvailable and lastHandler stay directly accessible
 * fields.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    class SymbolToken
    {
        DatabaseHelper kind;
        internal XmlFileHelper windowAvailable;
        /// <summary>
        /// Private and assigned only in the constructor, so it stays consistent with kind for the
        /// object's lifetime.
        /// </summary>
        RegistryHelper category;
        /// <summary>
        /// Holds the text passed to the constructor; both call sites in ExtractControl pass an
        /// empty string.
        /// </summary>
        internal string lastHandler;

        /// <summary>
        /// helper and text are stored as given; only kind affects the category chosen.
        /// </summary>
        internal SymbolToken(XmlFileHelper helper, DatabaseHelper kind, string text)
        {
            windowAvailable = helper;
            this.kind = kind;
            // The first matching comparison wins. If two looked-up kinds resolved to the same
            // value, only the earlier branch's category would apply.
            if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438262))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438342);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438266))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438382);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438270))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438346);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438274))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438350);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438282))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438366);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438286))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438370);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438290))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438386);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438294))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438390);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438306))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438354);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438310))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438398);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438314))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438378);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438318))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438402);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438326))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438374);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438330))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438358);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438334))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438362);
            }
            else if (kind == (DatabaseHelper)QueueHelper.SearchFile(1438338))
            {
                category = (RegistryHelper)QueueHelper.SearchFile(1438394);
            }
            else
            {
                // Any kind that matched no comparison above, including an unexpected value,
                // receives this looked-up default category.
                category = (RegistryHelper)QueueHelper.SearchFile(1438406);
            }
            lastHandler = text;
        }

        internal DatabaseHelper ToggleDialog
        {
            get { return kind; }
        }

        internal RegistryHelper ToggleAssistant
        {
            get { return category; }
        }

    }
}
