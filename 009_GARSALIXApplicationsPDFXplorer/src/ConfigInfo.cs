/*
 * Filters items before they are collected. An AssistantTable is checked against the dictionary
 * found under captionHeader and then lineInstance of the current object, and it is dropped if its
 * name has no ViewEditor there. When activeWrapper has subscribers, each such item raises the
 * event with a ContextToken. The handler's changes to that token decide whether the entry is
 * replaced, renamed or removed. SearchLine decides whether a DriveLayout is built for the handler
 * through WindowLoader.ExtractControl.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ConfigInfo : ComponentDictionary
    {
        private EventHandler<ContextToken> resolvingHandler;
        private bool nextUrl;

        public ConfigInfo()
        {
            this.nextUrl = QueueHelper.SearchFile(10504) != 0;
        }

        /// <summary>
        /// Subscriptions need no lock: each loop stores the combined delegate only if the field
        /// still holds the value it read, and retries otherwise, so concurrent add or remove calls
        /// are not lost.
        /// </summary>
        public event EventHandler<ContextToken> activeWrapper
        {
            add
            {
                EventHandler<ContextToken> eventTable = this.resolvingHandler;
                EventHandler<ContextToken> comparand;
                do
                {
                    comparand = eventTable;
                    EventHandler<ContextToken> value2 = (EventHandler<ContextToken>)Delegate.Combine(comparand, value);
                    eventTable = System.Threading.Interlocked.CompareExchange<EventHandler<ContextToken>>(ref this.resolvingHandler, value2, comparand);
                }
                while (eventTable != comparand);
            }
            remove
            {
                EventHandler<ContextToken> eventTable = this.resolvingHandler;
                EventHandler<ContextToken> comparand;
                do
                {
                    comparand = eventTable;
                    EventHandler<ContextToken> value2 = (EventHandler<ContextToken>)Delegate.Remove(comparand, value);
                    eventTable = System.Threading.Interlocked.CompareExchange<EventHandler<ContextToken>>(ref this.resolvingHandler, value2, comparand);
                }
                while (eventTable != comparand);
            }
        }

        public bool SearchLine { get { return this.nextUrl; } set { this.nextUrl = value; } }

        protected override void ListActivity(ConfigTable keywordsID, List<ConfigTable> windowAvailable)
        {
            // Items of other types, and AssistantTable items when either dictionary is missing, go
            // straight to the collector.
            AssistantTable columnInstance = keywordsID as AssistantTable;
            if (columnInstance != null)
            {
                PdfDictionary content = this.AllocateNode.GenerateView[AspectSettings.captionHeader] as PdfDictionary;
                if (content != null)
                {
                    PdfDictionary table = content[AspectSettings.lineInstance] as PdfDictionary;
                    if (table != null)
                    {
                        ViewEditor dialog = table[columnInstance.SplitBookmark] as ViewEditor;
                        // A name without a ViewEditor drops the item, but the event below is still
                        // raised, with a null layout.
                        if (dialog == null)
                            keywordsID = null;
                        DriveLayout form = dialog != null ? this.nextUrl ? WindowLoader.ExtractControl(dialog) : null : null;
                        if (this.resolvingHandler != null)
                        {
                            ContextToken hrefToken = new ContextToken(form, columnInstance.SplitBookmark);
                            // Handlers run synchronously, so their changes to the token are
                            // visible on the next line.
                            this.resolvingHandler((object)this, hrefToken);
                            if (hrefToken.DeleteDomain)
                            {
                                // Example: a handler sets LoadOutline to a new name and
                                // DeployEditor to a value. FormatTextFile of that value is stored
                                // under the new name, the item becomes an AssistantTable for it,
                                // and the old name's entry stays. If DeployEditor is null, the
                                // original entry is set to null and the item is dropped.
                                if (hrefToken.DeployEditor != null)
                                {
                                    table[hrefToken.LoadOutline] = hrefToken.DeployEditor.FormatTextFile;
                                    keywordsID = new AssistantTable(hrefToken.LoadOutline);
                                }
                                else
                                {
                                    keywordsID = null; table[columnInstance.SplitBookmark] = null;
                                }
                            }
                        }
                    }
                }
            }

            // Only non-null items reach the list.
            if (keywordsID != null)
                windowAvailable.Add(keywordsID);
        }
    }
}
