/*
 * Operator object that names an entry by a GroupEditor and resolves that name to a RegistryType
 * when first asked. CloseAssistant searches a chain of PdfDictionary objects that starts at the
 * FileManager's GenerateView, and it caches the first match. PublishSolution writes the name, one
 * separator byte and the mapped string, but only when a name is set.
 */
using System;
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
    public class ContextHelper : ConfigTable
    {
        /// <summary>
        /// Name that CloseAssistant looks up and PublishSolution writes; only the constructor can
        /// leave it null.
        /// </summary>
        private GroupEditor windowMap;
        /// <summary>
        /// Cached result of the CloseAssistant search; stays null until a search succeeds or the
        /// setter assigns it.
        /// </summary>
        private RegistryType rootReason;
        public ContextHelper() :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653801))
        {
        }
        public ContextHelper(GroupEditor keywordsID) :
            base((GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653805))
        {
            windowMap = keywordsID;
        }
        /// <summary>
        /// The getter can return null after the parameterless constructor, but the setter refuses
        /// null.
        /// </summary>
        public GroupEditor FormatControl
        {
            get
            {
                return windowMap;
            }
            set
            {
                if (value == null)
                    throw (new ArgumentNullException(LineManager.ExtractControl(423753)));
                windowMap = value;
            }
        }
        /// <summary>
        /// The getter does the search only while nothing is cached, so a failed search returns null
        /// and runs again on the next call. UnregisterTemplate must be set first, or reading
        /// GenerateView throws NullReferenceException. The setter replaces any cached value without
        /// a search.
        /// </summary>
        public RegistryType CloseAssistant
        {
            get
            {
                if (rootReason == null)
                {
                    bool captionCache = QueueHelper.SearchFile(1653781) != 0;
                    PdfDictionary propStoreInitialized = UnregisterTemplate.GenerateView;
                    // Each pass looks at one dictionary in the chain that userDataInitialized
                    // links together.
                    while (captionCache)
                    {
                        PdfDictionary handlerEnabled = propStoreInitialized[AspectSettings.captionHeader] as PdfDictionary;
                        // While the current dictionary has no captionHeader sub-dictionary, this
                        // follows the userDataInitialized link. When the chain ends, it clears the
                        // flag that the outer loop tests.
                        while ((byte)(!captionCache ? QueueHelper.SearchFile(1653789) : (handlerEnabled == null ? 1 : 0)) != 0)
                        {
                            propStoreInitialized = propStoreInitialized[AspectSettings.userDataInitialized] as PdfDictionary;
                            if (propStoreInitialized == null)
                                captionCache = QueueHelper.SearchFile(1653785) != 0;
                            else
                                handlerEnabled = propStoreInitialized[AspectSettings.captionHeader] as PdfDictionary;
                        }
                        if (handlerEnabled != null)
                        {
                            // A match needs three dictionaries in a row: captionHeader, then
                            // lineInstance inside it, then a ViewEditor stored under the
                            // GroupEditor key.
                            PdfDictionary address = handlerEnabled[AspectSettings.lineInstance] as PdfDictionary;
                            if (address != null)
                            {
                                ViewEditor windowAvailable = address[windowMap] as ViewEditor;
                                if (windowAvailable != null)
                                {
                                    // Caching here makes later reads skip the search, and clearing
                                    // the flag ends the outer loop.
                                    rootReason = new RegistryType(windowAvailable);
                                    captionCache = QueueHelper.SearchFile(1653793) != 0;
                                }
                            }
                        }
                        // On a miss, the search moves one link further; a missing link means a
                        // null value, and that ends the loop.
                        if (rootReason == null && propStoreInitialized != null)
                        {
                            propStoreInitialized = propStoreInitialized[AspectSettings.userDataInitialized] as PdfDictionary;
                            captionCache = propStoreInitialized != null;
                        }
                    }
                }
                return rootReason;
            }
            set
            {
                if (value == null)
                    throw (new ArgumentNullException(LineManager.ExtractControl(423780)));
                rootReason = value;
            }
        }
        /// <summary>
        /// When windowMap is null nothing is written, not even the mapped string; DiskType behaves
        /// differently here.
        /// </summary>
        internal override void PublishSolution(Stream keywordsID)
        {
            if (windowMap != null)
            {
                PaneSerializer.SearchFile(keywordsID, windowMap.EditPage);
                // One byte written between the name and the mapped string.
                keywordsID.WriteByte((byte)QueueHelper.SearchFile(1653797));
                base.PublishSolution(keywordsID);
            }
        }
    }
}
